using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Text;

public class TextStyle : MonoBehaviour {

	Text txt;
	string line;

	public bool scifishDisplay = true;

	void Awake() {
		txt = GetComponent<Text>();
	}

	void OnEnable() {
		// Animates whatever text the component holds when it is enabled, and keeps that line
		// until the animation ends.
		if (scifishDisplay)
			StartCoroutine(SciFi(txt, line = txt.text));
	}

	void OnDisable() {
		// A coroutine started from an enumerator does not stop by name. An animation cut short
		// puts its real line back, so the next enable does not read the scrambled text.
		StopAllCoroutines();
		if (line != null)
			txt.text = line;
	}

	/// <summary>
	/// Phase one shows random strings that grow to the text's length. Phase two reveals one real
	/// character per step, left to right, over 30 steps. The last line always sets the real text,
	/// so lines longer than 30 still end correct.
	/// </summary>
	IEnumerator SciFi (Text textField, string textLine) { 
		string st = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ./,:;?{}[]";
		
		for (int i = 0; i < textLine.Length; i++) { 
			//loop for the length of the string
			string str = "";
			for (int j = 0; j < i; j++) {
				str += st [Random.Range(0, st.Length)]; 
			}
			
			textField.text = str; 
			yield return new WaitForSeconds(.02F);
		}
		
		for (int i = 0; i < 30; i++) { 
			StringBuilder builderString = new StringBuilder(textLine); 
			
			for (int j = i; j < textLine.ToCharArray().Length; j++) {
				builderString[j] = st [Random.Range(0, st.Length)];
				
			}

			textField.text = builderString.ToString(); 
			yield return new WaitForSeconds(.02F);
		}
		textField.text = textLine;
		line = null;
	}
}
