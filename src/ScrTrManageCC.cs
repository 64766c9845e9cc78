/*
 * Owns the four towers: Start builds each tower's attributes from saved player data and leaves
 * only the tower for the current layer active. Update runs at most about every 100 ms and first
 * handles newly dead towers, which two skill checks may save, otherwise disabling them; when any
 * tower is saved it skips the rest of that pass. Otherwise it checks whether the layer's tower, or
 * all four, are dead and then runs CommonGameOver once, which kills all enemies and sends a clear
 * request whose result updates the HUD, player data and resurrection items.
 */
using System;
using System.Collections.Generic;
using LORRADEX;
using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using Debug = UnityEngine.Debug;


public class ScrTrManageCC : MonoBehaviour
{
    [HideInInspector] public static ScrTrManageCC Instance;
    public ScrTowerCC 当前操作塔;

    public List<GameObject> bulletPool_work = new List<GameObject>();
    public List<GameObject> bulletPool_idle = new List<GameObject>();

    public Transform[] 塔的周围兵点;
    /// <summary>
    /// Towers by index: 0 太阳塔, 1 魔法塔, 2 弓箭塔, 3 大炮塔, the same index used for HpCur, the DF.pDt
    /// arrays, skill lists and the per-tower flags below; all four slots must be assigned.
    /// </summary>
    public ScrTowerCC[] Tr_z = new ScrTowerCC[4];
    /// <summary>
    /// Marks a tower's death as handled so the death steps run once per death; cleared again when a
    /// skill saves the tower.
    /// </summary>
    public bool[] 初次死亡_已处理阀 = new bool[4];
    /// <summary>
    /// 1 while a dead tower's attack speed and head are limited, 0 otherwise, letting Update
    /// restore the tower once its HP rises.
    /// </summary>
    private readonly int[] 能力被限制阀 = new int[4];

    public GameObject ui_GameOver;
    public GameObject ui_GameOver_SP;

    /// <summary>
    /// Marks that a tower's grace window has started; 蛮王倒计时 holds its end in Time.time seconds.
    /// </summary>
    public bool[] 蛮王阀 = new bool[4];
    public float[] 蛮王倒计时 = new float[4];

    public int[] 前戏次数 = new int[4];

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// True until CommonGameOver runs; after that the death check no longer starts another game
    /// over.
    /// </summary>
    [Header("特殊死亡界面")] private bool _gameOverBool = true;


    /// <summary>
    /// Next Environment.TickCount at which Update may run its checks, spaced TimeSpanMs apart.
    /// </summary>
    private int _nextSendTickCount = Environment.TickCount;
    private const int TimeSpanMs = 100;

    void Start()
    {
        // HP comes from DF.playerData and the other stats from DF.pDt; defenses are fixed at 1 and
        // only the last two towers get a BombRG.
        TempTowerAttr _太阳塔 = new TempTowerAttr()
        {
            Type = TowerType.太阳塔,
            HpCur = DF.playerData.HpCur[0],
            HpMax = DF.pDt.DataTrHpMax[0],
            Atk = DF.pDt.DataTrAtt[0],
            AtkSP = DF.pDt.DataTrAttSP[0],
            AtkRG = DF.pDt.DataTrAttRG[0],
            Def = 1,
            Mdef = 1
        };

        TempTowerAttr _魔法塔 = new TempTowerAttr()
        {
            Type = TowerType.魔法塔,
            HpCur = DF.playerData.HpCur[1],
            HpMax = DF.pDt.DataTrHpMax[1],
            Atk = DF.pDt.DataTrAtt[1],
            AtkSP = DF.pDt.DataTrAttSP[1],
            AtkRG = DF.pDt.DataTrAttRG[1],
            Def = 1,
            Mdef = 1
        };

        TempTowerAttr _弓箭塔 = new TempTowerAttr()
        {
            Type = TowerType.弓箭塔,
            HpCur = DF.playerData.HpCur[2],
            HpMax = DF.pDt.DataTrHpMax[2],
            Atk = DF.pDt.DataTrAtt[2],
            AtkSP = DF.pDt.DataTrAttSP[2],
            AtkRG = DF.pDt.DataTrAttRG[2],
            Def = 1,
            Mdef = 1,
            BombRG = 1.9f
        };

        TempTowerAttr _大炮塔 = new TempTowerAttr()
        {
            Type = TowerType.大炮塔,
            HpCur = DF.playerData.HpCur[3],
            HpMax = DF.pDt.DataTrHpMax[3],
            Atk = DF.pDt.DataTrAtt[3],
            AtkSP = DF.pDt.DataTrAttSP[3],
            AtkRG = DF.pDt.DataTrAttRG[3],
            Def = 1,
            Mdef = 1,
            BombRG = 8
        };
        // Attributes are set on all four towers before the unused ones are hidden.
        Tr_z[0].SetAttr(_太阳塔);
        Tr_z[1].SetAttr(_魔法塔);
        Tr_z[2].SetAttr(_弓箭塔);
        Tr_z[3].SetAttr(_大炮塔);

        根据层数展示不同数量的塔(DF.playerData.DataBoNum);
    }
    
    

