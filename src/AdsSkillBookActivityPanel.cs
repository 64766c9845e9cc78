/*
 * Drives a panel of sign-in reward rows plus gold and gem counters. Start wires the navigation and
 * shop buttons, then refreshes the rows, the currency labels and the home badge. UpdateInfo
 * rebuilds every row from the DF sign data and gives each claim button a listener. That listener,
 * behind the "AdsSign" timer, calls SendAdsSignMessage, which awaits the server reward and redraws
 * the rows afterwards.
 */
using System;
using System.Collections.Generic;
using DefendStar.Shared;
using DG.Tweening;
using ZendaNix;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AdsSkillBookActivityPanel : MonoBehaviour
{
    public Button backBtn;
    public Button addGoldenBtn;
    public Text goldenText;
    public Button addGemBtn;
    public Text gemText;
    public Button backHomePanelBtn;
    public Transform node;
    public Button infoBtn;
    public Button watchAds;
    public Transform homePanelRedpotsNode;
    public TextMeshProUGUI homePanelRedpotsText;
    /// <summary>
    /// True while a PangolinReward request is awaited, so repeat claims return early; it is cleared
    /// in a finally block so a thrown request cannot leave claims blocked.
    /// </summary>
    private bool _isRewarding;


    void Start()
    {
        backBtn.onClick.AddListener(delegate ()
        {
            UIManager.Instance.CloseUI(EnumUIType.AdsSkillBookActivityPanel);
        });

        backHomePanelBtn.onClick.AddListener(delegate ()
        {
            UIManager.Instance.CloseUIAll();
        });

        addGoldenBtn.onClick.AddListener(delegate () {
            UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);


        });


        addGemBtn.onClick.AddListener(delegate () {

            UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
        });

        infoBtn.onClick.AddListener(delegate () {
            GameManager.Instance.OpenMessageBox("帮助", "普通弹窗");
        });

        watchAds.onClick.AddListener(delegate () {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.ChangeUiShopPanel);
            // The tab switch runs only after the shop panel has been opened and the other panels
            // closed.
            NewShopPanel.Instance.CheckTog(ShopType.积分部);
        });

        UpdateInfo();
        UpdateRichData();
        UpdateHomePanelRedPots();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void UpdateInfo()
    {
        // Row i under node pairs with DF.SignDays[i], so node needs at least SignDays.Count
        // children or GetChild throws.
        for (int i = 0; i < DF.SignDays.Count; i++)
        {
            Transform items = node.GetChild(i).Find("GetPanel");
            Transform childButton = items.Find("getBtn");
            childButton.gameObject.SetActive(DF.SignData >= DF.SignDays[i]);
            // The button shows once SignData reaches the threshold, but it stays clickable only
            // while that threshold is absent from SignStage.
            childButton.GetComponent<Button>().interactable = DF.SignData >= DF.SignDays[i] && !DF.SignStage.Contains(DF.SignDays[i]);
            // Clearing old listeners keeps repeated UpdateInfo calls from stacking handlers, which
            // would fire several claims per tap.
            childButton.GetComponent<Button>().onClick.RemoveAllListeners();
            // Copied into a per-iteration local so each closure keeps its own row's threshold.
            string code = DF.SignDays[i].ToString();
            childButton.GetComponent<Button>().onClick.AddListener(delegate () {
               
                // A claim starts a 2-unit "AdsSign" timer; taps while time remains show a
                // localized HUD text instead of sending.
                if (TimerManager.Instance.GetTimerLeft("AdsSign") <= 0)
                {
                    TimerManager.Instance.AddTimer("AdsSign", 2);
                    SendAdsSignMessage(code);
                }
                else
                {
                    GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(376));
                }
                
            });
            childButton.Find("Text").GetComponent<Text>().text = DF.SignData >= DF.SignDays[i] && DF.SignStage.Contains(DF.SignDays[i]) ? "已领取" : "领取";

            Transform child_Silder = node.GetChild(i).Find("GetPanel").Find("Silder");
            // Progress is clamped to 1: SignData 5 with threshold 3 gives 1.67, so 1; SignData 2
            // with threshold 7 gives about 0.29.
            child_Silder.GetComponent<Slider>().value = ((float)DF.SignData / (float)DF.SignDays[i]) > 1 ? 1 : ((float)DF.SignData / (float)DF.SignDays[i]);
            child_Silder.GetComponent<Slider>().interactable = false;
            child_Silder.Find("ratio").GetComponent<TextMeshProUGUI>().text = DF.SignData + " / " + DF.SignDays[i];
            // The slider shows only below the threshold, so each row shows either the progress bar
            // or the claim button.
            child_Silder.gameObject.SetActive(DF.SignData < DF.SignDays[i]);

        }
    }

    public void UpdateRichData()
    {
        if (DF.playerData.DataGold >= 0)
        {
            goldenText.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.DataGold);
        }
        else
        {
            // Negative gold is shown as a prefix plus its absolute value: -1500 formats 1500 after
            // the prefix.
            goldenText.text = "负债" + ZendaNix.Utils.将数字转化kmb进(-DF.playerData.DataGold);
        }
        
        gemText.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.Diamond);
    }

    public async void SendAdsSignMessage(string numstr)
    {
        if (_isRewarding)
        {
            return;
        }

        // The string always comes from a SignDays value in UpdateInfo, so it parses as an int.
        int num = int.Parse(numstr);

        _isRewarding = true;
        // The reward type is stored before the request is sent.
        DF.RewardType = num;
        PangolinResponse rsp;
        try { rsp = await NetManager.Instance.GameService.PangolinReward(num); }
        finally { _isRewarding = false; }

        // A response shows the awarded items; a null response marks the threshold claimed locally
        // and shows a HUD message. Both paths then redraw the rows.
        if (rsp != null)
        {
            GameManager.Instance.AwardPanel(rsp.ItemDic);
            UpdateInfo();
        }
        else
        {
            DF.SignStage.Add(num);
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(238));
            UpdateInfo();
        }
    }


    public void UpdateHomePanelRedPots()
    {
        // The main panel refreshes its dots first. The badge here then mirrors the RedPotInfoList
        // count and hides when the list is empty.
        NewMainPanel.instance.UpdateRedPotsNode();

        List<RedPotInfo> redPotInfos = RedPotManger.instance.RedPotInfoList;
        homePanelRedpotsNode.gameObject.SetActive(redPotInfos.Count > 0);
        homePanelRedpotsText.text = redPotInfos.Count.ToString();
    }
}
