/*
 * Runs the main in-game HUD. Start reads the unlock layers for the selected channel from
 * DF.channelLayerLock to decide which buttons appear. It also fills the recharge and season-pass
 * reward tables in DF and wires the button listeners; many of those listeners refuse to open a
 * panel while a boss challenge is being prepared or is running. Update then refreshes counters,
 * gift entry buttons, the go-boss button and composite active-skill icons at most once every 500
 * ms. Reward claims await NetManager calls and overwrite gold or diamonds in DF.playerData with
 * the server's totals. A System.Timers.Timer and Update both watch for 04:59:59 to call
 * GameManager.UpdateGameData; the timer posts back through the SynchronizationContext captured in
 * Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LORRADEX;
using DefendStar.Shared;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utils = ZendaNix.Utils;
#pragma warning disable 1591

/// <summary>
/// Main game UI logic.
/// </summary>
public class NewMainPanel : MonoBehaviour
{
    /// <summary>
    /// Level progression unlock reminder text.
    /// </summary>
    public Text Layertip;

    /// <summary>
    /// Floor unlock tip container node.
    /// </summary>
    public Transform layerTipNode;

    /// <summary>
    /// Animator for the tower info panel.
    /// </summary>
    public Animator towerInfoPanelAnimator;

    /// <summary>
    /// Shortcut button to open the scripture pavilion panel.
    /// </summary>
    public Button miniCJGBtn;

    /// <summary>
    /// Player info display node.
    /// </summary>
    public Transform userinfoNode;

    /// <summary>
    /// Button that toggles the tower info panel.
    /// </summary>
    public Button towerTog;

    /// <summary>
    /// Player nickname display.
    /// </summary>
    public Text nickName;

    /// <summary>
    /// Current layer display text.
    /// </summary>
    public TextMeshProUGUI layer;

    /// <summary>
    /// Button on level display to trigger current level rules reminder.
    /// </summary>
    public Button layerBtn;

    /// <summary>
    /// Button that shows details of upcoming unlocks.
    /// </summary>
    public Button layerTipBtn;

    /// <summary>
    /// Enemy count progress slider.
    /// </summary>
    public Slider enemyRatio;

    /// <summary>
    /// Enemy count number display.
    /// </summary>
    public TextMeshProUGUI enemyNum;

    /// <summary>
    /// Golden pass current layer display.
    /// </summary>
    public TextMeshProUGUI goldenPassLayer;

    /// <summary>
    /// Golden pass step progress text.
    /// </summary>
    public Text layerNum;

    /// <summary>
    /// Golden pass progress bar.
    /// </summary>
    public Slider goldenPassRatio;

    /// <summary>
    /// Daily attendance button.
    /// </summary>
    public Transform signPanel;

    /// <summary>
    /// Attendance day display.
    /// </summary>
    public Text date;

    /// <summary>
    /// Attendance gift display.
    /// </summary>
    public Text content;

    /// <summary>
    /// Attendance refresh time display.
    /// </summary>
    public TextMeshProUGUI leftTime;

    /// <summary>
    /// Shop button.
    /// </summary>
    public Button shopPanelBtn;

    /// <summary>
    /// Market button.
    /// </summary>
    public Button marketPanelBtn;

    /// <summary>
    /// Button that opens the tower backpack panel.
    /// </summary>
    public Button opTrBpsBtn;

    /// <summary>
    /// Backpack button.
    /// </summary>
    public Button itemBag;

    /// <summary>
    /// Gold button.
    /// </summary>
    public Button addGoldenNumBtn;

    /// <summary>
    /// Gold quantity display.
    /// </summary>
    public Text goldenNum;

    /// <summary>
    /// Diamond button.
    /// </summary>
    public Button addGemNumBtn;

    /// <summary>
    /// Diamond quantity display.
    /// </summary>
    public Text gemNum;

    /// <summary>
    /// Diamond node (to hide when not unlocked).
    /// </summary>
    public Transform gemNode;

    /// <summary>
    /// Settings button.
    /// </summary>
    public Button setPanelBtn;

    /// <summary>
    /// Chat button.
    /// </summary>
    public Button chatPanelBtn;

    /// <summary>
    /// Ranking button.
    /// </summary>
    public Button rankPanelBtn;

    /// <summary>
    /// Activity center button.
    /// </summary>
    public Button ActivityPanel;

    /// <summary>
    /// Season pass button.
    /// </summary>
    public Button jjlPanelBtn;

    /// <summary>
    /// Ad skill book activity button.
    /// </summary>
    public Button rewardBtn;

    /// <summary>
    /// PVP button.
    /// </summary>
    public Button jjcPanelBtn;

    /// <summary>
    /// Weekly sign-in reward button.
    /// </summary>
    public Button dailylPanelBtnl;

    /// <summary>
    /// Instance dungeon button.
    /// </summary>
    public Button fubenPanelBtn;

    /// <summary>
    /// Boss challenge button.
    /// </summary>
    public Button goBossBtn;

    /// <summary>
    /// Entry button for the timed reward.
    /// </summary>
    public Button awardTimerAward;

    /// <summary>
    /// Entry button for the layer diamond gift.
    /// </summary>
    public Button awardLayerAward;

    /// <summary>
    /// Entry button for the rank gold gift.
    /// </summary>
    public Button awardJJCAward;

    /// <summary>
    /// Entry button for first-recharge gift.
    /// </summary>
    public Button SCJLAward;

    /// <summary>
    /// Gift button container.
    /// </summary>
    public Transform awardBtnPanel;

    /// <summary>
    /// Lu Dashi dungeon title text.
    /// </summary>
    public Text ludashi_Title_Image;

    /// <summary>
    /// Quit button of the dungeon, hidden when a wave ends.
    /// </summary>
    public Button quiteBtn;

    /// <summary>
    /// Enemy avatar group, shown while the camera follows an enemy.
    /// </summary>
    public GameObject 小兵头像Group;

    /// <summary>
    /// Boss time limit display text in boss phase.
    /// </summary>
    public Text BossTime_Title_Image;

    /// <summary>
    /// Boss start title text.
    /// </summary>
    public Text TaoBing_Title_Image;

    /// <summary>
    /// Red-dot for ranking button.
    /// </summary>
    public Transform rankRedPot;

    /// <summary>
    /// Red-dot count for ranking button.
    /// </summary>
    public TextMeshProUGUI rankRedPotsText;

    /// <summary>
    /// Red-dot for activity button.
    /// </summary>
    public Transform activityRedPot;

    /// <summary>
    /// Red-dot count for activity button.
    /// </summary>
    public TextMeshProUGUI activityRedPotText;

    /// <summary>
    /// Red-dot for PVP button.
    /// </summary>
    public Transform battleRedPot;

    /// <summary>
    /// Red-dot count for PVP button.
    /// </summary>
    public TextMeshProUGUI battleRedPotText;

    /// <summary>
    /// Red-dot for shop button.
    /// </summary>
    public Transform shopRedPot;

    /// <summary>
    /// Red-dot count for shop button.
    /// </summary>
    public TextMeshProUGUI shopRedPotText;

    /// <summary>
    /// Red-dot for market button.
    /// </summary>
    public Transform marketRedPot;

    /// <summary>
    /// Red-dot count for market button.
    /// </summary>
    public TextMeshProUGUI marketRedPotText;

    /// <summary>
    /// Red-dot for chat button.
    /// </summary>
    public Transform messageRedPot;

    /// <summary>
    /// Red-dot count for chat button.
    /// </summary>
    public TextMeshProUGUI messageRedPotText;

    /// <summary>
    /// Red-dot for instance button.
    /// </summary>
    public Transform fubenRedPot;

    /// <summary>
    /// Red-dot count for instance button.
    /// </summary>
    public TextMeshProUGUI fubenRedPotText;
    /// <summary>
    /// Attendance description list.
    /// </summary>
    private List<string> signStrList = new List<string>
    {
        "1瓶金66",
        "传说散射2本",
        "铁六六20瓶",
        "塑六六999瓶",
        "资质铜丹30枚",
        "资质金丹20枚",
        "变异药1枚"
    };

    /// <summary>
    /// Boss mode animator.
    /// </summary>
    public Animator goBossController;

    /// <summary>
    /// Current instance object.
    /// </summary>
    public static NewMainPanel instance;

    /// <summary>
    /// Level unlock tip text.
    /// </summary>
    private string[] lockTipInfo = { "商店立即开放",
        "交易行将于5层开放",
        "鲁大师秘境将于6层开放",
        "心魔秘境将于10层开放",
        "竞技场将于13层开放",
        "绿圈秘境将于16层开放",
        "藏经阁秘境将于20层开放",
        "排行榜将于25层开放"};

    /// <summary>
    /// Container for active skill buttons.
    /// </summary>
    public Transform skillsBtnGroup_;
    /// <summary>
    /// One list per skill holder index 0 to 3, matching Update's i &lt; 4 loop. Each list records
    /// which composite skill keys (20000, 20020) already have an icon under skillsBtnGroup_, so
    /// later ticks don't spawn duplicates. A key is removed again once its skill requirements are
    /// no longer met.
    /// </summary>
    List<int>[] skill_Ids = { new List<int>(), new List<int>(), new List<int>(), new List<int>() };

    /// <summary>
    /// Hide UI buttons per configuration.
    /// </summary>
    public void LayerShow()
    {
        // Each feature is shown once DataBoMaxNum reaches that feature's unlock layer for the
        // current channel. For example, a shop unlock layer of 1 with DataBoMaxNum 0 keeps the
        // shop button hidden. The values are read when LayerShow runs, so callers must re-run it
        // after the layer changes.
        shopPanelBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.商店].layer);
        marketPanelBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.自由交易行].layer);

        // The tower backpack button appears if the backpack dictionary holds any one of the four
        // listed item ids, or if the entries of TrKuMaxNum add up to more than 4.
        opTrBpsBtn.gameObject.SetActive(DF.bpItemDataDic.ContainsKey(600101) || DF.bpItemDataDic.ContainsKey(600111) || DF.bpItemDataDic.ContainsKey(600121) || DF.bpItemDataDic.ContainsKey(600131) || DF.playerData.TrKuMaxNum.Sum() > 4);
        // The dungeon button opens a panel covering four features, so it is shown as soon as any
        // one of them is unlocked.
        fubenPanelBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.鹿大师].layer ||
            DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.绿色循环圈].layer ||
            DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.藏经阁].layer ||
            DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.心魔].layer);
        jjcPanelBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.竞技场].layer);
        rankPanelBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.排行榜].layer);
        chatPanelBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.世界聊天].layer);
        // As with the dungeon button, the activity entry appears once any of its four features is
        // unlocked.
        ActivityPanel.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.技能书大放送].layer ||
            DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.骗氪之_将军令].layer ||
            DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.骗氪之_充值].layer ||
            DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.签到奖励].layer);
        jjlPanelBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.骗氪之_将军令].layer);

        // The sign panel needs four things at once: the feature unlocked, _MoeSinIndex below 8,
        // fewer than 7 rewarded days, and watchedSignAward still false. The panel's click listener
        // in Start sets that flag and calls LayerShow again, which hides the panel through this
        // last condition.
        signPanel.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.签到奖励].layer && DF._MoeSinIndex < 8 && DF._MoeSinRewardedList.Count < 7 && !DF.watchedSignAward);
    }

    /// <summary>
    /// Shows the next unlock content.
    /// </summary>
    public void LayerLock()
    {
        // Pulls the text from CheckLayerLockStr, so the tip always names the nearest layer above
        // DataBoMaxNum that unlocks something.
        Layertip.text = CheckLayerLockStr();

    }

    /// <summary>
    /// Display unlocking content by level.
    /// </summary>
    /// <returns></returns>
    private string CheckLayerLockStr()
    {
        // Scans layers upward from DataBoMaxNum + 1 and stops at the first layer that unlocks at
        // least one feature. That layer's names are joined and followed by the layer number. For
        // example, with DataBoMaxNum 4 and a feature unlocking at layer 5, the result is its
        // bracketed name plus " 第 5 层开启". Layers from 100 up are never checked.
        string result = string.Empty;

        // The channel's dictionary is fetched once, outside the loop, instead of being indexed
        // again on every pass.
        var channelLayerLockInfo = DF.channelLayerLock[DF.channelSelect];
        for (int i = DF.playerData.DataBoMaxNum + 1; i < 100; i++)
        {
            foreach (var item in channelLayerLockInfo)
            {
                // Several features can share a layer. Their names are appended in the dictionary's
                // enumeration order.
                if (item.Value.layer == i)
                {
                    result = result + " [ " + item.Value.name + " ] ";
                }
            }
            // Returning at the first layer that matched keeps later unlocks out of the tip.
            if (result != string.Empty)
            {
                return result + " 第 " + i + " 层开启";
            }
        }

        // Reached only when no feature unlocks between the next layer and 99; the tip text is then
        // empty.
        return result;

    }
    /// <summary>
    /// Display unlocking content explanation by level.
    /// </summary>
    /// <returns></returns>
    private string CheckLayerLockOpenMsgStr()
    {
        // Uses the same upward scan as CheckLayerLockStr, but builds a multi-line explanation
        // instead. For every feature at the nearest locked layer it adds the name, the layer and
        // the feature's info text. layerTipBtn shows this text in a message box.
        string result = string.Empty;
        var channelLayerLockInfo = DF.channelLayerLock[DF.channelSelect];
        for (int i = DF.playerData.DataBoMaxNum + 1; i < 100; i++)
        {
            foreach (var item in channelLayerLockInfo)
            {
                if (item.Value.layer == i)
                {
                    result = result + " [ " + item.Value.name + " ] 将在 第 " + item.Value.layer + " 层开启 \n " + item.Value.name + "介绍 : " + item.Value.info + " \n";

                }
            }
            if (result != string.Empty)
            {
                return result;
            }
        }

        return result;
    }

    /// <summary>
    /// The static instance is set in Awake rather than Start, so other scripts can reach the panel
    /// before its own Start has run.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows or hides the tower info toggle button.
    /// </summary>
    public void TowerToggleActivie(bool tog)
    {
        // Passing false hides the toggle at once and selects the tower at index GameData.tid
        // through ScrUIRightPanle.OnTrClick. Passing true instead schedules the toggle to reappear
        // after one second.
        if (tog == false)
        {
            towerTog.gameObject.SetActive(false);
            ScrUIRightPanle.Instance.OnTrClick(ScrTrM.Ins.Tr_z[GameData.tid].transform);
        }
        else
        {
            // The animator's "Tog" bool is read when the timer fires, not now. The toggle only
            // returns if the info panel was not opened again in the meantime.
            TimerManager.Instance.AddTimer("showTrToggle", 1f, () => { towerTog.gameObject.SetActive(!towerInfoPanelAnimator.GetBool("Tog")); });
        }
        // Both branches refresh the HarmList child, which is shown from DataBoMaxNum 5 up. The
        // toggle must have a direct child named HarmList for this lookup to succeed.
        towerTog.transform.Find("HarmList").gameObject.SetActive(DF.playerData.DataBoMaxNum >= 5);
    }

    /// <summary>
    /// Builds a name:value list of an object's public properties.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="t"></param>
    /// <returns></returns>
    public string getNameAndValue<T>(T t)
    {
        // Builds a "Name:Value," list from the public instance properties of the object's runtime
        // type. For example, an object with Id = 3 and Name = "a" gives "Id:3,Name:a,". A null
        // argument, or a type with no public properties, returns an empty string.
        string s = string.Empty;
        if (t == null)
        {
            return s;
        }

        // GetType() uses the runtime type, so properties of a derived class appear even when T is
        // a base type.
        PropertyInfo[] propertys = t.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        if (propertys.Length == 0)
        {
            return s;
        }
        foreach (PropertyInfo p in propertys)
        {
            string name = p.Name;
            object value = p.GetValue(t, null);
            // Value types and System.String, whose type name starts with "String", are formatted
            // directly. Other reference-typed properties go to the branch below.
            if (p.PropertyType.IsValueType || p.PropertyType.Name.StartsWith("String"))
            {
                s += string.Format("{0}:{1},", name, value);
            }
            else
            {
                getNameAndValue(value);
            }
        }
        return s;
    }

    /// <summary>
    /// The reward tables are filled first. CzData and JJlData clear and rebuild DF.CZTotal and
    /// DF.jjlUpData/jjlDownData, which CheckLCGift and CheckJJLGift later read.
    /// </summary>
    private void Start()
    {
        CzData();
        JJlData();
        LayerShow();
        LayerLock();

        GameManager.Instance.WatchAdsCount();
        nickName.text = DF.playerData.Name;
        layer.text = DF.playerData.layer.ToString();
        layerBtn.onClick.AddListener(() =>
        {
            // A beginner hint is shown while DataBoMaxNum is at most 4 and all four Lever entries
            // are below 5. Any holder reaching level 5 switches to the shorter message.
            if (DF.playerData.DataBoMaxNum <= 4 && DF.playerData.Lever[0] < 5 && DF.playerData.Lever[1] < 5 && DF.playerData.Lever[2] < 5 && DF.playerData.Lever[3] < 5)
            {
                GameManager.Instance.OpenMessageBox("当前 " + DF.playerData.layer + " 层, 请努力升级至5级,将看到右下角go boss 可以前往下一层", 50, 1, "普通弹窗");
            }
            else
            {
                GameManager.Instance.OpenMessageBox("当前 " + DF.playerData.layer + " 层,右下角go boss 可以前往下一层", 50, 1, "普通弹窗");
            }
        });
        layerTipBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.OpenMessageBox(CheckLayerLockOpenMsgStr(), 50, 1, "普通弹窗");
        });
        // Finds the highest unlock layer among the channel's features.
        int maxLayer = 0;
        foreach (var item in DF.channelLayerLock[DF.channelSelect])
        {
            if (maxLayer < item.Value.layer)
            {
                maxLayer = item.Value.layer;
            }

        }
        // The tip node and the enemy slider swap over at maxLayer. For example, with maxLayer 25
        // and DataBoMaxNum 24 the tip shows and the slider is hidden; at 25 it is the other way
        // round. This is set only here in Start.
        layerTipNode.gameObject.SetActive(DF.playerData.DataBoMaxNum < maxLayer);
        enemyRatio.gameObject.SetActive(DF.playerData.DataBoMaxNum >= maxLayer);
        // Both the diamond display and the gold button's interactivity depend on the shop unlock
        // layer.
        gemNode.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.商店].layer);
        addGoldenNumBtn.interactable = DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.商店].layer;
        goldenPassLayer.text = DF.playerData.layer.ToString();
        // Shows DataBoMaxNum against the golden pass step that GameManager computes for that
        // value.
        layerNum.text = DF.playerData.DataBoMaxNum + "/" + GameManager.Instance.CheckGoldenPassStep(DF.playerData.DataBoMaxNum);

        goldenPassRatio.value = GameManager.Instance.GetGoldenPassStepValue(DF.playerData.DataBoMaxNum);
        // Setting watchedSignAward before calling LayerShow makes the sign panel's last condition
        // false, which hides the entry for the rest of the session.
        signPanel.GetComponent<Button>().onClick.AddListener(() =>
        {
            DF.watchedSignAward = true;
            LayerShow();
            UIManager.Instance.OpenUI(EnumUIType.RewardWeekSignPanel);
        });
        // Schedules the toggle to appear one second after start.
        TowerToggleActivie(true);
        // Tapping the toggle hides it, selects the current tower, and opens the info panel through
        // the animator's "Tog" bool.
        towerTog.onClick.AddListener(() =>
        {
            TowerToggleActivie(false);
            towerInfoPanelAnimator.SetBool("Tog", true);
        });
        // Unlike the LayerShow buttons, the backpack button's visibility is decided only here,
        // from DataBoMaxNum 3 up.
        itemBag.gameObject.SetActive(DF.playerData.DataBoMaxNum >= 3);
        itemBag.onClick.AddListener(() =>
        {
            TowerToggleActivie(false);
            towerInfoPanelAnimator.SetBool("Tog", true);

            UIManager.Instance.OpenUICloseOthers(EnumUIType.BackPackSys);
            // 摆动阀 is cleared after the backpack opens, and the other panels are closed through
            // OpenUICloseOthers.
            UIManageCC.Instance.摆动阀 = false;
        });



        // The gate check used by many buttons blocks the panel while any boss flag is set or
        // ScrEyM.Ins.当前刷波类型 is above 1, showing a HUD message instead. Only when the gate passes
        // does shopBtnNum go up; CheckStarGift reports the star gift only while this counter is
        // exactly 1.
        shopPanelBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~ ");
            }
            else
            {
                RedPotData.shopBtnNum++;
                UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
            }
        });
        // The market button is gated the same way and counts its opens in marketBtnNum.
        marketPanelBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~ ");
            }
            else
            {
                RedPotData.marketBtnNum++;
                UIManager.Instance.OpenUI(EnumUIType.MarketPanel);

            }
        });

        opTrBpsBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~ ");
            }
            else
            {
                UIManager.Instance.OpenUI(EnumUIType.TowerBackPackSysPanel);
            }
        });
        // The gold and diamond buttons open the same shop panel as shopPanelBtn. They do not bump
        // shopBtnNum, so they leave CheckStarGift unchanged.
        addGoldenNumBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~");
            }
            else
            {
                UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
            }
        });
        addGemNumBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~");
            }
            else
            {
                UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
            }
        });
        setPanelBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~ ");
            }
            else
            {
                UIManager.Instance.OpenUI(EnumUIType.SetPanel);
            }
        });
        // The dungeon button counts its opens in fubenBtnNum, but only after the boss-phase gate
        // passes.
        fubenPanelBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~ ");
            }
            else
            {
                RedPotData.fubenBtnNum++;
                UIManager.Instance.OpenUI(EnumUIType.StagePanel);
            }
        });

        // The go-boss button only opens the GoBossPanel. The boss run itself starts from
        // SendGoBossReq once the server replies.
        goBossBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~");
            }
            else
            {
                UIManager.Instance.OpenUI(EnumUIType.GoBossPanel);
            }
        });
        // Chat and ranking have no boss-phase gate, so they open even during a challenge.
        chatPanelBtn.onClick.AddListener(() =>
        {
            RedPotData.msgBtnNum++;
            ChatPanel.Instance.ShowInterChatPanel();
        });
        //排行
        rankPanelBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUI(EnumUIType.RankingPanel);
        });
        jjcPanelBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~");
            }
            else
            {
                RedPotData.pvpBtnNum++;
                UIManager.Instance.OpenUI(EnumUIType.JJCPanel);
            }
        });
        // The weekly sign and ad skill book entries are also ungated and just bump their red-dot
        // counters.
        dailylPanelBtnl.onClick.AddListener(() =>
        {
            RedPotData.signBtnNum++;
            UIManager.Instance.OpenUI(EnumUIType.RewardWeekSignPanel);
        });
        rewardBtn.onClick.AddListener(() =>
        {
            RedPotData.adsActivityBtnNum++;
            UIManager.Instance.OpenUI(EnumUIType.AdsSkillBookActivityPanel);
        });

        jjlPanelBtn.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~");
            }
            else
            {
                RedPotData.jjlBtnNum++;
                UIManager.Instance.OpenUI(EnumUIType.SeasonCardPanel);
            }
        });

        ActivityPanel.onClick.AddListener(() =>
        {
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~~~ ");
            }
            else
            {
                RedPotData.activityBtnNum++;
                UIManager.Instance.OpenUI(EnumUIType.NewActivityPanel);
            }
        });

        //计时奖励
        awardTimerAward.onClick.AddListener(Takesign);

        //Layer diamond gift
        awardLayerAward.onClick.AddListener(TakeLayerGift);
        //Rank gold gift
        awardJJCAward.onClick.AddListener(TakeRankGift);

        //First recharge gift
        SCJLAward.onClick.AddListener(() =>
        {
            // A successful tap sets DF.scAward to ChargeOver before the panel opens. From then on,
            // Update's first-recharge check keeps the button hidden and CheckCardGift no longer
            // sees ChargeSuccess.
            if (DF.GoBoos时期_准备阀 || DF.GoBoos时期阀 || ScrEyM.Ins.当前刷波类型 > 1 || DF.GoBosskTog)
            {
                GameManager.Instance.ShowHUD("挑战中~~");
            }
            else
            {
                Debug.Log(" 1  DF.scAward : " + DF.scAward);
                DF.scAward = DefendStar.Shared.ChargeState.ChargeOver;
                Debug.Log(" 2  DF.scAward : " + DF.scAward);
                SCJLAward.gameObject.SetActive(false);
                UIManager.Instance.OpenUI(EnumUIType.TotalPayActivityPanel);
            }
        });
        // The shortcut always opens the CJG panel and closes the others. While that panel is open,
        // Update keeps the shortcut hidden.
        miniCJGBtn.onClick.AddListener(() =>
        {
            RedPotData.cjgBtnNum++;
            UIManager.Instance.OpenUICloseOthers(EnumUIType.CJGPanel);
        });
        // SetTimer is called here because Start runs on Unity's main thread. The
        // SynchronizationContext it captures is therefore the one the timer posts back to.
        SetTimer();

        // The other GameManager panels and requests are set up after this panel's own listeners
        // are in place.
        GameManager.Instance.InitStarPanel();
        GameManager.Instance.InitMonthlyCardPanel();
        GameManager.Instance.AdsStart();
        GameManager.Instance.SendGetDayStageGift();
        GameManager.Instance.InitLCPanel();
        GameManager.Instance.InitJJLData();

        GameManager.Instance.GetcjgLeftNum();

        // Invoke finds the method by its string name one second later. Renaming UpdateRedPotsNode
        // without changing this string silently stops the first red-dot refresh.
        Invoke("UpdateRedPotsNode", 1);

        //Resume boss mode when the game was closed during it

        if (DF.GoBosskTog)
        {
            // If DF.GoBosskTog is still set at startup, boss mode is resumed straight away. The
            // preparation flag and title are set, and GoBoss流程 runs without a new BossStart
            // request to the server.
            Debug.LogWarning("非正常 重启游戏后 直接开始boss");
            DF.GoBoos时期_准备阀 = true;
            TaoBing_Title_Image.gameObject.SetActive(true);
            GoBoss流程();
        }
    }

    /// <summary>
    /// Refresh red dots.
    /// </summary>
    public void UpdateRedPotsNode()
    {

        // RedPotManger recomputes its list first, so UpdateRedPotShow draws from the fresh data.
        RedPotManger.instance.UpdateRedPots();


        UpdateRedPotShow();

        // Shows the sign-in day as "index / 7". The refresh time label is fixed text and does not
        // count down.
        date.text = DF._MoeSinIndex + " / 7 ";
        leftTime.text = "24:00";
        // signStrList is 0-based while _MoeSinIndex counts days from 1. Today's reward therefore
        // uses index − 1; for example, day 3 shows the third entry. This lookup needs _MoeSinIndex
        // between 1 and 7.
        if (!DF._MoeSinRewardedList.Contains(DF._MoeSinIndex))
        {
            content.text = "今日签到将获得 <size=25><color=#0EEEF1>" + signStrList[DF._MoeSinIndex - 1].ToString() + "</color></size>";
        }
        else
        {
            // Once today is claimed, tomorrow's reward is the entry at _MoeSinIndex itself. For
            // example, day 3 claimed shows the fourth entry. On day 7 there is no next entry, so
            // the text is left as it was.
            if (DF._MoeSinIndex < 7)
            {
                content.text = "明日签到将获得 <size=25><color=#0EEEF1>" + signStrList[DF._MoeSinIndex].ToString() + "</color></size>";
            }
        }

    }

    /// <summary>
    /// Update red dot display logic.
    /// </summary>
    public void UpdateRedPotShow()
    {
        // All dots are hidden first, so any type missing from RedPotInfoList stays hidden. If the
        // list holds the same type twice, the later entry's count is what shows.
        rankRedPot.gameObject.SetActive(false);
        activityRedPot.gameObject.SetActive(false);
        battleRedPot.gameObject.SetActive(false);
        shopRedPot.gameObject.SetActive(false);
        marketRedPot.gameObject.SetActive(false);
        messageRedPot.gameObject.SetActive(false);
        fubenRedPot.gameObject.SetActive(false);
        foreach (RedPotInfo item in RedPotManger.instance.RedPotInfoList)
        {
            switch (item.type)
            {
                case RedPotType.rank:
                    rankRedPot.gameObject.SetActive(true);
                    rankRedPotsText.text = item.count.ToString();
                    break;
                case RedPotType.activity:
                    activityRedPot.gameObject.SetActive(true);
                    activityRedPotText.text = item.count.ToString();
                    break;
                case RedPotType.battle:
                    battleRedPot.gameObject.SetActive(true);
                    battleRedPotText.text = item.count.ToString();
                    break;
                case RedPotType.shop:
                    shopRedPot.gameObject.SetActive(true);
                    shopRedPotText.text = item.count.ToString();
                    break;
                case RedPotType.market:
                    marketRedPot.gameObject.SetActive(true);
                    marketRedPotText.text = item.count.ToString();

                    break;
                case RedPotType.message:
                    messageRedPot.gameObject.SetActive(true);
                    messageRedPotText.text = item.count.ToString();

                    break;
                case RedPotType.fuben:
                    fubenRedPot.gameObject.SetActive(true);
                    fubenRedPotText.text = item.count.ToString();
                    break;
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Refresh enemy count progress.
    /// </summary>
    public void UpdateEnemys()
    {
        // The label divides by DF.当前层数怪物最大数量, while the slider divides by ScrEyM.Ins.AllEyNum.
        // Casting to float avoids integer division; for example, 30 enemies of 120 gives 0.25.
        // With AllEyNum 0 the float division gives NaN or infinity instead of throwing.
        enemyNum.text = ScrEyM.Ins.AllEnemys.Count + " / " + DF.当前层数怪物最大数量;
        // Making the slider non-interactable keeps it display-only, so the player cannot drag it.
        enemyRatio.interactable = false;
        enemyRatio.value = ScrEyM.Ins.AllEnemys.Count / (float)ScrEyM.Ins.AllEyNum;
    }

    /// <summary>
    /// Refresh gold display: when player is in debt, can show negative gold value.
    /// </summary>
    public void UpdateRich()
    {
        // Negative gold is shown as the "负债" prefix plus the magnitude. The formatter therefore
        // only ever receives zero or positive values.
        if (DF.playerData.DataGold >= 0)
        {
            goldenNum.text = Utils.将数字转化kmb进(DF.playerData.DataGold);
        }
        else
        {
            goldenNum.text = "负债" + Utils.将数字转化kmb进(-DF.playerData.DataGold);
        }


        gemNum.text = Utils.将数字转化kmb进(DF.playerData.Diamond);
    }

    /// <summary>
    /// Recharge data.
    /// </summary>
    public void CzData()
    {
        // The table is cleared first because Dictionary.Add throws on a duplicate key, so calling
        // CzData twice would otherwise fail. Each key is a cumulative recharge threshold;
        // CheckLCGift compares these keys with lcData.Total and lcData.Steps.
        DF.CZTotal.Clear();
        DF.CZTotal.Add(2, new tip() { index = 1, str = "小喇叭*1 ", });
        DF.CZTotal.Add(5, new tip() { index = 2, str = "普通洗点剂*1 ", });
        DF.CZTotal.Add(8, new tip() { index = 3, str = "普通吸血*3 普反伤甲*3 普通反击*3", });
        DF.CZTotal.Add(12, new tip() { index = 4, str = "变异药水*1", });
        DF.CZTotal.Add(30, new tip() { index = 5, str = "高级生命*1 高级血袋*1", });
        DF.CZTotal.Add(90, new tip() { index = 6, str = "铁66*7", });
        DF.CZTotal.Add(200, new tip() { index = 7, str = "极品散射*1 金丹*3", });
        DF.CZTotal.Add(400, new tip() { index = 8, str = "高级吸血*1 高级伤甲*2 高级反击*3 高级散射*4", });
        DF.CZTotal.Add(800, new tip() { index = 9, str = "金66*4", });
        DF.CZTotal.Add(1000, new tip() { index = 10, str = "变异药水*1 ", });
        DF.CZTotal.Add(2000, new tip() { index = 11, str = "极品范围*1 极品增幅*1", });
        DF.CZTotal.Add(3000, new tip() { index = 12, str = "极品门票*6 极品洗点剂*6", });
        DF.CZTotal.Add(6000, new tip() { index = 13, str = "金66*20", });
        DF.CZTotal.Add(12000, new tip() { index = 14, str = "随机极品书*7", });
        DF.CZTotal.Add(20000, new tip() { index = 15, str = "变异药水*1  (不绑定)随机极品书*7  金66*9", });
        DF.CZTotal.Add(40000, new tip() { index = 16, str = "变异药水*1  (不绑定)随机极品书*11  金66*15", });
        DF.CZTotal.Add(60000, new tip() { index = 17, str = "随机极品书*15  金66*25", });
        DF.CZTotal.Add(80000, new tip() { index = 18, str = "随机极品书*25  金66*55", });
        DF.CZTotal.Add(100000, new tip() { index = 19, str = "随机极品书*50  金66*88", });
    }

    /// <summary>
    /// Seasonal pass data.
    /// </summary>
    public void JJlData()
    {
        // Both season-pass tables are rebuilt from scratch. The lower table gets exactly the same
        // keys as the upper one.
        DF.jjlUpData.Clear();
        DF.jjlDownData.Clear();
        AddjjlUpData();
        foreach (var item in DF.jjlUpData)
        {
            // Steps 6 and 25 get their own lower-track text. Every other step copies the upper
            // text with a "<非绑定>" prefix; for example, step 1 becomes "<非绑定> 史诗技能书 X 1".
            if (item.Key == 6)
            {
                DF.jjlDownData.Add(item.Key, "<非绑定> 变异药水 X 1");
            }
            else if (item.Key == 25)
            {
                DF.jjlDownData.Add(item.Key, "<非绑定> 极品领悟道具 X 1");
            }
            else
            {
                DF.jjlDownData.Add(item.Key, "<非绑定>" + item.Value);
            }
        }
    }
    /// <summary>
    /// Keys are added out of order here and sorted at the end. Each key must stay unique, because
    /// Add throws ArgumentException on a duplicate.
    /// </summary>
    private void AddjjlUpData()
    {
        DF.jjlUpData.Add(1, " 史诗技能书 X 1");
        DF.jjlUpData.Add(2, " 资质金丹 X 2");
        DF.jjlUpData.Add(4, " 竞技铜卷 X 3");
        DF.jjlUpData.Add(6, " 变异药 X 1");
        DF.jjlUpData.Add(8, " 极品道具 X 99");
        DF.jjlUpData.Add(10, " 传说道具 X 9");
        DF.jjlUpData.Add(15, " 传说技能书 X 3");
        DF.jjlUpData.Add(25, " 史诗领悟药水 X 2");
        DF.jjlUpData.Add(40, " 极品道具 X 99");
        DF.jjlUpData.Add(70, " 极品道具 X 99");

        DF.jjlUpData.Add(20, " 极品技能书 X 44");
        DF.jjlUpData.Add(50, " 极品技能书 X 44");
        DF.jjlUpData.Add(80, " 极品技能书 X 44");
        DF.jjlUpData.Add(30, " 史诗技能书 X 9");
        DF.jjlUpData.Add(60, " 史诗技能书 X 9");
        DF.jjlUpData.Add(90, " 史诗技能书 X 9");
        DF.jjlUpData.Add(100, " 金66 X 15");
        DF.jjlUpData.Add(110, " 极品道具 X 122");
        DF.jjlUpData.Add(140, " 极品道具 X 122");
        DF.jjlUpData.Add(170, " 极品道具 X 122");
        DF.jjlUpData.Add(120, " 极品技能书 X 66");
        DF.jjlUpData.Add(150, " 极品技能书 X 66");
        DF.jjlUpData.Add(180, " 极品技能书 X 66");
        DF.jjlUpData.Add(130, " 史诗技能书 X 15");
        DF.jjlUpData.Add(160, " 史诗技能书 X 15");
        DF.jjlUpData.Add(190, " 史诗技能书 X 15");
        DF.jjlUpData.Add(200, " 金66 X 35");
        DF.jjlUpData.Add(210, " 极品道具 X 333");
        DF.jjlUpData.Add(240, " 极品道具 X 333");
        DF.jjlUpData.Add(270, " 极品道具 X 333");
        DF.jjlUpData.Add(220, " 极品技能书 X 111");
        DF.jjlUpData.Add(250, " 极品技能书 X 111");
        DF.jjlUpData.Add(280, " 极品技能书 X 111");
        DF.jjlUpData.Add(230, " 史诗技能书 X 33");
        DF.jjlUpData.Add(260, " 史诗技能书 X 33");
        DF.jjlUpData.Add(290, " 史诗技能书 X 33");
        DF.jjlUpData.Add(300, " 金66 X 99");
        DF.jjlUpData.Add(310, " 极品道具 X 555");
        DF.jjlUpData.Add(340, " 极品道具 X 555");
        DF.jjlUpData.Add(370, " 极品道具 X 555");
        DF.jjlUpData.Add(320, " 极品技能书 X 333");
        DF.jjlUpData.Add(350, " 极品技能书 X 333");
        DF.jjlUpData.Add(380, " 极品技能书 X 333");
        DF.jjlUpData.Add(330, " 史诗技能书 X 111");
        DF.jjlUpData.Add(360, " 史诗技能书 X 111");
        DF.jjlUpData.Add(390, " 史诗技能书 X 111");
        DF.jjlUpData.Add(400, " 金66 X 222");
        DF.jjlUpData.Add(410, " 极品道具 X 5555");
        DF.jjlUpData.Add(440, " 极品道具 X 5555");
        DF.jjlUpData.Add(470, " 极品道具 X 5555");
        DF.jjlUpData.Add(420, " 极品技能书 X 3333");
        DF.jjlUpData.Add(450, " 极品技能书 X 3333");
        DF.jjlUpData.Add(480, " 极品技能书 X 3333");
        DF.jjlUpData.Add(430, " 史诗技能书 X 1111");
        DF.jjlUpData.Add(460, " 史诗技能书 X 1111");
        DF.jjlUpData.Add(490, " 史诗技能书 X 1111");
        DF.jjlUpData.Add(500, " 金66 X 2222");

        // Builds a new dictionary from the key-sorted sequence and replaces DF.jjlUpData with it.
        // A Dictionary with no removals enumerates in insertion order, so JJlData and CheckJJLGift
        // walk the steps in ascending order. Any reference to the old dictionary keeps the
        // unsorted object.
        DF.jjlUpData = DF.jjlUpData.OrderBy(p => p.Key).ToDictionary(o => o.Key, o => o.Value);
    }

    /// <summary>
    /// Read and written only by Takesign.
    /// </summary>
    bool isGetRewardAsyncProcess;


    /// <summary>
    /// Claims the timed reward.
    /// </summary>
    public async void Takesign()
    {
        // This flag ignores repeat taps while the request is in flight. It is cleared when the
        // call returns or throws.
        if (isGetRewardAsyncProcess)
        {
            return;
        }
        isGetRewardAsyncProcess = true;
        RewardResponse res;
        try { res = await NetManager.Instance.GameService.GetRewardAsync(); }
        finally { isGetRewardAsyncProcess = false; }
        // After the await, gold is set to the server's absolute total rather than having
        // res.GetGold added to it. If the request throws, the finally above still clears the flag,
        // nothing below runs, and the exception leaves this async void method.
        DF.playerData.DataGold = res.Gold;
        // Resetting DF.totalTime to 0 while TimerTotalManger is switched off drops it below the
        // 600 needed in Update. The timed reward entry is then hidden on the next tick.
        TimerTotalManger.Instance.toggle = false;

        DF.totalTime = 0;
        TimerTotalManger.Instance.toggle = true;
        var dic = res.ItemDic;
        // When items come back, they are added to the backpack and shown in an award popup along
        // with the gold gained. Otherwise only localized text 5 and the gold amount are shown in a
        // message box.
        if (dic != null && dic.Count > 0)
        {
            //Add items to player's live backpack and reflect on player UI backpack.
            GameManager.Instance.BackPackAddIteamList(dic);
            GameManager.Instance.AwardIteam(5, res.GetGold, 0, dic);

        }
        else
        {
            var content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(5) + res.GetGold;
            GameManager.Instance.OpenMessageBox(content, 80, 1f, "普通弹窗");
        }

        ScrUIRightPanle.Instance.刷新UI金币();
    }

    /// <summary>
    /// Claims the layer diamond gift.
    /// </summary>
    public async void TakeLayerGift()
    {
        // A null result means the request gave nothing back. The entry is still closed and marked
        // taken, and localized text 285 is shown.
        long[] res = await NetManager.Instance.GameService.LayerDiamond();

        if (res == null)
        {
            CloseLayerGetBtn();
            string contentError = Singleton<TextDataManger>.Instance.LocalLanguageDesc(285);
            GameManager.Instance.OpenMessageBox(contentError, 80, 1f, "普通弹窗");
            return;
        }

        // The entry is closed whatever the outcome. CloseLayerGetBtn also sets IsTakeLayerGift, so
        // Update does not bring the button back.
        CloseLayerGetBtn();

        // res[1] is the new diamond total, so the gain is that total minus the current diamonds.
        // The gain must be computed before the assignment below. For example, with 100 diamonds
        // and res {3, 150}, the first message shows 3 and a gain of 50; res {-1, 150} shows the
        // second message with 50.
        if (res[0] != -1 && res[1] > DF.playerData.Diamond)
        {
            string contentErr = Singleton<TextDataManger>.Instance.LocalLanguageDesc(302) + res[0] + Singleton<TextDataManger>.Instance.LocalLanguageDesc(285)
            + (res[1] - DF.playerData.Diamond) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21);
            GameManager.Instance.OpenMessageBox(contentErr, 80, 1f, "普通弹窗");
        }
        else
        {
            string content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(304) + (res[1] - DF.playerData.Diamond) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21);
            GameManager.Instance.OpenMessageBox(content, 80, 1f, "普通弹窗");
        }
        // Overwrites local diamonds with the server total only after both messages have used the
        // old value.
        DF.playerData.Diamond = res[1];
    }

    /// <summary>
    /// Claims the rank gold gift.
    /// </summary>
    public async void TakeRankGift()
    {
        // Works like TakeLayerGift but on gold: res[1] is the new gold total and res[0] feeds the
        // first message. The gold label is refreshed at the end.
        long[] res = await NetManager.Instance.GameService.RankGold();
        if (res == null)
        {
            CloseJJCGiftGetBtn();
            string contentError = Singleton<TextDataManger>.Instance.LocalLanguageDesc(285);
            GameManager.Instance.OpenMessageBox(contentError, 80, 1f, "普通弹窗");
            return;
        }
        CloseJJCGiftGetBtn();

        // For example, with 1000 gold and res {2, 1500}, the message shows 2 and a gain of 500.
        // Any res[0] of -1, or a total not above current gold, takes the second message.
        if (res[0] != -1 && res[1] > DF.playerData.DataGold)
        {
            string contentErr = Singleton<TextDataManger>.Instance.LocalLanguageDesc(303) + res[0] + Singleton<TextDataManger>.Instance.LocalLanguageDesc(360) + (res[1] - DF.playerData.DataGold) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(94);
            GameManager.Instance.OpenMessageBox(contentErr, 80, 1f, "普通弹窗");
        }
        else
        {
            string content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(305) + (res[1] - DF.playerData.DataGold) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(94);
            GameManager.Instance.OpenMessageBox(content, 80, 1f, "普通弹窗");
        }
        DF.playerData.DataGold = res[1];
        ScrUIRightPanle.Instance.刷新UI金币();
    }

    /// <summary>
    /// Call when taking current level gift after closing entry.
    /// </summary>
    private void CloseLayerGetBtn()
    {
        // Setting only SetActive(false) would be undone by Update within 500 ms. IsTakeLayerGift
        // is what keeps the button hidden, because Update checks it.
        awardLayerAward.gameObject.SetActive(false);
        DF.IsTakeLayerGift = true;
    }

    /// <summary>
    /// Call when taking PVP rank reward.
    /// </summary>
    private void CloseJJCGiftGetBtn()
    {
        // Like the layer gift, IsTakeJJCGift is the flag that Update reads to keep the rank gift
        // button hidden.
        awardJJCAward.gameObject.SetActive(false);
        DF.IsTakeJJCGift = true;
    }

    //充值列表信息
    public async void GetProductList()
    {
        // A null reply leaves the previous DF.productList in place.
        DefendStar.Shared.Product[] res = await NetManager.Instance.GameService.ProductList();
        if (res != null)
        {
            DF.productList = res;
        }
    }

    /// <summary>
    /// Offsets the panel on wide screens when the notch offset is enabled.
    /// </summary>
    public void Check按钮位置()
    {

        // On screens wider than 1.8:1, and only when DF.刘海偏移开关 is on, the panel shifts right by a
        // quarter of the width beyond 1.8 × height. For example, at 2400×1080: 1.8 × 1080 = 1944,
        // the excess is 456, and the x offset is 114. Otherwise the position resets to zero.
        float value = (float)(Screen.width - Screen.height * 1.8) / 4;

        if (((float)Screen.width / Screen.height) > 1.8 && DF.刘海偏移开关)
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(value, 0);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
    }

    /// <summary>
    /// Timer that triggers the daily game data refresh.
    /// </summary>
    private static System.Timers.Timer _timer;
    /// <summary>
    /// Static like _timer; it holds the context captured when SetTimer runs, which OnTimedEvent
    /// posts back to.
    /// </summary>
    private static System.Threading.SynchronizationContext _mainThread;
    private void SetTimer()
    {
        // The context must be captured here on the main thread. System.Timers.Timer raises Elapsed
        // on a thread-pool thread, where Unity APIs cannot be called directly.
        _mainThread = System.Threading.SynchronizationContext.Current;

        // Create a timer
        _timer = new System.Timers.Timer(1000);
        // Hook up the Elapsed event for the timer
        _timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
        // Fires every 1000 ms; AutoReset true keeps it repeating instead of firing once.
        _timer.Enabled = true;
        _timer.AutoReset = true;
    }
    private void OnDestroy()
    {
        // Unsubscribing with a new delegate instance still works, because delegate equality
        // compares target and method. The timer is then stopped and the static field cleared.
        _timer.Elapsed -= new System.Timers.ElapsedEventHandler(OnTimedEvent);

        _timer.Enabled = false;
        _timer.AutoReset = false;
        _timer = null;
    }
    private void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
    {
        // The timer ticks about once per second on a pool thread, so the refresh fires only if a
        // tick lands inside 04:59:59, and it is posted to the main thread. The same check also
        // runs in Update.
        if (e.SignalTime.Hour == 4)
        {
            if (e.SignalTime.Minute == 59)
            {
                if (e.SignalTime.Second == 59)
                {
                    Debug.Log(" => => => GameManager.Instance.UpdateGameData();");
                    _mainThread.Post(_ => GameManager.Instance.UpdateGameData(), null);
                }
            }
        }
    }

    /// <summary>
    /// Boss mode
    /// </summary>
    public void GoBoss流程()
    {
        // Starts boss mode on the UI side: the "war" animator bool, the boss time title, and
        // UIManageCC.GoBoss执行. It is reached from SendGoBossReq and from the startup resume in
        // Start.
        goBossController.SetBool("war", true);
        BossTime_Title_Image.gameObject.SetActive(true);
        UIManageCC.Instance.GoBoss执行();
    }

    public async void SendGoBossReq(int isUseFHB)
    {
        // The server's integer reply picks the branch. -1, -2 and -3 show a message and do not
        // start boss mode; 0 and any other value start it.
        var res = await NetManager.Instance.GameService.BossStart(isUseFHB);

        switch (res)
        {
            case -1:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                break;
            case -2:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(427));
                break;
            case -3:
                GameManager.Instance.ShowHUD("层数当前达到上限");
                break;
            case 0:
                // A reply of 0 removes item 500031 from the local backpack dictionary before boss
                // mode starts.
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic.Remove(500031);
                }
                GoBoss流程();
                break;
            default:
                // Any other value, including other negatives, becomes item 500031's new count; the
                // entry is created if missing. For example, a reply of 2 sets the count to 2.
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic[500031].count = res;
                }
                else
                {
                    DF.bpItemDataDic.Add(500031, new Iteam { iteamID = 500031, count = res });
                }
                GoBoss流程();
                break;

        }

        //Dispose data.
        LORRADEXTools.DisposeBackPackInfo();
    }

    /// <summary>
    /// Period of the go-boss colour ping-pong. It starts at 0 and is set to 1 the first time it is
    /// needed.
    /// </summary>
    float duration = 0;

    /// <summary>
    /// Refresh UI data.
    /// </summary>
    int nextSendTickCount = Environment.TickCount;
    /// <summary>
    /// Throttle interval in milliseconds for the refresh block in Update, measured with
    /// Environment.TickCount.
    /// </summary>
    const int timeSpanMs = 500;
    private void Update()
    {
        // The whole refresh runs only once the tick count passes nextSendTickCount, so at most
        // about twice a second.
        if (Environment.TickCount > nextSendTickCount)
        {
            UpdateEnemys();
            UpdateRich();
            // The CJG shortcut shows if any sample is in the Get, NextTry or KjIng state, the CJG
            // panel is closed, and the 藏经阁 layer is reached.
            bool needOpenMiniCJGBtn = false;

            foreach (var item in DF.myCJGSamples)
            {
                switch (item.btnType)
                {
                    case BtnType.Get:
                    case BtnType.NextTry:
                    case BtnType.KjIng:
                        needOpenMiniCJGBtn = true;

                        break;
                    default:
                        break;
                }
            }
            miniCJGBtn.gameObject.SetActive(needOpenMiniCJGBtn && !UIManager.Instance.IsOpen(EnumUIType.CJGPanel) && !(DF.playerData.DataBoMaxNum < DF.channelLayerLock[DF.channelSelect][FunSample.藏经阁].layer));

            // DateTime.Parse("20:00") takes today's date, and TimeOfDay keeps just 20:00:00. Once
            // 藏经阁 is unlocked, the player info node hides from 20:00 to 20:10 inclusive local
            // time. For example, at 20:05 it is hidden; before unlock it always shows.
            userinfoNode.gameObject.SetActive(!(DateTime.Now.TimeOfDay >= System.DateTime.Parse("20:00").TimeOfDay && DateTime.Now.TimeOfDay <= System.DateTime.Parse("20:10").TimeOfDay) || DF.playerData.DataBoMaxNum < DF.channelLayerLock[DF.channelSelect][FunSample.藏经阁].layer);

            // Matches the timer check, but runs on the main thread. With a 500 ms interval this
            // block usually lands inside 04:59:59 at least once.
            if (DateTime.Now.Hour == 4)
            {
                if (DateTime.Now.Minute == 59)
                {
                    if (DateTime.Now.Second == 59)
                    {
                        GameManager.Instance.UpdateGameData();
                    }
                }
            }

            // At layer 1, with the first holder at level 10 or more, the go-boss button colour
            // fades between white and green. PingPong(Time.time, 1) goes 0→1→0 every two seconds;
            // for example, Time.time 1.5 gives 0.5, halfway to green. The colour changes only on
            // each throttled tick.
            if (DF.playerData.Lever[0] >= 10 && DF.playerData.DataBoMaxNum == 1)
            {
                if (duration == 0f)
                {
                    duration = 1.0f;
                }
                float lerp = Mathf.PingPong(Time.time, duration) / duration;

                goBossBtn.image.color = Color.Lerp(Color.white, Color.green, lerp);
            }

            // For each of the four holders, composite skill 20000 needs at least one id from each
            // of the three triples in that holder's Sklist.
            for (int i = 0; i < 4; i++)
            {
                // The list key stays 20000 whatever tier is spawned, so the checks for presence
                // and removal match.
                var skillId = 20000;
                if (!skill_Ids[i].Contains(skillId))
                {
                    if (DF.pDt.Sklist[i].Contains(16001) || DF.pDt.Sklist[i].Contains(16002) || DF.pDt.Sklist[i].Contains(16003))
                    {
                        if (DF.pDt.Sklist[i].Contains(12001) || DF.pDt.Sklist[i].Contains(12002) || DF.pDt.Sklist[i].Contains(12003))
                        {
                            if (DF.pDt.Sklist[i].Contains(10071) || DF.pDt.Sklist[i].Contains(10072) || DF.pDt.Sklist[i].Contains(10073))
                            {
                                var currentID = skillId;
                                var currentFrame = 1;
                                // The tier is chosen from the held ids. For example, {16003,
                                // 12003, 10073} gives tier 3 and id 20003. {16003, 12003, 10072}
                                // matches the second condition and gives tier 2 (20002). {16003,
                                // 12002, 10071} matches neither and gives tier 1 (20001).
                                if (DF.pDt.Sklist[i].Contains(16003) && DF.pDt.Sklist[i].Contains(12003) && DF.pDt.Sklist[i].Contains(10073))
                                {
                                    currentID = currentID + 3;
                                    currentFrame = 3;
                                }
                                else if (DF.pDt.Sklist[i].Contains(16002) || (DF.pDt.Sklist[i].Contains(16003) && (DF.pDt.Sklist[i].Contains(12002) || DF.pDt.Sklist[i].Contains(12003)) && (DF.pDt.Sklist[i].Contains(10072) || DF.pDt.Sklist[i].Contains(10073))))
                                {
                                    currentID = currentID + 2;
                                    currentFrame = 2;
                                }
                                else
                                {
                                    currentID++;
                                }
                                // Loads the prefab from Resources/Skills/skill on each spawn.
                                // Passing false to SetParent lets the group's layout position the
                                // icon instead of keeping its world position.
                                GameObject go = Instantiate(Resources.Load<GameObject>("Skills/skill"));
                                go.transform.SetParent(skillsBtnGroup_, false);
                                Skills20000 skillInfo = go.AddComponent<Skills20000>();
                                skillInfo.skillId = currentID;
                                skillInfo.skill_阶 = currentFrame;
                                // The base key is recorded, not currentID. A later change in tier
                                // therefore does not respawn the icon; the tier is fixed until the
                                // icon is removed below.
                                skill_Ids[i].Add(skillId);
                                skillInfo.技能持有者id = i;
                                skillInfo.阳光辐照的次数 = 10;
                                skillInfo.阳光辐照的次数_yg = 1009;
                            }
                        }
                    }
                }

                // The icon goes away as soon as one whole triple is missing from the holder's
                // Sklist. Then the key is dropped and each Skills20000 icon with this holder index
                // is destroyed.
                if (skill_Ids[i].Contains(skillId))
                {
                    if ((!DF.pDt.Sklist[i].Contains(16001) &&
                      !DF.pDt.Sklist[i].Contains(16002) &&
                      !DF.pDt.Sklist[i].Contains(16003))
                      || (!DF.pDt.Sklist[i].Contains(12001) &&
                      !DF.pDt.Sklist[i].Contains(12002) &&
                      !DF.pDt.Sklist[i].Contains(12003))
                      || (!DF.pDt.Sklist[i].Contains(10071) &&
                      !DF.pDt.Sklist[i].Contains(10072) &&
                      !DF.pDt.Sklist[i].Contains(10073)))
                    {
                        Debug.Log("开始删除主动技能图标 id = 20001  i=" + i);
                        skill_Ids[i].Remove(skillId);
                        // Destroy takes effect at the end of the frame. childCount and the child
                        // indices therefore stay stable while this loop runs.
                        for (int j = 0; j < skillsBtnGroup_.childCount; j++)
                        {
                            Skills20000 icon20000 = skillsBtnGroup_.GetChild(j).GetComponent<Skills20000>();
                            if (icon20000 != null && icon20000.技能持有者id == i)
                                Destroy(icon20000.gameObject);
                        }
                    }
                }

                // Composite skill 20020 uses the same scheme with four groups of three ids. Its
                // icon component is Skills20020.
                skillId = 20020;
                if (!skill_Ids[i].Contains(skillId))
                {
                    if (DF.pDt.Sklist[i].Contains(11041) || DF.pDt.Sklist[i].Contains(11042) || DF.pDt.Sklist[i].Contains(11043))
                    {
                        if (DF.pDt.Sklist[i].Contains(11121) || DF.pDt.Sklist[i].Contains(11122) || DF.pDt.Sklist[i].Contains(11123))
                        {
                            if (DF.pDt.Sklist[i].Contains(12021) || DF.pDt.Sklist[i].Contains(12022) || DF.pDt.Sklist[i].Contains(12023))
                            {
                                if (DF.pDt.Sklist[i].Contains(12041) || DF.pDt.Sklist[i].Contains(12042) || DF.pDt.Sklist[i].Contains(12043))
                                {
                                    var currentID = skillId;
                                    var currentFrame = 1;
                                    if (DF.pDt.Sklist[i].Contains(11043) && DF.pDt.Sklist[i].Contains(11123) && DF.pDt.Sklist[i].Contains(12023) && DF.pDt.Sklist[i].Contains(12043))
                                    {
                                        currentID = currentID + 3;
                                        currentFrame = 3;
                                    }
                                    else if (DF.pDt.Sklist[i].Contains(11042) || (DF.pDt.Sklist[i].Contains(11043) && (DF.pDt.Sklist[i].Contains(11122) || DF.pDt.Sklist[i].Contains(11123)) && (DF.pDt.Sklist[i].Contains(12022) || DF.pDt.Sklist[i].Contains(12023)) && (DF.pDt.Sklist[i].Contains(12042) || DF.pDt.Sklist[i].Contains(12043))))
                                    {
                                        currentID = currentID + 2;
                                        currentFrame = 2;
                                    }
                                    else
                                    {
                                        currentID++;
                                    }

                                    GameObject go = Instantiate(Resources.Load<GameObject>("Skills/skill"));
                                    go.transform.SetParent(skillsBtnGroup_, false);
                                    Skills20020 skillInfo = go.AddComponent<Skills20020>();
                                    skillInfo.skillId = currentID;
                                    skillInfo.skill_阶 = currentFrame;
                                    skill_Ids[i].Add(skillId);
                                    skillInfo.技能持有者id = i;
                                }
                            }
                        }
                    }
                }

                // As with 20000, missing any whole group removes the key and destroys every
                // Skills20020 icon for this holder.
                if (skill_Ids[i].Contains(skillId))
                {
                    if ((!DF.pDt.Sklist[i].Contains(11041) &&
                      !DF.pDt.Sklist[i].Contains(11042) &&
                      !DF.pDt.Sklist[i].Contains(11043))
                      || (!DF.pDt.Sklist[i].Contains(11121) &&
                      !DF.pDt.Sklist[i].Contains(11122) &&
                      !DF.pDt.Sklist[i].Contains(11123))
                      || (!DF.pDt.Sklist[i].Contains(12021) &&
                      !DF.pDt.Sklist[i].Contains(12022) &&
                      !DF.pDt.Sklist[i].Contains(12023))
                      || (!DF.pDt.Sklist[i].Contains(12041) &&
                      !DF.pDt.Sklist[i].Contains(12042) &&
                      !DF.pDt.Sklist[i].Contains(12043)))
                    {
                        Debug.Log("开始删除主动技能图标 id = 20001  i=" + i);
                        skill_Ids[i].Remove(skillId);
                        for (int j = 0; j < skillsBtnGroup_.childCount; j++)
                        {
                            Skills20020 icon20020 = skillsBtnGroup_.GetChild(j).GetComponent<Skills20020>();
                            if (icon20020 != null && icon20020.技能持有者id == i)
                                Destroy(icon20020.gameObject);
                        }
                    }
                }
            }

            //First recharge gift, check scAward data state.
            SCJLAward.gameObject.SetActive(DF.scAward != ChargeState.ChargeOver && !(DF.playerData.DataBoMaxNum < DF.channelLayerLock[DF.channelSelect][FunSample.骗氪之_首冲].layer));
            // The timed reward entry needs DF.totalTime of at least 600 (10 × 60) and a layer
            // strictly above the 离线奖励 unlock layer. Takesign resets totalTime to 0, which hides
            // the entry again.
            if (DF.totalTime >= 10 * 60 && DF.playerData.DataBoMaxNum > DF.channelLayerLock[DF.channelSelect][FunSample.离线奖励].layer)
            {
                awardTimerAward.gameObject.SetActive(true);
            }
            else
            {
                awardTimerAward.gameObject.SetActive(false);
            }

            // The layer gift entry shows once its unlock layer is reached, and stays until
            // IsTakeLayerGift is set by a claim.
            if (DF.IsTakeLayerGift || DF.playerData.DataBoMaxNum < DF.channelLayerLock[DF.channelSelect][FunSample.爬榜奖励].layer)
            {
                awardLayerAward.gameObject.SetActive(false);
            }
            else
            {
                awardLayerAward.gameObject.SetActive(true);

            }


            // The rank gift entry follows the same rule with IsTakeJJCGift and the 竞榜奖励 layer.
            if (DF.IsTakeJJCGift || DF.playerData.DataBoMaxNum < DF.channelLayerLock[DF.channelSelect][FunSample.竞榜奖励].layer)
            {
                awardJJCAward.gameObject.SetActive(false);
            }
            else
            {
                awardJJCAward.gameObject.SetActive(true);
            }

            // The go-boss button's level thresholds grow with the layer: layer 1 needs Lever[0] ≥
            // 5, layer 2 needs the first two summing to ≥ 10, and layer 3 the first three to ≥ 15.
            // Any layer that fails its own check falls through to the four-level sum ≥ 20. For
            // example, layer 2 with levels {6, 3, 0, 0} sums to 9, fails both checks and is
            // hidden.
            if (DF.playerData.DataBoMaxNum == 1 && DF.playerData.Lever[0] >= 5)
            {
                goBossBtn.gameObject.SetActive(true);
            }
            else if (DF.playerData.DataBoMaxNum == 2 && DF.playerData.Lever[0] + DF.playerData.Lever[1] >= 10)
            {
                goBossBtn.gameObject.SetActive(true);
            }
            else if (DF.playerData.DataBoMaxNum == 3 && DF.playerData.Lever[0] + DF.playerData.Lever[1] + DF.playerData.Lever[2] >= 15)
            {
                goBossBtn.gameObject.SetActive(true);
            }
            else if (DF.playerData.Lever[0] + DF.playerData.Lever[1] + DF.playerData.Lever[2] + DF.playerData.Lever[3] >= 20)
            {
                goBossBtn.gameObject.SetActive(true);
            }
            else
            {
                goBossBtn.gameObject.SetActive(false);
            }
            ScrUIRightPanle.Instance.刷新UI金币();

            // While a scene is loading, the next run time is not moved forward. The whole block
            // therefore runs again on every frame until the flag clears.
            if (GameManager.Instance.加载场景中阀) return;

            nextSendTickCount = Environment.TickCount + timeSpanMs;
        }
    }


    /// <summary>
    /// 是否需要红点提示.
    /// </summary>
    /// <returns></returns>
    private bool CheckCardGift()
    {
        // Returns true when the month card is valid but not yet collected, or when the first
        // recharge is in ChargeSuccess. A null monthCardData only skips the first test.
        if (DF.monthCardData != null && !DF.monthCardData.IsGetRewards && DF.monthCardData.IsValid)
        {
            return true;
        }
        if (DF.scAward == ChargeState.ChargeSuccess)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 是否需要红点提示-星星帽子礼包状态检查.
    /// </summary>
    /// <returns></returns>
    private bool CheckStarGift()
    {
        // The star gift is reported only when star data exists, shopBtnNum is exactly 1, and the
        // shop is unlocked. It then looks for any coin bundle with Amount 0 whose id is not in
        // BundleLimits.
        if (DF.starData != null && RedPotData.shopBtnNum == 1 && DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.商店].layer)
        {
            foreach (var item in DF.starData.BundleData)
            {
                if (item.CurrencyType == BundleCurrencyType.Coin && item.Amount == 0 && !DF.starData.BundleLimits.Contains(item.Id))
                {
                    return true;
                }
            }

        }
        return false;
    }
    /// <summary>
    /// Check seasonal pass gift status to check if red-dot is needed.
    /// </summary>
    /// <returns></returns>
    public bool CheckJJLGift()
    {
        // Walks the steps in the ascending order set by AddjjlUpData and returns at the first step
        // the player has reached but not collected. The OffSteps test does not need IsValid; the
        // OnSteps test does. For example, DataBoMaxNum 5 with OffSteps {1, 2} returns true at step
        // 4.
        foreach (var item in DF.jjlUpData)
        {
            if (DF.jjlData != null && DF.playerData.DataBoMaxNum >= item.Key && DF.playerData.DataBoMaxNum >= item.Key && !DF.jjlData.OffSteps.Contains(item.Key))
            {
                return true;
            }
            if (DF.jjlData != null && DF.jjlData.IsValid && DF.playerData.DataBoMaxNum >= item.Key && !DF.jjlData.OnSteps.Contains(item.Key))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Check recharge gift status to check if red-dot is needed.
    /// </summary>
    /// <returns></returns>
    public bool CheckLCGift()
    {
        // Returns true for the first recharge threshold at or below lcData.Total that is missing
        // from Steps. For example, Total 10 with Steps {2, 5} returns true at 8; with lcData null
        // it returns false.
        foreach (var item in DF.CZTotal)
        {
            if (DF.lcData != null && DF.lcData.Total >= item.Key && !DF.lcData.Steps.Contains(item.Key))
            {
                return true;
            }
        }
        return false;
    }

    private static string GetDataStringBo数()
    {
        int dataBoMaxNum = DF.playerData.layer;

        // Pads to two digits: layer 7 gives "07", and 12 stays "12". The value comes from
        // playerData.layer, not DataBoMaxNum.
        return dataBoMaxNum < 10 ? "0" + dataBoMaxNum : "" + dataBoMaxNum;//1位数前面补零两位数.
    }
}