    void Update()
    {
        if (Environment.TickCount > _nextSendTickCount)
        {
            // When a tower was saved this pass, the game-over check and rescheduling are skipped,
            // so the next frame checks again.
            if (血量低于0时_是否可以打断死亡()) return;

            死亡清档逻辑(DF.playerData.DataBoNum);
            _nextSendTickCount = Environment.TickCount + TimeSpanMs;
        }
    }


    /// <summary>
    /// Layer 1 or below keeps tower 0 and layers 2 to 4 keep towers 1 to 3; the kept tower moves to
    /// the origin and the others are deactivated. No tower is reactivated, and layers above 4
    /// change nothing.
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
        // Picks the tower the layer depends on; if it is alive the chain falls through to the
        // all-dead check, the only path by which layers above 4 end the game. Example: layer 2
        // with HpCur[1] = 0 ends the game even if the others live.
        bool sw = false;
        if (c层数 <= 1 && DF.playerData.HpCur[0] <= 0)
        {
            sw = true;
        }
        else if (c层数 == 2 && DF.playerData.HpCur[1] <= 0)
        {
            sw = true;
        }
        else if (c层数 == 3 && DF.playerData.HpCur[2] <= 0)
        {
            sw = true;
        }
        else if (c层数 == 4 && DF.playerData.HpCur[3] <= 0)
        {
            sw = true;
        }
        //当所有塔都死亡
        else if (DF.playerData.HpCur[0] <= 0 && DF.playerData.HpCur[1] <= 0 && DF.playerData.HpCur[2] <= 0 &&
                 DF.playerData.HpCur[3] <= 0)
        {
            sw = true;
        }

