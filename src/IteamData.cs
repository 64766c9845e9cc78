/*
 * Reads the item table from the XML resource Config/IteamData into IteamData records, which two
 * managers hold in dictionaries built on first use. IteamDataMangeer keys the records by PropID
 * and SkillDataMangeer keys them by SkillID. Each manager parses the whole file itself the first
 * time GetData or GetAllData finds its dictionary null. When keys repeat, the first element read
 * is kept. Numeric attributes pass through Utils.Str2Int, and string attributes are stored as
 * GetAttribute returns them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZendaNix;
using UnityEngine;

/// <summary>
/// One record per IteamData element. Each property is filled from the XML attribute of the same
/// name.
/// </summary>
public class IteamData
{
    public int PropID { get; set; }
    public int SkillID { get; set; }
    public string Name { get; set; }
    public string Icon { get; set; }
    public int Type { get; set; }
    public int Rarity { get; set; }
    public int BangD { get; set; }
    public int JiaZhi { get; set; }
    public string Info { get; set; }
    public string EnglishInfo { get; set; }
    public string EnglishName { get; set; }


}

public class IteamDataMangeer
{
    /// <summary>
    /// Stays null until the first lookup, then holds records keyed by PropID.
    /// </summary>
    private Dictionary<int, IteamData> iteamDic;

    /// <summary>
    /// Returns null for an unknown key. A miss does not trigger another load once the dictionary
    /// exists.
    /// </summary>
    public IteamData GetData(int key)
    {
        if (iteamDic == null)
        {
            LoadIteamData();
        }
        if (iteamDic == null || !iteamDic.ContainsKey(key))
        {
            return null;
        }
        return iteamDic[key];
    }

    public List<IteamData> GetAllData()
    {
        if (iteamDic == null)
        {
            LoadIteamData();
        }

        // Returns a new list, so changing the list leaves the dictionary unchanged, but the
        // records inside are the same objects.
        return new List<IteamData>(iteamDic.Values);
    }

    /// <summary>
    /// The dictionary is assigned before parsing. After an early return or an exception it is
    /// already non-null, so later calls keep whatever was read and do not load again.
    /// </summary>
    public void LoadIteamData()
    {
        iteamDic = new Dictionary<int, IteamData>();

        TextAsset textAsset = (TextAsset)Resources.Load("Config/IteamData");
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);

        // The root element must be named IteamDatas. Otherwise an error is logged and the
        // dictionary stays empty.
        XmlNode root = xmlDoc.SelectSingleNode("IteamDatas");

        if (root == null)
        {
            Debug.LogError("XmlNode is null, please check it!");
            return;
        }

        XmlNodeList XmlNodeList = root.ChildNodes;

        if (XmlNodeList.Count <= 0)
        {
            return;
        }

        // The "as" cast turns every non-element child, such as an XML comment, into null. That
        // stops the loop with an error and keeps the records read so far. Elements with other
        // names are skipped.
        foreach (XmlElement xmlElement in from XmlNode node in XmlNodeList select node as XmlElement)
        {
            if (xmlElement == null)
            {
                Debug.LogError("XmlElement is null, please check it!");
                return;
            }

            if (!xmlElement.Name.Equals("IteamData"))
                continue;

            var value = new IteamData()
            {
                PropID = Utils.Str2Int(xmlElement.GetAttribute("PropID")),
                SkillID = Utils.Str2Int(xmlElement.GetAttribute("SkillID")),
                Type = Utils.Str2Int(xmlElement.GetAttribute("Type")),
                Rarity = Utils.Str2Int(xmlElement.GetAttribute("Rarity")),
                BangD = Utils.Str2Int(xmlElement.GetAttribute("BangD")),
                JiaZhi = Utils.Str2Int(xmlElement.GetAttribute("JiaZhi")),
                Name = xmlElement.GetAttribute("Name"),
                Icon = xmlElement.GetAttribute("Icon"),
                Info = xmlElement.GetAttribute("Info"),
                EnglishInfo = xmlElement.GetAttribute("EnglishInfo"),
                EnglishName = xmlElement.GetAttribute("EnglishName")
            };

            // A later element with the same PropID is ignored.
            if (!iteamDic.ContainsKey(value.PropID))
            {
                iteamDic.Add(value.PropID, value);
            }
        }
    }
}

/// <summary>
/// Parses the same file as IteamDataMangeer but keys the records by SkillID.
/// </summary>
public class SkillDataMangeer
{
    private Dictionary<int, IteamData> skillDic;

    public IteamData GetData(int key)
    {
        if (skillDic == null)
        {
            LoadIteamData();
        }
        if (skillDic == null || !skillDic.ContainsKey(key))
        {
            return null;
        }
        return skillDic[key];
    }

    public List<IteamData> GetAllData()
    {
        if (skillDic == null)
        {
            LoadIteamData();
        }

        return new List<IteamData>(skillDic.Values);
    }

    public void LoadIteamData()
    {
        skillDic = new Dictionary<int, IteamData>();

        TextAsset textAsset = (TextAsset)Resources.Load("Config/IteamData");
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);

        XmlNode root = xmlDoc.SelectSingleNode("IteamDatas");

        if (root == null)
        {
            Debug.LogError("XmlNode is null, please check it!");
            return;
        }

        XmlNodeList XmlNodeList = root.ChildNodes;

        if (XmlNodeList.Count <= 0)
        {
            return;
        }

        foreach (XmlElement xmlElement in from XmlNode node in XmlNodeList select node as XmlElement)
        {
            if (xmlElement == null)
            {
                Debug.LogError("XmlElement is null, please check it!");
                return;
            }

            if (!xmlElement.Name.Equals("IteamData"))
                continue;

            var value = new IteamData()
            {
                PropID = Utils.Str2Int(xmlElement.GetAttribute("PropID")),
                SkillID = Utils.Str2Int(xmlElement.GetAttribute("SkillID")),
                Type = Utils.Str2Int(xmlElement.GetAttribute("Type")),
                Rarity = Utils.Str2Int(xmlElement.GetAttribute("Rarity")),
                BangD = Utils.Str2Int(xmlElement.GetAttribute("BangD")),
                JiaZhi = Utils.Str2Int(xmlElement.GetAttribute("JiaZhi")),
                Name = xmlElement.GetAttribute("Name"),
                Icon = xmlElement.GetAttribute("Icon"),
                Info = xmlElement.GetAttribute("Info"),
                EnglishInfo = xmlElement.GetAttribute("EnglishInfo"),
                EnglishName = xmlElement.GetAttribute("EnglishName")
            };

            // Rows that share a SkillID keep only the first. For example, with two rows whose
            // SkillID is 12, GetData(12) returns the earlier row.
            if (!skillDic.ContainsKey(value.SkillID))
            {
                skillDic.Add(value.SkillID, value);
            }
        }
    }
}
