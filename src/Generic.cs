using System;
using UnityEngine;

// Generic methods for exersising types and values in runtime
public static class Generic
{
    // Returns random value from enum regardless the amount or types of existing enums
    public static T GetRandomEnum<T>(int min)
    {
        Array allVals = Enum.GetValues(typeof(T));
        // min skips the lowest declared values, for example min 1 never returns the first member.
        return (T)allVals.GetValue(UnityEngine.Random.Range(min, allVals.Length));
    }

    /// <summary>
    /// Returns the next declared member and wraps from the last back to the first.
    /// </summary>
    public static T Next<T>(this T src) where T : struct
    {
        if (!typeof(T).IsEnum) throw new ArgumentException(String.Format("Argumnent {0} is not an Enum", typeof(T).FullName));
        var arr = (T[])Enum.GetValues(src.GetType());
        var j = Array.IndexOf<T>(arr, src) + 1;
        return (arr.Length == j) ? arr[0] : arr[j];
    } 
}
