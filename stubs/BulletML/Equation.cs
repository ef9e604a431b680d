// Stand-in for the Equationator expression parser: evaluates the value expressions in BulletML files.
using System.Globalization;
using BulletMLLib;

namespace Equationator
{
    /// <summary>
    /// Evaluates numbers, + - * /, unary minus, brackets, $rand, $rank and the params $1, $2...
    /// </summary>
    public class Equation
    {
        readonly string text;
        readonly float[] args;
        int pos;

        Equation(string text, float[] args)
        {
            this.text = text;
            this.args = args;
        }

        /// <summary>
        /// $1 reads args[0]; $rand is a new random value from 0 to 1 each time.
        /// </summary>
        public static float Solve(string text, float[] args)
        {
            return new Equation(text, args).Sum();
        }

        float Sum()
        {
            float value = Product();
            while (true)
            {
                char c = Peek();
                if (c == '+') { pos++; value += Product(); }
                else if (c == '-') { pos++; value -= Product(); }
                else return value;
            }
        }

        float Product()
        {
            float value = Unary();
            while (true)
            {
                char c = Peek();
                if (c == '*') { pos++; value *= Unary(); }
                else if (c == '/') { pos++; value /= Unary(); }
                else return value;
            }
        }

        float Unary()
        {
            char c = Peek();
            pos++;
            if (c == '-')
            {
                return -Unary();
            }
            if (c == '(')
            {
                float value = Sum();
                Peek();
                pos++;
                return value;
            }
            if (c == '$')
            {
                string name = Word();
                if (name == "rand") return UnityEngine.Random.value;
                if (name == "rank") return GameManager.GameDifficulty();
                return args[int.Parse(name) - 1];
            }
            pos--;
            return float.Parse(Word(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a run of letters, digits and dots.
        /// </summary>
        string Word()
        {
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '.')) pos++;
            return text.Substring(start, pos - start);
        }

        /// <summary>
        /// Skips spaces and returns the next character, or '\0' at the end.
        /// </summary>
        char Peek()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
            return pos < text.Length ? text[pos] : '\0';
        }
    }
}
