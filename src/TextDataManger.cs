using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The game's text table (Config/TextData): one row per text id with its Chinese and its English
/// text. Reached both as TextDataManger.Instance and as Singleton&lt;TextDataManger&gt;.Instance, the
/// same object.
/// </summary>
public class TextDataManger : Singleton<TextDataManger>
{
    private Dictionary<int, string> textDic;
    private int textLanguage;

    /// <summary>
    /// Loads the texts of DF.language: 1 is English, any other value Chinese.
    /// </summary>
    public void InitData()
    {
        textLanguage = DF.language;
        textDic = new Dictionary<int, string>();
        TextAsset textAsset = (TextAsset)Resources.Load("Config/TextData");
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);
        string column = textLanguage == 1 ? "English" : "Chinese";
        foreach (XmlElement xmlElement in xmlDoc.SelectNodes("TextDatas/TextData"))
        {
            textDic[int.Parse(xmlElement.GetAttribute("ID"))] = xmlElement.GetAttribute(column);
        }
    }

    /// <summary>
    /// The text of id in the current language, "" for an id the table does not hold. The table is
    /// loaded again when DF.language has changed since it was loaded.
    /// </summary>
    public string LocalLanguageDesc(int id)
    {
        if (textDic == null || textLanguage != DF.language)
        {
            InitData();
        }
        return textDic.TryGetValue(id, out string text) ? text : "";
    }
}
