/*
 * Stage hub with four challenge buttons that open FubenPanel on a chosen icon. CheckLayerShow
 * hides each button until the best layer reaches that feature's unlock layer for the current
 * channel. Button clicks bump per-button counters in RedPotData and refresh the red dots. Back and
 * home reset those counters to 2 and clear FubenRedPotsList. The two limited modes fall back to an
 * ad prompt or a HUD message when no attempts remain, and Update toggles the video badges every
 * frame from the same counters.
 */
using DefendStar.Shared;
using DG.Tweening;
using LitJson;
using MagicOnion;
using MagicOnion.Client;
using ZendaNix;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StagePanel : MonoBehaviour
{
    public Button backBtn;
    public Button helpBtn;
    public Button homeBtn;

    public Button cjgBtn;
    public Text cjgNum;

    public Transform cjgredpot;

    public Button lumasterBtn;
    public Text lumasterNum;

    public Transform lumasterredpot;

    public Button moBtn;
    public Text moNum;

    public Transform moredpot;

    public Button xhqBtn;
    public Text xhqNum;

    public Transform xhqredpot;

    public Transform video_xhq;
    public Transform video_lumaster;
    public Transform video_cjg;

    public Transform homePanelRedPotsNode;
    public TextMeshProUGUI homePanelRedPotsText;

    public static StagePanel instance;

    private void Awake()
    {
        instance = this;
    }

    public void CheckLayerShow()
    {
        lumasterBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.鹿大师].layer);
        moBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.心魔].layer);
        cjgBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.藏经阁].layer);
        xhqBtn.gameObject.SetActive(DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.绿色循环圈].layer);
    }

    /// <summary>
    /// The server array holds the tomorrow gain in element 0, shown divided by 1000 with integer
    /// division, and the total score in element 1. Because Start does not await this,
    /// CheckStageState first writes the cached score to moNum, and this text replaces it when the
    /// reply arrives.
    /// </summary>
    public async void GetNextTotalScore()
    {
        int[] list = await NetManager.Instance.GameService.GetIntegralArray();
        if (list.Length > 0)
        {
            DF.playerData.TotalScore = list[1];
            moNum.text = "总分: " + list[1] + "\n明日 + " + list[0] / 1000;
        }
    }
    void Start()
    {
        GetNextTotalScore();
        CheckLayerShow();
        backBtn.onClick.AddListener(() =>
        {
            // Back and home set the four button counters to 2 and empty the stage red-dot list
            // before refreshing the main panel, so no stage red dots remain after leaving.
            RedPotData.cjgBtnNum = 2;
            RedPotData.lumasterBtnNum = 2;
            RedPotData.xinmoBtnNum = 2;
            RedPotData.xhqBtnNum = 2;
            RedPotManger.instance.FubenRedPotsList.Clear();
            NewMainPanel.instance.UpdateRedPotsNode();
            UIManager.Instance.CloseUI(EnumUIType.StagePanel);
        });

        helpBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.OpenMessageBox("帮助", "普通弹窗", null);
        });

        homeBtn.onClick.AddListener(() =>
        {
            RedPotData.cjgBtnNum = 2;
            RedPotData.lumasterBtnNum = 2;
            RedPotData.xinmoBtnNum = 2;
            RedPotData.xhqBtnNum = 2;
            RedPotManger.instance.FubenRedPotsList.Clear();
            NewMainPanel.instance.UpdateRedPotsNode();
            UIManager.Instance.CloseUIAll();
        });
        cjgBtn.onClick.AddListener(() =>
        {
            RedPotData.cjgBtnNum++;
            NewMainPanel.instance.UpdateRedPotsNode();
            UpdateStagepanelRedPots();
            UIManager.Instance.OpenUI(EnumUIType.FubenPanel);
            // FubenPanel.instance is checked after OpenUI, so the icon is only chosen if the panel
            // has set its instance by then.
            if (FubenPanel.instance != null)
            {
                FubenPanel.instance.CheckIcon(FubenIcon.藏经阁);
            }
        });
        lumasterBtn.onClick.AddListener(() =>
        {
            RedPotData.lumasterBtnNum++;
            NewMainPanel.instance.UpdateRedPotsNode();
            UpdateStagepanelRedPots();
            // With attempts left the panel opens directly. With none left, ads enabled and ad
            // watches remaining, a confirmation box is shown. With ads disabled, a "no chance" HUD
            // is shown. Otherwise, with ads enabled but no watches left, the limit HUD is shown.
            if (DF.LuMasterLeftTimes > 0)
            {
                UIManager.Instance.OpenUI(EnumUIType.FubenPanel);
                if (FubenPanel.instance != null)
                {
                    FubenPanel.instance.CheckIcon(FubenIcon.鹿大师);
                }
            }
            else
            {
                if (DF.watchLumasterAdsCount > 0 && DF.adsTog) //勾选广告时显示界面
                {
                    GameManager.Instance.OpenMessageBox("确认看广告 获得 挑战鹿大师 的机会么 ?", "鹿大师看广告", null);
                }
                else if (!DF.adsTog)
                {
                    GameManager.Instance.ShowHUD("暂无挑战机会");
                }
                else
                {
                    GameManager.Instance.ShowHUD("看广告次数已达上限");
                }
            }
        });
        moBtn.onClick.AddListener(() =>
        {
            RedPotData.xinmoBtnNum++;
            NewMainPanel.instance.UpdateRedPotsNode();
            UpdateStagepanelRedPots();
            UIManager.Instance.OpenUI(EnumUIType.FubenPanel);
            if (FubenPanel.instance != null)
            {
                FubenPanel.instance.CheckIcon(FubenIcon.心魔之路);
            }
        });
        xhqBtn.onClick.AddListener(() =>
        {
            RedPotData.xhqBtnNum++;
            NewMainPanel.instance.UpdateRedPotsNode();
            UpdateStagepanelRedPots();
            if (DF.XHQLeftTimes > 0)
            {
                UIManager.Instance.OpenUI(EnumUIType.FubenPanel);
                if (FubenPanel.instance != null)
                {
                    FubenPanel.instance.CheckIcon(FubenIcon.绿圈);
                }
            }
            else
            {
                if (DF.watchXHQAdsCount > 0 && DF.adsTog) //勾选广告时显示界面
                {
                    GameManager.Instance.OpenMessageBox("确认看广告 获得 挑战绿色循环圈 的机会么 ?", "XHQ看广告", null);
                }
                else if (!DF.adsTog)
                {
                    GameManager.Instance.ShowHUD("暂无挑战机会");
                }
                else
                {
                    GameManager.Instance.ShowHUD("看广告次数已达上限");
                }
            }
        });
        // Order in Start: red dots, then counters and labels, then the home red-dot count.
        UpdateStagepanelRedPots();

        CheckStageState();

        UpdateHomePanelRedPots();
    }

    public void UpdateStagepanelRedPots()
    {
        cjgredpot.gameObject.SetActive(RedPotManger.instance.FubenRedPotsList.Contains(FubenRedPotType.cjg));
        lumasterredpot.gameObject.SetActive(RedPotManger.instance.FubenRedPotsList.Contains(FubenRedPotType.lumaster));
        moredpot.gameObject.SetActive(RedPotManger.instance.FubenRedPotsList.Contains(FubenRedPotType.xinmo));
        xhqredpot.gameObject.SetActive(RedPotManger.instance.FubenRedPotsList.Contains(FubenRedPotType.xhq));
    }

    public void UpdateHomePanelRedPots()
    {
        NewMainPanel.instance.UpdateRedPotsNode();
        var redpot = RedPotManger.instance.RedPotInfoList;
        homePanelRedPotsNode.gameObject.SetActive(redpot.Count > 0);
        homePanelRedPotsText.text = redpot.Count.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Each video badge shows only when the mode has no attempts left, ad watches remain and
        // ads are enabled.
        video_xhq.gameObject.SetActive(DF.XHQLeftTimes <= 0 && DF.watchXHQAdsCount > 0 && DF.adsTog);
        video_lumaster.gameObject.SetActive(DF.LuMasterLeftTimes <= 0 && DF.watchLumasterAdsCount > 0 && DF.adsTog);
        video_cjg.gameObject.SetActive(DF.cjgNum <= 0 && DF.watchCJGAdsCount > 0 && DF.adsTog);
    }

    public void CheckStageState()
    {
        cjgNum.text = Utils.将数字转化kmb进(DF.cjgNum);
        lumasterNum.text = Utils.将数字转化kmb进(DF.LuMasterLeftTimes);
        // The button stays usable with zero attempts while ad watches remain, so the click handler
        // can offer the ad.
        lumasterBtn.interactable = (DF.LuMasterLeftTimes > 0 || DF.watchLumasterAdsCount > 0);

        moNum.text = Utils.将数字转化kmb进(DF.playerData.TotalScore);

        xhqNum.text = Utils.将数字转化kmb进(DF.XHQLeftTimes);
        xhqBtn.interactable = (DF.XHQLeftTimes > 0 || DF.watchXHQAdsCount > 0);
    }



}
