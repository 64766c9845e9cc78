using LORRADEX;
using UnityEngine;

/// <summary>
/// Green-circle tower properties panel: the tower shown (TrID is its type, townerData its data)
/// and learning a skill book from the XHQ backpack onto it.
/// </summary>
public class PropertiesPanele : MonoBehaviour
{
    public static PropertiesPanele Instance;

    public int TrID;
    public PlayerDataXhq townerData;
    public Transform panel;

    void Awake()
    {
        Instance = this;
    }

    public void ShowTower(XHQTower tower)
    {
        TrID = tower.TrType;
        townerData = tower.data;
        panel.gameObject.SetActive(true);
        if (TownSkillShowPanelXHQ.instance != null)
        {
            TownSkillShowPanelXHQ.instance.UpdatePanelInfo(townerData, townerData.skills);
        }
    }

    /// <summary>
    /// A skill book (item type 1) in the bag gives its skill to the tower: into a free slot, or over
    /// a random learned skill when all SkMaxNum slots are full. One copy is used.
    /// </summary>
    public void StudySkillBook(PlayerDataXhq data, int itemID)
    {
        if (data == null || !DF.bpItemDataDicXHQ.ContainsKey(itemID) || GameData.GetIteamType(itemID) != 1) return;
        int skillID = GameData.iteamDataManager.GetData(itemID).SkillID;
        if (data.skills.Count < data.SkMaxNum)
            data.skills.Add(skillID);
        else if (data.skills.Count > 0)
            data.skills[Random.Range(0, data.skills.Count)] = skillID;
        else
            return;

        if (--DF.bpItemDataDicXHQ[itemID].count <= 0)
        {
            DF.bpItemDataDicXHQ.Remove(itemID);
        }
        DF.Xhq_使用技能书数量++;
        LORRADEXTools.DisposeBackPackInfoXHQ();
        if (BackpackSysteamXHQ.instance != null)
        {
            BackpackSysteamXHQ.instance.UpdateBackPackPageInfo();
        }
        if (TownSkillShowPanelXHQ.instance != null)
        {
            TownSkillShowPanelXHQ.instance.UpdatePanelInfo(data, data.skills);
        }
    }

    public void CloseUI()
    {
        panel.gameObject.SetActive(false);
    }
}
