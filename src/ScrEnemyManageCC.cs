/*
 * Drives enemy waves for the scene and settles them with the server. Update runs the wave logic at
 * most about every 100 ms, and only while no scene load, boss phase or guide is active. Each pass
 * may pick an enemy to speak, then runs either the open-ended wave loop (当前刷波类型 of any value other
 * than 2 or 3) or the timed run (2 or 3). Both loops spawn through ScrEnemyCreateCC and report
 * through SendWaveMessage, whose server replies feed OnWaveOver to update gold, diamonds and
 * items. AllEnemys is the enemy list that the timed loop, the targeting query and the kill and
 * removal helpers all read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORRADEX;
using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.SceneManagement;
using Utils = ZendaNix.Utils;
using Random = UnityEngine.Random;
using Debug = UnityEngine.Debug;

public class ScrEnemyManageCC : MonoBehaviour
{
    [HideInInspector] public static ScrEnemyManageCC Instance;

    /// <summary>
    /// Cooldown length passed when reading the "刷波cd的时间" timer key; it starts at 1 and is set to
    /// 3.5 after the first spawn, so later spawns wait longer.
    /// </summary>
    private float 刷波cd的时间 = 1;
    /// <summary>
    /// Same pattern for the settlement cooldown key "结算cd的时间": 1 for the first settlement, 3.5
    /// afterwards.
    /// </summary>
    private float 结算cd的时间 = 1;

    public List<ScrEnemy_1CC> AllEnemys = new List<ScrEnemy_1CC>();
    public int AllEyNum = 800;
    /// <summary>
    /// Running count of enemy deaths that 普通刷波_业务逻辑 compares against the oldest entry of 每波敌人数量; it
    /// is not incremented in this class, and deaths beyond a settled wave carry over to the next
    /// one.
    /// </summary>
    public int 驱动发波_敌人累计死亡数;

    /// <summary>
    /// Wave sizes, oldest first: index 0 is the wave the next settlement consumes, and Count is the
    /// number of open waves, which caps spawning at ls_同屏显示最大波数 and is passed to the spawner.
    /// </summary>
    public List<int> 每波敌人数量 = new List<int>();
    public int 当前刷波类型 = 0; //0 普通 2鲁大师 ,3抓绿圈刷波


    private const int ls_同屏显示最大波数 = 3;

    private const float 副本刷波cd的时间 = 0.2f;
    /// <summary>
    /// Waves spawned in the current timed run; raised before each timed spawn and clamped to 400
    /// when reported.
    /// </summary>
    private int 副本结算_刷波的波数;
    /// <summary>
    /// Run length used for the countdown; the timer key is read with 4.5 added, and the reward
    /// preview appears only once the value is 60 or below.
    /// </summary>
    private const float 副本总时长 = 60f;
    /// <summary>
    /// Set once the timed settlement has been sent, so the kill-and-report step runs a single time
    /// while the countdown stays at or below zero.
    /// </summary>
    public bool 副本_已向服务器发送结算_阀;
    /// <summary>
    /// While true, no new enemy is picked to speak; this class only ever sets it to true.
    /// </summary>
    public bool 小兵正在说话;
    private int IteamCount;

    private void Awake()
    {
        // Publishes this component as the singleton reached through Instance; an Awake on a later
        // copy replaces it.
        Instance = this;
        AllEnemys = new List<ScrEnemy_1CC>();
    }

    
    /// <summary>
    /// Next Environment.TickCount after which Update may run again; with timeSpanMs this limits the
    /// logic to roughly ten passes a second regardless of frame rate.
    /// </summary>
    private int nextSendTickCount = Environment.TickCount;
    private const int timeSpanMs = 100;
    
    
    void Update()
    {
        if (Environment.TickCount > nextSendTickCount)
        {
            // While blocked, Update returns before rescheduling, so the check is retried on the
            // next frame rather than 100 ms later.
            if (GameManager.Instance.加载场景中阀
                || DF.GoBoos时期_准备阀
                || DF.GoBoos时期阀
                || DF.playerData.Guide)
            {
                return;
            }

            {
                小兵随机说话_业务逻辑();
                刷新金币UI涨进度条表现();

                // Types 2 and 3 share the timed loop; every other value, including the default 0,
                // uses the open-ended loop.
                if (当前刷波类型 == 2 || 当前刷波类型 == 3)
                {
                    鲁大师_业务逻辑();
                }
                else
                {
                    普通刷波_业务逻辑();
                    
                }
            }
            nextSendTickCount = Environment.TickCount + timeSpanMs;
        }
    }

    /// <summary>
    /// async void: Update does not wait for it, so later ticks can run while the heartbeat is
    /// awaited; the cooldown key and length are updated before that await.
    /// </summary>
    private async void 普通刷波_业务逻辑()
    {
        // A new wave is spawned only when the spawn cooldown has run out, the boss toggle is off
        // and fewer than three waves are open.
        if (Utils.GetTimeDicByKey("刷波cd的时间", 刷波cd的时间, "剩余时间百分比") <= 0f && !DF.GoBosskTog &&
            每波敌人数量.Count < ls_同屏显示最大波数)
        {
            Utils.GetTimeDicByKey("刷波cd的时间", 1, "删除key");
            刷波cd的时间 = 3.5f;
         
            
            // Spawning happens only when the gateway heartbeat reports a connection; otherwise no
            // wave is created this pass.
            var isConnected = await NetManager.Instance.GatewayService.HeartBeat();
            if (isConnected)
            {
                // Wave type 0 is passed, with the current number of open waves as the third
                // argument.
                ScrEnemyCreateCC.Instance.自动组装生成敌人(DF.playerData.DataBoNum, 0, 每波敌人数量.Count, 1);
            }
        }

        // Settles the oldest wave once accumulated deaths reach its size. Example: sizes [10, 12]
        // with 13 deaths settle the first wave and leave 3 deaths toward the wave of 12.
        if (每波敌人数量.Count > 0 && 驱动发波_敌人累计死亡数 >= 每波敌人数量[0] &&
            Utils.GetTimeDicByKey("结算cd的时间", 结算cd的时间, "剩余时间百分比") <= 0f)
        {
            Utils.GetTimeDicByKey("结算cd的时间", 1, "删除key");
            结算cd的时间 = 3.5f;
            // The server reply is handled asynchronously in SendWaveMessage, while the local queue
            // is advanced right away.
            SendWaveMessage(1, 0);

            驱动发波_敌人累计死亡数 -= 每波敌人数量[0];
            每波敌人数量.RemoveAt(0);
            
            // After each settlement the player is asked for a nickname if none is set.
            CheckNickName();
        }
    }

    private void CheckNickName()
    {
        // Null and empty names both count as missing; the panel opens only if not already open, so
        // repeated settlements do not stack it.
        if (DF.playerData.Name == string.Empty || DF.playerData.Name == null)
        {
            if(!UIManager.Instance.IsOpen(EnumUIType.NickNamePanel))
            {
                UIManager.Instance.OpenUI(EnumUIType.NickNamePanel);
            }
        }
    }

    /// <summary>
    /// Runs a timed run: reads a countdown, settles once when it reaches zero, shows a waiting
    /// panel and then forces a scene return if no reply has reset 当前刷波类型, and otherwise updates the
    /// countdown text, reward preview and spawning.
    /// </summary>
    private void 鲁大师_业务逻辑()
    {
        // Reads the "副本总时长" key with the "----" mode and a length of 64.5; the value is treated as
        // remaining time and keeps falling below zero after it runs out.
        var ls_副倒计时 = Utils.GetTimeDicByKey("副本总时长", 副本总时长 + 4.5f, "----");

        if (ls_副倒计时 <= 0 && !副本_已向服务器发送结算_阀)
        {
            // The flag is set before killing and sending so this block cannot run twice.
            副本_已向服务器发送结算_阀 = true;
            使场上所有敌人自杀();
            // Caps the reported count at 400, overwriting the local counter too.
            if (副本结算_刷波的波数 >= 400)
            {
                副本结算_刷波的波数 = 400;
            }
            SendWaveMessage(当前刷波类型, 副本结算_刷波的波数);
            return;
        }

        // Still being in this mode five units past zero means no settlement reply has reset
        // 当前刷波类型; the waiting panel is shown on every pass from here on.
        if (ls_副倒计时 <= -5 && 副本_已向服务器发送结算_阀)
        {
            Debug.Log("哦!没有发请求给我也!!!!! 我干等着了!!并给服务器发消息,!");
            GameManager.Instance.ShowWaitingPanel();
        }

        // At ten past zero the panel is closed and the scene is left through
        // BackGameScence(false).
        if (ls_副倒计时 <= -10 && 副本_已向服务器发送结算_阀)
        {

            Debug.Log("哦!我需要重新回到某场景了,强制切走");
            GameManager.Instance.CloseWaitingPanel();
            GameManager.Instance.BackGameScence(false);
        }

        if (ls_副倒计时 <= 副本总时长)
        {
            // Integer division yields whole units: 12.37 becomes 1237, then 12.
            UIManageCC.Instance.倒计时.text = ((int)(ls_副倒计时 * 100) / timeSpanMs).ToString();

            // Shares grow with waves and DataBoNum. Example: 100 waves at DataBoNum 2 give high
            // 200/200100 ≈ 0.0010 and mid 200/60100 ≈ 0.0033, so normal ≈ 0.9957.
            var highRate = (副本结算_刷波的波数 * DF.playerData.DataBoNum) / (200000f + 副本结算_刷波的波数);
            var midRate = (副本结算_刷波的波数 * DF.playerData.DataBoNum)  / (60000f + 副本结算_刷波的波数);
            var normalRate = (1 - highRate - midRate) * 1;
            // Each share is shown as a percentage truncated to two decimals: 0.99567 gives
            // (int)9956.7 = 9956, shown as 99.56%.
            UIManageCC.Instance.副_预期奖励展示.text = TextDataManger.Instance.LocalLanguageDesc(822)
                                                    +"[" + 副本结算_刷波的波数 + "]  " + TextDataManger.Instance.LocalLanguageDesc(823)+"[" + (int)(normalRate * 10000) / 100f + "%]  "+ TextDataManger.Instance.LocalLanguageDesc(824)+"[" +(int)(midRate * 10000) / 100f + "%]  " + TextDataManger.Instance.LocalLanguageDesc(825) + "[" +(int)(highRate * 10000) / 100f + "%]";
        }


        // No spawning once the countdown is negative.
        if (ls_副倒计时 < 0) return;

        // The spawn cooldown key is read before the enemy check, and a new wave waits until
        // AllEnemys is empty, so timed waves do not overlap.
        var ls_副刷波CD = Utils.GetTimeDicByKey("副本刷波cd的时间", 副本刷波cd的时间, "剩余时间百分比");
        if (AllEnemys.Count > 0) return;

        if (ls_副刷波CD <= 0)
        {
            Utils.GetTimeDicByKey("副本刷波cd的时间", 1, "删除key");
            // Raised before spawning, so the first timed wave is number 1 and the count sent at
            // settlement equals the waves spawned, up to 400.
            副本结算_刷波的波数++;
            ScrEnemyCreateCC.Instance.自动组装生成敌人(DF.playerData.DataBoNum, 当前刷波类型, 1, 副本结算_刷波的波数);
        }
    }

    private void 小兵随机说话_业务逻辑()
    {
        var ls_随机说话倒计时 = Utils.GetTimeDicByKey("随机说话_是否需要说话CD", 1, "倒计时");
        // Short-circuit order means the chance check with 0.02 only runs when nobody is speaking
        // and the countdown is at or below zero.
        if (小兵正在说话 == false
            && ls_随机说话倒计时 <= 0
            && Utils.GetYFbyBl(0.02f)
            && AllEnemys.Count > 0)
        {
            // In this method only AllEnemys[0] is asked to speak; setting the flag first blocks
            // further picks until it is reset.
            小兵正在说话 = true;
            AllEnemys[0].随机说话();
        }
    }

    private void 刷新金币UI涨进度条表现()
    {

    }

    /// <summary>
    /// Iterates from the end so that, if 使这个敌人自杀 removes the enemy from AllEnemys, the indices
    /// still to visit stay valid.
    /// </summary>
    public void 使场上所有敌人自杀()
    {
        for (var i = AllEnemys.Count - 1; i >= 0; i--)
        {
            AllEnemys[i].使这个敌人自杀();
        }
    }

    public void 执行某人的火葬流程(ScrEnemy_1CC cScrEnemy, int cTrID)
    {
        // Only enemies still in AllEnemys are cremated; one already removed is ignored.
        if (AllEnemys.Contains(cScrEnemy))
        {
            cScrEnemy.火化流程(cTrID);
        }
    }

    public void 丛列表移除某个敌人(ScrEnemy_1CC cScrEnemy)
    {
        // List.Remove drops only the first match; the Contains check makes an untracked enemy a
        // no-op.
        if (AllEnemys.Contains(cScrEnemy))
        {
            AllEnemys.Remove(cScrEnemy);
        }
    }

    /// <summary>
    /// Resets each enemy's Atk entry for tower index cTrId to 1; ScrTrManageCC calls this when a
    /// tower revives. The index must be valid for every enemy's Atk.
    /// </summary>
    public void 将所有小兵对塔的额外攻击移除(int cTrId)
    {
        for (var i = 0; i < AllEnemys.Count; i++)
        {
            AllEnemys[i].Atk[cTrId] = 1;
        }
    }

    public List<ScrEnemy_1CC> GetAbleAttRGEys(Transform cTrTransfrom, float cRg)
    {
        // The range test is inclusive, so an enemy exactly cRg away counts. Returns a new list,
        // empty when nothing is in range, after scanning all enemies.
        return AllEnemys.Where(t => cRg >= Vector3.Distance(t.transform.position, cTrTransfrom.position)).ToList();
    }


    /// <summary>
    /// Applies a settlement reply: hides the title image and quit button, closes the waiting panel
    /// if shown, ends timed mode for types 2 and 3, raises local gold and diamonds to server
    /// totals, adds items and announces rewards.
    /// </summary>
    public void OnWaveOver(int type, long getCoin, long totalCoin, long getDiamond, long totalDiamond, List<int> iteams)
    {
        NewMainPanel.instance.ludashi_Title_Image.gameObject.SetActive(false);
        NewMainPanel.instance.quiteBtn.gameObject.SetActive(false);
        if (GameManager.Instance.waitingPanel.gameObject.activeSelf)
        {
            GameManager.Instance.CloseWaitingPanel();
        }
        long coin = getCoin;
        long dia = getDiamond;
        switch (type)
        {
            // Types 2 and 3 return to the open-ended loop, pass the "删除key" mode for the countdown
            // key and start a named TimerManager timer with an empty callback.
            case 2:
                当前刷波类型 = 0;
                Utils.GetTimeDicByKey("副本总时长", 1, "删除key");
                TimerManager.Instance.AddTimer("LuMasterCD", 902, () =>
                {
                });

                break;
            case 3:
                // Type 3 zeroes the coin amount later passed to AwardIteam.
                coin = 0;
                当前刷波类型 = 0;
                Utils.GetTimeDicByKey("副本总时长", 1, "删除key");
                TimerManager.Instance.AddTimer("SkillBookSeaCD", 3602, () =>
                {
                });
                break;
            case 1:
                break;
        }

        // A zero total leaves gold alone; a nonzero total replaces it only when not smaller.
        // Example: local 500 with total 480 keeps 500; total 520 sets 520 and refreshes the gold
        // UI.
        if (totalCoin != 0)
        {
            if (totalCoin >= DF.playerData.DataGold)
            {
                DF.playerData.DataGold = totalCoin;
                ScrUIRightPanle.Instance.刷新UI金币();
            }
        }

        // Diamonds follow the same rule, without a UI refresh.
        if (totalDiamond != 0)
        {
            if (totalDiamond >= DF.playerData.Diamond)
            {
                DF.playerData.Diamond = totalDiamond;
            }
        }

        if (iteams != null && iteams.Count > 0)
        {
            GameManager.Instance.BackPackAddIteamList(iteams);
        }
        else
        {
            // A null list becomes empty so the branches below can read Count.
            iteams = new List<int>();
        }

        // Types other than 1 go through AwardIteam; type 1 only posts a chat line per named item.
        if (type != 1)
        {
            GameManager.Instance.AwardIteam(type, coin, dia, iteams);
        }
        else
        {
            if (iteams.Count > 0)
            {
                // Items whose name lookup is null or empty are skipped.
                foreach (var itemName in iteams.Select(GameData.GetIteamName).Where(itemName => !string.IsNullOrEmpty(itemName)))
                {
                    string tempStr = string.Empty;
                    // The checks run in order and later matches overwrite earlier ones; a name
                    // with none of the three markers posts only the system prefix.
                    if (itemName.Contains("普通"))
                    {
                        tempStr = "恭喜获得<color=#76EE00>" + itemName + "</color>";
                    }

                    if (itemName.Contains("高级"))
                    {
                        tempStr = "恭喜获得<color=#1C86EE>" + itemName + "</color>";
                    }

                    if (itemName.Contains("极品"))
                    {
                        tempStr = "恭喜获得<color=#CD2626>" + itemName + "</color>";
                    }

                    ChatPanel.Instance.SystemMessageHandle("<color=#FFB90F>系统：</color>" + tempStr);
                }
            }
        }
    }

    /// <summary>
    /// Same flow as the list overload with items keyed by id; for type 1 each key's name is shown
    /// as a HUD message instead of a chat line.
    /// </summary>
    public void OnWaveOver(int type, long getCoin, long totalCoin, long getDiamond, long totalDiamond, Dictionary<int, int> itemDic)
    {
        NewMainPanel.instance.ludashi_Title_Image.gameObject.SetActive(false);
        NewMainPanel.instance.quiteBtn.gameObject.SetActive(false);
        if (GameManager.Instance.waitingPanel.gameObject.activeSelf)
        {
            GameManager.Instance.CloseWaitingPanel();
        }
        long coin = getCoin;
        long dia = getDiamond;
        switch (type)
        {
            case 2:
                当前刷波类型 = 0;
                Utils.GetTimeDicByKey("副本总时长", 1, "删除key");
                TimerManager.Instance.AddTimer("LuMasterCD", 902, () =>
                {
                });

                break;
            case 3:
                coin = 0;
                当前刷波类型 = 0;
                Utils.GetTimeDicByKey("副本总时长", 1, "删除key");
                TimerManager.Instance.AddTimer("SkillBookSeaCD", 3602, () =>
                {
                });
                break;
            case 1:
                break;
        }

        if (totalCoin != 0)
        {
            if (totalCoin >= DF.playerData.DataGold)
            {
                DF.playerData.DataGold = totalCoin;
                ScrUIRightPanle.Instance.刷新UI金币();
            }
        }

        if (totalDiamond != 0)
        {
            if (totalDiamond >= DF.playerData.Diamond)
            {
                DF.playerData.Diamond = totalDiamond;
            }
        }

        if (itemDic != null && itemDic.Count > 0)
        {
            GameManager.Instance.BackPackAddIteamList(itemDic);
        }
        else
        {
            itemDic = new Dictionary<int, int>();
        }

        if (type != 1)
        {
            GameManager.Instance.AwardIteam(type, coin, dia, itemDic);
        }
        else
        {
            if (itemDic.Count > 0)
            {
                foreach (var item in itemDic)
                {
                    GameManager.Instance.ShowHUD(GameData.GetIteamName(item.Key));
                }
            }
        }
    }

    /// <summary>
    /// Both overloads set onBoss时间CD间隔 to 0.1, refresh tower attributes and mark the victory UI
    /// open; this one fills the level-up panel from the reply's gold, diamonds and items.
    /// </summary>
    public void OnBossOver(DefendStar.Shared.BossEndResponse info)
    {
        UIManageCC.Instance.onBoss时间CD间隔 = 0.1f;

        ScrUIRightPanle.Instance.刷新塔的各项属性();
        UIManageCC.Instance.ui_胜利界面已经打开阀 = true;
        UIManager.Instance.OpenUI(EnumUIType.layerPanel);
        LayerUpPanel.instance.UpdatePanelInfo(info.GetGold, info.GetDiamond, info.ItemDic,true);

    }
    
    /// <summary>
    /// Without a server reply, a localized victory message is shown instead of the level-up panel.
    /// </summary>
    public void OnBossOver()
    {
        UIManageCC.Instance.onBoss时间CD间隔 = 0.1f;
        

        ScrUIRightPanle.Instance.刷新塔的各项属性();
        UIManageCC.Instance.ui_胜利界面已经打开阀 = true;
        GameManager.Instance.ShowVictory(TextDataManger.Instance.LocalLanguageDesc(772));
        
    }

    /// <summary>
    /// async void, so callers continue before the reply arrives; _waveNum is only sent for types 2
    /// and 3.
    /// </summary>
    public async void SendWaveMessage(int _type, int _waveNum)
    {
        switch (_type)
        {
            case 1:
                var info = await NetManager.Instance.GameService.WaveEnd();
                // Result -1 returns to the start panel with a message box; any other result
                // settles through OnWaveOver with no diamonds and the item id, if positive, as a
                // one-element list.
                if (info.Result == -1)
                {
                    GameManager.Instance.BackStartPanel();
                    GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(326), 80);
                }
                else
                {
                    if (info.ItemId > 0)
                        OnWaveOver(1, info.GetGold, info.Gold, 0, 0, new List<int>{info.ItemId});
                    else OnWaveOver(1, info.GetGold, info.Gold, 0, 0, new List<int>());
                }
                        
                break;
            case 2:
                var info1 = await NetManager.Instance.GameService.LuMaterEnd(_waveNum);
                // Results -1, -2 and -3 play an alert and show a HUD but leave the mode unchanged,
                // so 鲁大师_业务逻辑 keeps running toward its waiting-panel and forced-return steps.
                switch (info1.Result)
                {
                    case -1:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(353));
                        break;
                    case -2:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD("鲁大师次数不足");
                        break;
                    case -3:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(105));
                        break;
                    default:
                        // Any other result stores the remaining count and settles through
                        // OnWaveOver type 2, which resets 当前刷波类型.
                        DF.LuMasterLeftTimes = info1.LuMasterTimes;
                        OnWaveOver(2, info1.GetGold, info1.Gold, info1.GetDiamond, info1.Diamond, info1.ItemDic);
                        break;
                }
                break;
            case 3:
                var info2 = await NetManager.Instance.GameService.GreenCircleEnd(_waveNum);
                // A null reply shows a message box and leaves timed mode running.
                if (info2 == null)
                {
                    GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(350), 80, 1,
                        "返回登录场景");
                    break;
                }
                else
                {
                    DF.XHQLeftTimes = info2.GreenCircleTimes;
                }

                // Settles directly instead of through OnWaveOver: adds items, awards them with
                // zero coin and diamonds, resets the mode and clears the countdown key; an empty
                // item set shows a message box and keeps the mode.
                if (info2.ItemDic != null && info2.ItemDic.Count >0)
                {
                    GameManager.Instance.BackPackAddIteamList(info2.ItemDic);
                    
                    GameManager.Instance.AwardIteam(3, 0, 0, info2.ItemDic);
                    当前刷波类型 = 0;
                    Utils.GetTimeDicByKey("副本总时长", 1, "删除key");

                }
                else
                {
                    GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(322), 80, 1,
                        "重新加载游戏场景");
                }

                break;
        }
    }
}
