using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Strings for the system language, read once per language from Resources/Localization; a
/// language with no file gets the English strings.
/// </summary>
public static class Localisation
{
    static Dictionary<SystemLanguage, Dictionary<string, string>> languages = new Dictionary<SystemLanguage, Dictionary<string, string>>();

    public static string GetString(string key)
    {
        Dictionary<string, string> strings;
        if (!languages.TryGetValue(Application.systemLanguage, out strings))
        {
            TextAsset file = Resources.Load("Localization/" + Application.systemLanguage) as TextAsset;
            if (file == null)
                file = Resources.Load("Localization/" + SystemLanguage.English) as TextAsset;

            // Each child of the root element is one string, named by its key.
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(file.text);
            strings = new Dictionary<string, string>();
            foreach (XmlNode node in xml.DocumentElement.ChildNodes)
                strings[node.Name] = node.InnerText;
            languages[Application.systemLanguage] = strings;
        }
        return strings[key];
    }
}
