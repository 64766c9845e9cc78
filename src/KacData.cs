/*
 * KacData entries are loaded from the "Config/KacData" XML resource into a static dictionary keyed
 * by KacID. Both lookups load the table lazily on first use. The language flag is read once, at
 * load time, to pick the name, price and description attributes, so the table has to be reloaded
 * for a language change to show.
 */
using LitJson;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZendaNix;
using UnityEngine;

public class KacData
{
	public int KacID;

	public string Name;

	/// <summary>
	/// Starts as an empty array, so a default-constructed entry never has a null Award.
	/// </summary>
	public int[] Award = new int[0];

	public double Price;

    public int Layer;
   public int CDT;
    public string introduce;
}

public class KacDataMangeer
{
    /// <summary>
    /// Stays null until the first load. A failed load leaves it empty rather than null, so later
    /// lookups do not retry the load.
    /// </summary>
    private static Dictionary<int, KacData> CommodityDic;

    /// <summary>
    /// Returns null for any KacID that is not in the table.
    /// </summary>
    public static KacData GetData(int key)
    {
        if (null == CommodityDic)
        {
            LoadIteamData();
        }

        if (null == CommodityDic || !CommodityDic.ContainsKey(key))
        {
            return null;
        }

        return CommodityDic[key];
    }

    public static List<KacData> GetAllData()
    {
        if (null == CommodityDic)
        {
            LoadIteamData();
        }
        // Copies the values into a new list, so callers can change the list without touching the
        // cache.
        return new List<KacData>(CommodityDic.Values);
    }

    public static void LoadIteamData()
    {
        // The dictionary is replaced before parsing, so calling this again drops everything loaded
        // earlier.
        CommodityDic = new Dictionary<int, KacData>();

        TextAsset ta = (TextAsset)Resources.Load("Config/KacData");
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(ta.text);
        XmlNode xmlNode = xml.SelectSingleNode("KacDatas");
        if (null == xmlNode)
        {
            Debug.LogError("XmlNode is null, please check it!");
            return;
        }

        var xnl = xmlNode.ChildNodes;
        if (xnl.Count <= 0)
        {
            return;
        }

        var items = xnl.Cast<XmlNode>().Select(node => node as XmlElement);
        foreach (var element in items)
        {
            // A child that is not an element, such as an XML comment, becomes null after the cast.
            // That stops the whole load, and only the entries read before it are kept.
            if (null == element)
            {
                Debug.LogError("XmlElement is null, please check it!");
                return;
            }

            if (element.Name.Equals("KacData"))
            {
                KacData data = new KacData();
                data.KacID = element.GetAttribute("KacID").Str2Int();
                data.Award = element.GetAttribute("Award").Str2IntList();
                data.Layer = element.GetAttribute("Layer").Str2Int();
                data.CDT = element.GetAttribute("CDT").Str2Int();

                // Language 1 reads EnglishName, Price and EngInfo. Any other value reads Name,
                // ChiPrice and ChiInfo.
                if (DF.language == 1)
                {
                    data.Name = element.GetAttribute("EnglishName");
                    data.Price = element.GetAttribute("Price").Str2Dob();
                    data.introduce = element.GetAttribute("EngInfo");
                }
                else
                {
                    data.Name = element.GetAttribute("Name");
                    data.Price = element.GetAttribute("ChiPrice").Str2Dob();
                    data.introduce = element.GetAttribute("ChiInfo");
                }
                

                // When a KacID appears more than once, the first element wins and later ones are
                // skipped.
                if (!CommodityDic.ContainsKey(data.KacID))
                {
                    CommodityDic.Add(data.KacID, data);
                }
            }
        }
    }
}