        // The restart button stays disabled until SendClearMessage has the server's reply.
        if (sw && _gameOverBool)
        {
            Debug.Log("开始清档");
            UIManageCC.Instance.游戏重开按钮.enabled = false;
            CommonGameOver();
        }
    }

    /// <summary>
    ///     在死亡后,如果符合条槛则自动复活,否则无视,不再做任何请求类行为 圣剑/复活/剑圣
    /// </summary>
    public bool 血量低于0时_是否可以打断死亡()
    {
        // True when any tower was saved this pass.
        var r = false;
        for (var i = 0; i < 4; i++)
        {
            // Only unhandled deaths enter; a tower that stays dead and flagged is skipped until a
            // save clears the flag.
            if (DF.playerData.HpCur[i] <= 0 && 初次死亡_已处理阀[i] == false)
            {
                Debug.Log($"-><color=#9400D3>塔<{i}> 发生死亡__开始执行 初次死亡各项流程</color>");
                初次死亡_已处理阀[i] = true;

                var l_塔i的技能列表 = DF.pDt.Sklist[i];
                // First rescue: on the first death a window of skill-level seconds opens, and each
                // death inside it resets HP to 1 and clears the handled flag. Example: level 3 at
                // Time.time 100 gives 103, so deaths until then are survived at 1 HP.
                if (ZendaNix.Utils.YFHaveSkId(17061, l_塔i的技能列表))
                {
                    Debug.Log($"-><color=#9400D3>塔<{i}> 存在<<执着>>类型技能开始检测</color>");
                    var ls_skLv = ZendaNix.Utils.GetSkLv(17061, l_塔i的技能列表);
                    // The flag stays set after the window ends, so a later death does not reopen
                    // it unless the revive branch below clears it.
                    if (!蛮王阀[i])
                    {
                        蛮王阀[i] = true;
                        蛮王倒计时[i] = Time.time + ls_skLv;
                    }

                    if (蛮王阀[i] && 蛮王倒计时[i] >= Time.time)
                    {
                        Debug.Log("差值 = " + (蛮王倒计时[i] - Time.time) + "   蛮王倒计时[i] = " + 蛮王倒计时[i] + "  Time.time = " +
                                  Time.time);

                        UIManageCC.Instance.飙血ShowFloatingText(
                            Tr_z[i].transform.position,
                             "坚持不懈",
                            new Color(255f, 255f, 0f));
                        初次死亡_已处理阀[i] = false;
                        DF.playerData.HpCur[i] = 1;
                        r = true;
                        continue;
                    }
                }

                // Second rescue: one roll per copy of the skill counted by YFHaveSk_不分高低_Sum, at
                // the chance GetBlByLv picks from 0.08, 0.15 and 0.25. A success restores full HP,
                // removes the extra enemy attack on this tower and resets the grace flag; later
                // successful rolls repeat the restore.
                if (Utils.YFHaveSkId(17041, l_塔i的技能列表))
                {
                    Debug.Log($"-><color=#9400D3>塔<{i}> 存在<<复活>>类型技能开始检测</color>");
                    
                    int ls_skLv = ZendaNix.Utils.GetSkLv(17041, l_塔i的技能列表);
                    float ls_bl = ZendaNix.Utils.GetBlByLv(ls_skLv, new float[] { 0.08f, 0.15f, 0.25f });
                    int skillCount = Utils.YFHaveSk_不分高低_Sum(17041, l_塔i的技能列表);
                    for (var iSkillIndex = 0;
                        iSkillIndex < skillCount;
                        iSkillIndex++)
                    {
                        Debug.Log($"-><color=#9400D3>ls_skLv = {ls_skLv}  ls_bl= {ls_bl}</color>  i技能个数 = {iSkillIndex}");
                        if (Utils.GetYFbyBl(ls_bl))
                        {
                            Debug.Log("-><color=#9400D3>塔 <" + i + "> 复活了!</color>");
                            DF.playerData.HpCur[i] = DF.pDt.DataTrHpMax[i];

                            UIManageCC.Instance.飙血ShowFloatingText(Tr_z[i].transform.position, "复活成功",
                                new Color(255f, 255f, 0f));
                            初次死亡_已处理阀[i] = false;
                            ScrEnemyManageCC.Instance.将所有小兵对塔的额外攻击移除(i);
                            //塔复活后需要将这座塔的错误攻击状态移除
                            r = true;
                            蛮王阀[i] = false;
                        }
                    }

                    // A revived tower skips the limiting step.
                    if (DF.playerData.HpCur[i] > 0) continue;
                }

                Debug.Log($"-><color=#9400D3>塔 <{i}> 没有情况可以挽救__开始限制该塔能力</color>");
                // No rescue: HP pinned to 0, attack speed cut to 0.001, head hidden and the limit
                // flag set; the handled flag stays set, so this runs once per death.
                DF.playerData.HpCur[i] = 0;
                DF.pDt.DataTrAttSP[i] = 0.001f;
                能力被限制阀[i] = 1;

                Tr_z[i].头部.gameObject.SetActive(false);
            }

            // A limited tower whose HP has risen above zero by other means shows its head, clears
            // the flag and has DF.pDt reloaded from DF.playerData through
            // GameData.LoadingPDtByTCP.
            if (DF.playerData.HpCur[i] > 0 && 能力被限制阀[i] == 1)
            {
                Tr_z[i].头部.gameObject.SetActive(true);
                能力被限制阀[i] = 0;
                DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10);
            }
        }

        return r;
    }

    public void CommonGameOver()
    {
        // Enemies are killed first, then _gameOverBool is cleared so the death check cannot
        // trigger another game over.
        ScrEnemyManageCC.Instance.使场上所有敌人自杀();
        Debug.Log("重新开始!");
        _gameOverBool = false;
        GameData.处于等待初始化流程中 = true;
        SendClearMessage(); //发送清档信息
        ui_GameOver.SetActive(true);
        GameController.Instance.背景音乐循环阀 = false;
        AudioManager.Instance.PlaySpecalAudioEffect("音效_失败音乐", 0.8f);
    }

    public async void SendClearMessage()
    {
        // While the "SendClear" timer has time left, repeat calls return early, so one request
        // goes out per 15-unit window.
        if (TimerManager.Instance.GetTimerLeft("SendClear") > 0) return;
        TimerManager.Instance.AddTimer("SendClear", 15, () => { });
        Debug.LogWarning("Clear 60");
        GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;

        // After the await, the boss toggle is cleared and the UI's game-over step runs for every
        // result before the result is handled.
        var info = await NetManager.Instance.GameService.Clear();
        DF.GoBosskTog = false;
        NewMainPanel.instance.TaoBing_Title_Image.gameObject.SetActive(false);
        UIManageCC.Instance.CommonGameOver();
        switch (info.Result)
        {
            case -1:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(353));
                UpdateResurrectionCount(info);
                // Result -1 also counts a network error in DF.NetBugNum.
                DF.NetBugNum++;
                break;
            case 0:
                GameManager.Instance.GetPlayerData(info);
                break;
            case 2:
                // Shows the stored count for item 500031 minus the reply's count, read before
                // UpdateResurrectionCount overwrites it. Example: 5 stored and 4 returned shows 1,
                // then 4 is stored. The indexer needs that entry to exist.
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(378) +
                                             (DF.bpItemDataDic[500031].count - info.ResurrectionCount) +
                                             TextDataManger.Instance.LocalLanguageDesc(248) +
                                             TextDataManger.Instance.LocalLanguageDesc(384));
                UpdateResurrectionCount(info);
                break;
            case 3:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(378) +
                                             (DF.bpItemDataDic[500031].count - info.ResurrectionCount) +
                                             TextDataManger.Instance.LocalLanguageDesc(248) +
                                             TextDataManger.Instance.LocalLanguageDesc(384));
                UpdateResurrectionCount(info);
                break;
            case 4:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(379));
                break;
            case 5:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(380));
                break;
            case 6:
                Debug.Log("++++++++++++超超特殊界面");
                GameManager.Instance.GetPlayerData(info);
                UIManageCC.Instance.SpecalGameOver();
                break;
        }

        // Re-enabled for every result, including ones no case handles.
        UIManageCC.Instance.游戏重开按钮.enabled = true;
    }

    public void UpdateResurrectionCount(DefendStar.Shared.ClearResponse result)
    {
        // A positive count sets or creates the 500031 entry, zero or less removes it, and
        // LORRADEXTools.DisposeBackPackInfo runs either way.
        if (result.ResurrectionCount > 0)
        {
            if (DF.bpItemDataDic.ContainsKey(500031))
            {
                DF.bpItemDataDic[500031].count = result.ResurrectionCount;
            }
            else
            {
                DF.bpItemDataDic.Add(500031, new Iteam()
                {
                    iteamID = 500031,
                    count = result.ResurrectionCount
                });
            }
        }
        else
        {
            if (DF.bpItemDataDic.ContainsKey(500031))
            {
                DF.bpItemDataDic.Remove(500031);
            }
        }
        
        LORRADEXTools.DisposeBackPackInfo();
    }
}
