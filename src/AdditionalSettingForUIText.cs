/*
 * Serializable pairing of a language value with the font used for it.
 */
using UnityEngine;
using System;


[System.Serializable]
public class AdditionalSettingForUIText
{
	
	public Languages Language;
	public Font FontFile;
	
	
}
