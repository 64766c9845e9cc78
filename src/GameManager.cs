/*
 * Central controller for the game client that survives scene changes. It sends player actions to
 * the server through NetManager.Instance.GameService, switches on the numeric result codes that
 * come back, and writes the outcome into DF and DF.playerData. It then shows a HUD toast, the
 * shared message box or the award panel, and refreshes whichever panels are open. Scene changes
 * here go through LoadScene, which closes the white-cloud curtain and starts an async load that is
 * held before activation; Update activates the scene once the curtain has played, then runs the
 * stored callback, which usually reopens the curtain through 白云开幕式. Item counts live in
 * DF.bpItemDataDic, and most changes to them are followed by LORRADEXTools.DisposeBackPackInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LORRADEX;
using DefendStar.Shared;
using MagicOnion;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

/// <summary>
/// 游戏主框架
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set to the newest GameManager in Awake. Every other method, including the button lambdas,
    /// reaches shared state through it. A second GameManager entering a scene would overwrite it,
    /// while the first would still survive loads because of DontDestroyOnLoad.
    /// </summary>
    public static GameManager Instance;



    /// <summary>
    /// Parts of the shared message box. Both OpenMessageBox overloads rewrite the text elements and
    /// remove and re-add button listeners on each call, so a click runs the handlers of whichever
    /// box opened last. msgTogNode holds the optional tick box, whose state the '66确认' and '空白技能'
    /// handlers read when OK is clicked.
    /// </summary>
    public Transform msgTogNode;
    public Toggle msgTog;
    public Transform noticeboard;
    public GameObject noticeboardText_smo;
    public GameObject noticeboardText_big;
    public Button closeBtn;
    public Button oKBtn;
    public Button noBtn;

    /// <summary>
    /// ShowHUD clones hud under hudNode for each toast. CloseHUDPanel hides hudNode three seconds
    /// later only if no children are left, so the node stays visible while any toast remains.
    /// </summary>
    public Transform hudNode;
    public GameObject hud;
    public GameObject victoryPanel;
    public Text victoryText;

    /// <summary>
    /// Connection notice turned on by shouNetConectTip and off by CloseNetConectTip; textTip shows
    /// whatever string the caller passes.
    /// </summary>
    public Transform netTip;
    public Text textTip;


    /// <summary>
    /// Marks a scene change in progress. Each scene-loading path sets it before calling LoadScene,
    /// and 白云闭幕式 sets it again. Only 删除白云预制件 clears it, and only when GameController.Instance
    /// exists. BackStartPanel returns without loading while it is true.
    /// </summary>
    public bool 加载场景中阀;

    /// <summary>
    /// Curtain shown over scene changes. 白云闭幕式 sets its integer parameter 'Type' to 2, and 白云开幕式
    /// and HideWhiteClouds set it to 1. Update waits until the current state on layer 0 reaches
    /// normalizedTime 1 before letting a pending load activate.
    /// </summary>
    public Animator whiteCloudsAnimator;

    /// <summary>
    /// Widgets of the award panel, filled by both AwardIteam overloads: the coin and diamond
    /// counts, the parent under which one skillBook tile is cloned per distinct item, and the OK
    /// button, whose listener depends on the award type.
    /// </summary>
    public Text coinsNum;
    public Text diamondsNum;
    public Transform showViewPoint;
    public GameObject skillBook;
    public Transform awardIteampanel;
    public Button okBtn_awardIteampanel;

    /// <summary>
    /// Shown by ShowWaitingPanel. GetXHQGift closes it if it is still active when the green-circle
    /// reply arrives.
    /// </summary>
    public Transform waitingPanel;
    public Text openmessageTip;
    public Text loadingText;

    /// <summary>
    /// Double-reward ad button on the award panel. AwardIteam shows it only when the caller asks
    /// for it and DF.adsTog is set. A click makes it non-interactable until 白云开幕式 enables it again.
    /// </summary>
    public Button adsX2Btn;

    /// <summary>
    /// Shown on the award panel for every award type except 5.
    /// </summary>
    public Image vectoryImage;


    /// <summary>
    /// 结算界面
    /// </summary>
    public Transform 结算界面;

    /// <summary>
    /// Widgets of the full-screen text played by Open黑屏TextCC. The button becomes interactable only
    /// three seconds into the sequence.
    /// </summary>
    public GameObject 黑屏文字Obj;
    public Animator 黑屏文字Ant;
    public Text     黑屏TextTotle;
    public Text     黑屏Text;
    public Button   黑屏文字Btn;
    /// <summary>
    /// Set by the click on 黑屏文字Btn. Open黑屏TextCC polls it to end its wait early and resets it to
    /// false when the sequence finishes.
    /// </summary>
    public bool 黑屏文字点击Btn后的状态阀;


    /// <summary>
    /// Buttons of the settlement panel. Their listeners are added once in Start and branch on
    /// DF.XHQ_1网络_2单机.
    /// </summary>
    public Button 结算界面_retryBtn;
    public Button 结算界面_nextBtn;
    public Text   结算界面_内容;

    /// <summary>
    /// Celebration overlays opened by StartBYAnimation and hidden by the matching Close method
    /// after a fixed delay.
    /// </summary>
    public Transform BY_Animation;
    public Transform 百里挑一_Animation;
    public Transform 千载难逢_Animation;
    public Transform 万目众寡_Animation;
    public Transform 全球唯一_Animation;

    /// <summary>
    /// Sends the text in 全服广播公告Text to other players through NetManager.
    /// </summary>
    public Button 全服广播公告Btn;
    public Text 全服广播公告Text;
    private int 随机广播Id;
    /// <summary>
    /// Counts broadcast clicks since start; the count is appended to each message.
    /// </summary>
    private int 广播累计次数;

    /// <summary>
    /// Activated by GetXHQGift when a green-circle reply carries a tower.
    /// </summary>
    public Transform NewTowerAwardPanelNode;

    private Ray ray;
    private RaycastHit hit;
    private GameObject obj;
    /// <summary>
    /// Guards for async calls. SendGetGiftGoods holds isExchangeBundlesProcess and DoubleAwardAds
    /// holds isBossEndAgainProcess while their request is awaited, so a second click during the
    /// wait returns at once. Each is released in a finally block.
    /// </summary>
    private bool isTakeSkillBookProcess;
    private bool isExchangeBundlesProcess;
    private int barProgress;
    private bool isBossEndAgainProcess;

    /// <summary>
    /// Looked up by name in Start. ShowOriginalPanel re-activates it when login verification fails.
    /// </summary>
    public GameObject originalPanel;

    public Dictionary<string, float> 飙血时间字典 = new Dictionary<string, float>();
    public Dictionary<string, float> 音效时间字典 = new Dictionary<string, float>();

    private void Awake()
    {
        // Instance is assigned before anything else, so Start and other components can reach this
        // object through it.
        Instance = this;
        // Keeps the manager alive across SceneManager loads. The pending load (asyn) and its
        // callback live on this object, so Update must keep running through the change for the
        // callback to fire.
        DontDestroyOnLoad(this);
        // Guide texts are registered into DF.newplayerTip under fixed keys, one per guided panel
        // or button.
        DF.newplayerTip.Add("引导_塔加点面板", "同样的等级,却天差地别,一切尽在加点方式,一种米养百种人,不同加点孕育不同大神.");
        DF.newplayerTip.Add("引导_塔背包", "背包分为4个标签,第一个标签是道具,洗塔的66 增加资质的丹药和各种珍奇异宝,后面的标签都是技能书籍,学习后可以超大幅度增加战斗力,与加点相同,百种技能搭配彻底分配不同流派.");
        DF.newplayerTip.Add("引导_goboss按钮", "塔升到5级就可以前往boss,难度极大.");
        DF.newplayerTip.Add("引导_商城", "游戏已经和代理这款游戏的发行商达成一致,做一款微氪游戏.并且他们同意了哈,所以游戏内目前各种充值其实都不是很合适,只有令牌和月卡值得一冲,其他的内容氪金效果并不好 这样大家都在一个起跑线啦哈哈哈~然后你如果是尊敬的 豹子头大佬,只要打开最后面的广告,就可以获得超高的奖励,最后还是谢谢你们支持我们这么多年.我们会继续努力地");
        DF.newplayerTip.Add("引导_技能", "空格代表可以学习的数量,有锁说明无法开启,点击背包学习技能");
        DF.newplayerTip.Add("引导_升级", "升级后,可以获得属性点");
        DF.newplayerTip.Add("引导_商店按钮", "里面就是氪金的地方....不管怎么说,如果进去感谢赞助和支持");
        DF.newplayerTip.Add("引导_学习面板", "怪不好意思的.这个我还没想好怎么写,你们要是对这个面板有不明白的抓紧进群问我,我就把你的问题写在这里.so jb3q");
        DF.newplayerTip.Add("引导_交易行按钮", "交易行 字面意思");
        DF.newplayerTip.Add("引导_塔背包按钮", "塔背包 字面意思");
    }

    private void Start()
    {
        originalPanel = GameObject.Find("NetPanelLocal");
        // PlayerPrefs.GetInt returns 0 for a missing key, so both switches are false until the
        // '66确认' or '空白技能' message box stores 1 for them.
        DF.CanUse66ToHightAp = PlayerPrefs.GetInt("HightApUse66") == 1;
        DF.CloseEmptySkillMsg = PlayerPrefs.GetInt("CloseEmptySkillMsg") == 1;
        // The victory button handler at the end of Start passes these three values to
        // LayerUpPanel; ShowVictory overwrites them before the panel is shown.
        tempGetCoin = 0;
        tempGetDimond = 0;
        tempItemsDic = new Dictionary<int, int>();
        openmessageTip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(133);
        Application.runInBackground = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Each click increments the counter before sending, so the first message carries 1.
        全服广播公告Btn.onClick.AddListener(() =>
        {
            广播累计次数++;
            NetManager.Instance.SendMessageExceptSelfAsync("_______" + 全服广播公告Text.text + "__交流群:100000000__群号:100000000  广次=" + 广播累计次数 + "_______");
        });

        // Resumes time and hides the panel. In mode 1 it reports the reached wave to the server;
        // any other mode reloads the local green-circle scene.
        结算界面_nextBtn.onClick.AddListener(() =>
        {
            Instance.ContinueGame();
            结算界面.gameObject.SetActive(false);
            if (DF.XHQ_1网络_2单机 == 1)
            {
                // Compares the wave number with a limit built from two other wave fields. With
                // boNum_yg 1200 and boNum_yg_suiji 1000 the limit is 205, so a boNum of 206 calls
                // FreezeAC with a 10-second window. The report below is still sent in that case.
                if (XHQEnemyManage.Instance.boNum > XHQEnemyManage.Instance.boNum_yg - XHQEnemyManage.Instance.boNum_yg_suiji + 5)
                {
                    Debug.LogError("外挂处理 = 10绿圈");
                    Instance.FreezeAC(10f);
                }

                // Caps the reported wave at 800: a boNum of 950 is stored back and sent as 800.
                if (XHQEnemyManage.Instance.boNum >= 800)
                {
                    XHQEnemyManage.Instance.boNum = 800;
                }

                SendXHQNetMessage(XHQEnemyManage.Instance.boNum);
                return;
            }

            Instance.GotoXHQLocalScence();
        });

        黑屏文字Btn.onClick.AddListener(() =>
        {
            黑屏文字点击Btn后的状态阀 = true;
        });

        // Resumes time and hides the panel. Mode 1 returns to the main scene; other modes reload
        // the local green-circle scene from its start.
        结算界面_retryBtn.onClick.AddListener(() =>
        {
            Instance.ContinueGame();
            结算界面.gameObject.SetActive(false);
            if (DF.XHQ_1网络_2单机 == 1)
            {
                BackGameScence();
                return;
            }

            GotoXHQLocalScence();
        });

        结算界面.gameObject.SetActive(false);

        // Looks up the child named exactly 'button' under victoryPanel. Its handler opens the
        // layer panel and passes the rewards that ShowVictory stored, with true as the last
        // argument.
        victoryPanel.transform.Find("button").GetComponent<Button>().onClick.AddListener(() =>
        {
            Debug.Log("点击了ui_胜利Btn= ");
            victoryPanel.SetActive(false);
            UIManager.Instance.OpenUI(EnumUIType.layerPanel);
            LayerUpPanel.instance.UpdatePanelInfo(tempGetCoin, tempGetDimond, tempItemsDic, true);
        });
    }

    /// <summary>
    /// Returns the first key, in DF.jjlUpData's enumeration order, that is at least layer, or 0 if
    /// there is none. With keys enumerated as 10, 20, 30: layer 15 gives 20, layer 20 gives 20,
    /// layer 35 gives 0. The result is the smallest qualifying key only when keys are enumerated in
    /// ascending order.
    /// </summary>
    public int CheckGoldenPassStep(int layer)
    {
        foreach (KeyValuePair<int, string> step in DF.jjlUpData)
        {
            if (step.Key >= layer)
            {
                return step.Key;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns the largest key below the layer, which is the nearest lower step. It returns 0
    /// when no key is lower.
    /// </summary>
    public int CheckGoldenPassLastStep(int layer)
    {
        // Keeps a running maximum, so unlike CheckGoldenPassStep the result does not depend on
        // enumeration order. With keys 10, 20, 30: layer 25 gives 20, and layer 10 gives 0 because
        // the comparison is strict.
        int last = 0;
        foreach (KeyValuePair<int, string> step in DF.jjlUpData)
        {
            if (step.Key < layer && step.Key > last)
            {
                last = step.Key;
            }
        }

        return last;
    }

    /// <summary>
    /// Float progress between the step below layer and the step at or above it. With keys 10, 20,
    /// 30: layer 15 gives (15-10)/(20-10) = 0.5, layer 20 gives 1, layer 5 gives 5/10 = 0.5. Past
    /// the last key the upper step is 0, so layer 35 gives 5/(0-30), about -0.17. With no keys the
    /// float division by zero yields infinity or NaN rather than an exception.
    /// </summary>
    public float GetGoldenPassStepValue(int layer)
    {
        return (float) (layer - CheckGoldenPassLastStep(layer)) /
               (float) (CheckGoldenPassStep(layer) - CheckGoldenPassLastStep(layer));
    }

    /// <summary>
    /// Stores the server's total score only when it is zero or more; a negative reply leaves
    /// DF.playerData.TotalScore unchanged. The method is async void, so callers such as
    /// CheckSkillBookNetType continue before the reply arrives.
    /// </summary>
    public async void GetTotalScore()
    {
        var totalScore = await NetManager.Instance.GameService.TurntableInit();
        if (totalScore >= 0)
        {
            DF.playerData.TotalScore = totalScore;
        }
    }

    /// <summary>
    /// Confirms a time-limited bundle purchase; InvokeVerify calls it when the verified transaction
    /// type is 'XSHDLB'. A null reply ends silently, and result codes other than 1, -1, -2 and -3
    /// show nothing.
    /// </summary>
    public async void PayTimeLimitBundle()
    {
        
        var serverResult= await NetManager.Instance.GameService.VerifyTimeLimitBundle();
        if (serverResult==null)
        {
            return;
        }
        
        switch (serverResult.Result)
        {
            case -1:
                GameManager.Instance.ShowHUD("客户端数据异常");
                break;
            case -2:
                GameManager.Instance.ShowHUD("限时礼包不存在");
                break;
            case -3:
                GameManager.Instance.ShowHUD("已购买此礼包");
                break;
            case 1:
                GameManager.Instance.ShowHUD("购买成功");
                // Coin and MagicStone are server totals and replace the local values. The bundle's
                // items go into the backpack before AwardIteam, which only displays them.
                DF.playerData.DataGold = serverResult.Coin;
                DF.playerData.Diamond = serverResult.MagicStone;
                BackPackAddIteamList(serverResult.ItemDic);

                // Type 5 makes the award panel's OK button close the panel without a scene change.
                AwardIteam(5, serverResult.GetCoin, serverResult.GetMagicStone, serverResult.ItemDic, false);

                InitStarPanel();
                break;
        }

        return;
    }
    /// <summary>
    /// Always requests page 1 and resets DF.JJCPageNum to it first.
    /// </summary>
    public async void SendRankListMessage()
    {
        DF.JJCPageNum = 1;
        var rankData = await NetManager.Instance.GameService.ArenaLeaderBoards(DF.JJCPageNum);
        
        if (rankData == null)
        {
            return;
        }
        
        // The reply is dropped if the ranking panel was closed while waiting, so the page fields
        // in DF change only when they will be shown.
        if (!UIManager.Instance.IsOpen(EnumUIType.RankingPanel))
        {
		   return;
		}
	    
        var model = rankData;
        // Page index and page count come from the reply. The panel's next and previous buttons
        // follow HasNext and HasPrev rather than local arithmetic.
        DF.netJJCpage = rankData.PageIndex;
        DF.JJCPageNum = rankData.PageIndex;
        DF.netJJCMaxpage = rankData.TotalPage;
        DF.rankSelect = RankSelect.JJC;
        RankingPanel.instance.CheckRankInfoAndShow(model.Opponents,rankData.PageIndex);
        RankingPanel.instance.over.gameObject.SetActive(rankData.HasNext);
        RankingPanel.instance.back.gameObject.SetActive(rankData.HasPrev);
    }
   
    /// <summary>
    /// 接受广告传回的数据
    /// </summary>
    public async void AdsStart()
    {
        // A null reply marks today's ads as used up through DF.adsEndTodayNum. A reply clears that
        // flag and stores the view count, the rewarded stages and the viewed days.
        var serverResult= await NetManager.Instance.GameService.InitPangolin();
        if (serverResult!=null)
        {
            DF.adsNum = serverResult.Views;
            DF.SignStage = serverResult.Rewarded;
            DF.SignData = serverResult.ViewDays;
            DF.adsEndTodayNum = false;
            // The server's update time is converted to local time before it is stored.
            DF.NextadsTime = serverResult.UpdateTime.ToLocalTime(); 
        }
        else
        {
            DF.adsEndTodayNum = true;
        }
    }
    /// <summary>
    /// 绿圈结束(新)
    /// </summary>
    /// <param name="BoNum"></param>
    private async void SendXHQNetMessage(int BoNum)
    {
        
        // -1, -2 and -3 play the error sound and show their localized text. Every other code, 0
        // included, is treated as a reward and passed to GetXHQGift.
        var serverResult= await NetManager.Instance.GameService.GreenCircleEnd(BoNum);
        switch (serverResult.Result)
        {
            case -1:
                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                break;
            case -2:
                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(372));
                break;
            case -3:
                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(105));
                break;
            default:
                GetXHQGift(serverResult);
                break;
        }
    }
    /// <summary>
    /// 绿圈奖励接受
    /// </summary>
    /// <param name="data"></param>
    public void GetXHQGift( GreenCircleResponse data)
    {
        // Closes the waiting panel if the caller left it open, then stores the remaining
        // green-circle attempts sent with the reply.
        if (waitingPanel.gameObject.activeSelf)
         {
             CloseWaitingPanel();
         }
        
        DF.XHQLeftTimes = data.GreenCircleTimes;
        
        // Items go into the backpack and are shown with award type 3, whose OK button returns to
        // the main scene through BackGameScence. An empty or null item set shows text 348 in a
        // message box instead.
        if (data.ItemDic != null && data.ItemDic.Count > 0)
        {
            BackPackAddIteamList(data.ItemDic);
            AwardIteam(3, 0, 0, data.ItemDic, false);
        }
        else
        {
            OpenMessageBox(
                Singleton<TextDataManger>.Instance.LocalLanguageDesc(348),
                80, 1f,
                Singleton<TextDataManger>.Instance.LocalLanguageDesc(349)
            );
        }

        if (data.TowerEntity != null)
        {
            NewTowerAwardPanelNode.gameObject.SetActive(true);
                // TowerType is 1-based: type 2 uses index 1 of TrKuMaxNum and TowerEntityBps. The
                // tower is added to the local list only while the list is below its capacity. With
                // capacity 5 and 5 towers stored, the tower is shown but not added, and UpdateInfo
                // is called without the true flag.
                if (DF.playerData.TrKuMaxNum[(int) data.TowerEntity.TowerType - 1] > DF.TowerEntityBps[(int) data.TowerEntity.TowerType - 1].Count)
                {
                    DF.TowerEntityBps[(int) data.TowerEntity.TowerType - 1].Add(data.TowerEntity);
                    NewTowerAwardPanel.instance.UpdateInfo(data.TowerEntity,true);
                }
                else
                {
                  NewTowerAwardPanel.instance.UpdateInfo(data.TowerEntity);
                }
        }
       
    }/// <summary>
    /// 结算界面 展示文字
    /// </summary>
    /// <param name="str"></param>
    public void 结算界面ShowText(string str)
    {
        // Shows the settlement panel with the given text and sets Time.timeScale back to 1.
        结算界面.gameObject.SetActive(true);
        Instance.ContinueGame();
        结算界面_内容.text = str;
    }   
            
    /// <summary>
    /// 获取玩家数据 (新)
    /// </summary>
    /// <param name="data"></param>
    #region  0.获取玩家数据 (新)
    public void GetPlayerData(DefendStar.Shared.LoginResponse data)
    {
				
				// The three GetPlayerData overloads apply the same steps to different response
				// types: arena counters, a fresh DF.playerData converted from the response, the
				// item dictionary, then derived data and the remaining-attempt counters.
				DF.jjcNum = data.Player.BattleData.ArenaTimes;
				DF.jjcScore = data.Player.RankPoint;
				DF.playerData = LORRADEXTools.ChangeTDClientToPlayData(data);
				
				// The item dictionary is loaded before DisposeBackPackInfo runs, the same order
				// used after backpack changes elsewhere in this class.
				GameData.UpdateBPDic(data.Player.PlayerData.ItemDic);
			
				
				LORRADEXTools.DisposeBackPackInfo();

        // LoadingPDtByTCP reads DF.playerData, so it must stay after the conversion above.
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
        DF.LuMasterLeftTimes = data.Player.BattleData.LuMasterTimes;
        DF.XHQLeftTimes = data.Player.BattleData.GreenCircleTimes;
    }
    /// <summary>
    /// 获取玩家数据 (新)
    /// </summary>
    /// <param name="data"></param>
    public void GetPlayerData(DefendStar.Shared.OpponentsResponse data)
    {
        
        DF.jjcNum = data.Player.BattleData.ArenaTimes;
        DF.jjcScore = data.Player.RankPoint;
        DF.playerData = LORRADEXTools.ChangeTDClientToPlayData(data);
				
        GameData.UpdateBPDic(data.Player.PlayerData.ItemDic);
			
				
        LORRADEXTools.DisposeBackPackInfo();

        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
        
        DF.LuMasterLeftTimes = data.Player.BattleData.LuMasterTimes;
        DF.XHQLeftTimes = data.Player.BattleData.GreenCircleTimes;
    
    }
    
    
    /// <summary>
    /// 获取玩家数据 (新)
    /// </summary>
    /// <param name="data"></param>
    public void GetPlayerData(DefendStar.Shared.ClearResponse data)
    {
    
        DF.jjcNum = data.Player.BattleData.ArenaTimes;
        DF.jjcScore = data.Player.RankPoint;
        DF.playerData = LORRADEXTools.ChangeTDClientToPlayData(data);

        GameData.UpdateBPDic(data.Player.PlayerData.ItemDic);

        LORRADEXTools.DisposeBackPackInfo();

        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
        DF.LuMasterLeftTimes = data.Player.BattleData.LuMasterTimes;
        DF.XHQLeftTimes = data.Player.BattleData.GreenCircleTimes;
    }

    #endregion

    /// <summary>
    ///  广告结束 领取发回对应 奖励广告
    /// </summary>
    public void OnAdsOver(PangolinEndResponse result)
    {
       // Applies an ad reward. With items, AwardPanel stores the new diamond total and shows the
       // items and gems. Without items, the diamond total is set here and a short message lists
       // the gems gained. Both paths then refresh the backpack, the gold display, the sign data
       // and the shop.
       if (result.GetItemDic.Count > 0)
       {
           AwardPanel(result.GetItemDic, result.GetMagicStone,
               result.MagicStone);
       }
       else
       {
           DF.playerData.Diamond = result.MagicStone;

           string _overName = Singleton<TextDataManger>.Instance.LocalLanguageDesc(20) +
                              " " +
                              result.GetMagicStone +
                              " 魔石"; 
           OpenMessageBox(_overName, 80);
       }

       LORRADEXTools.DisposeBackPackInfo();
       ScrUIRightPanle.Instance.刷新UI金币();
       
       DF.SignData = result.ViewDays;
       DF.adsNum = result.Views;
       
        if (NewShopPanel.Instance != null)
        {
            NewShopPanel.Instance.UpdateRich();
        }

        InitStarPanel();
    }
                    
                    
    /// <summary>
    /// 血瓶/攻瓶->加点
    /// </summary>
    /// <param name="apNum"></param>
    /// <param name="trID"></param>
    /// <param name="iteamID"></param>
    /// selectAp
    /// 1(血)
    /// 2(攻速)
    /// 3(攻距离)
    /// 4(秒伤)
    public void OnMedicine(double apNum, int trID, int iteamID,int selectAp)
    {
        // Applies a potion result to one tower stat. selectAp picks the stat as the cases below
        // do: 1 Hp, 2 Atk, 3 AtkSP, 4 AtkRG. Any other value changes no stat, but the item is
        // still used. An apNum of 0 returns before the item is used.
        if (apNum == 0)
            return;
        
        UseIteam(iteamID);
        switch (selectAp)
        {
            case 1:
                // The toast shows the change multiplied by 1000 with two decimals: old Hp 0.5 and
                // new 0.512 show 12.00. Only case 2 takes the absolute value, so the other cases
                // can show a negative change.
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(87) + "  <color=#325EFFff> " +
                        (1.0 * 1000 * (apNum - DF.playerData.ZzTrList[trID].Hp)).ToString("F2") + " </color> " +
                        Singleton<TextDataManger>.Instance.LocalLanguageDesc(91));
                DF.playerData.ZzTrList[trID].Hp = apNum;
                // Each stat has a _yg twin that is always written as the value plus 999.
                // ChangeTrPropertyPoint and DoubleAwardAds keep the same pairing, so a change to
                // one side needs the other.
                DF.playerData.ZzTrList_yg[trID].Hp = apNum + 999;
                break;
            case 2:
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(88) + "  <color=#325EFFff> " +
                        Math.Abs(1.0 * 1000 * (apNum - DF.playerData.ZzTrList[trID].Atk)).ToString("F2") + " </color> " +
                        Singleton<TextDataManger>.Instance.LocalLanguageDesc(91));
                DF.playerData.ZzTrList[trID].Atk = apNum;
                DF.playerData.ZzTrList_yg[trID].Atk = apNum + 999;
                break;
            case 3:
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(89) + "  <color=#325EFFff> " +
                        (1.0 * 1000 * (apNum - DF.playerData.ZzTrList[trID].AtkSP)).ToString("F2") + " </color> " +
                        Singleton<TextDataManger>.Instance.LocalLanguageDesc(91));
                DF.playerData.ZzTrList[trID].AtkSP = apNum;
                DF.playerData.ZzTrList_yg[trID].AtkSP = apNum + 999;
                break;
            case 4:
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(90) + "  <color=#325EFFff> " +
                        (1.0 * 1000 * (apNum - DF.playerData.ZzTrList[trID].AtkRG)).ToString("F2") + " </color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(91));
                DF.playerData.ZzTrList[trID].AtkRG = apNum;
                DF.playerData.ZzTrList_yg[trID].AtkRG = apNum + 999;
                break;
        }
        // Derived tower data is recomputed from DF.playerData after the stat change, then the
        // right panel redraws.
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }

    /// <summary>
    /// 切换场景(GameMainPanel)
    /// </summary>
    public void BackGameScence(bool lowPlayerTog = false)
    {
        
        // Time.timeScale must be nonzero here. The Invoke calls in 白云开幕式 and the WaitForSeconds in
        // Open黑屏TextCC run on scaled time and would not finish while the game is paused.
        Instance.ContinueGame();
        加载场景中阀 = true;
        LoadScene("GameMainPanel", () =>
        {
            if (DF.需要新手提示没有引导的阀)
            {
                DF.需要新手提示没有引导的阀 = false;
                // The tip flag is cleared before scheduling, so the tip is scheduled at most once.
                // The call is invoked by name, so renaming NewPlayerTip breaks it without a
                // compile error. It runs 35 seconds of scaled time after the scene opens.
                Invoke("NewPlayerTip", 35f);
            }

            // Indexes 0 to 3 cover the four tower slots, so DF.DataTrAttValue and
            // DF.DataTrDeathEnemy must hold at least four entries.
            for (int i = 0; i < 4; i++)
            {
                DF.DataTrAttValue[i] = 0;
                DF.DataTrDeathEnemy[i] = 0;
            }

            白云开幕式();

            ChatPanel.Instance.HideInterChatPanel();
        });
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void ContinueGame()
    {
        // Restores normal time. It is called before scene loads, settlement screens and award
        // flows so that scaled-time waits resume.
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// 
    /// 新手引导
    /// </summary>
    private void NewPlayerTip()
    {
        Debug.LogWarning("0_没有强制的引导,试试耐心发掘游戏的乐趣,希望你不要打开攻略,那就剧透了哈哈哈");
        // Plays text 316 on the black screen. With a closing time of 15, the wait lasts up to 150
        // steps of 0.15 s, or 22.5 s, unless the player clicks.
        StartCoroutine(Open黑屏TextCC(Singleton<TextDataManger>.Instance.LocalLanguageDesc(316), "死亡 = 删档", 15));
    }
    /// <summary>
    /// 返回游戏主界面内容之后的引导显示
    /// </summary>
    public void BackGameScenceNPGudeTip(bool ShowTogs = false)
    {
        // Same load and resets as BackGameScence, but without the delayed tip. After the scene
        // opens it plays text 327 with a closing time of 30 when DF.first2Layer is set.
        ContinueGame();
        加载场景中阀 = true;
        LoadScene("GameMainPanel", () =>
        {
            Debug.Log("成功切换场景");

            for (int i = 0; i < 4; i++)
            {
                DF.DataTrAttValue[i] = 0;
                DF.DataTrDeathEnemy[i] = 0;
            }

            白云开幕式();

            ChatPanel.Instance.HideInterChatPanel();

            if (DF.first2Layer)
            {
                StartCoroutine(Open黑屏TextCC(Singleton<TextDataManger>.Instance.LocalLanguageDesc(327), "大成功", 30));
            }

            // Cleared after the check, so the text appears only on the first load after
            // DoubleAwardAds set the flag on reaching layer 5.
            DF.first2Layer = false;
        });
    }


    /// <summary>
    /// 掉落显示
    /// </summary>
    /// <param name="itemID"></param>
    public void OnDrop(int itemID)
    {
        // -1 marks a failed drop and shows a warning; any other id is passed to
        // GameData.IteamDataAnalysis.
        if (itemID != -1)
        {
            GameData.IteamDataAnalysis(itemID);
        }
        else
        {
            GameManager.Instance.ShowHUD(" 掉落 数据异常 ! ");
        }
    }

    /// <summary>
    /// 显示等待界面
    /// </summary>
    public void ShowWaitingPanel()
    {
        waitingPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// 关闭等待界面
    /// </summary>
    public void CloseWaitingPanel()
    {
        waitingPanel.gameObject.SetActive(false);
    }

    #region 封号相关
    
    /// <summary>
    /// 冻结账号
    /// </summary> 
    public void FreezeAC(float 封号延迟 = 10.0f)
    {
        // Marks the account as frozen locally before anything else, so the flag is set even when
        // the timer check below returns early.
        DF.此账号已封号 = true;

        // The 30-second 'FreezeAC' timer added below acts as a gate. While TimerManager reports
        // time left on it, later calls only set the flag and schedule nothing.
        if (TimerManager.Instance.GetTimerLeft("FreezeAC") > 0) return;

        TimerManager.Instance.AddTimer("FreezeAC", 30, () =>
        {
        });


        // The request is delayed by a random float between 0 and 封号延迟 seconds; with the default of
        // 10 it fires between 0 and 10 seconds later.
        float randomData = Random.Range(0, 封号延迟);
        TimerManager.Instance.AddTimer("Freeze", randomData, () =>
        {
            Freeze();
        });
    }

    /// <summary>
    /// 请求账号冻结
    /// </summary>
    public async void Freeze()
    {
        var code = await NetManager.Instance.GameService.Freeze();
        // Only a reply of 2 leads anywhere. FreezeBackSTPanel then runs after Random.Range(10, 60)
        // seconds; the int overload excludes the upper bound, so the delay is 10 to 59 seconds.
        if (code == 2)
        {
            Invoke(nameof(FreezeBackSTPanel), Random.Range(10, 60));
        }
    }
    #endregion


    #region 礼包相关


    /// <summary>
    /// 刷新无限刷新的礼包
    /// </summary>
    public async void GetNetGifts()
    {
        
        var goods = await NetManager.Instance.GameService.InitBundles();

        // DF.ACGifts is cleared before the length check, so an empty reply leaves the list empty.
        // The shop panel redraws on both paths.
        DF.ACGifts.Clear();

        if (goods.Length == 0)
        {
            if (NewShopPanel.Instance != null) NewShopPanel.Instance.UpdatGiftContent();   // the last bundle's row goes too
            return;
        }

        foreach (var g in goods)
        {
            DF.ACGifts.Add(g);
        }
        if (NewShopPanel.Instance != null) NewShopPanel.Instance.UpdatGiftContent();
    }

    #endregion


    /// <summary>
    /// 刷新星光馈赠
    /// </summary>
    public async void SendGetDayStageGift()
    {
        
        // Stores the reward list and day index only for a non-null reply; a failed call keeps the
        // previous values.
        var serverResult = await NetManager.Instance.GameService.InitCuteNew();
        if (serverResult!=null)
        {
            DF._MoeSinRewardedList = serverResult.RewardList;
            DF._MoeSinIndex = serverResult.Days;
        }
        
    }
    
    #region 切换场景
    /// <summary>
    /// 封号的返回界面(GameStartPanel)
    /// </summary>
    public void FreezeBackSTPanel()
    {
        // Returns to the start scene after a freeze. The curtain opens at speed 1, and the message
        // includes the player's UserID; DF.adsTog decides which text is used.
        加载场景中阀 = true;

        LoadScene("Start_LORRADEX_local", () =>
        {
            ChatPanel.Instance.HideInterChatPanel();
            白云开幕式(1.0f);
            
            if (DF.adsTog)
            {
                OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(297) + DF.playerData.UserID + Singleton<TextDataManger>.Instance.LocalLanguageDesc(299)+DF.QQGroup, 80);
            }
            else
            {
                OpenMessageBox("服务器巡逻客户端端口号: (" + DF.playerData.UserID + ") +出现高风险数据  已将您离开游戏,本次操作未封IP,未封设备,已将账号临时冻结 ,请咨询客服反馈申诉"
                );
            }
        });
    }


    /// <summary>
    /// 返回游戏界面(GameStartPanel)
    /// </summary>
    public void BackStartPanel()
    {
        // Ignored while another scene change is marked in progress, so repeated clicks do not
        // start two loads.
        if (加载场景中阀 == true) return;
        加载场景中阀 = true;
        LoadScene("Start_LORRADEX_local", () =>
        {
            ChatPanel.Instance.HideInterChatPanel();
            Debug.Log("成功切换场景");
            白云开幕式();
        });
    }
    #endregion

    #region 禁言
    /// <summary>
    /// 禁言
    /// </summary>
    /// <param name="evilName"></param>
    /// <param name="type"></param>
    private async void ForbiddenChat(string evilName, int type)
    {
        // Mutes the named player with the given type. -1 and -2 show their own texts, and every
        // other reply shows text 375. CloseForbiddenChatPanel reaches it with type 1.
        var result = await NetManager.Instance.GameService.ChatForbidden(evilName, type);
        if (result == -1)
        {
            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(373));
        }
        else if (result == -2)
        {
            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(374));
        }
        else
        {
            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(375) );
        }

    }

    #endregion

    #region netTip
    /// <summary>
    /// 显示网络连接提示IP+Port
    /// </summary>
    /// <param name="str"></param>
    public void shouNetConectTip(string str)
    {
        netTip.gameObject.SetActive(true);
        textTip.text = str;
    }

    /// <summary>
    /// 关闭网络连接提示
    /// </summary>
    public void CloseNetConectTip()
    {
        netTip.gameObject.SetActive(false);
    }

    #endregion

    #region MessageBox

    /// <summary>
    /// 信息面板
    /// </summary>
    /// <param name="str">文本</param>
    /// <param name="sizi">字体大小</param>
    /// <param name="num">字号</param>
    /// <param name="tog">是否显示勾选框</param>
    public void OpenMessageBox(string str, int sizi, float num = 1f, string type = "普通弹窗",
        object obj = null, bool tog = false)
    {
        if (string.IsNullOrEmpty(str)) return;

        // The font size is recomputed from the text length: more than 55 characters gets 35,
        // otherwise 55. Text of up to 90 characters goes in noticeboardText_big, and longer text
        // goes in noticeboardText_smo. So 40 characters show at 55 in the big element, 60
        // characters at 35 in the big element, and 100 characters at 35 in the small one.
        if (str.Length> 55 )
        {
            sizi = 35;
        }
        else
        {
            sizi = 55;
        }


        // The tick box is reset on each call, both its listeners and its state, so a tick from an
        // earlier box never carries over. Handlers read msgTog.isOn only when OK is clicked.
        msgTogNode.gameObject.SetActive(tog);
        msgTog.onValueChanged.RemoveAllListeners();
        msgTog.isOn = false;
        if (str.Length <= 90)
        {
            noticeboardText_smo.SetActive(false);
            var sTemp = noticeboardText_big.transform.GetComponent<Text>();
            sTemp.text = str;
            sTemp.fontSize = sizi;
            noticeboardText_big.SetActive(true);
        }
        else
        {
            noticeboardText_big.SetActive(false);
            var sTemp = noticeboardText_smo.transform.GetComponent<Text>();
            sTemp.text = str;
            sTemp.fontSize = sizi;
            noticeboardText_smo.SetActive(true);
            }

        noticeboard.gameObject.SetActive(true);
        // closeBtn always gets CloseMessageBoxPanel first; cases that add their own close listener
        // run both, in that order. noBtn is hidden in this overload, and its listeners are left as
        // they were.
        closeBtn.onClick.RemoveAllListeners();
        oKBtn.onClick.RemoveAllListeners();
        closeBtn.onClick.AddListener(CloseMessageBoxPanel);
        noBtn.gameObject.SetActive(false);
        
        // Type strings are matched exactly. A string that matches no case adds nothing to oKBtn,
        // while closeBtn still hides the box.
        switch (type)
        {
            case "禁言面板":
            {
                // obj is read with 'as', so anything other than a string stores null.
                // CloseForbiddenChatPanel later sends this name.
                _username = obj as string;
                oKBtn.onClick.AddListener(CloseForbiddenChatPanel);
                break;
            }
            case "普通弹窗":
            {
                oKBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "通知面板":
            {
                // OK hides the box and reloads the main scene; close only hides it.
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    BackGameScence();
                });
                break;
            }
            // OK returns to the start scene; close hides the box and quits the application.
            case "当前账号已在别处登陆":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    BackStartPanel();
                });
                
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    Debug.Log("退出");
                    Application.Quit();
                });
                break;
            }
            case "版本校验":
            {
                // Both buttons quit the application.
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    Debug.Log("退出");
                    Application.Quit();
                });
                
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    Debug.Log("退出");
                    Application.Quit();
                });
                break;
            }
            case "心魔之路特殊兑换退出":
            {
                // OK converts the score with mode 2, which also reloads the main scene; close only
                // hides the box.
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    积分兑换魔石(2);
                });
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                });
                break;
            }
            case "返回登录场景":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    BackStartPanel();
                });
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    BackStartPanel();
                });
                break;
            }
            
            case "挑战失败":
            {
                // Both buttons reload the main scene.
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    //恢复重载再战
                    BackGameScence();
                });
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    //恢复重载再战
                    BackGameScence();
                });
                break;
            }
            case "交易行":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    
                    // A 0.3-second 'buyOrSaleBtn' timer limits how often a trade can be sent.
                    // While it runs, OK shows text 376 and returns with the box still open.
                    if (TimerManager.Instance.GetTimerLeft("buyOrSaleBtn") <= 0)
                    {
                        
                        TimerManager.Instance.AddTimer("buyOrSaleBtn",0.3f, () =>
                        {
                        
                        });
                    }
                    else
                    {
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                        return;
                    }
                    // obj must be a MarketSendInfo. A null obj returns with the box still open,
                    // and any other type throws at the cast.
                    if (obj == null) return;
                    MarketSendInfo marketSendInfo = (MarketSendInfo) obj;
                    var itemID = marketSendInfo.iteamID;
                    var tradeType = marketSendInfo.type;
                    var count = marketSendInfo.count;
                    noticeboard.gameObject.SetActive(false);

                    // TradeToggle is a one-shot permit: it goes false after a send, and Update
                    // sets it back to true when ZendaNix.Utils.GetTimeDicByKey reports a positive
                    // value for 'trade'. Without the permit, text 115 is shown and nothing is
                    // sent, but the market panel refreshes either way.
                    if (TradeToggle)
                    {
                        Debug.Log("+++发送OnTrade+++  _iteamId=" + itemID + "  _type=" + tradeType + "  _count=" + count);
                        SendTrade(itemID, tradeType, count);
                        TradeToggle = false;
                    }
                    else
                    {
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(115));
                    }
                    
                    MarketPanelPageVersion.Instance.CloseIteamSelect();
                    MarketPanelPageVersion.Instance.IntInfoPanel();
                    MarketPanelPageVersion.Instance.UpdateButtonIsUseful();
                });

                break;
            }

            case "吃药":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    // Recomputes tower data, then refreshes the attribute panel and the backpack
                    // after a potion confirmation.
                    DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                    ScrUIRightPanle.Instance.刷新塔的各项属性();
                    LORRADEXTools.DisposeBackPackInfo();
                    noticeboard.gameObject.SetActive(false);
                });
                break;
            }

            case "重新加载游戏场景":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    BackGameScence();
                });
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    BackGameScence();
                });
                break;
            }

            case "GoBoss激活码":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    // Both buttons end the boss fight through OnBossOver.
                    noticeboard.gameObject.SetActive(false);
                    ScrEyM.Ins.OnBossOver();
                });
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    ScrEyM.Ins.OnBossOver();
                });

                break;
            }

            case "购买商品":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    // A null obj logs an empty name through the null-conditional operator, and any
                    // type other than CommodityData throws at the cast. This handler only logs.
                    Debug.LogWarning("购买商品 : " + ((CommodityData) obj)?.Name);
                });

                break;
            }

            case "购买礼包":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    Debug.LogWarning("购买礼包 : " + ((KacData) obj)?.Name);
                });

                break;
            }


            case "66确认":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    // obj holds {tower index, item id}. After sending, if the tick box was shown
                    // and ticked, HightApUse66 is saved as 1, so CheckSkillBookNetType stops
                    // asking before washing towers above 8000 points.
                    int[] data = (int[]) obj;
                    noticeboard.gameObject.SetActive(false);
                    if (data != null)
                    {
                        Debug.Log("***66确认*******" + data[0] + "  " + data[1]);
                        SendTakeSixSixMessage(data[0], data[1]);
                    }

                    Debug.Log("===================");

                    if (tog && msgTog.isOn)
                    {
                        DF.CanUse66ToHightAp = true;
                        PlayerPrefs.SetInt("HightApUse66", 1);
                    }
                });

                break;
            }

            case "活动商品":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    // obj holds {product id, count}; a null obj returns with the box still open.
                    if (obj == null) return;
                    int[] data = (int[]) obj;
                    SendBuyActivityProduct(data[0], data[1]);
                    noticeboard.gameObject.SetActive(false);
                });

                break;
            }
            case "我的塔防广告":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    // Opens an external page in the system browser after hiding the box.
                    Application.OpenURL("https://www.taptap.com/app/67361");
                });

                break;
            }
            
            case "批量出售":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    // Group-sale mode is switched on only when the market panel is open, but
                    // IntInfoPanel runs either way through MarketPanelPageVersion.Instance.
                    if (UIManager.Instance.IsOpen(EnumUIType.MarketPanel))
                    {
                        MarketPanelPageVersion.Instance.SaleGroupTip.gameObject.SetActive(true);
                        MarketPanelPageVersion.Instance.isStartGroupSale = true;
                    }
                    
                    MarketPanelPageVersion.Instance.IntInfoPanel();
                });

                break;
            }

            
            case "广告提示Unity":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                });
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                });

                break;
            }

            case "广告提示Yomob":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                });
                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                });

                break;
            }

            case "XHQ":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    加载场景中阀 = true;
                    // Loads the green-circle scene directly and resets the four per-tower counters
                    // once it opens.
                    LoadScene("FB_xunhuanquancc", () =>
                    {
                        ChatPanel.Instance.HideInterChatPanel();
                        Debug.Log("成功切换场景");

                        for (int i = 0; i < 4; i++)
                        {
                            DF.DataTrAttValue[i] = 0;
                            DF.DataTrDeathEnemy[i] = 0;
                        }

                        白云开幕式();
                    });
                });

                break;
            }

            case "发送兑换申请":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                    if (obj == null) return;
                    // obj must be a boxed int code for SendNetDHPanel.
                    int cc_2 = (int)obj;
                    SendNetDHPanel(cc_2);
                });

                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                });
                
                break;
            }
					case "商店礼包":
					{
						oKBtn.onClick.AddListener(() =>
                {
                    // 'AcGift' is the 5-second cooldown that SendGetGiftGoods starts after a
                    // failed exchange. While it runs, OK shows text 376 and the box stays open.
                    if (TimerManager.Instance.GetTimerLeft("AcGift") <= 0)
                    {
                        noticeboard.gameObject.SetActive(false);
                        if (obj == null) return;
                        SendGetGiftGoods((BundleResponse) obj);
                    }
                    else
                    {
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                    }
                });
                

                closeBtn.onClick.AddListener(() =>
                {
                    noticeboard.gameObject.SetActive(false);
                });

						break;
					}
               case "藏经阁":
               {
                   oKBtn.onClick.AddListener(() =>
                   {
                       noticeboard.gameObject.SetActive(false);

                       // data[0] is passed separately, and the rest is copied into a 13-slot array
                       // at index minus one: {7, 3, 5} becomes GetBuyBookLibrary(7, {3, 5, 0,
                       // ...}). data may hold at most 14 entries; a 15th would index past go.
                       int[] data =(int[]) obj;
                       
                       int[] go = new int[13];

                       for (int ii = 1; ii < data.Length; ii++)
                       {
                           go[ii - 1] = data[ii];
                       }
                       CJGPanel.Instance.GetBuyBookLibrary(data[0], go);
                   });
                   

                   closeBtn.onClick.AddListener(() =>
                   {
                       noticeboard.gameObject.SetActive(false);
                   });

                   break;
               }
               
               case "同屏小兵数量":
               {
                   oKBtn.onClick.AddListener(() =>
                   {
                       noticeboard.gameObject.SetActive(false);

                       // obj is a boxed int level, and null falls back to 1. The level is saved
                       // under 'EnemyNumLevel' and the main scene is reloaded.
                       if (obj!=null)
                       {
                           DF.Eff_小兵数量 = (int) obj;
                       }
                       else
                       {
                           DF.Eff_小兵数量 = 1;
                       }
                       
                       PlayerPrefs.SetInt("EnemyNumLevel", DF.Eff_小兵数量);
                       

                       BackGameScence();
                   });
                   

                   closeBtn.onClick.AddListener(() =>
                   {
                       noticeboard.gameObject.SetActive(false);
                   });

                   break;
               }  
               
               case "空白技能":
               {
                   oKBtn.onClick.AddListener(() =>
                   {
                       noticeboard.gameObject.SetActive(false);
                       
                       // When the tick box was shown and ticked, CloseEmptySkillMsg is saved as 1,
                       // and Start restores it on later launches.
                       if (tog && msgTog.isOn)
                       {
                           
                           DF.CloseEmptySkillMsg = true;
                           PlayerPrefs.SetInt("CloseEmptySkillMsg", 1);
                       }
                   });
                   

                   closeBtn.onClick.AddListener(() =>
                   {
                       noticeboard.gameObject.SetActive(false);
                   });

                   break;
               }
        }
    }

    /// <summary>
    /// 显示带确认/取消按钮的文本框面板
    /// </summary>
    /// <param name="str"></param>
    /// <param name="type"></param>
    public void OpenMessageBox(string str, string type = "普通弹窗",object obj=null,bool tog =false)
    {
        // Two-button variant: fixed font size 50, and always the big text element whatever the
        // length. A type with no case falls to default, where every button just hides the box.
        if (string.IsNullOrEmpty(str)) return;
        noticeboard.gameObject.SetActive(true);
        
        msgTogNode.gameObject.SetActive(tog);
        noticeboardText_smo.SetActive(false);
        Text temp = noticeboardText_big.transform.GetComponent<Text>();
        temp.text = str;
        temp.fontSize = 50;
        noticeboardText_big.SetActive(true);


        noBtn.gameObject.SetActive(true);
        oKBtn.gameObject.SetActive(true);
        // This overload shows noBtn. The close button's listeners are cleared here too, so only
        // the handlers of this box are live.
        oKBtn.onClick.RemoveAllListeners();
        noBtn.onClick.RemoveAllListeners();
        closeBtn.onClick.RemoveAllListeners();

        switch (type)
        {
            case "退出游戏":
            {
                // CloseClient is async void and returns at its first await, so Save runs right
                // after the disconnect starts. The quit itself follows 0.2 s after the disconnect
                // completes. no and close both close all UI and the box.
                oKBtn.onClick.AddListener(() =>
                {
                    CloseClient();
                    LechenSDKManger.instance.Save();
                });

                noBtn.onClick.AddListener(() =>
                {
                    UIManager.Instance.CloseUIAll();
                    CloseMessageBoxPanel();
                });

                closeBtn.onClick.AddListener(() =>
                {
                    UIManager.Instance.CloseUIAll();
                    CloseMessageBoxPanel();
                });
                break;
            }
            case "乐辰SDK":
            {
                // no returns to the start scene; OK and close both shut the client down.
                noBtn.onClick.AddListener(() =>
                {
                   BackStartPanel();
                });

                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    CloseClient();
                });

                closeBtn.onClick.AddListener(() =>
                {
                    CloseClient();
                });
                break;
            }
            case "充值":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    // obj must be the product type string; the id argument is 0 on this path.
                    RequestOrder((string)obj,0);
                    CloseMessageBoxPanel();
                });

                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "魔石兑换金币":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    ChangeGemToGoldenCoin((int)obj);
                    CloseMessageBoxPanel();
                });

                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "鹿大师":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    UIManager.Instance.CloseUIAll();
                });

                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "XHQ":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    Instance.加载场景中阀 = true;
                    Instance.LoadScene("FB_xunhuanquancc", () =>
                    {
                        ChatPanel.Instance.HideInterChatPanel();
                        //关闭界面全部UI
                        UIManager.Instance.CloseUIAll();
                        Instance.ContinueGame();
                        Debug.Log("成功切换场景");
                        for (int i = 0; i < 4; i++)
                        {
                            DF.DataTrAttValue[i] = 0;
                            DF.DataTrDeathEnemy[i] = 0;
                        }
      
                        Instance.白云开幕式();
                    });



                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "XHQ看广告":
            {
                // DF.AdsType is set when the box opens, before the player chooses. OK then runs
                // CheckMovieTicket, which either plays the ad or skips it for ticket holders.
                DF.AdsType = AdDirectEnum.抽卡券;
                oKBtn.onClick.AddListener(() =>
                {   
                    CloseMessageBoxPanel();
                    Instance.CheckMovieTicket();
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "藏经阁看广告":
            {
                // Same flow as '看广告' above, with the library ad type set on opening.
                DF.AdsType = AdDirectEnum.抽卡券合成;
                oKBtn.onClick.AddListener(() =>
                {   
                    CloseMessageBoxPanel();
                    Instance.CheckMovieTicket();
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "鹿大师看广告":
            {
                // Same flow again, with the LuMaster ad type set on opening.
                DF.AdsType = AdDirectEnum.Lu大师随机获取;
                oKBtn.onClick.AddListener(() =>
                {   
                    CloseMessageBoxPanel();
                    Instance.CheckMovieTicket();
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "新手引导视频":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    Debug.Log("新手引导视频");
                    CloseMessageBoxPanel();
                    Application.OpenURL("https://www.studio.example/gywm");
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "入股":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    Debug.Log("入股");
                    CloseMessageBoxPanel();
                    Application.OpenURL("https://www.studio.example/tghz");
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "塔出战":
            {
                // The cast runs when the box opens, not on click, so obj must already be a long
                // array of at least two tower ids; the first and second are passed to ChangeTower.
                long[] towerIds = (long[])obj;
                oKBtn.onClick.AddListener(() =>
                {
                    TowerBackPackSysPanel.instance.ChangeTower(towerIds[0], towerIds[1]);
                    CloseMessageBoxPanel();
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "买塔":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
                });
                
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "买扩容":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "增加塔库槽位":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    TowerBackPackSysPanel.instance.UseKuoRong((int)obj);
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "重生":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    ScrTrM.Ins.CommonGameOver();
                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "boss下一波Btn":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    Debug.Log("boss下一波Btn = ");
                    // Spawns the next boss wave only while 120 or fewer enemies are alive and no
                    // spawn is in progress. The wave index is total waves minus waves left, so
                    // with 10 total and 3 left, wave 7 is created. Otherwise the click only closes
                    // the box.
                    if (ScrEyM.Ins.AllEnemys.Count <= 120)
                    { 
                                		if (!ScrEyCreate.Ins.正在生产中)
                                		{
                                            ScrEyCreate.Ins.CreateEy(DF.playerData.layer, 1, 0,
                                                ScrEyM.Ins.Boss阶段总波数 - ScrEyM.Ins.Boss阶段剩余波数);
                                        }
                    }

                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            case "boss退出Btn":
            {
                oKBtn.onClick.AddListener(() =>
                {
                    CloseMessageBoxPanel();
                    Debug.Log("boss退出Btn = ");
                    // Clears the game-over flag and disables the restart button before
                    // CommonGameOver runs.
                    ScrTrM.Ins._gameOverBool = false;
                    UIManageCC.Instance.游戏重开按钮.enabled = false;
                    ScrTrM.Ins.CommonGameOver();

                });
                noBtn.onClick.AddListener(CloseMessageBoxPanel);
                closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                break;
            }
            default:
                                {
                                    oKBtn.onClick.AddListener(CloseMessageBoxPanel);
                                    noBtn.onClick.AddListener(CloseMessageBoxPanel);
                                    closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                                    break;
                                }
        }
    }

    /// <summary>
    /// 魔石兑换金币
    /// </summary>
    /// <param name="code"></param>
    public async void ChangeGemToGoldenCoin(int code)
    {
        // On 1, the diamond and coin totals from the reply replace the local ones, and the star
        // panel is refreshed only when the shop panel exists. Codes other than 1, -1 and -2 show
        // nothing.
        var serverResult = await NetManager.Instance.GameService.M2CAsync(code);
        switch (serverResult.Result)
        {
            case -1:
                ShowHUD("客户端数据异常");
                break;
            case -2:
                ShowHUD("魔石不足");
                break;
            case 1:
                ShowHUD("兑换成功");
                DF.playerData.Diamond = serverResult.MagicStone;
                DF.playerData.DataGold = serverResult.Coin;
                if (NewShopPanel.Instance != null)
                {
                    NewShopPanel.Instance.UpdateRich();
                    Instance.InitStarPanel();
                }
                break;
        }
    }

    /// <summary>
    /// 积分兑换 魔石
    /// </summary>
    /// <param name="c兑换方式"></param>
    public async void 积分兑换魔石(int c兑换方式 = 1)
    {
        // The reply is the new diamond total. The local score is set to 0 and the main scene
        // reloaded whatever the reply. The mode defaults to 1; the '心魔之路特殊兑换退出' box uses 2.
        var serverResult = await NetManager.Instance.GameService.ConvertDiamond(DF.playerData.TotalScore,c兑换方式);
        
        DF.playerData.Diamond = serverResult;
        DF.playerData.TotalScore = 0;
        BackGameScence();
    }
    
    public async void GetLCGift(string numstr)
    {
        // int.Parse throws FormatException for text that is not a whole number, before any request
        // is sent.
        int num = int.Parse(numstr);

        
        var serverResult = await NetManager.Instance.GameService.ConvertRecharge(num);
        if (serverResult!=null)
        {
            CheckGetSCGift(serverResult);
            if (TotalPayActivityPanel.instance!=null)
            {
                TotalPayActivityPanel.instance.UpdateInfo();
                
            }
        }
    }

    /// <summary>
    /// Result 1 adds data.Coin to the local gold, unlike most replies here, which replace totals.
    /// It also adds the items to the backpack and shows them with award type 5. DF.scAward takes
    /// ChargeState for every result, success or not.
    /// </summary>
    public void CheckGetSCGift(RechargeResponse data)
    {
        switch (data.Result)
        {
            case 1:
                DF.lcData = data;
                
                Debug.Log(" 1  DF.scAward : " + DF.scAward);
                Debug.Log(" 2  DF.scAward : " + DF.scAward);
                
                DF.playerData.DataGold += data.Coin;
                BackPackAddIteamList(data.ItemDic);

                ScrUIRightPanle.Instance.刷新UI金币();
                AwardIteam(5, data.Coin, 0, data.ItemDic, false);
                
                break;
            case -1:
                ShowHUD("客户端数据异常");
                break;
            case -2:
                ShowHUD("奖励已被领取");
                break;
            case -3:
                ShowHUD("首充条件不满足");
                break;
        }
        DF.scAward = data.ChargeState;
    }
    /// <summary>
    /// 创建订单并补单
    /// </summary>
    public async void SupplementOrder()
    {
        // Any reply other than string.Empty starts polling InvokeVerify every second; a null reply
        // also differs from string.Empty and starts it.
        var txn = await NetManager.Instance.GameService.VerifyTxn();
        if (txn != string.Empty)
        {
            InvokeRepeating(nameof(InvokeVerify), 1, 1);
        }
    }

    public async void RequestOrder(string type,long id)
    {
        // -1 to -3 show errors. Any other result, zero included, passes the order fields to the
        // SDK manager's Pay. The purchase is confirmed later through LeChenPay and InvokeVerify.
        var order = await NetManager.Instance.GameService.RequestOrder(type,id);
        if (order != null)
        {
            switch (order.Result)
            {
                case -1:
                    ShowHUD("客户端数据异常");
                    break;
                case -2:
                    ShowHUD("礼包重复购买");
                    break;
                case -3:
                    ShowHUD("将军令重复开通");
                    break;
                
                default:
                    LechenSDKManger.instance.Pay(order.ProductId,order.ProductName,order.Count,order.Amount,order.ProductDesc,order.ExtraInfo);
                    break;
            }
        }
    }

    /// <summary>
    /// 《乐辰》登录验证
    /// </summary>
    /// <param name="isLogin">是否登录成功</param>
    /// <param name="phone">是否绑定手机</param>
    /// <param name="sign"></param>
    /// <param name="timestamp"></param>
    /// <param name="userId"></param>
    /// <param name="sdkFlag"></param>
    public async void OnLeChenLogin(int isLogin, int phone, string sign, string timestamp, string userId, string sdkFlag)
    {
        UnityEngine.Debug.Log($"isLogin:{isLogin}, phone:{phone}, timestamp:{timestamp}, userId:{userId}");
        // isLogin 1 starts a two-step check: the gateway verifies userId, timestamp and sign, then
        // Login fetches the player. A failed verification, or an isLogin other than 1, shows
        // originalPanel again with a toast.
        if (isLogin == 1)
        {
            UnityEngine.Debug.Log("登录成功");
            UnityEngine.Debug.Log(phone == 1 ? "已绑定手机" : "未绑定手机");

            var result = await NetManager.Instance.GatewayService.LeChenVerify(userId, timestamp, sign);
            if (result)
            {
                UnityEngine.Debug.Log("LeChenVerify  ->   result : " + result);
                var loginResponse = await NetManager.Instance.Login(userId, sdkFlag);
                Debug.LogError(" 查看一下数据库里面有没有这个人");

                if (loginResponse!=null)
                {
                    Debug.LogError(" playerData 没有空");
                    Debug.LogError("Player.Username : " +loginResponse.Player.Username);
                    Debug.LogError($"Player.Result : {loginResponse.Result}");
                    switch (loginResponse.Result)
                    {
                        // Each non-success result cancels any pending LongTimeSave invoke and
                        // shows its message; most of them also open the curtain at speed 1.5.
                        case (int) LoginResult.Freeze:
                        {
                            CancelInvoke(nameof(LongTimeSave));
                            
                            if (DF.adsTog)
                            {
                                OpenMessageBox("服务器巡逻出现高风险数据  已将您离开游戏,本次操作未封IP,未封设备,已将账号临时冻结 ,请咨询客服反馈申诉 QQ: "+DF.QQGroup, 80);
                            }
                            else
                            {
                                OpenMessageBox("服务器巡逻出现高风险数据  已将您离开游戏,本次操作未封IP,未封设备,已将账号临时冻结 ,请咨询客服反馈申诉");
                            }

                            Instance.白云开幕式(1.5f);
                            break;
                        }
                        case (int) LoginResult.Banned:
                        {
                            CancelInvoke(nameof(LongTimeSave));
                            OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(298), 80);
                            白云开幕式(1.5f);
                            break;
                        }
                        case (int) LoginResult.PlayerNotExist:
                        {
                            Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -1  ");
                            CancelInvoke(nameof(LongTimeSave));
                            OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(293), 80);
                            白云开幕式(1.5f);
                            break;
                        }
                        case (int) LoginResult.InstanceError:
                        {
                            Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -2  ");
                            CancelInvoke(nameof(LongTimeSave));
                            OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(294), 80);
                            白云开幕式(1.5f);
                            break;
                        }
                        case (int)LoginResult.FreezeForever:
                        {
                            Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -5  ");
                            
                            CancelInvoke(nameof(LongTimeSave));
                            
                            if (DF.adsTog)
                            {
                                OpenMessageBox("服务器巡逻出现高风险数据  已将您离开游戏,本次操作未封IP,已将账号封号!!! 请联系客服解封 QQ: "+DF.QQGroup, 80);
                            }
                            else
                            {
                                OpenMessageBox("服务器巡逻出现高风险数据  已将您离开游戏,本次操作未封IP,已将账号封号!!! 请联系客服解封", 80);
                            }

                            break;
                        }
                        case (int) LoginResult.Succeed:
                        {
                            Debug.Log("Player.Username : " +loginResponse.Player.Username);
                            
                            // On success, LoginUI.Instance must exist; if it is null, the method
                            // returns before LongTimeSave is cancelled or OnLogin runs.
                            if (LoginUI.Instance == null)
                            {
                                Debug.LogError("LoginUI.Instance is null!!!!");
                                return;
                            }

                            CancelInvoke(nameof(LongTimeSave));
                            OnLogin(loginResponse);
                            
                            break;
                        }
                        default:
                        {
                            Debug.Log("   default      ");
                            break;
                        }
                        


                    }
                }
                else
                {
                    Debug.LogError("数据库里面没有这个人 playerData => null ");
                }
            }
            else
            {
                ShowOriginalPanel();
                GameManager.Instance.ShowHUD("账号验证失败");
            }
        }
        else
        {
            Debug.LogError("登录失败 参数 : isLogin " + isLogin);
            ShowOriginalPanel();
            GameManager.Instance.ShowHUD("登录失败");

        }
    }


    /// <summary>
    /// A null response shows a server-error message and opens the curtain; otherwise the main panel
    /// load starts.
    /// </summary>
    public void OnLogin(DefendStar.Shared.LoginResponse loginResponse)
    {
        if (loginResponse!=null)
        {
            LoadingMainPanel(loginResponse);
            Debug.Log("Nickname ->" + loginResponse.Player.Nickname);
        }
        else
        {
            
            if (DF.adsTog)
            {
                OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(301)+DF.QQGroup, 80);
            }
            else
            {
                OpenMessageBox("服务器数据异常,请联系客服", 80);
            }

            白云开幕式(1.5f);
        }
    }

    /// <summary>
    /// Builds all client state from a login reply, then branches on account status. GetPlayerData
    /// goes first because it replaces DF.playerData; UserID is written afterwards for the same
    /// reason. DF.DHQCoast is stored before UpdatekVipLv, which reads it.
    /// </summary>
    public void LoadingMainPanel(DefendStar.Shared.LoginResponse data)
    {
        GameManager.Instance.GetPlayerData(data);


        DF.TowerEntityBps = LORRADEX.LORRADEXTools.GetTowerEntityList(data.Towers);

        DF.DHQCoast = data.Player.PlayerData.AllCostVoucher;


        Instance.UpdatekVipLv();
        DF.dhqNum = data.Player.PlayerData.Voucher;
        DF.GoBosskTog = data.Player.BattleData.IsDirectBoss;

        DF.jjcNum = data.Player.BattleData.ArenaTimes;
        DF.ArenaItemLimit = data.Player.BattleData.TicketLimitTimes;
        DF.IsAdmin = data.Player.IsAdmin;

        // Only equipped towers fill DF.liuliuNumData, at index TowerType - 1. WashTime[0], [1] and
        // [2] map to su66, tie66 and jin66.
        for (int i = 0; i < data.Towers.Count; i++)
        {
            if (data.Towers[i].IsEquip)
            {
                DF.liuliuNumData[(int)data.Towers[i].TowerType - 1] = new liuliuNum()
                {
                    jin66 = data.Towers[i].WashTime[2],
                    tie66 = data.Towers[i].WashTime[1],
                    su66 = data.Towers[i].WashTime[0],
                };
            }
        }

        // Seconds since the last reward, measured in local time: a LastRewardTime two hours ago
        // gives 7200.
        TimeSpan disTime = DateTime.Now - data.Player.PlayerData.LastRewardTime.ToLocalTime();
        DF.totalTime = disTime.TotalSeconds;

        
        PlayerPrefs.SetString("userName", data.Player.Username);
        DF.playerData.UserID = data.Player.Username;
        DF.IsTakeLayerGift = data.Player.PlayerData.IsPullDownLayerDiamond;
        DF.IsTakeJJCGift = data.Player.PlayerData.IsPullDownRankGold;

        // The SDK is told the player entered the server only when the name is not empty.
        if (DF.playerData.Name != string.Empty)
        {
            LechenSDKManger.instance.LoadInfo(LoadType.enterServer);
        }

        switch (data.Player.AccountData.PlayerStatus)
        {
            // Normal status connects, loads the main scene, and starts LayerConfig at once without
            // waiting for the scene. Freeze and every other status open the curtain and show the
            // same frozen-account message.
            case PlayerStatus.Normal:
            {
                NetManager.Instance.Connect();

                GameManager.Instance.加载场景中阀 = true;
                GameManager.Instance.LoadScene("GameMainPanel", () =>
                {
                    GameManager.Instance.白云开幕式(1.5f);
                    TimerTotalManger.Instance.toggle = true;

                    ChatPanel.Instance.HideInterChatPanel();
                });

                Instance.LayerConfig();
                break;
            }
            case PlayerStatus.Freeze:
            {
                Instance.白云开幕式(1.5f);
                if (DF.adsTog)
                {
                    Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(284)+DF.QQGroup, 80);
                }
                else
                {
                    Instance.OpenMessageBox("因为风险监测,您已被封号,解封请咨询客服", 80);
                }
                break;
            }

            default:
            {
                Instance.白云开幕式(1.5f);
                if (DF.adsTog)
                {
                    Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(284)+DF.QQGroup, 80);
                }
                else
                {
                    Instance.OpenMessageBox("因为风险监测,您已被封号,解封请咨询客服", 80);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Login results cancel this invoke. When it does run, it opens the curtain and shows text 328
    /// with DF.QQGroup appended, or a plain message, depending on DF.adsTog.
    /// </summary>
    private void LongTimeSave()
    {
        Instance.白云开幕式(1.5f);
        if (DF.adsTog)
        {
            Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(328)+DF.QQGroup, 80);
        }
        else
        {
            OpenMessageBox("长时间卡在白云上?也许你需要去咨询一下客服", 80);
        }
    }

    public void ShowOriginalPanel()
    {
        originalPanel.SetActive(true);
    }


    /// <summary>
    /// Number of InvokeVerify runs since polling started or was last reset; reaching 120 ends
    /// polling with a failure toast.
    /// </summary>
    int verifyTimes;

    /// <summary>
    /// 乐辰支付
    /// </summary>
    /// <param name="result"></param>
    public void LeChenPay(int result)
    {
        // 1 starts polling InvokeVerify after 1 second and then every second; any other value
        // shows a failure toast.
        if (result == 1)
        {
            InvokeRepeating(nameof(InvokeVerify), 1, 1);
        }
        else
        {
            ShowHUD("交易失败");
        }
    }

    /// <summary>
    /// Polled by InvokeRepeating. Each run counts itself and asks which purchase completed. A
    /// non-empty type resets the counter, stops polling and dispatches on the type. Because the
    /// method is async void, a slow reply lets runs overlap, and polling stops only once a reply is
    /// back.
    /// </summary>
    async void InvokeVerify()
    {
        Debug.Log("重复执行校验逻辑。");
        verifyTimes++;
        var con = await NetManager.Instance.GameService.VerifyTxn();
        if (con != string.Empty)
        {
            verifyTimes = 0;

            CancelInvoke(nameof(InvokeVerify));
            switch (con)
            {
                case "LB":
                {
                    var newBundleData = await NetManager.Instance.GameService.VerifyNewBundle();
                    if (newBundleData != null)
                    {
                        CheckLBResult(newBundleData);
                        if (NewShopPanel.Instance!=null)
                        {
                            NewShopPanel.Instance.UpdateStartPanelInfo(newBundleData);
                        }
                    }
                    break;
                }
                case "YK":
                {
                    var monthlyCard = await NetManager.Instance.GameService.VerifyMonthlyCard();
                    if (monthlyCard != null)
                    {
                        CheckMonthCardResult(monthlyCard);
                        if (NewShopPanel.Instance!=null)
                        {
                            NewShopPanel.Instance.UpdateMonthCardData(monthlyCard);
                        }
                    }
                    break;
                }
                case "JJL":
                case "JJLYJ":
                {
                    var generalToken = await NetManager.Instance.GameService.VerifyGeneralToken();
                    if (generalToken != null)
                    {
                        JJLCheckResult(generalToken);
                        if (SeasonCardPanel.instance!=null)
                        {
                            SeasonCardPanel.instance.UpdateJJLPanelInfo(generalToken);
                        }
                    }
                    break;
                }

                case"XSHDLB": //限时活动礼包
                {
                    PayTimeLimitBundle();
                    break;
                }
                default:
                {
                    //充值
                    var rechargeResult = await NetManager.Instance.GameService.VerifyRecharge();
                    if (rechargeResult.Result==1)
                    {
                        // The gain is the difference taken before the local total is overwritten:
                        // 100 held and 160 returned shows 60.
                        ShowHUD("恭喜获得 " +(rechargeResult.MagicStone- DF.playerData.Diamond) + "魔石");
                        DF.playerData.Diamond = rechargeResult.MagicStone;
                        Debug.Log(" 1  DF.scAward : " + DF.scAward);
                        DF.scAward = rechargeResult.ChargeState;
                        Debug.Log(" 2  DF.scAward : " + DF.scAward);
                        if (NewShopPanel.Instance != null)
                        {
                            NewShopPanel.Instance.UpdateRich();
                            NewShopPanel.Instance.UpdateMoshiNumText();
                            Instance.InitStarPanel();
                        }
                    }
                    else
                    {
                        ShowHUD("数据异常");
                    }
                          
                    break;
                }
            }
        }

        // At one run per second, 120 runs is about two minutes without a transaction type.
        if (verifyTimes >= 120)
        {
            verifyTimes = 0;
            ShowHUD("订单验证失败");
            CancelInvoke(nameof(InvokeVerify));
        }
    }

    /// <summary>
    /// 刷新月卡面板
    /// </summary>
    public async void InitMonthlyCardPanel()
    {
        
        // Stores the month-card data only for a non-null reply; the shop panel redraws if it
        // exists.
        var serverResult = await NetManager.Instance.GameService.InitMonthlyCard();
        if (serverResult != null)
        {
            DF.monthCardData = serverResult;
            if (NewShopPanel.Instance!=null)
            {
                NewShopPanel.Instance.UpdateMonthCardData(serverResult);
            }
        }
      
    }

    /// <summary>
    /// 刷新星光馈赠
    /// </summary>
    public async void InitStarPanel()
    {
        
        // Stores the bundle data in DF.starData. Many purchase paths call this after currency
        // changes so the shop shows fresh totals.
        var serverResult = await NetManager.Instance.GameService.InitNewBundles();
        if (serverResult!=null)
        {
            DF.starData = serverResult;
            if (NewShopPanel.Instance!=null)
            {
                NewShopPanel.Instance.UpdateStartPanelInfo(serverResult);
            }
        }
    }

    /// <summary>
    /// 刷新将军令信息
    /// </summary>
    public async void InitJJLData()
    {
        // UpdateGameData schedules this 2 seconds after it starts. The result is stored only for a
        // non-null reply.
        Debug.Log(" => InitJJLData");
        
        var serverResult = await NetManager.Instance.GameService.InitGeneralToken();
        if (serverResult!=null)
        {
            DF.jjlData = serverResult;
            if (SeasonCardPanel.instance!=null)
            {
                SeasonCardPanel.instance.UpdateJJLPanelInfo(serverResult);
            }
        }
    }

    /// <summary>
    /// 刷新广告次数
    /// </summary>
    public async void WatchAdsCount()
    {
        
        //需要 Ads 广告次序
        var serverResult = await NetManager.Instance.GameService.PangolinTime();
        // The reply is read as three counts at indexes 0, 1 and 2: the green-circle, LuMaster and
        // library ad views. It must hold at least three entries.
        if (serverResult.Length>=0)
        {
            DF.watchXHQAdsCount = serverResult[0];
            DF.watchLumasterAdsCount = serverResult[1];
            DF.watchCJGAdsCount = serverResult[2];
        }
    }

    /// <summary>
    /// 看广告
    /// </summary>
    public async void WatchADSXhqNum()
    {
        
        // DF.isSkip, set by CheckMovieTicket, tells the server whether the ad was skipped. The
        // reply is {views left, attempts left}, and fewer than two entries are ignored. Zero or
        // fewer views left stores -1 as the view count and keeps the current attempts.
        var serverResult = await NetManager.Instance.GameService.PangolinGreenCircle(DF.isSkip);
        
        if (serverResult.Length<2)
        {
            return;
        }
        
        if (serverResult[0]<= 0)
        {
           ShowHUD("绿圈看广告次数达到上限");
           DF.watchXHQAdsCount = -1;
           if (StagePanel.instance!=null)
           {
               StagePanel.instance.CheckStageState();
           }
        }
        else
        {
            ShowHUD("获得挑战绿圈资格");
            DF.watchXHQAdsCount = serverResult[0];
            DF.XHQLeftTimes = serverResult[1];
            if (StagePanel.instance!=null)
            {
                StagePanel.instance.CheckStageState();
            }
        }
       

        

    }
    /// <summary>
    /// Same shape as WatchADSXhqNum, but at the limit it also sets the library purchase count to 0.
    /// StagePanel refreshes on both paths.
    /// </summary>
    public async void WatchADSCJGNum()
    {
        var serverResult = await NetManager.Instance.GameService.PangolinLibrary(DF.isSkip);
        
        if (serverResult.Length<2)
        {
            return;
        }
        
        
        
        if (serverResult[0]<= 0)
        {
           ShowHUD("藏经阁看广告次数达到上限");
           DF.watchCJGAdsCount = -1;
           DF.cjgNum = 0;
        }
        else
        {
            ShowHUD("获得藏经阁买书资格");
            DF.watchCJGAdsCount = serverResult[0];
            DF.cjgNum = serverResult[1];
        }

        if (StagePanel.instance!=null)
        {
            StagePanel.instance.CheckStageState();
        }

    }
    /// <summary>
    /// Same shape again; at the limit, LuMaster attempts drop to 0.
    /// </summary>
    public async void WatchADSLuMasterNum()
    {
        var serverResult = await NetManager.Instance.GameService.PangolinLuMaster(DF.isSkip);
        
        if (serverResult.Length<2)
        {
            return;
        }
        
        if (serverResult[0]<= 0)
        {
           ShowHUD("鹿大师看广告次数达到上限");
           DF.watchLumasterAdsCount = -1;
           DF.LuMasterLeftTimes = 0;
        }
        else
        {
            ShowHUD("获得挑战鹿大师资格");
            DF.watchLumasterAdsCount = serverResult[0];
            DF.LuMasterLeftTimes = serverResult[1];

        }
      
        
        if (StagePanel.instance!=null)
        {
            StagePanel.instance.CheckStageState();
        }
        
    }
    /// <summary>
    /// 充值面板刷新
    /// </summary>
    public async void InitLCPanel()
    {
        // Stores the recharge data and ChargeState only for a non-null reply.
        var serverResult = await NetManager.Instance.GameService.InitRecharge();
        if (serverResult != null)
        {
            DF.lcData = serverResult;
            DF.scAward = serverResult.ChargeState;
            if (TotalPayActivityPanel.instance != null)
            {
                TotalPayActivityPanel.instance.UpdateInfo();
            }
        }
    }
    
    /// <summary>
    /// Handles a bundle reply by its result code. Only 3 changes local state, and the shop and
    /// tower panels refresh for every code.
    /// </summary>
    public void CheckLBResult(NewBundleResponse newBundleData)
    {
        int result = newBundleData.Result;
        switch (result)
        {
            case 1:
                ShowHUD("成功下发礼包数据");
                break;
            case 3:
                ShowHUD("礼包购买成功");

                // Only bundles whose Id equals DF.STARTsAMPLE are granted. Each grants its items,
                // then deducts its price from the matching local currency. Every case moves on to
                // the next bundle, whether it uses continue or break, since break only leaves the
                // inner switch.
                foreach (var v in newBundleData.BundleData)
                {
                    if (v.Id == DF.STARTsAMPLE)
                    {
                        BackPackAddIteamList(v.ItemDic);
                        AwardIteam(5, 0, 0, v.ItemDic, false);
                        switch (v.CurrencyType)
                        {
                            case BundleCurrencyType.None:
                                continue;
                            case BundleCurrencyType.Charge:
                                continue;
                            case BundleCurrencyType.Coin:
                                DF.playerData.DataGold -= v.Amount;
                                continue;
                            case BundleCurrencyType.Diamond:
                                DF.playerData.Diamond -= v.Amount;
                                continue;
                            case BundleCurrencyType.Voucher:
                                // A voucher price moves the amount from the balance to the spent
                                // total: a price of 30 turns dhqNum 100 into 70 and DHQCoast 50
                                // into 80.
                                DF.dhqNum -= v.Amount;
                                DF.DHQCoast += v.Amount;
                                break;
                            default:
                                continue;
                        }
                    }
                }

                break;
            case -1:
                ShowHUD("客户端数据异常");
                break;
            case -2:
                ShowHUD("礼包已被领取");
                break;
            case 2:
                ShowHUD("礼包刷新成功");
                break;
            case -3:
                ShowHUD("礼包刷新按钮处于CD中");
                break;
            case -4:
                ShowHUD("金币不足");
                break;
            case -5:
                ShowHUD("魔石不足");
                break;
            case -6:
                ShowHUD("代金券不足");
                break;
            default:
                ShowHUD("客户端数据异常");
                break;
        }
        
        if (NewShopPanel.Instance!=null)
        {
            NewShopPanel.Instance.UpdateRich();
        }

        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }

    /// <summary>
    /// Codes 2 and 3 add MagicStone to the diamonds; code 4 also replaces gold with AllGold. Other
    /// codes only show a toast.
    /// </summary>
    public void CheckMonthCardResult(MonthlyCardResponse monthlyCard)
    {
        switch (monthlyCard.Result)
        {
            case -1:
                ShowHUD("未开通月卡");
                break;
            case 1:
                ShowHUD("月卡数据成功下发");
                break;
            case 2:
                ShowHUD("月卡续费成功! 恭喜获得 " + monthlyCard.MagicStone + " 魔石");
                DF.playerData.Diamond += monthlyCard.MagicStone;
                break;
            case 3:
                ShowHUD("月卡开通成功! 恭喜获得 " + monthlyCard.MagicStone + " 魔石");
                DF.playerData.Diamond += monthlyCard.MagicStone;
                break;
            case -2:
                ShowHUD("今日月卡奖励已经领取");
                break;
            case 4:
                ShowHUD("月卡奖励领取成功 ! 恭喜获得 " + monthlyCard.MagicStone + " 魔石" + monthlyCard.Gold + " 金币");
                DF.playerData.DataGold = monthlyCard.AllGold;
                DF.playerData.Diamond += monthlyCard.MagicStone;
                break;
        }

        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }

    /// <summary>
    /// Codes 2, 3 and 4 add any items to the backpack and show them with award type 5; negative
    /// codes only show the reason.
    /// </summary>
    public void JJLCheckResult(GeneralTokenResponse generalToken)
    {
        switch (generalToken.Result)
        {
            case -1:
                ShowHUD("客户端数据异常");
                break;
            case 1:
                ShowHUD("成功下发将军令信息");
                break;
            case 2:
                ShowHUD("开通成功");
                if (generalToken.ItemDic.Count>0)
                {
                    BackPackAddIteamList(generalToken.ItemDic);
                    AwardIteam(5, 0, 0, generalToken.ItemDic, false);
                }

                break;
            case 3:
                ShowHUD("普通奖励领取成功");
                if (generalToken.ItemDic.Count>0)
                {
                    BackPackAddIteamList(generalToken.ItemDic);
                    AwardIteam(5, 0, 0, generalToken.ItemDic, false);
                }

                break;
            case 4:
                ShowHUD("成长礼包领取成功");
                if (generalToken.ItemDic.Count>0)
                {
                    BackPackAddIteamList(generalToken.ItemDic);
                    AwardIteam(5, 0, 0, generalToken.ItemDic, false);
                }

                break;
            case -2:
                ShowHUD("重复开通将军令");
                break;
            case -3:
                ShowHUD("将军令已经到期");
                break;
            case -4:
                ShowHUD("此档位的普通奖励已被领取");
                break;
            case -5:
                ShowHUD("此档位的将军令奖励已被领取");
                break;
            case -6:
                ShowHUD("层数不满足需求");
                break;
        }
        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }

    /// <summary>
    /// -1 means no ticket: DF.isSkip is set to false and the rewarded ad plays. Any other reply
    /// sets DF.isSkip and calls AdOver(true) directly, so the reward flow runs without an ad. The
    /// reward calls then send DF.isSkip to the server.
    /// </summary>
    public async void CheckMovieTicket()
    {
        var serverResult= await NetManager.Instance.GameService.CheckMovieTicket();

        if (serverResult==-1)
        {
            DF.isSkip = false;
            AdsManager.Instance.ShowRewardAd(false);
        }
        else
        {
            DF.isSkip = true;
            ShowHUD("月卡福利 恭喜您跳过此次广告!!!");
            AdsManager.Instance.AdOver(true);
        }
    }
    #endregion


    #region HUD

    /// <summary>
    /// 显示HUD
    /// </summary>

    public void ShowHUD(string str)
    {
        // Each call clones a new toast, so several can stack. CloseHUDPanel runs three seconds
        // later and hides hudNode only once no toast children remain.
        if (string.IsNullOrEmpty(str)) return;
        if (hudNode)
        {
            hudNode.gameObject.SetActive(true);
            
        }

        var go = Instantiate(hud, hudNode);
        go.transform.SetParent(hudNode);
        // Scale and rotation are reset to identity under hudNode.
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        go.GetComponentInChildren<HudComponent>().Str = str;
        Invoke(nameof(CloseHUDPanel), 3f);
    }


    private void CloseHUDPanel()
    {
        if (hudNode.childCount == 0)
        {
            hudNode.gameObject.SetActive(false);
        }
    }

    #endregion

    #region BY动画

    /// <summary>
    /// 开启变异动画面板
    /// </summary>
    public void StartBYAnimation(string c名称)
    {

        // Maps a name to an overlay, a sound and a closing delay: 变异 2.5 s, 百里 0.5 s, 千载 1.0 s, 万目
        // 1.5 s, 全球 3.5 s. Any other name does nothing. The delays use Invoke, so they run on
        // scaled time.
        if (c名称 == "变异")
        {
            BY_Animation.gameObject.SetActive(true);
            AudioManager.Instance.PlaySpecalAudioEffect("变异提示");
            Invoke(nameof(CloseBYAnimation), 2.5f);
        }
        else if (c名称 == "百里")
        {
            百里挑一_Animation.gameObject.SetActive(true);
            AudioManager.Instance.PlaySpecalAudioEffect("升级音效");
            Invoke(nameof(Close百里Animation), 0.5f);
        }
        else if (c名称 == "千载")
        {
            千载难逢_Animation.gameObject.SetActive(true);
            AudioManager.Instance.PlaySpecalAudioEffect( "JJC_乱叫" + Utils.GetR(5, 8) + "_女");
            Invoke(nameof(Close千载Animation), 1.0f);
        }
        else if (c名称 == "万目")
        {
            万目众寡_Animation.gameObject.SetActive(true);
            AudioManager.Instance.PlaySpecalAudioEffect("极品散射");
            Invoke(nameof(Close万目Animation), 1.5f);
        }
        else if (c名称 == "全球")
        {
            全球唯一_Animation.gameObject.SetActive(true);
            AudioManager.Instance.PlaySpecalAudioEffect("开火车");
            Invoke(nameof(Close全球Animation), 3.5f);
        }
    }

    /// <summary>
    /// 关闭BY动画
    /// </summary>
    public void CloseBYAnimation()
    {
        BY_Animation.gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭百里动画
    /// </summary>
    public void Close百里Animation()
    {
        百里挑一_Animation.gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭千载动画
    /// </summary>
    public void Close千载Animation()
    {
        千载难逢_Animation.gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭万目动画
    /// </summary>
    public void Close万目Animation()
    {
        万目众寡_Animation.gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭全球动画
    /// </summary>
    public void Close全球Animation()
    {
        全球唯一_Animation.gameObject.SetActive(false);
    }
    #endregion

    #region 切换场景

    /// <summary>
    /// Only one load can be pending: a second call before the first finishes replaces both the
    /// callback and asyn. The callback is stored before the coroutine starts, so Update finds it
    /// when the load completes.
    /// </summary>
    public void LoadScene(string sceneName, LoadSceneEvent lse)
    {
        Instance.ContinueGame();

        OnLoadScene = lse;
        
        白云闭幕式();

        StartCoroutine(LoadScene(sceneName));
    }

    /// <summary>
    /// Callback for the pending load. Update invokes it once when the load is done, then clears
    /// asyn.
    /// </summary>
    private LoadSceneEvent OnLoadScene;

    /// <summary>
    /// Null when no load is pending, which lets Update skip the activation check.
    /// </summary>
    private AsyncOperation asyn;

    /// <summary>
    /// Local green-circle run. Besides the four per-tower counters, it clears the build counts and
    /// starts gold at 100, then refreshes the gold display before opening the curtain.
    /// </summary>
    public void GotoXHQLocalScence()
    {
        加载场景中阀 = true;
        LoadScene("FB_xunhuanquanLocal", () =>
        {
            ChatPanel.Instance.HideInterChatPanel();
            Debug.Log("成功切换场景");
            for (int i = 0; i < 4; i++)
            {
                DF.DataTrAttValue[i] = 0;
                DF.DataTrDeathEnemy[i] = 0;
                DF.已建造塔x的数量Xhq[i] = 0;
            }
            DF.goldXhq = 100;
            XHQDataInfoManger.Instance.刷新全局金币();

            白云开幕式();
        });
    }


    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="sceneName"></param>
    /// <returns></returns>
    IEnumerator LoadScene(string sceneName)
    {
        // Waits until the end of the current frame, then starts the load with activation held
        // back. Unity stops such a load at 0.9 progress, and isDone stays false until Update sets
        // allowSceneActivation.
        yield return new WaitForEndOfFrame();

        asyn = SceneManager.LoadSceneAsync(sceneName);

        asyn.allowSceneActivation = false;

        yield return asyn;
    }

    private void Update()
    {
        // Renews the trade permit used by the '交易行' box, then calls the same helper again with
        // '删除key' for the 'trade' entry.
        if (ZendaNix.Utils.GetTimeDicByKey("trade",0.5f,"剩余时间百分比")>0)
        {
            TradeToggle = true;
            ZendaNix.Utils.GetTimeDicByKey("trade",0.5f,"删除key");
        }
       
        if (asyn == null) return;

        // normalizedTime counts completed loops of the current state on layer 0, so activation
        // waits until the curtain animation has played through at least once.
        if (whiteCloudsAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
        {
            asyn.allowSceneActivation = true;
        }

        // isDone turns true only after activation. The callback then runs, and asyn is cleared so
        // it runs once.
        if (asyn.isDone)
        {
            OnLoadScene?.Invoke();
            asyn = null;
        }
    }

    /// <summary>
    /// Opens the curtain with Type 1 and hides its object after 2 seconds, without the state resets
    /// done by 白云开幕式.
    /// </summary>
    public void HideWhiteClouds()
    {
        if (!whiteCloudsAnimator.gameObject.activeSelf)
        {
            whiteCloudsAnimator.gameObject.SetActive(true);
        }

        whiteCloudsAnimator.SetInteger("Type", 1);
        Invoke(nameof(Invoke_HideWhiteClouds), 2);
    }

    private void Invoke_HideWhiteClouds()
    {
        whiteCloudsAnimator.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts the closing curtain only if it is not already showing; otherwise the running
    /// animation is left alone and Update waits on it. The chat overlay is hidden and the loading
    /// flag set either way.
    /// </summary>
    public void 白云闭幕式(float c播放速度 = 1.0f)
    {
        if (ChatPanel.Instance != null)
        {
            ChatPanel.Instance.HideAll();
        }

        加载场景中阀 = true;
        if (!whiteCloudsAnimator.transform.gameObject.activeSelf)
        {
            whiteCloudsAnimator.transform.gameObject.SetActive(true);
            whiteCloudsAnimator.SetInteger("Type", 2);
            whiteCloudsAnimator.speed = c播放速度;
        }
    }

    /// <summary>
    /// Opens the curtain and resets per-scene state: boss flags, the enemy wave type and counts,
    /// the victory flag and GameController's 背景音乐循环阀. It then recomputes tower data. 删除白云预制件 is
    /// scheduled after 1.0 × speed seconds, so a speed of 1.5 gives 1.5 s.
    /// </summary>
    public void 白云开幕式(float c播放速度 = 1.0f)
    {
        whiteCloudsAnimator.gameObject.SetActive(true);

        whiteCloudsAnimator.SetInteger("Type", 1);
        whiteCloudsAnimator.speed = c播放速度;
        adsX2Btn.interactable = true;

        if (GameController.Instance != null)
        {
            GameController.Instance.使某地形打开(DF.playerData.layer);
        }


        DF.GoBoos时期阀 = false;
        DF.GoBoos时期_准备阀 = false;
        DF.GoBoos结算请求 = false;

        if (GameController.Instance != null)
        {
            GameController.Instance.背景音乐循环阀 = true;
        }

        if (ScrEyM.Ins)
            ScrEyM.Ins.Boss默认产生一波敌人的最低人口数 = 10;

        if (UIManageCC.Instance != null)
        {
            UIManageCC.Instance.ui_胜利界面已经打开阀 = false;
        }

        if (ScrEyM.Ins != null)
        {
            ScrEyM.Ins.当前刷波类型 = 0;
            ScrEyM.Ins.每波敌人数量.Clear();
        }

        Invoke(nameof(删除白云预制件), 1.0f * c播放速度);
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
        if (ScrUIRightPanle.Instance != null)
        {
            ScrUIRightPanle.Instance.刷新塔的各项属性();
        }
    }

    

    /// <summary>
    /// Hides the curtain. The loading flag is cleared only when GameController.Instance exists; in
    /// scenes without it, 加载场景中阀 stays true.
    /// </summary>
    public void 删除白云预制件()
    {
        whiteCloudsAnimator.gameObject.SetActive(false);
        if (GameController.Instance != null)
        {
            加载场景中阀 = false;
        }

        if (DF.PVPOver)
        {
            DF.PVPOver = false;
        }
    }

    #endregion

    #region 胜利面板

    /// <summary>
    /// 显示胜利信息
    /// </summary>
    /// <param name="str"></param>
    public void ShowVictory(string str)
    {
        // Clears any pending rewards, so the victory button passes zeros and an empty dictionary.
        victoryPanel.SetActive(true);
        victoryText.text = str;

        tempGetCoin = 0;
        tempGetDimond = 0;
        tempItemsDic = new Dictionary<int, int>();
    }

    /// <summary>
    /// 显示胜利信息
    /// </summary>
    /// <param name="str"></param>
    public void ShowVictory(string str, long getCoin, long getDiamond, Dictionary<int, int> iteams)
    {
        // Stores the reward values for the victory button. The dictionary reference is kept, so
        // later changes by the caller show up when the button is pressed.
        victoryPanel.SetActive(true);
        victoryText.text = str;

        tempGetCoin = getCoin;
        tempGetDimond = getDiamond;
        tempItemsDic = iteams;
    }

    /// <summary>
    /// 奖励物品弹窗 (新加隐藏获得额外两倍奖励按钮功能)
    /// </summary>
    /// <param name="getCoin"></param>
    /// <param name="getDiamond"></param>
    /// <param name="iteams"></param>
    public void AwardIteam(int type, long getCoin, long getDiamond, List<int> iteams, bool isHasAdsBtn = false)
    {
        // List overload: repeated ids become one tile with a count, so [5, 5, 7] shows 5 ×2 and 7
        // ×1. Award type 5 only closes on OK; any other type shows vectoryImage and returns to the
        // main scene on OK.
        awardIteampanel.gameObject.SetActive(true);

        coinsNum.text = getCoin.ToString();
        diamondsNum.text = getDiamond.ToString();
        adsX2Btn.gameObject.SetActive(isHasAdsBtn && DF.adsTog);

        // Object.Destroy takes effect at the end of the frame, so childCount stays fixed during
        // this loop and every old tile is removed.
        for (int i = 0; i < showViewPoint.childCount; i++)
        {
            Destroy(showViewPoint.GetChild(i).gameObject);
        }

        adsX2Btn.onClick.RemoveAllListeners();
        adsX2Btn.onClick.AddListener(() =>
        {
            Debug.Log("看广告");
            adsX2Btn.interactable = false;
            DF.AdsType = AdDirectEnum.塔大懒人;
            CheckMovieTicket();
        });

        okBtn_awardIteampanel.onClick.RemoveAllListeners();

        if (type != 5) //不是活动面板打开的物品
        {
            vectoryImage.gameObject.SetActive(true);
            okBtn_awardIteampanel.onClick.AddListener(() => { awardIteampanel.gameObject.SetActive(false);
                BackGameScence();});
        }
        else
        {
            vectoryImage.gameObject.SetActive(false);
            okBtn_awardIteampanel.onClick.AddListener(() => { awardIteampanel.gameObject.SetActive(false); });
        }

        // An empty list returns after the buttons are wired, so the panel still shows the coins
        // and diamonds.
        if (iteams.Count == 0) return;

        var nTemp = new Dictionary<int, IteamInfo>();
        for (int i = 0; i < iteams.Count; i++)
        {
            if (nTemp.ContainsKey(iteams[i]))
            {
                nTemp[iteams[i]].count++;
            }
            else
            {
                IteamData sdD = GameData.iteamDataManager.GetData(iteams[i]);
                nTemp.Add(iteams[i], new IteamInfo {count = 1, id = iteams[i], rarity = sdD.Rarity, type = sdD.Type});
            }
        }

        foreach (var rel in nTemp)
        {
            var book = Instantiate(skillBook, showViewPoint.transform.position, Quaternion.identity);
            book.transform.SetParent(showViewPoint);
            book.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            book.GetComponent<SkillBookForAwardPanel>().UpdateSkillInfo(rel.Value);
            book.transform.Find("IsSelect").GetComponent<Toggle>().isOn = false;
            book.transform.Find("IsSelect").GetComponent<Toggle>().enabled = false;
        }
    }
    
    /// <summary>
    ///  奖励物品弹窗
    /// </summary>
    /// <param name="type"></param>
    /// <param name="getCoin"></param>
    /// <param name="getDiamond"></param>
    /// <param name="iteams"></param>
    /// <param name="isHasAdsBtn"></param>
    public void AwardIteam(int type, long getCoin, long getDiamond, Dictionary<int,int> iteams, bool isHasAdsBtn = false)
    {
        // Dictionary overload; counts come from the values. Type 6 returns to the main scene
        // through BackGameScenceNPGudeTip, passing whether the layer is 5, 8 or 20. Type 5 only
        // closes. Any other type reloads through BackGameScence.
        awardIteampanel.gameObject.SetActive(true);
        
        coinsNum.text = getCoin.ToString();
        diamondsNum.text = getDiamond.ToString();
        adsX2Btn.gameObject.SetActive(isHasAdsBtn && DF.adsTog);

        for (int i = 0; i < showViewPoint.childCount; i++)
            Object.Destroy(showViewPoint.GetChild(i).gameObject);
        
        adsX2Btn.onClick.RemoveAllListeners();
        adsX2Btn.onClick.AddListener(() =>
        {
            Debug.Log("看广告");
            adsX2Btn.interactable = false;
            DF.AdsType = AdDirectEnum.塔大懒人; 
            CheckMovieTicket();
        });
        
        okBtn_awardIteampanel.onClick.RemoveAllListeners();
        if (type == 6)
        {
            vectoryImage.gameObject.SetActive(true);
            okBtn_awardIteampanel.onClick.AddListener(() =>
            {
                awardIteampanel.gameObject.SetActive(false);
                BackGameScenceNPGudeTip(DF.playerData.layer == 5 || DF.playerData.layer==8 || DF.playerData.layer == 20);
            });
        }
        else if (type == 5) //不是活动面板打开的物品
        {
            vectoryImage.gameObject.SetActive(false);
            okBtn_awardIteampanel.onClick.AddListener(() =>
            {
                awardIteampanel.gameObject.SetActive(false);
            });
        }
        else
        {
            vectoryImage.gameObject.SetActive(true);
            okBtn_awardIteampanel.onClick.AddListener(() =>
            {
                awardIteampanel.gameObject.SetActive(false);
                BackGameScence();
            });
        }

        if (iteams.Count == 0) return;

        foreach (var rel in iteams)
        {
            var book = Instantiate(skillBook, showViewPoint.transform.position, Quaternion.identity);
            book.transform.SetParent(showViewPoint);
            book.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            IteamData sdD = GameData.iteamDataManager.GetData(rel.Key);

            // An id with no item data still gets a tile, just without UpdateSkillInfo.
            if (sdD != null)
            {
                book.GetComponent<SkillBookForAwardPanel>().UpdateSkillInfo(new IteamInfo()
                {
                    id = rel.Key,
                    count = rel.Value,
                    rarity = sdD.Rarity,
                    type = sdD.Type,
                    bangd=sdD.BangD
                });
            }

            book.GetComponent<SkillBookForAwardPanel>().select.isOn = false;
            book.GetComponent<SkillBookForAwardPanel>().select.enabled = false;
        }
    }

    #endregion

    #region BOSS觅影广告面板

    /// <summary>
    /// Claims the doubled boss reward. The flag turns away overlapping clicks, and the finally
    /// block releases it even if the request throws.
    /// </summary>
    public async void DoubleAwardAds(int type)
    {
        if (isBossEndAgainProcess)
        {
            return;
        }
        
        isBossEndAgainProcess = true;
        
        BossEndResponse bossEndResponse;
        try { bossEndResponse = await NetManager.Instance.GameService.BossEndAgain(DF.isSkip); }
        finally { isBossEndAgainProcess = false; }
        
        if (bossEndResponse.Result == -1)
        {
            ShowHUD("客户端数据异常, 奖励不存在");
            return;
        }
        
        //数据处理
        DF.playerData.DataGold = bossEndResponse.Gold;
        // Gold above, and diamonds and layer here, are server totals that replace the local
        // values. The highest layer only rises. Layer 5 sets DF.first2Layer for
        // BackGameScenceNPGudeTip.
        DF.playerData.Diamond = bossEndResponse.Diamond;
        DF.playerData.layer = bossEndResponse.Layer;
        
        if (bossEndResponse.Layer > DF.playerData.DataBoMaxNum)
        {
            DF.playerData.DataBoMaxNum = bossEndResponse.Layer;
        }

        DF.playerData.DataBoNum_yg = bossEndResponse.Layer + 999;

        if (bossEndResponse.Layer == 5)
        {
            DF.first2Layer = true;
        }


        BackPackAddIteamList(bossEndResponse.ItemDic);

        // Item 500031's count is set to the server's FhbAmount rather than added to; zero or less
        // removes it from the backpack.
        if (bossEndResponse.FhbAmount>0)
        {
            if (DF.bpItemDataDic.ContainsKey(500031))
            {
                DF.bpItemDataDic[500031].count = bossEndResponse.FhbAmount;
            }
            else
            {
                DF.bpItemDataDic.Add(500031,new Iteam(){iteamID = 500031,count = bossEndResponse.FhbAmount});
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
        
        // The shown dictionary doubles each count, as gold and diamonds are doubled: {id: 3} shows
        // 6. Type 6 sends OK through BackGameScenceNPGudeTip.
        Dictionary<int,int> iteam = new Dictionary<int, int>();

        if (bossEndResponse.ItemDic.Count>0)
        {
            foreach (KeyValuePair<int,int> keyVal in bossEndResponse.ItemDic)
            {
                iteam.Add(keyVal.Key,keyVal.Value * 2);
            }
        }
        AwardIteam(6, bossEndResponse.GetGold * 2, bossEndResponse.GetDiamond * 2, iteam, false);
    }
    #endregion


    /// <summary>
    /// 根据已选技能阶数计算藏经阁个数
    /// </summary>
    /// <param name="cSkill阶"></param>
    /// <returns></returns>
    public int Get藏经阁个数By已选SkillId(List<int> cSkill阶)
    {
        // Starts at 6, and any entry outside 1 to 3 returns 6. One more is added for four or more
        // tier-2 or tier-3 entries. Then, for i from 1 to 7, one more is added each time the
        // tier-3 count reaches 2i, and each time the tier-2 count reaches 4i. The result is capped
        // at 12. Example: [3, 3, 3, 2, 2, 2, 2, 1] gives 6 + 1 + 1 + 1 = 9.
        if (cSkill阶.Count == 0) return 6;
        int cc = 6;

        int c菱 = 0;
        int[] c阶数量 = new int[4];
        for (int i = 0; i < cSkill阶.Count; i++)
        {
            if (cSkill阶[i] <= 0 || cSkill阶[i] >= 4) return 6;
            if (cSkill阶[i] == 1)
            {
                c阶数量[1] += 1;
            }
            else if (cSkill阶[i] == 2)
            {
                c菱 += 1;
                c阶数量[2] += 1;
            }
            else if (cSkill阶[i] == 3)
            {
                c菱 += 1;
                c阶数量[3] += 1;
            }
        }

        if (c菱 >= 4) cc += 1;

        for (int i = 1; i < 8; i++)
        {
            if (c阶数量[3] >= (2 * i))
            {
                cc += 1;
            }

            if (c阶数量[2] >= (4 * i))
            {
                cc += 1;
            }
        }

        if (cc >= 12)
        {
            cc = 12;
        }

        return cc;
    }


    /// <param name="cSkill阶"></param>
    /// <param name="c购买个数"></param>
    /// <returns></returns>
    private bool Get藏经阁是否正确数量(List<int> cSkill阶, int c购买个数)
    {
        // Same count as Get藏经阁个数By已选SkillId, except that an invalid tier returns false and an
        // empty list counts as 6. Returns true when the purchase count is at most the capped
        // result.
        int cc = 6;

        int c菱 = 0;
        int[] c阶数量 = new int[4];
        for (int i = 0; i < cSkill阶.Count; i++)
        {
            if (cSkill阶[i] <= 0 || cSkill阶[i] >= 4) return false;

            if (cSkill阶[i] == 1)
            {
                c阶数量[1] += 1;
            }
            else if (cSkill阶[i] == 2)
            {
                c菱 += 1;
                c阶数量[2] += 1;
            }
            else if (cSkill阶[i] == 3)
            {
                c菱 += 1;
                c阶数量[3] += 1;
            }
        }

        if (c菱 >= 4) cc += 1;

        for (int i = 1; i < 8; i++)
        {
            if (c阶数量[3] >= (2 * i))
            {
                cc += 1;
            }

            if (c阶数量[2] >= (4 * i))
            {
                cc += 1;
            }
        }

        Debug.Log("ls_导出个数 = " + cc);
        if (cc >= 12)
        {
            cc = 12;
        }

        if (c购买个数 > cc) return false;
        return true;
    }


    /// <summary>
    /// Stores the library purchase count only for a non-null reply.
    /// </summary>
    public async void GetcjgLeftNum()
    {
        
        var serverResult = await NetManager.Instance.GameService.InitPurchaseHistory();
        if (serverResult!=null)
        {
            DF.cjgNum = serverResult.LibraryTimes;
        }
    }
    
    
    public async void GetHasBuyACItemList()
    {
        // Clears the local purchase record before the request, then replaces the reference with
        // the server's dictionary. On a null reply the record stays empty.
        if (DF.playerData.hasBuyACIteam.Count >= 0)
        {
            DF.playerData.hasBuyACIteam.Clear();
        }
        else
        {
            DF.playerData.hasBuyACIteam = new Dictionary<int, int>();
        }
        var serverResult = await NetManager.Instance.GameService.LoadProductLimit();
        if (serverResult!=null)
        {
            DF.playerData.hasBuyACIteam = serverResult;
        }
    }

    /// <summary>
    /// Products match where their Amount equals id, and only the first match changes. -1 destroys
    /// the timer named after the product's ItemId, -3 sets LeftNum to 0, and -4 records the limit
    /// as reached. Any other code replaces the diamond total and applies num to LeftNum, the
    /// purchase record and the backpack: LeftNum 5 with num 2 leaves 3. The activity panels refresh
    /// for every code.
    /// </summary>
    public async void SendBuyActivityProduct(int id, int num)
    {
        var productResponse = await NetManager.Instance.GameService.Product(id, num);
        
        switch (productResponse.Result)
        {
            case -1:
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(366));
                foreach (var sv in DF.productList)
                {
                    if (sv.Amount == id)
                    {
                        TimerManager.Instance.Destroy(sv.ItemId.ToString());
                        break;
                    }
                }

                break;
            case -2:
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(354));
                DF.NetBugNum++;
                break;
            case -3:
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(367));

                foreach (var v in DF.productList)
                {
                    if (v.Amount == id)
                    {
                        v.LeftNum = 0;
                        break;
                    }
                }

                break;
            case -4:
                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(368));

                foreach (var v in DF.productList)
                {
                    if (v.Amount == id)
                    {
                        if (DF.playerData.hasBuyACIteam.ContainsKey(v.Amount))
                        {
                            DF.playerData.hasBuyACIteam[v.Amount] = v.LimitTimes;
                        }
                        else
                        {
                            DF.playerData.hasBuyACIteam.Add(v.Amount, v.LimitTimes);
                        }

                        break;
                    }
                }

                break;
            default:
                DF.playerData.Diamond = productResponse.Diamond;

                foreach (var vc in DF.productList)
                {
                    if (vc.Amount == id)
                    {
                        vc.LeftNum -= num;
                        if (DF.playerData.hasBuyACIteam.ContainsKey(vc.Amount))
                        {
                            DF.playerData.hasBuyACIteam[vc.Amount] += num;
                        }
                        else
                        {
                            DF.playerData.hasBuyACIteam.Add(vc.Amount, num);
                        }

                        if (DF.bpItemDataDic.ContainsKey(vc.ItemId))
                        {
                            DF.bpItemDataDic[vc.ItemId].count += num;
                        }
                        else
                        {
                            DF.bpItemDataDic.Add(vc.ItemId, new Iteam()
                            {
                                iteamID = vc.ItemId, count = num
                            });
                        }

                        LORRADEXTools.DisposeBackPackInfo();
                        break;
                    }
                }

                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(369));
                break;
        }

        ActivityPanel.Instance.UpdateActivityInfo();
        ActivityTipIteamInfo.Instance.UpdateText();
    }

/// <summary>
/// 购物 检查VIP升级变化
/// </summary>
/// <param name="num">总充值数</param>
    public void CheckVipAddChange(long num)
    {
        // Finds the tier that holds the old spent total (DHQCoast at or below it, NextCoast above
        // it). If num reaches that tier's NextCoast, the level rises by one and game data is
        // refreshed. This must run before DF.DHQCoast is overwritten. Example: tier lv 2 spanning
        // 100 to 300, old total 150 and num 320 give level 3. Only one step is taken even if num
        // crosses several tiers.
        foreach (VipSample vip in DF.vipInfo)
        {
            
            if (vip.NextCoast>DF.DHQCoast && vip.DHQCoast<=DF.DHQCoast && num>=vip.NextCoast)
            {
                DF.VipLv = vip.lv+1;
                DF.SignTimeScale = vip.timeScale;
                
                UpdateGameData();
                
                break;
            }
        }
    }
/// <summary>
    /// 接收vipLv 并储存
    /// </summary>
    public void UpdatekVipLv()
    {
        // Sets the level of the tier containing DF.DHQCoast; a total outside every tier leaves the
        // previous level.
        foreach (VipSample vip in DF.vipInfo)
        {
            if (vip.NextCoast>DF.DHQCoast && vip.DHQCoast<=DF.DHQCoast)
            {
                DF.VipLv = vip.lv;
                DF.SignTimeScale = vip.timeScale;
                break;
            }
        }
    }

    /// <summary>
    /// Limits are set only when the activity layer in the reply is zero or more. The shop always
    /// opens from layer 1, and no limit uses VIP.
    /// </summary>
    public async void LayerConfig()
    {
        var serverResult = await NetManager.Instance.GameService.DefaultConfig();
        
            if (serverResult.Activity.Layer>=0)
            {
                DF.marketLt = new Limit() {layer = serverResult.Market.Layer,vip = 0};
                DF.shopLt = new Limit() {layer = 1,vip = 0};
                DF.activityLt = new Limit() {layer =serverResult.Activity.Layer,vip = 0};
                DF.fubenLt = new Limit() {layer = serverResult.FuBen.Layer,vip = 0};
                DF.xinmoLt = new Limit() {layer = serverResult.XinMo.Layer,vip = 0};
                DF.cjgLt = new Limit() {layer = serverResult.Cjg.Layer,vip = 0};
                DF.xhqLt = new Limit() {layer = serverResult.Xhq.Layer,vip = 0};
                DF.lumasterLt = new Limit() {layer = serverResult.LuMaster.Layer,vip = 0};
                DF.jjcLt = new Limit() {layer = serverResult.Jjc.Layer,vip = 0};
                DF.rankLt = new Limit() {layer = serverResult.Rank.Layer,vip = 0};
            }
    }



    /// <summary>
    /// 进入游戏开始时 刷新数据更新(新)
    /// </summary>
    public async void UpdateGameData()
    {
        // Schedules InitJJLData in 2 seconds, then refreshes daily counters from the server. The
        // green-circle ad count is reset to 30 locally, and the market list and main panel are
        // refreshed if open.
        Debug.Log(" => UpdateGameData");
        
        Invoke(nameof(InitJJLData), 2.0f);
        
        var serverResult=  await NetManager.Instance.GameService.Update();
        if (serverResult!=null)
        {
            DF.watchedSignAward = false;
            DF.playerData.KaiFuHourValue = serverResult.KaiFuHourValue;
            DF.LuMasterLeftTimes = serverResult.LuMasterTimes;
            DF.XHQLeftTimes = serverResult.GreenCircleTimes;
            DF.jjcNum = serverResult.ArenaTimes;
            DF.IsTakeLayerGift = serverResult.IsPullDownLayerDiamond;
            DF.IsTakeJJCGift = serverResult.IsPullDownRankGold;
            DF.ArenaItemLimit = serverResult.TicketLimitTimes;
            DF.cjgNum = serverResult.LibraryTimes;
            DF.watchXHQAdsCount = 30;


                        
            DF.timeNode = DateTime.Now;
            if (UIManager.Instance.IsOpen(EnumUIType.MarketPanel))
            {
                if (MarketPanelPageVersion.Instance!=null)
                {
                    MarketPanelPageVersion.Instance.GetNetTradeList();

                }
            }

            if (NewMainPanel.instance != null)
            {
                NewMainPanel.instance.LayerShow();
            }
        }
    }

    public void GSShow()
    {
       OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(333), 35);
        
    }
    
    #region 洗塔学习相关
            /// <summary>
            /// 获取技能书发包规则(新)
            /// </summary>
            /// <param name="skillid"></param>
            /// <param name="selectAp"></param>
            public void CheckSkillBookNetType(int skillid, int selectAp)
            {
                // Ignores items the backpack does not hold, and any item while the right panel's
                // add-point flag is set. Requests are async void, so the recompute and refresh
                // after the switch run before any reply arrives; the reply handlers refresh again.
                if (!DF.bpItemDataDic.ContainsKey(skillid))
                {
                    DF.bpItemDataDic.Remove(skillid);
                    return;
                }

                if (ScrUIRightPanle.Instance.加点press阀) return;

                switch (GameData.GetIteamType(skillid))
                {
                    case 1:
                        SendTakeSkillBookMessage(GameData.tid, skillid, true);
                        break;
                    case 2:
                        //6
                        if (skillid == 500003 || skillid == 500002 || skillid == 500001
                            || skillid == 500006 || skillid == 500007 || skillid == 500008
                        )
                        {
                            double APAllNum = LORRADEXTools.APAllNum();
                            
                            Debug.Log("请求 66  APAllNum = " + APAllNum);
                            // Wash decision for the six wash items. A level-1, non-variant tower
                            // at 8000 points or fewer washes without asking. Otherwise a level-1
                            // tower at 8000 or fewer still washes directly with 500003 or 500008.
                            // A variant tower with any other item asks with text 335; above 8000
                            // points with the saved switch off asks with a tick box; above level 1
                            // asks with text 227; the rest wash. Example: level 1, variant, 7000
                            // points, item 500001 asks with 335.
                            if (DF.playerData.Lever[GameData.tid] == 1 && DF.playerData.isvariation[GameData.tid] != 1 && APAllNum <= 8000)
                            {
                                Debug.Log("1级不变异的垃圾 = " + APAllNum);
                                SendTakeSixSixMessage(GameData.tid, skillid);
                            }
                            else
                            {
                                if ((DF.playerData.Lever[GameData.tid] == 1 && APAllNum <= 8000)
                                   
                                )
                                {
                                    if (skillid == 500003 || skillid == 500008)
                                    {
                                        Debug.Log("一级用金66洗塔 = " + APAllNum);
                                        SendTakeSixSixMessage(GameData.tid, skillid);
                                        // break leaves the outer switch; the recompute after the
                                        // switch still runs.
                                        break;
                                    }
                                }

                                if (DF.playerData.isvariation[GameData.tid] == 1 && (skillid != 500003 && skillid != 500008))
                                {
                                    Debug.Log("用非金66洗塔 = " + APAllNum);
                                    GameManager.Instance.OpenMessageBox(
                                        Singleton<TextDataManger>.Instance.LocalLanguageDesc(335),
                                        80, 1f, "66确认", new int[2] {GameData.tid, skillid});
                                }
                                else if (APAllNum > 8000 && DF.CanUse66ToHightAp == false)
                                {
                                    Debug.Log("这个塔非常的 稀有 洗出了极品塔 是否覆盖洗   ");
                                    GameManager.Instance.OpenMessageBox(
                                        "这个塔非常的 稀有 洗出了极品塔 是否覆盖洗 !?!?", 80, 1f,
                                        "66确认",
                                        new int[2] {GameData.tid, skillid},true);
                                }
                                else if (DF.playerData.Lever[GameData.tid] > 1)
                                {
                                    Debug.Log("检测到您的塔的等级大于1级  APAllNum = " + APAllNum);
                                    GameManager.Instance.OpenMessageBox(
                                        Singleton<TextDataManger>.Instance.LocalLanguageDesc(227), 80, 1f,
                                        "66确认",
                                        new int[2] {GameData.tid, skillid});
                                }
                                else
                                {
                                    Debug.Log("else");
                                    SendTakeSixSixMessage(GameData.tid, skillid);
                                }
                            }
                        }

                        //7

                        if (skillid == 500013 || skillid == 500012 || skillid == 500011
                            || skillid == 500016 || skillid == 500017 || skillid == 500018)
                        {
                            SendTakeMessage(3, GameData.tid, selectAp, skillid);
                        }

                        //8
                        if (skillid == 500023 || skillid == 500022 || skillid == 500021
                            || skillid == 500026 || skillid == 500027 || skillid == 500028)
                        {
                                // Ticket items can be used only while DF.ArenaItemLimit is below
                                // 3; SendTakeJJCTicket adds one per success.
                                if (DF.ArenaItemLimit < 3)
                                {
                                    SendTakeJJCTicket(skillid);
                                }
                                else
                                {
                                   ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(336));
                                }
                        }

                        //9
                        if (skillid == 500041)
                        {
                            BYSend(skillid);
                        }

                        //10
                        if (skillid == 500053 || skillid == 500052 || skillid == 500051
                            || skillid == 500056 || skillid == 500057 || skillid == 500058)
                        {
                            SendTakePropertyWash(GameData.tid, skillid, selectAp);
                        }

                        //12(药水)
                        if (skillid == 600061 || skillid == 600041 || skillid == 600021
                            || skillid == 600026 || skillid == 600046 || skillid == 600066)
                        {
                            SendStudyMedicineMessage(GameData.tid, skillid);
                        }

                        break;
                    // Type 3 items open the tower backpack on the tab that matches the item id.
                    case 3:
                        switch (skillid)
                        {
                            case 600101:
                            case 600111:
                            case 600121:
                            case 600131:

                                UIManager.Instance.OpenUI(EnumUIType.TowerBackPackSysPanel);
                                if (TowerBackPackSysPanel.instance != null)
                                {
                                    switch (skillid)
                                    {
                                        case 600101:
                                            TowerBackPackSysPanel.instance.sunTog.isOn = true;
                                            break;
                                        case 600111:
                                            TowerBackPackSysPanel.instance.magicTog.isOn = true;
                                            break;
                                        case 600121:
                                            TowerBackPackSysPanel.instance.sheTog.isOn = true;
                                            break;
                                        case 600131:
                                            TowerBackPackSysPanel.instance.paoTog.isOn = true;
                                            break;
                                    }
                                }

                                break;
                        }

                        break;
                }

                DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                GetTotalScore();
                ScrUIRightPanle.Instance.刷新塔的各项属性();
            }

            /// <summary>
            /// 竞技场门票发送
            /// </summary>
            /// <param name="iteamID"></param>
            public async void SendTakeJJCTicket(int iteamID)
            {
                // The reply is the new arena count: 2 held and 5 returned shows 3 gained. Negative
                // codes show errors and leave the counters unchanged.
                var takeTicketResult = await NetManager.Instance.GameService.TakeTicket(iteamID);
                switch (takeTicketResult)
                {
                    case -1:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                        break;
                    case -2:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(337) );
                        DF.NetBugNum++;
                        break;
                    case -3:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(342));
                        break;
                    default:
                        UseIteam(iteamID);
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(338)+ (takeTicketResult - DF.jjcNum) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(339));
                        DF.jjcNum = takeTicketResult;
                        DF.ArenaItemLimit = DF.ArenaItemLimit + 1;
                        break;
                }
            }


            /// <summary>
            /// 变异设置
            /// </summary>
            /// <param name="skillid"></param>
            public async void BYSend(int skillid)
            {
                // Result 1 marks the tower as variant; the animation and broadcast play only if it
                // was not variant before. Result 2 adds a skill slot instead. Tower data is
                // recomputed for every result.
                var serverResult = await NetManager.Instance.GameService.Variation(DF.playerData.ObjectIds[GameData.tid]);
                switch (serverResult)
                {
                    case 1:

                        if (DF.playerData.isvariation[GameData.tid] != 1)
                        {
                            StartBYAnimation("变异");
                            NetManager.Instance.SendBroadcast(11, GameData.tid);
                        }

                        DF.playerData.isvariation[GameData.tid] = 1;
                        UseIteam(skillid);
                        AudioManager.Instance.PlaySpecalAudioEffect("变异提示", 5.0f);
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(340));
                        
                        LORRADEXTools.ChangeTowerEntityBY(DF.playerData.ObjectIds[GameData.tid], DF.playerData.SkMaxNum[GameData.tid],
                            true);
                        break;
                    case -1:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353), 80);
                        break;
                    case -2:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(342));
                        break;
                    case -3:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(341));
                        break;
                    case 2:
                        ShowHUD("技能槽+1");
                        Debug.Log("技能槽+1!");
                        DF.playerData.SkMaxNum[GameData.tid]++;
                        LORRADEXTools.ChangeTowerEntityBY(DF.playerData.ObjectIds[GameData.tid], DF.playerData.SkMaxNum[GameData.tid],
                            false);
                        UseIteam(skillid);
                        break;
                }

                DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                if (TowerBackPackSysPanel.instance != null)
                {
                    TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
                }

                ScrUIRightPanle.Instance.刷新塔的各项属性();
            }


            /// <summary>
            ///  读取技能书(可新增 技能书设置)
            /// </summary>
            /// <param name="_townID"></param>
            /// <param name="_iteamID"></param>
            /// <param name="_isTip"></param>
            public void SendTakeSkillBookMessage(int _townID, int _iteamID, bool _isTip)
            {
                // takeType 2 marks a skill-book action; num 0 means a single manual study in
                // IsStudy.
                DF.takeType = 2;
                SendTakeSkillBookMsg(_townID, _iteamID, _isTip, 0);
            }

/// <param name="_townID"></param>
/// <param name="_iteamID"></param>
/// <param name="_isTip"></param>
/// <param name="num"></param>
            public async void SendTakeSkillBookMsg(int _townID, int _iteamID, bool _isTip, int num)
            {
                // A null reply is treated like a missing item: the stack is cleared and
                // DF.NetBugNum is counted. On 1, the item is used and IsStudy runs before the new
                // list is stored, since it compares against the old skills.
                var takeSkillBook = await NetManager.Instance.GameService.TakeSkillBook(_iteamID, DF.playerData.ObjectIds[_townID]);

                if (takeSkillBook == null)
                {
                    AudioManager.Instance.PlaySpecalAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(296), 80);
                    ClearItem(_iteamID);
                    DF.NetBugNum++;
                    return;
                }

                switch (takeSkillBook.Result)
                {
                    case -1:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353), 80);
                        break;
                    case -2:
                        AudioManager.Instance.PlaySpecalAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(296), 80);
                        ClearItem(_iteamID);
                        DF.isAutoStudy = false;
                        DF.NetBugNum++;
                        break;
                    case 1:
                        UseIteam(_iteamID);

                        List<int> skillW = new List<int>();
                        foreach (var hual in takeSkillBook.SkillIds)
                        {
                            skillW.Add(hual);
                        }
                        
                        if (_isTip)
                        {
                            IsStudy(skillW,_townID,_iteamID,num);
                        }

                        LORRADEXTools.ChangeTowerEntityStudySkill(DF.playerData.ObjectIds[_townID],takeSkillBook.SkillIds);
                        if (TowerBackPackSysPanel.instance != null)
                        {
                            TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
                        }


                        DF.playerData.skills[_townID].skills = skillW;

                        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                        ScrUIRightPanle.Instance.刷新塔的各项属性();

                        break;
                }
            }
            
            
            /// <summary>
            /// 判断学习书籍损耗 3种情况 正常减损  新塔自动顶替损耗  满书反馈
            /// </summary>
            /// <param name="sks"></param>
            /// <param name="trID"></param>
            /// <param name="skillid"></param>
            /// <param name="num"></param>
            public void IsStudy(List<int> sks, int trID,int skillid,int num)
            {
                // Compares the tower's current skills with the new list. Same length: a positive
                // num shows a toast; otherwise the first differing index names the replaced skill,
                // and if none differ, num ends at Count - 1 and the 'full' text shows. Old [a, b,
                // c] and new [a, b, d] report c as replaced. A longer new list reports a new
                // skill, or stops auto study when num is above 0. A shorter list shows nothing.
                // The new list is stored either way.
                if (sks != null)
                {
                    List<TowerSkills> target = DF.playerData.skills;
                    if (target[trID].skills.Count == sks.Count)
                    {
                        if (num>0)
                        {
                            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(295)+ num+Singleton<TextDataManger>.Instance.LocalLanguageDesc(386));
                        }
                        else
                        {
                            for (int i = 0; i < target[trID].skills.Count; i++)
                            {
                                if (target[trID].skills[i] != sks[i])
                                {
                                    GameManager.Instance.OpenMessageBox("<color=#9B30FFff>" + GameData.GetIteamName(skillid) + "</color> "+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(77)+  "<color=#00ffffff>" + GameData.GetSkillName(target[trID].skills[i]) + "</color> ", 80);
                                    break;
                                }

                                num = i;
                            }

                            if (num == target[trID].skills.Count - 1)
                            {
                                GameManager.Instance.OpenMessageBox("<color=#9B30FFff>" + GameData.GetIteamName(skillid) + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(79), 80);
                            }
                        }
                    }
                    else
                    {
                        if (target[trID].skills.Count < sks.Count)
                        {
                            if (num>0)
                            {
                                GameManager.Instance.OpenMessageBox( Singleton<TextDataManger>.Instance.LocalLanguageDesc(358) + num+Singleton<TextDataManger>.Instance.LocalLanguageDesc(357) +" <color=orange> "+ sks.Count+ "</color> "+Singleton<TextDataManger>.Instance.LocalLanguageDesc(359)+"  <color=#9B30FFff>"+ GameData.GetIteamName(skillid) + "</color> ", 40);
                                DF.isAutoStudy = false;
                                if (StudySkillPanel.instance != null)
                                {
                                    StudySkillPanel.instance.CheckAutoBtn();
                                }
                            }
                            else
                            {
                                GameManager.Instance.OpenMessageBox( Singleton<TextDataManger>.Instance.LocalLanguageDesc(78)+" :<color=#9B30FFff>"+ GameData.GetIteamName(skillid) + "</color> ", 80);
                            }
                        }
                    }

                    DF.playerData.skills[trID].skills = sks;

                    DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                    ScrUIRightPanle.Instance.刷新塔的各项属性();
                }
            }

            /// <summary>
            /// 刷66(可设置 66)
            /// </summary>
            /// <param name="_townID"></param>
            /// <param name="_iteamID"></param>
            public async void SendTakeSixSixMessage(int _townID, int _iteamID)
            {
                // takeType 1 marks a wash. On success, the tower entity, wash counts and tower
                // info are updated, then the point total picks a celebration.
                DF.takeType = 1;

                var takeSixSix = await NetManager.Instance.GameService.Take66Async(_iteamID, DF.playerData.ObjectIds[_townID]);
                    switch (takeSixSix.Result)
                    {
                        case -1:
                            AudioManager.Instance.PlaySpecalAudioEffect("提示_异常提示时_背包不足道具不足等");
                            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353) );
                            ClearItem(_iteamID);
                            DF.NetBugNum++;
                            break;  
                        case -2:
                            AudioManager.Instance.PlaySpecalAudioEffect("提示_异常提示时_背包不足道具不足等");
                            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(342));
                            ClearItem(_iteamID);
                            DF.NetBugNum++;
                            break;
                        case 1:
                            UseIteam(_iteamID);
                            if (DF.playerData.isvariation[GameData.tid] != 1 && takeSixSix.TowerAttr.Variation == 1)
                            {
                                StartBYAnimation("变异");
                                NetManager.Instance.SendBroadcast(10, GameData.tid);
                            }


                            LORRADEXTools.ChangeTowerEntity(takeSixSix.TowerAttr);
                            DF.liuliuNumData[GameData.tid].su66 = takeSixSix.TowerAttr.WashTime[0];
                            DF.liuliuNumData[GameData.tid].tie66 = takeSixSix.TowerAttr.WashTime[1];
                            DF.liuliuNumData[GameData.tid].jin66 = takeSixSix.TowerAttr.WashTime[2];
                            LORRADEXTools.ChangeTowerInfo(_townID, takeSixSix.TowerAttr);
                            IsUpdateTalent(DF.playerData, _iteamID);
                            
                            double APAllNum = LORRADEXTools.APAllNum();
                            // Thresholds on the point total: above 6000 up to 8000 plays 百里. Above
                            // 8000 up to 9000 plays 千载 and posts a system chat line. Above 9000 up
                            // to 10000 plays 万目, then broadcasts or posts to world and system chat
                            // depending on GetYFbyBl(0.2f). Above 10000 plays 全球, broadcasts, and
                            // shows a message 15 seconds later. 6000 or below shows nothing.
                            if (APAllNum > 6000 && APAllNum <= 8000)
                            {
                                StartBYAnimation("百里");
                            }else if (APAllNum > 8000 && APAllNum <= 9000)
                            {
                                StartBYAnimation("千载");
                                
                                string c提示昵称 = "<color=#FFB90F>"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(493)+"：</color>";

                                string c提示文本 = "<color=#76EE00>" + c提示昵称 +"</color>"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + DF.playerData.Name+Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) +  "<color=#FFFC00>"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(475)+"</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(861);
                                ChatPanel.Instance.SystemMessageHandle(c提示文本);
                                //插入聊天
                            }else if (APAllNum > 9000 && APAllNum <= 10000)
                            {
                                StartBYAnimation("万目");
                                
                                
                                if (ZendaNix.Utils.GetYFbyBl(0.2f))
                                {
                                    NetManager.Instance.SendBroadcast(4, 0);
                                }
                                else
                                {

                                    string c提示昵称 = "<color=#FFB90F>"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(493)+"：</color>";

                                    string c提示文本 =  "<color=#76EE00>" + c提示昵称 +"</color>"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + DF.playerData.Name+Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) +  "<color=#FFFC00>"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(476)+"</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(861);
                                    ChatPanel.Instance.WorldMessageHandle(c提示文本);
                                    ChatPanel.Instance.SystemMessageHandle(c提示文本);
                                }
                            }
                            else if (APAllNum > 10000)
                            {
                                StartBYAnimation("全球");
                                Invoke(nameof(Invoke提示删除游戏全球唯一洗完后出来的),15);
                                NetManager.Instance.SendBroadcast(1, 0);
                            }

                            GameObject temp = ScrUIRightPanle.Instance.AptitudePanel.gameObject;
                            // The aptitude panel shows when VipLv is 0 or more or the layer is 4;
                            // on layer 4 it also starts swaying.
                            temp.SetActive(DF.VipLv >= 0 || DF.playerData.layer == 4);
                            //6层 随机晃动资质面板
                            if (DF.playerData.layer == 4)
                            {
                                ScrUIRightPanle.Instance.Aptitude摆动开启阀 = true;
                            }
                            break;
                    }
                


                if (TowerBackPackSysPanel.instance != null)
                {
                    TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
                }
            }

            private void Invoke提示删除游戏全球唯一洗完后出来的()
            {
                OpenMessageBox("建议请卸载游戏,用这个塔,游戏过两天就被你打穿了...也千万不要找游戏官方群晒塔资质图,容易被举报...");
            }


            /// <summary>
            /// 属性点(可加 )
            /// </summary>
            /// <param name="_townID"></param>
            /// <param name="_iteamID"></param>
            /// <param name="_Property"></param>
            public async void SendTakePropertyWash(int _townID, int _iteamID, int _Property)
            {
                // takeType 4 marks a property wash. On success, the points are stored before tower
                // data is recomputed.
                DF.takeType = 4;

                var serverResult = await NetManager.Instance.GameService.TaskWashDan(_iteamID, DF.playerData.ObjectIds[_townID], _Property);

                    switch (serverResult.Result)
                    {
                        case -1:
                            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                            ClearItem(_iteamID);
                            DF.NetBugNum++;
                            break;
                        case -2:
                            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(342) );
                            ClearItem(_iteamID);
                            DF.NetBugNum++;
                            break;
                        case 1:


                            ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(344) );
                            UseIteam(_iteamID);
                            ChangeTrPropertyPoint(serverResult, _townID);
                            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                            ScrUIRightPanle.Instance.刷新塔的各项属性();
                            LORRADEXTools.ChangeTowerEntityWashAp(DF.playerData.ObjectIds[_townID], serverResult.AttrType,
                                serverResult.AttrPoints, serverResult.Points);
                            break;
                    }

                if (TowerBackPackSysPanel.instance != null)
                {
                    TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
                }
            }
            
            public async void SendStudyMedicineMessage(int _town, int _iteamID)
            {
                

                var takePowerGrid= await NetManager.Instance.GameService.TakePowerGrid(DF.playerData.ObjectIds[_town], _iteamID);
                // -1 shows a text only for items 600021, 600041 and 600061. On 1, each of those
                // three items appends skill 11162 to the tower, and the other items of this group
                // are only used up. On 2, a skill slot is added.
                switch (takePowerGrid)
                {
                    case -1:
                        Debug.Log("数据异常!");
                        if (_iteamID == 600021)
                        {
                            OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(331), 80);
                        }

                        if (_iteamID == 600041)
                        {
                            OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(346), 80);
                        }

                        if (_iteamID == 600061)
                        {
                            OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(347), 80);
                        }

                        break;
                    case -2:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(342));
                        ClearItem(_iteamID);
                        Debug.Log("道具数量不足!");
                        break;
                    case 1:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(345));
                        Debug.Log("使用成功!");
                        if (_iteamID == 600021)
                        {
                            DF.playerData.skills[_town].skills.Add(11162);
                        }

                        if (_iteamID == 600041)
                        {
                            DF.playerData.skills[_town].skills.Add(11162);
                        }

                        if (_iteamID == 600061)
                        {
                            DF.playerData.skills[_town].skills.Add(11162);
                        }

                        UseIteam(_iteamID);
                        LORRADEXTools.ChangeTowerEntitySlotAdd(DF.playerData.ObjectIds[_town], DF.playerData.skills[_town].skills);
                        break;
                    case 2:
                        ShowHUD("技能槽+1");
                        Debug.Log("技能槽+1!");
                        DF.playerData.SkMaxNum[_town]++;
                        UseIteam(_iteamID);
                        break;
                }

                DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                if (TowerBackPackSysPanel.instance != null)
                {
                    TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
                }

                ScrUIRightPanle.Instance.刷新塔的各项属性();
            }


            /// <summary>
            /// 洗点/加药(可设置属性点) 判断加药 吃药 洗点
            /// </summary>
            /// <param name="_type"></param>
            /// <param name="_townID"></param>
            /// <param name="_apID"></param>
            /// <param name="_iteamID"></param>
            public async void SendTakeMessage(int _type, int _townID, int _apID, int _iteamID)
            {
                // Potion flow. On 1, OnMedicine stores the returned value and uses the item
                // itself, so nothing is used here; failures clear the stack.
                DF.takeType = _type;
                var takeMedicine= await NetManager.Instance.GameService.TakeMedicine(_iteamID, DF.playerData.ObjectIds[_townID], _apID);
                switch (takeMedicine.Result)
                {
                    case -1:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                        ClearItem(_iteamID);
                        break;
                    case -2:
                        ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(342));
                        ClearItem(_iteamID);
                        break;
                    case 1:
                        OnMedicine(takeMedicine.Double, _townID, _iteamID, _apID);
                        LORRADEXTools.ChangeTowerEntityMedicalAp(DF.playerData.ObjectIds[_townID], _apID, takeMedicine.Double);
                        break;
                    
                }

                if (TowerBackPackSysPanel.instance != null)
                {
                    TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
                }
            }


            #endregion

            #region 物品操作


            #region Tools

            /// <summary>
            /// Removes the whole stack whatever its count, then refreshes the backpack.
            /// </summary>
            public void ClearItem(int item)
            {
                if (DF.bpItemDataDic.ContainsKey(item))
                {
                    DF.bpItemDataDic.Remove(item);
                }

                LORRADEXTools.DisposeBackPackInfo();

                if (BackpackSysteam.instance != null)
                {
                    BackpackSysteam.instance.UpdateBackPackPageInfo();

                }
            }

            /// <summary>
            /// 使用物品
            /// </summary>
            /// <param name="skillid"></param>
            public void UseIteam(int skillid)
            {
                // Ids of 0 or less, and ids not held, are ignored. A count of 1 removes the entry
                // and tells the study panel it has run out; otherwise the count drops by one. The
                // backpack page redraws only while it is open.
                if (skillid <= 0 || !DF.bpItemDataDic.ContainsKey(skillid)) return;

                if (DF.bpItemDataDic[skillid].count == 1)
                {
                    DF.bpItemDataDic.Remove(skillid);

                    if (StudySkillPanel.instance != null)
                    {
                        StudySkillPanel.instance.NoIteam();
                    }
                }
                else
                {
                    DF.bpItemDataDic[skillid].count--;
                }

                LORRADEXTools.DisposeBackPackInfo();

                if (BackpackSysteam.instance != null && UIManager.Instance.IsOpen(EnumUIType.BackPackSys))
                {
                    BackpackSysteam.instance.UpdateBackPackPageInfo();
                }
            }

            /// <summary>
            /// 更新天赋
            /// </summary>
            /// <param name="playerData"></param>
            /// <param name="skillid"></param>
            public void IsUpdateTalent(LORRADEX.PlayerData playerData, int skillid)
            {
                // With player data, tower data is recomputed. Without it, the item is given back:
                // one is added to its count, or a new entry of 1 is created.
                if (playerData != null)
                {
                    DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                    ScrUIRightPanle.Instance.刷新塔的各项属性();
                }
                else
                {
                    if (DF.bpItemDataDic.ContainsKey(skillid))
                    {
                        DF.bpItemDataDic[skillid].count++;
                    }
                    else
                    {
                        DF.bpItemDataDic.Add(skillid, new Iteam() {iteamID = skillid, count = 1});
                    }
                }

                LORRADEXTools.DisposeBackPackInfo();
                BackpackSysteam.instance.UpdateBackPackPageInfo();
            }

            #endregion


            #region 天赋属性点

            /// <summary>
            /// Stores the remaining points and the points of one stat, each with its _yg twin at
            /// value + 999. AttrType 1 to 4 map to HpSpot, AttSpot, AttSPSpot and AttRGSpot; any
            /// other type updates only the remaining points.
            /// </summary>
            public void ChangeTrPropertyPoint(  WashDanResponse info, int trID)
            {
                
                DF.playerData.SpotSurplus[trID] = info.Points;
                DF.playerData.SpotSurplus_yg[trID] = info.Points + 999;
                switch (info.AttrType)
                {
                    case 1:
                        DF.playerData.HpSpot[trID] = info.AttrPoints;
                        DF.playerData.HpSpot_yg[trID] = info.AttrPoints +999;
                        break;
                    case 2:
                        DF.playerData.AttSpot[trID] = info.AttrPoints;
                        DF.playerData.AttSpot_yg[trID] =  info.AttrPoints + 999;
                        break;
                    case 3:
                        DF.playerData.AttSPSpot[trID] = info.AttrPoints;
                        DF.playerData.AttSPSpot_yg[trID] = info.AttrPoints + 999;
                        break;
                    case 4:
                        DF.playerData.AttRGSpot[trID] = info.AttrPoints;
                        DF.playerData.AttRGSpot_yg[trID] = info.AttrPoints + 999;
                        break;
                }
            }
            #endregion


            #region 商城相关
            
                public async void SendGetGiftGoods(BundleResponse info)
                {
                    if (isExchangeBundlesProcess)
                    {
                        return;
                    }
                    
                    isExchangeBundlesProcess = true;
                    
                    ExchangeResponse bundleResponse;
                    try { bundleResponse = await NetManager.Instance.GameService.ExchangeBundles(info.Id); }
                    finally { isExchangeBundlesProcess = false; }
                    
                    // Any non-null reply reloads the gift list. A code other than 1 starts the
                    // 5-second 'AcGift' cooldown that the '商店礼包' box checks.
                    if (bundleResponse!=null)
                    {
                        GetNetGifts();
                        switch (bundleResponse.Result)
                        {
                            case -1:
                                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(362));
                                break;
                            case -2:
                                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(363));
                                break;
                            case -3:
                                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(364));
                                break;
                            case 1:
                                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(365));
                                GetGiftETC(bundleResponse);
                                break;
                        }

                        if (bundleResponse.Result != 1)
                        {
                            TimerManager.Instance.AddTimer("AcGift", 5f, () => { });
                        }
                    }
                }
                


                /// <summary>
                /// 购买成功后显示获得
                /// </summary>
                /// <param name="info"></param>
                public void GetGiftETC(ExchangeResponse info)
                {
                    
                    // Builds one message from every positive grant while applying it. Gold,
                    // LuMaster attempts, green-circle attempts and arena entries are added, and
                    // the related red dots are set. GetDiamond only appears in the text, because
                    // the diamond total is replaced below.
                    string str = "";
                    if (info.Gold > 0)
                    {
                        str = str + Singleton<TextDataManger>.Instance.LocalLanguageDesc(5) +  info.Gold;
                        DF.playerData.DataGold += info.Gold;
                    }

                    if (info.LuMasterTimes > 0)
                    {
                        RedPotData.fubenBtnNum = 1;
                        str = str + Singleton<TextDataManger>.Instance.LocalLanguageDesc(589)+ info.LuMasterTimes;
                        DF.LuMasterLeftTimes += info.LuMasterTimes;
                    }

                    if (info.GreenCircleTimes > 0)
                    {
                        RedPotData.fubenBtnNum = 1;
                        str = str +  Singleton<TextDataManger>.Instance.LocalLanguageDesc(590) + info.GreenCircleTimes;
                        DF.XHQLeftTimes += info.GreenCircleTimes;
                    }

                    if (info.ArenaTimes > 0)
                    {
                        RedPotData.pvpBtnNum = 1;
                        str = str + Singleton<TextDataManger>.Instance.LocalLanguageDesc(591) + info.ArenaTimes;
                        DF.jjcNum += info.ArenaTimes;
                    }

                    if (info.GetDiamond > 0)
                    {
                        str = str + Singleton<TextDataManger>.Instance.LocalLanguageDesc(6) + info.GetDiamond;
                    }

                    foreach (var iteam in info.ItemDic)
                    {
                        str = str + Singleton<TextDataManger>.Instance.LocalLanguageDesc(20) + GameData.GetIteamName(iteam.Key) + " " + iteam.Value +  Singleton<TextDataManger>.Instance.LocalLanguageDesc(248) ;
                        if (DF.bpItemDataDic.ContainsKey(iteam.Key))
                        {
                            DF.bpItemDataDic[iteam.Key].count += iteam.Value;
                        }
                        else
                        {
                            DF.bpItemDataDic.Add(iteam.Key, new Iteam() {iteamID = iteam.Key, count = iteam.Value});
                        }
                    }


                    DF.playerData.Diamond = info.Diamond;
                    DF.dhqNum = info.Voucher;
                    
                    // The VIP check compares against the old spent total, so it runs before
                    // DF.DHQCoast takes the new one.
                    CheckVipAddChange(info.AllCostVoucher);
                    
                    DF.DHQCoast = info.AllCostVoucher;

                    if (NewShopPanel.Instance!=null)
                    {
                        NewShopPanel.Instance.UpdateRich();
                    }

                    Instance.InitStarPanel();

                    LORRADEXTools.DisposeBackPackInfo();

                    OpenMessageBox(str, 80);
                }

                /// <summary>
                /// 兑换成功后反馈
                /// </summary>
                /// <param name="code"></param>
                public async void SendNetDHPanel(int code)
                {
                    var convertVoucher= await NetManager.Instance.GameService.VoucherConvert(code);
                        switch (convertVoucher.Result)
                        {
                            case-2:
                                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(355));
                                break;
                            case -1:
                                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                                break;
                            default:
                                // The diamond gain shown is the reply total minus the local total
                                // before it is replaced. The VIP check likewise runs before the
                                // new spent total is stored.
                                ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(377)+ (convertVoucher.Diamond - DF.playerData.Diamond)+Singleton<TextDataManger>.Instance.LocalLanguageDesc(21));
                                CheckVipAddChange(convertVoucher.AllCostVoucher);
                                DF.playerData.Diamond =convertVoucher.Diamond;
                                DF.dhqNum = convertVoucher.Voucher;
                                DF.DHQCoast = convertVoucher.AllCostVoucher;
                                break;
                        }

                    if (NewShopPanel.Instance!=null)
                    {
                        NewShopPanel.Instance.UpdateRich();
                    }

                    Instance.InitStarPanel();
                }
                #endregion


                #region 买卖交易行

                /// <summary>
                /// 发送交易
                /// </summary>
                /// <param name="itemId"></param>
                /// <param name="type">1 买 2 卖</param>
                /// <param name="count"></param>
                public async void SendTrade(int itemId, int type, int count)
                {
                    // Items with no name, and id 0, are skipped. type 1 buys and 2 sells; anything
                    // else sends nothing. The reply goes to the market panel's OnTrade.
                    if (GameData.GetIteamName(itemId) == string.Empty || itemId == 0)
                    {
                        return;
                    }
                    
                    switch (type)
                    {
                        case 1:
                        {
                            var tradeResult= await NetManager.Instance.GameService.TradingBankBuy (itemId, count);

                            MarketPanelPageVersion.Instance.OnTrade(type, itemId, tradeResult, count);
                            
                            break;
                        }
                        case 2:
                        {
                            var tradeResult= await NetManager.Instance.GameService.TradingBankSell (itemId, count);
                            MarketPanelPageVersion.Instance.OnTrade(type, itemId, tradeResult, count);
                            break;
                        }
                    }
                }
                #endregion


            #endregion

            #region 刷表战领取奖励

            /// <summary>
            /// 领取奖励面板
            /// </summary>
            /// <param name="gifts"></param>
            public void AwardPanel(List<int> gifts)
            {
                // DF.RewardType is recorded as claimed before the items are handled, even for an
                // empty list.
                DF.SignStage.Add(DF.RewardType);


                if (ActivityPanel.Instance != null && UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
                {
                    ActivityPanel.Instance.UpdateInfoData();
                }

                if (gifts.Count != 0)
                {
                    BackPackAddIteamList(gifts);
                    AwardIteam(5, 0, 0, gifts, false);
                }
            }

            /// <summary>
            /// 领取奖励面板
            /// </summary>
            /// <param name="gifts"></param>
            public void AwardPanel(Dictionary<int,int> gifts)
            {
                DF.SignStage.Add(DF.RewardType);

                if (ActivityPanel.Instance != null && UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
                {
                    ActivityPanel.Instance.UpdateInfoData();
                }

                if (gifts.Count != 0)
                {
                    BackPackAddIteamList(gifts);
                    AwardIteam(5, 0, 0, gifts, false);
                }
            }

            /// <summary>
            /// 领取奖励面板
            /// </summary>
            /// <param name="gifts"></param>
            /// <param name="GetgemNum"></param>
            public void AwardPanel(Dictionary<int,int> gifts, long GetgemNum, long gemNum)
            {
                // Unlike the other two overloads, this one does not record DF.RewardType. The
                // diamond total is replaced only when there are items or gems to show.
                if (gifts.Count != 0 || GetgemNum != 0)
                {
                    DF.playerData.Diamond = gemNum;
                    BackPackAddIteamList(gifts);
                    AwardIteam(5, 0, GetgemNum, gifts, false);
                }
            }
        
            #endregion

            /// <summary>
            /// 将物品添加进入背包
            /// </summary>
            /// <param name="items"></param>
            public void BackPackAddIteamList(List<int> items)
            {
                // Each occurrence adds one, so [9, 9] adds 2 to item 9 or creates it at 2.
                if (items == null || items.Count == 0) return;
                for (int i = 0; i < items.Count; i++)
                {
                    if (DF.bpItemDataDic.ContainsKey(items[i]))
                    {
                        DF.bpItemDataDic[items[i]].count++;
                    }
                    else
                    {
                        DF.bpItemDataDic.Add(items[i], new Iteam() {iteamID = items[i], count = 1});
                    }
                }

                LORRADEXTools.DisposeBackPackInfo();
            }
            
            /// <summary>
            /// 将物品添加进入背包
            /// </summary>
            /// <param name="items"></param>
            public void BackPackAddIteamList(Dictionary<int,int> items)
            {
                // Adds each value to the stored count, or creates the entry with that value.
                if (items == null || items.Count == 0) return;
                foreach (KeyValuePair<int,int> iteam in items)
                {
                    if (DF.bpItemDataDic.ContainsKey(iteam.Key))
                    {
                        DF.bpItemDataDic[iteam.Key].count += iteam.Value;
                    }
                    else
                    {
                        DF.bpItemDataDic.Add(iteam.Key, new Iteam() {iteamID = iteam.Key, count = iteam.Value});
                    }
                }

                LORRADEXTools.DisposeBackPackInfo();
            }

            /// <summary>
            /// Only hides the box; its listeners stay until the next OpenMessageBox replaces them.
            /// </summary>
            public void CloseMessageBoxPanel()
            {
                noticeboard.gameObject.SetActive(false);
            }

            /// <summary>
            /// Sends the name stored by the '禁言面板' box, with type 1, then hides the box.
            /// </summary>
            private void CloseForbiddenChatPanel()
            {
                ForbiddenChat(_username, 1);
                noticeboard.gameObject.SetActive(false);
            }

            public void MessageBoxPanel_OkOnclik()
            {
                Debug.Log("OK");
                noticeboard.gameObject.SetActive(false);
            }


            #region 结算界面 新手引导 图标

            /// <summary>
            /// Shows the title and text, then waits 3 seconds of scaled time. It then enables the
            /// button and waits in 10 × c关闭时间 steps of c关闭时间 / 100 seconds, about c关闭时间² / 10 in
            /// total: 15 gives 150 steps of 0.15 s, or 22.5 s, and 30 gives 90 s. A click ends the
            /// wait at the next step. It then fades out over 1 second and resets the button and
            /// flag.
            /// </summary>
            public IEnumerator Open黑屏TextCC(string cStr, string cTotle, float c关闭时间)
            {
                黑屏文字Obj.SetActive(true);
                黑屏文字Ant.Play("黑屏Text", 0, 0);
                黑屏Text.text = cStr;
                黑屏TextTotle.text = cTotle;

                AudioManager.Instance.PlaySpecalAudioEffect("各种三元后续", 1.0f, 1.0f);
                yield return new WaitForSeconds(1.5f);

                AudioManager.Instance.PlaySpecalAudioEffect("心魔_最后一个选中声音", 2.0f, 1.0f);
                yield return new WaitForSeconds(1.5f);

                //开启点击按钮
                黑屏文字Btn.interactable = true;


                for (int i = 0; i < 10 * c关闭时间; i++)
                {
                    if (黑屏文字点击Btn后的状态阀)
                    {
                        break;
                    }

                    yield return new WaitForSeconds(c关闭时间 / 100);
                }

                AudioManager.Instance.PlaySpecalAudioEffect("点击_任意非ui区域", 2.0f, 1.0f);
                黑屏文字Ant.Play("黑屏Off_Text", 0, 0);
                yield return new WaitForSeconds(1.0f);
                黑屏文字Obj.SetActive(false);

                //解除点击按钮
                黑屏文字Btn.interactable = false;
                黑屏文字点击Btn后的状态阀 = false;
                
            }

            #endregion

            #region 切换游戏
            /// <summary>
            /// Permit for sending a trade from the '交易行' box; Update renews it.
            /// </summary>
            private bool TradeToggle = true;
            
            

            /// <summary>
            /// 关闭游戏
            /// </summary>
            public async void CloseClient()
            {
                // Waits for the disconnect, then quits 0.2 s later. Invoke runs on scaled time, so
                // the quit needs Time.timeScale above 0.
                await NetManager.Instance.DisconnectAsync();
                Invoke(nameof(InvokeQuit),0.2f);

            }


            public void InvokeQuit()
            {
                Application.Quit();
            }
            #endregion
            
            #region  付费相关

            /// <summary>
            /// Rewards held between ShowVictory and the victory button's click.
            /// </summary>
            private long tempGetCoin;
            private long tempGetDimond;

            private Dictionary<int, int> tempItemsDic;

            /// <summary>
            /// Name set by the '禁言面板' box and sent by CloseForbiddenChatPanel.
            /// </summary>
            private string _username;


            /// <summary>
            /// 本次游戏路线类型 比如安卓/IOS
            /// </summary>
            public string CurrentPlatform = string.Empty;

            #endregion
}
