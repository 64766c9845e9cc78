/*
 * Keeps the scene's four towers and the bookkeeping they share. At start it builds each tower's
 * attributes from saved HP and data tables, shows only the tower for the current layer, and marks
 * the grid cells that living towers occupy. Adding or removing a tower rebuilds those cells and
 * the cached positions, then lets enemies advance. About once a second Update checks stored HP
 * against the layer; on the first loss it runs the game-over flow, awaits the game service's Clear
 * call, shows a message chosen by the result code and updates the backpack entry keyed 500031.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using DG.Tweening;
using DefendStar.Shared;
using LORRADEX;
using Random = UnityEngine.Random;

public class ScrTrM : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so reads made before any instance has awoken see null.
    /// </summary>
    public static ScrTrM Ins;
    public List<GameObject> bulletPool_work = new List<GameObject>();
    public List<GameObject> bulletPool_idle = new List<GameObject>();
    /// <summary>
    /// Slots 0 to 3 line up with HpCur indices and with the layer mapping below. All four must be
    /// filled before Start, which calls SetAttr on each.
    /// </summary>
    public ScrTr[] Tr_z = new ScrTr[4];
    /// <summary>
    /// Changed in this file only through 增减存活塔List_YW, which keeps each tower in the list at most
    /// once.
    /// </summary>
    public List<ScrTr> aliveTrList = new List<ScrTr>();
    /// <summary>
    /// Parallel to aliveTrList and rebuilt after every add or remove, so its order follows the
    /// alive list.
    /// </summary>
    public List<Vector3> aliveTrList_Pos = new List<Vector3>();
    public ScrTr 当前操作塔;
    public Transform[] 塔的周围兵点;
    public bool[] 初次死亡_已处理阀 = new bool[4];
    private readonly int[] 能力被限制阀 = new int[4];

    public bool[] 蛮王阀 = new bool[4];
    public float[] 蛮王倒计时 = new float[4];

    public GameObject ui_GameOver;
    public GameObject ui_GameOver_SP;

    public int[] 前戏次数 = new int[4];

    /// <summary>
    /// One-shot latch: 死亡清档逻辑 clears it on the first detected loss, and nothing here sets it back
    /// to true.
    /// </summary>
    public bool _gameOverBool = true;
    /// <summary>
    /// Holds a millisecond tick value; Update skips work until the tick count passes it.
    /// </summary>
    private int _nextSendTickCount = Environment.TickCount;
    private const int TimeSpanMs = 1000;

    /// <summary>
    /// A type of -1 removes the tower and hides its head, and 1 adds it and shows it. Any other
    /// value changes neither, but cells, positions and enemy movement are still refreshed. The list
    /// is updated first because both rebuild steps read aliveTrList.
    /// </summary>
    public void 增减存活塔List_YW(ScrTr scrTr, int type)
    {
        //type -1减
        //type 1加
        if (type == -1)
        {
            if (aliveTrList.Contains(scrTr))
            {
                aliveTrList.Remove(scrTr);
            }
            scrTr.显示隐藏_头部_并控制塔的激活(false);
        }
        else if (type == 1)
        {
            if (!aliveTrList.Contains(scrTr))
            {
                aliveTrList.Add(scrTr);
            }
            scrTr.显示隐藏_头部_并控制塔的激活(true);
        }
        
        处理塔在已占格List();
        处理存活塔的PostV3List();
        // Runs last, after the occupied cells and positions already reflect the change.
        ScrEyM.Ins.寻找闲人向前移动(ScrEyM.Ins.AllEnemys.Count, 999);
    }
    private void 处理存活塔的PostV3List()
    {
        aliveTrList_Pos.Clear();
        for (int i = 0; i < aliveTrList.Count; i++)
        {
            aliveTrList_Pos.Add(aliveTrList[i].transform.position);
        }
        // From layer 1 to 4 the shown tower is placed at the origin, and this forces the first
        // cached position there too.
        if (DF.playerData.layer <= 4 && aliveTrList_Pos.Count > 0)
        {
            aliveTrList_Pos[0] = new Vector3(0, 0, 0);
        }
    }
    private void Awake()
    {
        Ins = this;
    }

    void Start()
    {
        // HpCur comes from saved player data and the other stats from DF.pDt at the same index.
        // Def and Mdef are fixed at 1, and only the third and fourth towers get a BombRG, of 1.9
        // and 8.
        TempTowerAttr attr_1 = new TempTowerAttr() { Type = TowerType.太阳塔, HpCur = DF.playerData.HpCur[0], HpMax = DF.pDt.DataTrHpMax[0], Atk = DF.pDt.DataTrAtt[0], AtkSP = DF.pDt.DataTrAttSP[0], AtkRG = DF.pDt.DataTrAttRG[0], Def = 1, Mdef = 1 };
        TempTowerAttr attr_2 = new TempTowerAttr() { Type = TowerType.魔法塔, HpCur = DF.playerData.HpCur[1], HpMax = DF.pDt.DataTrHpMax[1], Atk = DF.pDt.DataTrAtt[1], AtkSP = DF.pDt.DataTrAttSP[1], AtkRG = DF.pDt.DataTrAttRG[1], Def = 1, Mdef = 1 };
        TempTowerAttr attr_3 = new TempTowerAttr() { Type = TowerType.弓箭塔, HpCur = DF.playerData.HpCur[2], HpMax = DF.pDt.DataTrHpMax[2], Atk = DF.pDt.DataTrAtt[2], AtkSP = DF.pDt.DataTrAttSP[2], AtkRG = DF.pDt.DataTrAttRG[2], Def = 1, Mdef = 1, BombRG = 1.9f };
        TempTowerAttr attr_4 = new TempTowerAttr() { Type = TowerType.大炮塔, HpCur = DF.playerData.HpCur[3], HpMax = DF.pDt.DataTrHpMax[3], Atk = DF.pDt.DataTrAtt[3], AtkSP = DF.pDt.DataTrAttSP[3], AtkRG = DF.pDt.DataTrAttRG[3], Def = 1, Mdef = 1, BombRG = 8f };

        Tr_z[0].SetAttr(attr_1);
        Tr_z[1].SetAttr(attr_2);
        Tr_z[2].SetAttr(attr_3);
        Tr_z[3].SetAttr(attr_4);

        //根据层数 来展示不同数量的塔
        根据层数展示不同数量的塔(DF.playerData.layer);
        // If no tower has been added to aliveTrList yet, this marks only the origin cell.
        处理塔在已占格List();
    }

    //处理放置塔之前格子的逻辑
    public void 处理塔在已占格List()
    {
        // Seventeen candidate cells: four 2x2 blocks, one per quadrant, plus the origin. TrType 0
        // owns (-x,+z), 1 owns (+x,-z), 2 owns (+x,+z) and 3 owns (-x,-z).
        List<Vector3> tempDelV3s = new()
        {
            new(-1, 0, 1),
            new(-2, 0, 1),
            new(-1, 0, 2),
            new(-2, 0, 2),

            new(1, 0, -1),
            new(2, 0, -1),
            new(1, 0, -2),
            new(2, 0, -2),

            new(1, 0, 1),
            new(2, 0, 1),
            new(1, 0, 2),
            new(2, 0, 2),

            new(-1, 0, -1),
            new(-2, 0, -1),
            new(-1, 0, -2),
            new(-2, 0, -2),
            new(0, 0, 0)
        };

        List<Vector3> tempV3s = new();
        // With four alive every block is marked, which is the same set as the clearing list.
        if (aliveTrList.Count == 4)
        {
            for (int i = 0; i < tempDelV3s.Count; i++)
            {
                tempV3s.Add(tempDelV3s[i]);
            }
        }
        else
        {
            for (int l = 0; l < aliveTrList.Count; l++)
            {
                if (aliveTrList[l].TrType == 0)
                {
                    tempV3s.Add(new(-1, 0, 1));
                    tempV3s.Add(new(-2, 0, 1));
                    tempV3s.Add(new(-1, 0, 2));
                    tempV3s.Add(new(-2, 0, 2));
                }
                else if (aliveTrList[l].TrType == 1)
                {
                    tempV3s.Add(new(1, 0, -1));
                    tempV3s.Add(new(2, 0, -1));
                    tempV3s.Add(new(1, 0, -2));
                    tempV3s.Add(new(2, 0, -2));
                }
                else if (aliveTrList[l].TrType == 2)
                {
                    tempV3s.Add(new(1, 0, 1));
                    tempV3s.Add(new(2, 0, 1));
                    tempV3s.Add(new(1, 0, 2));
                    tempV3s.Add(new(2, 0, 2));
                }
                else if (aliveTrList[l].TrType == 3)
                {
                    tempV3s.Add(new(-1, 0, -1));
                    tempV3s.Add(new(-2, 0, -1));
                    tempV3s.Add(new(-1, 0, -2));
                    tempV3s.Add(new(-2, 0, -2));
                }
            }
            // The origin cell stays marked whatever towers remain, even when the list is empty.
            tempV3s.Add(new(0, 0, 0));
        }

        // Every candidate cell is cleared before the live ones are re-marked, so a removed tower's
        // block is freed. Example: with types 0 and 2 alive, 8 block cells plus the origin end up
        // marked, 9 in all.
        for (int k = 0; k < tempDelV3s.Count; k++)
        {
            ScrEyM.Ins.AddOrRemove已占格(-1, tempDelV3s[k]);
        }
        for (int k = 0; k < tempV3s.Count; k++)
        {
            ScrEyM.Ins.AddOrRemove已占格(1, tempV3s[k]);
        }
    }

    void Update()
    {
        // Limits the death check to about once per TimeSpanMs rather than every frame.
        if (Environment.TickCount <= _nextSendTickCount)
        {
            return;
        }
        死亡清档逻辑(DF.playerData.layer);
        _nextSendTickCount = Environment.TickCount + TimeSpanMs;
    }
    /// <summary>
    /// Layer 1 or less keeps tower 0, 2 keeps 1, 3 keeps 2 and 4 keeps 3. The others are
    /// deactivated and the kept one is moved to the origin without being activated. Above 4 nothing
    /// is hidden or moved.
    /// </summary>
    public void 根据层数展示不同数量的塔(int c层数)
    {
        if (c层数 <= 1)
        {
            Tr_z[1].gameObject.SetActive(false);
            Tr_z[2].gameObject.SetActive(false);
            Tr_z[3].gameObject.SetActive(false);
            Tr_z[0].gameObject.transform.position = new Vector3(0, 0, 0);
        }
        else if (c层数 == 2)
        {
            Tr_z[0].gameObject.SetActive(false);
            Tr_z[2].gameObject.SetActive(false);
            Tr_z[3].gameObject.SetActive(false);
            Tr_z[1].gameObject.transform.position = new Vector3(0, 0, 0);
        }
        else if (c层数 == 3)
        {
            Tr_z[0].gameObject.SetActive(false);
            Tr_z[1].gameObject.SetActive(false);
            Tr_z[3].gameObject.SetActive(false);
            Tr_z[2].gameObject.transform.position = new Vector3(0, 0, 0);
        }
        else if (c层数 == 4)
        {
            Tr_z[0].gameObject.SetActive(false);
            Tr_z[1].gameObject.SetActive(false);
            Tr_z[2].gameObject.SetActive(false);
            Tr_z[3].gameObject.transform.position = new Vector3(0, 0, 0);
        }
    }

    public void 死亡清档逻辑(int c层数)
    {
        // On layers 1 to 4 only that layer's tower HP is tested. The all-dead branch is reached
        // only when that test fails, so it can then never pass: at layer 2 with HpCur[1] at 50,
        // tower 1 still blocks it. Above layer 4, all four HP values must be 0 or below.
        bool tempB = false;


        if (c层数 <= 1 && DF.playerData.HpCur[0] <= 0)
        {
            tempB = true;
        }
        else if (c层数 == 2 && DF.playerData.HpCur[1] <= 0)
        {
            tempB = true;
        }
        else if (c层数 == 3 && DF.playerData.HpCur[2] <= 0)
        {
            tempB = true;
        }
        else if (c层数 == 4 && DF.playerData.HpCur[3] <= 0)
        {
            tempB = true;
        }
        else if (DF.playerData.HpCur[0] <= 0 && DF.playerData.HpCur[1] <= 0 && DF.playerData.HpCur[2] <= 0 && DF.playerData.HpCur[3] <= 0)
        {
            tempB = true;
        }

        // The latch stops repeated game overs on later ticks. The restart button stays disabled
        // until SendClearMessage finishes.
        if (tempB && _gameOverBool)
        {
            Debug.Log("开始清档");
            _gameOverBool = false;
            UIManageCC.Instance.游戏重开按钮.enabled = false;
            CommonGameOver();
        }
    }
    public void CommonGameOver()
    {
        Debug.Log("重新开始!   CommonGameOver");
        GameController.Instance.boss数量展示Group.SetActive(false);
        ui_GameOver.SetActive(true);
        DF.isAutoStudy = false;
        ScrEyM.Ins.使场上所有敌人自杀(-1);
        ScrEyCreate.Ins.生产线阀 = false;
        GameData.处于等待初始化流程中 = true;
        GameController.Instance.背景音乐循环阀 = false;
        AudioManager.Instance.PlaySpecalAudioEffect("音效_失败音乐", 0.8f, 1f, "");
        SendClearMessage();
    }

    /// <summary>
    /// While the "SendClear" timer still has time left, a second call returns at once, so Clear is
    /// not requested twice in that window.
    /// </summary>
    public async void SendClearMessage()
    {
        if (TimerManager.Instance.GetTimerLeft("SendClear") > 0)
        {
            return;
        }
        TimerManager.Instance.AddTimer("SendClear", 15, () =>
        {
            return;
        });
        Debug.LogWarning("Clear 60");
        GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
        // Everything below runs only after Clear completes.
        var result = await NetManager.Instance.GameService.Clear();
        DF.GoBosskTog = false;
        NewMainPanel.instance.TaoBing_Title_Image.gameObject.SetActive(false);
        UIManageCC.Instance.CommonGameOver();
        // -1 shows text 353, updates the count and increments DF.NetBugNum. 0 loads player data.
        // Codes 2 and 3 show the item count minus ResurrectionCount, and code 3 falls back to 0
        // when the key is absent. Codes 4 and 5 only show text. Code 6 loads data and opens the
        // special game-over screen. Other codes show nothing.
        switch (result.Result)
        {
            case -1:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                UpdateResurrectionCount(result);
                DF.NetBugNum++;
                break;
            case 0:
                GameManager.Instance.GetPlayerData(result);
                break;
            case 2:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(378) + (DF.bpItemDataDic[500031].count - result.ResurrectionCount) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(248) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(384));
                UpdateResurrectionCount(result);
                break;
            case 3:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(378) + (DF.bpItemDataDic.ContainsKey(500031) ? DF.bpItemDataDic[500031].count - result.ResurrectionCount : 0) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(248) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(384));
                UpdateResurrectionCount(result);
                break;
            case 4:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(379));
                break;
            case 5:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(380));
                break;
            case 6:
                Debug.Log("++++++++++++超超特殊界面");
                GameManager.Instance.GetPlayerData(result);
                UIManageCC.Instance.SpecalGameOver();
                break;
        }
        // The restart button is re-enabled for every result code, including ones with no case.
        UIManageCC.Instance.游戏重开按钮.enabled = true;
    }
    /// <summary>
    /// A positive count creates or overwrites entry 500031, and zero or less removes it.
    /// DisposeBackPackInfo runs in both cases.
    /// </summary>
    public void UpdateResurrectionCount(DefendStar.Shared.ClearResponse result)
    {
        if (result.ResurrectionCount > 0)
        {
            if (DF.bpItemDataDic.ContainsKey(500031))
            {
                DF.bpItemDataDic[500031].count = result.ResurrectionCount;
            }
            else
            {
                DF.bpItemDataDic.Add(500031, new LORRADEX.Iteam() { iteamID = 500031, count = result.ResurrectionCount });
            }
        }
        else
        {
            if (DF.bpItemDataDic.ContainsKey(500031))
            {
                DF.bpItemDataDic.Remove(500031);
            }
        }
        LORRADEX.LORRADEXTools.DisposeBackPackInfo();
    }
}
