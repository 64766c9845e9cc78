/*
 * Sends repeated skill-book requests while DF.isAutoStudy is set. Update sends at most one per 100
 * ms window for DF.autoStudyTownID, each with a random rarity-1, type-1 item and a running count
 * num. With no such item, auto study is switched off and a message box is shown. UseIteam takes a
 * used item out of DF.bpItemDataDic and refreshes open panels.
 */
using System;
using System.Collections.Generic;
using LORRADEX;
using UnityEngine;

public class AutoStudySkill : MonoBehaviour
{
    private int nextSendTickCount = Environment.TickCount;

    private int num;

    private const int
        timeSpanMs = 100;

    private bool isTakeSkillBookProgress;

    private void Start()
    {
        num = 1;
    }

    private void Update()
    {
        if (Environment.TickCount > nextSendTickCount)
        {
            if (DF.isAutoStudy)
                SendTakeSkillBookMessage(DF.autoStudyTownID, DF.playerData.ObjectIds[DF.autoStudyTownID]);
            else
                num = 1;
            // The deadline is set from the time of this check, not from the old deadline, so a
            // late frame sends once instead of catching up.
            nextSendTickCount = Environment.TickCount + timeSpanMs;
        }
    }

    /// <summary>
    /// Returns 0 when no item qualifies, and the caller treats 0 as none; Range's int overload
    /// excludes the upper bound, so each index from 0 to Count - 1 can be picked.
    /// </summary>
    public int RandomSkillBook()
    {
        var skiplist = new List<int>();
        foreach (var thing in DF.bpItemDataDic)
            if (GameData.GetIteamRarity(thing.Key) == 1 && GameData.GetIteamType(thing.Key) == 1)
                skiplist.Add(thing.Key);
        if (skiplist.Count > 0)
        {
            var num = UnityEngine.Random.Range(0, skiplist.Count);
            return skiplist[num];
        }

        return 0;
    }

    public void SendTakeSkillBookMessage(int _townID, long id)
    {
        // Set to 2 before the pick, even when no item is found.
        DF.takeType = 2;
        var skillbId = RandomSkillBook();
        if (skillbId != 0)
        {
            GameManager.Instance.SendTakeSkillBookMsg(_townID, skillbId, true, num);
            num++;
        }
        else
        {
            DF.isAutoStudy = false;
            AudioManager.Instance.PlaySpecalAudioEffect("提示_异常提示时_背包不足道具不足等", 1f, 1f, "");
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(296), 35, 1f,
                "普通弹窗", null, false);
        }
    }

    /// <summary>
    /// Also advances num. An entry with count 1 is removed instead of kept at 0, and
    /// StudySkillPanel is told when its trID matches; backpack info is rebuilt afterwards.
    /// </summary>
    public void UseIteam(int skillid)
    {
        num++;
        if (DF.bpItemDataDic[skillid].count == 1)
        {
            DF.bpItemDataDic.Remove(skillid);
            if (StudySkillPanel.instance != null && StudySkillPanel.instance.trID == skillid)
                StudySkillPanel.instance.NoIteam();
        }
        else
        {
            DF.bpItemDataDic[skillid].count--;
        }

        LORRADEXTools.DisposeBackPackInfo();
        if (BackpackSysteam.instance != null) BackpackSysteam.instance.UpdateBackPackPageInfo();
    }
}
