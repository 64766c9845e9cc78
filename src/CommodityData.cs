/*
 * Loads shop commodities from the XML resource Config/CommodityData into a static dictionary keyed
 * by CdyID, on the first GetData or GetAllData call. Name and Price come from the English
 * attributes when DF.language is 1 and from the Chinese ones otherwise, so the cache holds one
 * language until LoadIteamData runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Xml;
using LitJson;

public class CommodityData
{
	public int CdyID;
	public string Name;
	public double Price = 0;
	public int Award = 0;
}

public class CommodityDataMangeer {
	static Dictionary<int,CommodityData> CommodityDic;

	/// <summary>
	/// Returns null when the key was not loaded.
	/// </summary>
	public static CommodityData GetData(int key){
		if (CommodityDic == null)
		{
			LoadIteamData();
		}
		if (CommodityDic == null || !CommodityDic.ContainsKey(key))
		{
			return null;
		}
		return CommodityDic[key];
	}

	public static List<CommodityData> GetAllData ()
	{
		if (CommodityDic == null) {
			LoadIteamData ();
		}
		// Returns a new list, so callers can change it without touching the cache; the
		// CommodityData objects in it are the cached ones.
		return new List<CommodityData>(CommodityDic.Values);
	}

	public static void LoadIteamData(){
		// The dictionary exists before parsing starts, so a missing root node or an early stop
		// leaves it empty or partly filled, not null, and later calls do not reload.
		CommodityDic = new Dictionary<int, CommodityData>();
		TextAsset cfg = Resources.Load("Config/CommodityData") as TextAsset;
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, external entity references in the document are not fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(cfg.text);
		XmlNode xns = xmlDoc.SelectSingleNode("CommodityDatas");
		if (xns == null)
		{

			Debug.LogError("XmlNode is null, please check it!");
			return;
		}

		XmlNodeList nodeList = xns.ChildNodes;
		if (nodeList.Count <= 0) return;
		foreach (XmlElement el in nodeList.Cast<XmlNode>().Select(node => node as XmlElement))
		{
			if (el == null)
			{
				Debug.LogError("XmlElement is null, please check it!");
				// A non-element child, such as an XML comment or text, ends the whole load here
				// and skips every node after it.
				return;
			}
			if (el.Name.Equals("CommodityData"))
			{
				CommodityData _data = new CommodityData
				{
					CdyID = ZendaNix.Utils.Str2Int(el.GetAttribute("CdyID")),
					Award = ZendaNix.Utils.Str2Int(el.GetAttribute("Award")),
				};

				if (DF.language == 1) {
					_data.Name = el.GetAttribute("EnglishName");
					_data.Price = ZendaNix.Utils.Str2Dob(el.GetAttribute("Price"));
				} else {
					_data.Name = el.GetAttribute("Name");
					_data.Price = ZendaNix.Utils.Str2Dob(el.GetAttribute("ChiPrice"));
				}

				// When two elements share a CdyID, the first one wins.
				if (!CommodityDic.ContainsKey(_data.CdyID))
				{
					CommodityDic.Add(_data.CdyID, _data);
				}
			}
		}
	}
}
