/*
 * Runs a Unity shop window with seven tab-selected sections: a link/ad list, top-up, exchange,
 * gifts, VIP, monthly card and a star-gift page. Start fills localized labels, attaches listeners
 * to every toggle and button, and finally selects the star-gift tab. CheckPanel keeps exactly one
 * section panel visible. Server results come in through UpdateMonthCardData, UpdateStartPanelInfo
 * and the async reward and purchase methods, which write shared state in DF and refresh the
 * currency labels. Update runs a throttled pass that recomputes ad-button state, the star-gift
 * refresh countdown and the first-charge reward text from DF.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaNix;
using DefendStar.Shared;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Start writes to nearly every serialized reference below, so each one must be assigned in the
/// Inspector before the object starts.
/// </summary>
public class NewShopPanel : MonoBehaviour
{
    [Header("总界面")] public Button quiteBtn; //退出按钮
    [Header("第一个Tog")]
    public Toggle linkTgl;
    public Image linkTgl_rp;
    [Header("第二个Tog")]
    public Toggle payTgl;
    [Header("第三个Tog")]
    public Toggle changeTgl;
    public Image changeTgl_rp;
    /// <summary>
    /// Each _TgNum counter that Start sets to 1 is incremented every time its toggle turns on, so
    /// it holds one plus the number of selections since Start.
    /// </summary>
    public int changeTgl_TgNum;
    [Header("第四个Tog")]
    public Toggle giftTgl;
    public Image giftTgl_rp;
    public int giftTgl_TgNum;
    [Header("第五个Tog")]
    public Toggle vipTgl;
    [Header("第六个Tog")]
    public Toggle cardTgl;
    public Image cardTgl_rp;
    public int cardTgl_TgNum;
    [Header("第七个Tog")]
    public Toggle startTgl;
    public Image startTgl_rp;
    public int startTgl_TgNum;
    [Header("总部分文字介绍")]
    public Text linkText;
    public Text payText;
    public Text changeText;
    public Text giftText;
    public Text vipText;
    public Text cardText;
    public Text startText;
    [Header("总Panel")]
    public Transform payPanel;
    public Transform changePanel;
    public Transform giftPanel;
    public Transform vipPanel;
    public Transform cardPanel;
    public Transform startPanel;
    [Header("奖励")]
    public Toggle BXQT;
    public Toggle WDTF;
    public Toggle HSZ;
    public Toggle ADSCM;
    public Toggle ADSYQ;
    public Toggle ADSJQ;
    public Toggle DHXJ;
    public Toggle XMD;
    public Toggle ZHCQ;
    public Text linkTitle;
    public Text linkInfo;
    public Text linkInfoETC;
    public Image linkBtnIMG;
    public Button linkBtn;
    public Text linBtnText;
    public GameObject dayGift;
    public GameObject layerGift;
    public GameObject holidayGift;
    public GameObject suijiGift;
    public GameObject lockGift;
    public Transform giftNode;

    void Handle()
    {
       
    }

    #region 充值界面

    /// <summary>
    /// Awake assigns this, so it always points at the most recently awakened panel.
    /// </summary>
    public static NewShopPanel Instance;
   

    /// <summary>
    /// Refreshed by UpdateDHQNum and UpdateMoshiNumText from DF.dhqNum and DF.playerData.Diamond.
    /// </summary>
    public Text DHQNumText;
    public Text MoshiNumText;

    // Top-up tiers read by PaySample by index: the price and the magic stones it buys (DF's shop lists).
    public List<float> 价格 = DF.language == 0 ? DF.Price_Shop_Chinese : DF.Price_Shop_English;
    public List<int> 魔石数量 = DF.Pay_Shop;

    /// <summary>
    /// Re-reads both balances from DF. Other code calls this after a balance changes.
    /// </summary>
    public void UpdateRich()
    {
        UpdateMoshiNumText();
        UpdateDHQNum();
    }
    

    #endregion

    /// <summary>
    /// True while an ad entry (ADSCM or ADSYQ) is selected. Update then ties linkBtn's enabled
    /// state and fill to the ad count and cooldown. When false, Update forces the button full and
    /// enabled.
    /// </summary>
    private bool isADSType;
    /// <summary>
    /// Holds the current hour in InitAd and the target hour of the next ad refresh in
    /// UpdateTimeText.
    /// </summary>
    private int totalHour;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Update skips its body until Environment.TickCount passes nextSendTickCount, then moves that
    /// deadline 200 ms ahead, so the body runs about five times a second.
    /// </summary>
    private const int timeSpanMs = 200;
    private int nextSendTickCount = Environment.TickCount;
    /// <summary>
    /// All listeners are attached before WDTF.isOn and CheckTog change toggle states, so those
    /// assignments already run the handlers registered here.
    /// </summary>
    void Start()
    {
       
        RedPotData.shopBtnNum = 2;
        commonADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(596);
        luckyADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(597);
        sexADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(598);
        bxqtADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(599);
        wdtfADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(894);
        hszADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(601);
        dhxjADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(600);
        xmdADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(603);
        zhcqADSText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(604);
        CurLv.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(595);
        //初始化界面文字
        linkText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(584);
        payText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(856);
        changeText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(585);
        linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(894);
        linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(895);
        linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(896);

        // Language 0 gets the Chinese title sprite and any other value gets the English one,
        // matching the price-list choice made for 价格.
        if (DF.language == 0)
        {
            shopTitle.sprite = chineseShop;
        }
        else
        {
            shopTitle.sprite = englishShop;
        }
        // The rewarded ad is loaded first. AdsStart then runs GameManager.AdsStart and InitAd,
        // which fills the ad-count label.
        AdsManager.Instance.LoadRewardAd();
        AdsStart();

      
        // Quitting closes every UI panel through UIManager and also hides the chat panel.
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
            ChatPanel.Instance.HideInterChatPanel();
        });

        // Each tab toggle turns its label white and shows its section when switched on, and turns
        // the label yellow when switched off. CheckPanel hides the other sections itself.
        linkTgl.onValueChanged.AddListener((bool value) =>
        {
            if (value == true)
            {
                linkText.color = Color.white;
                CheckPanel(ShopType.积分部);

            }
            else
            {
                linkText.color = Color.yellow;
            }
        });

        payTgl.onValueChanged.AddListener((bool value) =>
        {
            if (value == true)
            {
                payText.color = Color.white;
                CheckPanel(ShopType.充值部);

            }
            else
            {
                payText.color = Color.yellow;
            }
        });

        changeTgl.onValueChanged.AddListener((bool value) =>
        {
            if (value == true)
            {
                changeText.color = Color.white;
                CheckPanel(ShopType.兑换部);

            }
            else
            {
                changeText.color = Color.yellow;
            }
        });
        giftTgl_TgNum = 1;
        giftText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(586);
        giftTgl.onValueChanged.AddListener((bool value) =>
        {
            if (value == true)
            {
                giftTgl_TgNum++;
                giftText.color = Color.white;
                CheckPanel(ShopType.礼包部);
                // An empty gift list is swapped for a fresh empty list. The braced block after it
                // runs either way, so the gifts are requested from GameManager every time this tab
                // opens.
                if (DF.ACGifts.Count == 0)
                {
                    DF.ACGifts = new List<BundleResponse>();
                }
                {
                    GameManager.Instance.GetNetGifts();
                }
            }
            else
            {
                giftText.color = Color.yellow;
            }
        });
        vipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(587);
        vipTgl.onValueChanged.AddListener((bool value) =>
        {
            if (value == true)
            {
                vipText.color = Color.white;
                CheckPanel(ShopType.Vip部);
                // Finds the player's VIP level again, which also resets VIP paging to that level.
                CheckVipLv();
            }
            else
            {
                vipText.color = Color.yellow;
            }
        });
        cardTgl_TgNum = 1;
        cardTgl.onValueChanged.AddListener((bool value) =>
        {
            if (value == true)
            {
                cardTgl_TgNum++;
                cardText.color = Color.white;
                CheckPanel(ShopType.办卡部);
                {
                    // Asks GameManager to set up the monthly-card page every time this tab is
                    // selected.
                    GameManager.Instance.InitMonthlyCardPanel();
                }
            }
            else
            {
                cardText.color = Color.yellow;
            }
        });

        startTgl_TgNum = 1;
        startTgl.onValueChanged.AddListener((bool value) =>
        {
            if (value == true)
            {
                startTgl_TgNum++;

                startText.color = Color.white;
                CheckPanel(ShopType.星辰礼包);
                {
                    GameManager.Instance.InitStarPanel();
                }
            }
            else
            {
                startText.color = Color.yellow;
            }
        });

        // RemoveAllListeners comes before AddListener in every entry so that linkBtn carries only
        // the current entry's action. Without it, one click would run the action of every entry
        // selected so far.
        BXQT.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(256);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(257);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://games-a.example/download.html");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);
                linkInfoETC.gameObject.SetActive(false);
            }
        });
        WDTF.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(894);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(895);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://store.steampowered.com/app/989460/_Massacre__Tower/");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(896);
                linkInfoETC.gameObject.SetActive(false);
            }
        });
        HSZ.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(261);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(262);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://files.example/app/hsz-release.apk");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);
                linkInfoETC.gameObject.SetActive(false);
            }
        });
        DHXJ.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                isADSType = false;

                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(259);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(264);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://www.taptap.com/app/67361");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);

                linkInfoETC.gameObject.SetActive(false);
            }
        });
        XMD.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                isADSType = false;

                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(265);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(266);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://downloads.example/index.php/index/down/gameid/1719/tgid/cb0022100");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);


                linkInfoETC.gameObject.SetActive(false);
            }
        });
        ZHCQ.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(267);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(270);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    Application.OpenURL("https://downloads.example/index.php/index/down/gameid/1719/tgid/cb0022100");
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(258);

                linkInfoETC.gameObject.SetActive(false);
            }
        });
        // Marks this as an ad entry so Update gates linkBtn on the remaining ad count and
        // cooldown. The click stores the ad kind in DF.AdsType before CheckMovieTicket runs.
        ADSCM.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                isADSType = true;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(271);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(272);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    DF.AdsType = AdDirectEnum.塔XXX;
                    GameManager.Instance.CheckMovieTicket();
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(276);
                linkInfoETC.gameObject.SetActive(true);
            }
        });

         // Because isADSType is true, Update's next pass calls InitAd, which rewrites the count
         // text set at the end of this listener.
         ADSYQ.onValueChanged.AddListener((bool value) =>
         {
             if (value)
             {
                 isADSType = true;
                 linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(274);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(273);
                linkBtn.onClick.RemoveAllListeners();
                 linkBtn.onClick.AddListener(() =>
                 {
                    DF.AdsType = AdDirectEnum.皮肤XXX;
                    GameManager.Instance.CheckMovieTicket();
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(276);

                linkInfoETC.gameObject.SetActive(true);

                linkInfoETC.text = " X " + DF.adsNum;


            }
         });
        // isADSType stays false here, so Update keeps linkBtn fully enabled. The click runs
        // CheckMovieTicket with DF.AdsType set to the enum's zero value. linkInfoETC is hidden, so
        // the count written to it stays out of sight until an ad entry shows the label again.
        ADSJQ.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                isADSType = false;
                linkTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(275);
                linkInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(776);
                linkBtn.onClick.RemoveAllListeners();
                linkBtn.onClick.AddListener(() =>
                {
                    DF.AdsType = 0;
                    GameManager.Instance.CheckMovieTicket();
                });
                linBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(276);
                linkInfoETC.gameObject.SetActive(false);

                linkInfoETC.text = " X " + DF.adsNum;

            }
        });
        // Binds linkBtn to the same state the WDTF entry would set. Unity fires onValueChanged
        // only when the value actually changes, so if WDTF is already on, the next line leaves its
        // listener unrun and this binding is what takes effect.
        linkBtn.onClick.RemoveAllListeners();
        isADSType = false;
        linkBtn.onClick.RemoveAllListeners();
        linkBtn.onClick.AddListener(() =>
        {
            Application.OpenURL("https://store.steampowered.com/app/989460/_Massacre__Tower/");
        });
        linkInfoETC.gameObject.SetActive(false);
        WDTF.isOn = true;
        // Opens a plain message box with localized text from TextDataManger.
        xqBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(269), 80, 1.0f, MessageTag.普通弹窗,null,false);
        });


        // Fills both currency labels once. VIP paging starts at the player's own level (offset 0).
        UpdateMoshiNumText();
        UpdateDHQNum();
        pageNum = 0;
        // Paging indexes DF.vipInfo by level plus offset, so an entry's index must equal its lv.
        // CheckVIPPanelPageBtn disables the buttons at the ends; if a button stays enabled, the
        // index goes out of range. pageNum is reset to 0 when CheckVipLv finds the level again.
        nextVIP.onClick.AddListener(() =>
        {
            pageNum++;
            UpdatePanelInfo(DF.vipInfo[DF.VipLv + pageNum]);
            CheckVIPPanelPageBtn(DF.vipInfo[DF.VipLv + pageNum]);
        });

        backVIP.onClick.AddListener(() =>
        {
            pageNum--;
            UpdatePanelInfo(DF.vipInfo[DF.VipLv + pageNum]);
            CheckVIPPanelPageBtn(DF.vipInfo[DF.VipLv + pageNum]);
        });
        Handle();


        // With card data present, a click starts a purchase order through
        // QuestionMonthlyCardPanel. Without data, it shows a HUD message and asks GameManager to
        // rebuild the card page.
        monthCardBtn.onClick.AddListener(() =>
        {
            Debug.Log("办卡");
            if (monthCardData != null)
            {
                QuestionMonthlyCardPanel();
            }
            else
            {
                GameManager.Instance.ShowHUD("数据异常请稍后再试");
                GameManager.Instance.InitMonthlyCardPanel();
            }

        });
        // Claims the card reward only when card data exists. Otherwise it falls back to the same
        // HUD message and page rebuild as the buy button.
        monthCardGetBtn.onClick.AddListener(() =>
        {
            Debug.Log("领取奖励");
            if (monthCardData != null)
            {
                GetMonthlyCardReward();
            }
            else
            {
                GameManager.Instance.ShowHUD("数据异常请稍后再试");
                GameManager.Instance.InitMonthlyCardPanel();
            }

        });

        // Claims the first-charge reward. Update enables this button only while DF.scAward is
        // ChargeSuccess.
        SCBtn.onClick.AddListener(() =>
        {
            Debug.Log("领取首充奖励");
            GameManager.Instance.GetLCGift("0");
        });
        starPanelhelpBtn.onClick.AddListener(() =>
        {
            Debug.Log("点击了帮助按钮");
            GameManager.Instance.OpenMessageBox("这个界面是氪金界面,里面第一个礼包是需要钱购买的,后买的是不错的.大家可以带着领一领,广告刷新呢贼久一次,所以别想着这里可以领取很多哈~");
        });

        // Refreshing the star gifts goes through a rewarded ad: DF.AdsType is set to 最终界面批发 before
        // CheckMovieTicket.
        refuseStartGiftBtn.onClick.AddListener(() =>
        {
            Debug.Log("礼包刷新按钮");
            DF.AdsType = AdDirectEnum.最终界面批发;
            GameManager.Instance.CheckMovieTicket();
            
        });

        // The refresh button exists only while DF.adsTog is set, and the same flag shows or hides
        // 积分部 further down.
        refuseStartGiftBtn.gameObject.SetActive(DF.adsTog);
        // Opens the confirmation panel for the paid bundle and records its Id in DF.STARTsAMPLE.
        // Only this button sets DF.payID to 2; the other gift buttons leave payID at whatever it
        // last held.
        rmbGift.onClick.AddListener(() =>
        {
            ConformStarGiftPanel.gameObject.SetActive(true);
            NewBundleData newBundleData = this.rmbGift.GetComponent<StarGift>().data;
            DF.STARTsAMPLE = newBundleData.Id;
            DF.payID = 2;
            ConformItemListPanel.instance.UpdateItemListPanel(newBundleData);
        });
        freeGift.onClick.AddListener(() =>
        {
            ConformStarGiftPanel.gameObject.SetActive(true);
            NewBundleData newBundleData = this.freeGift.GetComponent<StarGiftSample>().data;

            DF.STARTsAMPLE = newBundleData.Id;
            ConformItemListPanel.instance.UpdateItemListPanel(newBundleData);
        });
        goldenGift.onClick.AddListener(() =>
        {
            ConformStarGiftPanel.gameObject.SetActive(true);
            NewBundleData newBundleData = this.goldenGift.GetComponent<StarGiftSample>().data;

            DF.STARTsAMPLE = newBundleData.Id;
            ConformItemListPanel.instance.UpdateItemListPanel(newBundleData);
        });
        dimondGift.onClick.AddListener(() =>
        {
            ConformStarGiftPanel.gameObject.SetActive(true);
            NewBundleData newBundleData = this.dimondGift.GetComponent<StarGiftSample>().data;

            DF.STARTsAMPLE = newBundleData.Id;
            ConformItemListPanel.instance.UpdateItemListPanel(newBundleData);
        });
        dhqGift.onClick.AddListener(() =>
        {
            ConformStarGiftPanel.gameObject.SetActive(true);
            NewBundleData newBundleData = this.dhqGift.GetComponent<StarGiftSample>().data;

            DF.STARTsAMPLE = newBundleData.Id;
            ConformItemListPanel.instance.UpdateItemListPanel(newBundleData);
        });

        // CheckTog fires the star tab's listener only if the toggle was off. The explicit
        // CheckPanel call makes the right section visible even when the toggle was already on.
        积分部.SetActive(DF.adsTog);
        CheckTog(ShopType.星辰礼包);
        CheckPanel(ShopType.星辰礼包);

       }

    /// <summary>
    /// Re-entry guards for the two async server calls. Each is cleared in a finally block, so a
    /// failed call does not leave its button dead.
    /// </summary>
    private bool isGetMonthlyCardRewardProcess = false;
    private bool isPayNewBundleProcess = false;

    #region 广告部分
    public Text commonADSText;
    public Text luckyADSText;
    public Text sexADSText;
    public Text bxqtADSText;
    public Text wdtfADSText;
    public Text hszADSText;
    public Text dhxjADSText;
    public Text xmdADSText;
    public Text zhcqADSText;
    /// <summary>
    /// Calls AdsStart at the top of every even hour. Update's body runs about five times a second,
    /// so at 14:00:00 this can fire several times within that one second.
    /// </summary>
    void TodoTimer()
    {
        if (System.DateTime.Now.Hour % 2 == 0)
        {
            if (System.DateTime.Now.Second == 0)
            {
                if (System.DateTime.Now.Minute == 0)
                {
                    AdsStart();
                }
            }
        }

    }
    private void AdsStart()
    {
        GameManager.Instance.AdsStart();
        InitAd();
        
    }


    #endregion

    /// <summary>
    /// Stores the card data and copies its ChargeState into DF.scAward, which drives the
    /// first-charge button and text in Update. An invalid card, or Result -1, shows the buy offer
    /// and hides the claim button. Result -2 shows the end date with the claim button disabled as
    /// 已领. Any other Result shows the end date, with the claim button disabled if IsGetRewards is
    /// set and enabled as 领取 otherwise.
    /// </summary>
    public void UpdateMonthCardData(MonthlyCardResponse data)
    {
        monthCardData = data;
        Debug.Log(" 1 NewShopPanel UpdateMonthCardData  DF.scAward : "+ DF.scAward);
        DF.scAward = data.ChargeState;
        Debug.Log(" 2 NewShopPanel UpdateMonthCardData  DF.scAward : " + DF.scAward);

        Debug.Log("result.IsValid : [ "+data.IsValid + " ]  result.Result : [ " + data.Result+" ] ");
        if (data.IsValid == true )
        {
            switch (data.Result)
            {
                case -2:
                    cardDateTime.text = data.EndTime.ToShortDateString() + "到期";
                    monthCardBuyText.text = "续约";

                    monthCardGetBtn.gameObject.SetActive(true);
                    monthCardGetBtn.interactable = false;
                    monthCardGetText.text = "已领";
                    break;
                case -1:
                    cardDateTime.text = "海量奖励,有效期一个月";
                        monthCardBuyText.text = "购买";

                    monthCardGetBtn.gameObject.SetActive(false);
                    break;
                default:
                    if (data.IsGetRewards==true)
                    {
                        cardDateTime.text = data.EndTime.ToShortDateString() + "到期";
                        monthCardBuyText.text = "续约";

                        monthCardGetBtn.gameObject.SetActive(true);
                        monthCardGetBtn.interactable = false;
                        monthCardGetText.text = "已领";
                    }
                    else
                    {
                        if(data.IsValid == true)
                        {
                            cardDateTime.text = data.EndTime.ToShortDateString() + "到期";
                            monthCardBuyText.text = "续约";

                            monthCardGetBtn.gameObject.SetActive(true);
                            monthCardGetBtn.interactable = true;
                            monthCardGetText.text = "领取";
                        }
                        else
                        {
                            cardDateTime.text = "海量奖励,有效期一个月";
                            monthCardBuyText.text = "购买";

                            monthCardGetBtn.gameObject.SetActive(false);
                        }
                        
                    }
                    break;
            }
        }
        else
        {
            cardDateTime.text = "海量奖励,有效期一个月";
            monthCardBuyText.text = "购买";
            monthCardBtn.interactable = true;

            monthCardGetBtn.gameObject.SetActive(false);
        }

        UpdateMoshiNumText();
        UpdateDHQNum();
        // After the card state changes, both balances are refreshed and the right-hand panel
        // recalculates the tower stats.
        ScrUIRightPanle.Instance.刷新塔的各项属性();

    }


    #region 办卡部分

    /// <summary>
    /// Setting DF.payID to 1 marks the pending order as the monthly card before RequestOrder is
    /// sent with "YK".
    /// </summary>
    public void QuestionMonthlyCardPanel()
    {
        DF.payID = 1;
        GameManager.Instance.RequestOrder("YK",0);
    }

    /// <summary>
    /// Returns at once while a claim is in flight. The finally block clears the flag even if the
    /// call throws; the exception still escapes this async void method. A null result leaves the
    /// page unchanged. A non-null result is stored, checked by GameManager and then redrawn through
    /// UpdateMonthCardData.
    /// </summary>
    public async void GetMonthlyCardReward()
    {
        if (isGetMonthlyCardRewardProcess)
        {
            return;
        }
        isGetMonthlyCardRewardProcess = true;
        MonthlyCardResponse result;
        try { result = await NetManager.Instance.GameService.GetMonthlyCardReward(); }
        finally { isGetMonthlyCardRewardProcess = false; }

        if (result != null)
        {
           
            monthCardData = result;
            GameManager.Instance.CheckMonthCardResult(result);
            UpdateMonthCardData(result);
            UpdateMoshiNumText();
            UpdateDHQNum();
        }
    }

    #endregion

    #region 星辰礼包部分
    public Button SCBtn;
    public Text SCInfo;
    [Header("奖励")]


    [Header("积分部")]
    public GameObject 积分部;
    [Header("充值部")]
    public GameObject 充值部;
    [Header("VIP部")]
    public GameObject VIP部;


    [Header("渠道部")]
    public Transform linkPanel;
    public GameObject 碧血情天;
    public GameObject 我的塔防;
    public GameObject 红手指;
    public GameObject 大话西游;

    public GameObject 仙魔道;
    public GameObject 渣辉传奇;

    public Button starPanelhelpBtn; //星辰礼包页中的帮助按钮
    public Button refuseStartGiftBtn; //刷新星辰礼包按钮
    public Text refuseStartGiftBtnText; //刷新星辰礼包按钮文字
    public Button rmbGift;
    public Button freeGift;
    public Button goldenGift;
    public Button dimondGift;
    public Button dhqGift;

    public Text SCTip;


    public Transform ConformStarGiftPanel;
    /// <summary>
    /// With ads left it shows the remaining count. With none left it shows text 817 from 20:00 on,
    /// text 818 before 06:00, and otherwise a countdown. Example: at 14:30 with DF.adsNum 0 it
    /// calls UpdateTimeText.
    /// </summary>
    public void InitAd()
    {
        totalHour = System.DateTime.Now.Hour;
        if (DF.adsNum > 0)
        {
            UpdateLeftADSNum();
        }
        else if (totalHour >= 20 && DF.adsNum <= 0)
        {
            linkInfoETC.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(817);
        }
        else if (totalHour < 6 && DF.adsNum <= 0)
        {
            linkInfoETC.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(818);
        }
        else if (DF.adsNum <= 0)
        {
            UpdateTimeText();
        }
    }
    /// <summary>
    /// The diamond balance is formatted through Utils.将数字转化kmb进 before display.
    /// </summary>
    public void UpdateMoshiNumText()
    {
        MoshiNumText.text = Utils.将数字转化kmb进(DF.playerData.Diamond);
    }
    /// <summary>
    /// Same text as UpdateADSNum except for the spacing around the X.
    /// </summary>
    public void UpdateLeftADSNum()
    {
        linkInfoETC.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(819) + " X" + DF.adsNum;
    }
    /// <summary>
    /// The target is the next even hour: an odd hour h gives h + 1 (h % 2 is 1) and an even hour
    /// gives h + 2. InitAd calls this only between 06:00 and 19:59, so the target is at most 21.
    /// Components are printed as absolute values with no zero padding. For example, 15:20:10
    /// targets 16:00:00 and shows 0:39:50, and 14:20:10 targets 16:00:00 and shows 1:39:50.
    /// </summary>
    void UpdateTimeText()
    {
        TimeSpan dValue;
        if (DateTime.Now.Hour % 2 == 1)
        {
            totalHour = DateTime.Now.Hour + DateTime.Now.Hour % 2;


        }
        else
        {
            totalHour = DateTime.Now.Hour + 2;
        }
        dValue = DateTime.Now.Subtract(new DateTime(System.DateTime.Now.Year,
                                  System.DateTime.Now.Month,
                                  System.DateTime.Now.Day,
                                  totalHour,0,0));


        linkInfoETC.text = string.Format("{0}:{1}:{2}", Mathf.Abs(dValue.Hours), Mathf.Abs(dValue.Minutes), Mathf.Abs(dValue.Seconds));




    }
    public void UpdateADSNum()
    {
        linkInfoETC.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(819) + " X " + DF.adsNum.ToString();

    }

    public void UpdateDHQNum()
    {
        DHQNumText.text = Utils.将数字转化kmb进(DF.dhqNum);
    }
    /// <summary>
    /// Everything below runs only on throttled ticks, then the next deadline is set at the end.
    /// </summary>
    void Update()
    {
        if (Environment.TickCount <= nextSendTickCount) return;
        CheckRedPot();
        TodoTimer();
        // The first-charge tip is visible only while the player has not charged.
        SCTip.gameObject.SetActive(DF.scAward == ChargeState.NoCharge);
        // An ad entry keeps the button gated by ad count and cooldown. Any other entry forces it
        // full and clickable.
        if (isADSType)
        {
            CheckJQBPanelBtn();
            InitAd();
        }
        else
        {
            linkBtn.image.fillAmount = 1;
            linkBtn.interactable = true;
        }

        // DF.refuseStartGiftBtnLeftTime is set by UpdateStartPanelInfo while a star-gift refresh
        // is pending. Once the clock passes DF.timeNode, the button is re-enabled. Until then, the
        // label shows the time left; for example, timeNode 12:30:00 seen at 12:00:15 shows
        // 0:29:45.
        if (DF.refuseStartGiftBtnLeftTime)
        {
            if (DateTime.Compare(DateTime.Now, DF.timeNode) > 0)
            {
                //netTime <= nowTime
                Debug.Log("Update : netTime <= nowTime");
                DF.refuseStartGiftBtnLeftTime = false;
                refuseStartGiftBtn.interactable = true;
                refuseStartGiftBtnText.text = "看广告刷新";
            }
            else
            {
                //netTime > nowTime

                TimeSpan dValue = DateTime.Now.Subtract(DF.timeNode);
                refuseStartGiftBtnText.text = string.Format("{0}:{1}:{2}", Mathf.Abs(dValue.Hours), Mathf.Abs(dValue.Minutes), Mathf.Abs(dValue.Seconds));
            }
        }


        SCBtn.interactable = (DF.scAward == ChargeState.ChargeSuccess);
        // ChargeSuccess invites a claim and ChargeOver shows it as claimed. NoCharge and any other
        // state describe the reward instead.
        switch (DF.scAward)
        {


            case ChargeState.NoCharge:
                SCInfo.text = "<非绑定>高必*1高连*1高吸*1 金币+99999";
                break;
            case ChargeState.ChargeSuccess:
                SCInfo.text = "请领取";
                break;
            case ChargeState.ChargeOver:
                SCInfo.text = "已领取";
                break;
            default:
                SCInfo.text = "高级技能书*3 金币+99999";
                break;
        }

        nextSendTickCount = Environment.TickCount + timeSpanMs;

    }

    /// <summary>
    /// A refresh time still ahead disables the refresh button, records the time in DF.timeNode,
    /// starts the countdown flag that Update reads, and registers a named timer that also clears
    /// that flag. A time already past re-enables the button.
    /// </summary>
    public void UpdateStartPanelInfo(NewBundleResponse info)
    {
        DF.scAward = info.ChargeState;


        if (DateTime.Compare(System.DateTime.Now, info.RefreshTime.ToLocalTime()) > 0)
        {
            //netTime <= nowTime
            Debug.Log("netTime <= nowTime");
            refuseStartGiftBtn.interactable = true;
            refuseStartGiftBtnText.text = "看广告刷新";
        }
        else
        {
            //netTime > nowTime
            Debug.Log("netTime > nowTime");
            refuseStartGiftBtn.interactable = false;

            TimeSpan dValue = DateTime.Now.Subtract(info.RefreshTime.ToLocalTime());
            DF.timeNode = info.RefreshTime.ToLocalTime();
            refuseStartGiftBtnText.text = string.Format("{0}:{1}:{2}", Mathf.Abs(dValue.Hours), Mathf.Abs(dValue.Minutes), Mathf.Abs(dValue.Seconds));

            TimerManager.Instance.AddTimer("refuseStartGiftBtn", (float)dValue.TotalSeconds, () =>
            {
                DF.refuseStartGiftBtnLeftTime = false;
            });

            DF.refuseStartGiftBtnLeftTime = true;
        }
        // Each bundle goes to a button by currency: a Coin bundle with Amount 0 goes to the free
        // button, other Coin bundles to the gold button, and Diamond, Voucher and Charge bundles
        // to their own buttons. A button is enabled only if its Id is not in BundleLimits and, for
        // priced currencies, the balance covers Amount. For example, a 500-diamond bundle with 499
        // diamonds stays disabled. If two bundles map to one button, the later one wins.
        for (int i = 0; i<info.BundleData.Count;i++)
        {
            switch(info.BundleData[i].CurrencyType)
            {

                case BundleCurrencyType.Coin:
                    //free
                    if(info.BundleData[i].Amount==0)
                    {
                        freeGift.GetComponent<StarGiftSample>().UpdateInfo(info.BundleData[i]);
                        freeGift.interactable = !info.BundleLimits.Contains(info.BundleData[i].Id);
                    }
                    else
                    {
                        goldenGift.GetComponent<StarGiftSample>().UpdateInfo(info.BundleData[i]);
                        goldenGift.interactable = !info.BundleLimits.Contains(info.BundleData[i].Id) && (DF.playerData.DataGold >= info.BundleData[i].Amount);

                    }
                    break;

                case BundleCurrencyType.Diamond:
                    dimondGift.GetComponent<StarGiftSample>().UpdateInfo(info.BundleData[i]);
                    dimondGift.interactable = !info.BundleLimits.Contains(info.BundleData[i].Id) && (DF.playerData.Diamond >= info.BundleData[i].Amount);
                    

                    break;

                    
                case BundleCurrencyType.Voucher:

                    dhqGift.GetComponent<StarGiftSample>().UpdateInfo(info.BundleData[i]);
                    dhqGift.interactable = !info.BundleLimits.Contains(info.BundleData[i].Id) && (DF.dhqNum >= info.BundleData[i].Amount);
                    break;
                case BundleCurrencyType.Charge:

                    rmbGift.GetComponent<StarGift>().UpdateInfo(info.BundleData[i]);
                    rmbGift.interactable = !info.BundleLimits.Contains(info.BundleData[i].Id);
                    break;


            }
        }
        UpdateMoshiNumText();
        UpdateDHQNum();

    }

    /// <summary>
    /// Asks the server for a fresh star-gift set. A null result leaves the page unchanged.
    /// </summary>
    public async void RefuseStarPanel()
    {
      NewBundleResponse result =  await NetManager.Instance.GameService.RefreshNewBundles();
        if (result != null)
        {
            Debug.Log(result.Result);
            Debug.Log(result.RefreshTime.ToLocalTime());
            UpdateStartPanelInfo(result);
        }
     }
    /// <summary>
    /// Returns at once while a purchase is in flight. A non-null result is checked by GameManager
    /// and redrawn. A null result only shows an error box.
    /// </summary>
    public async void PayGift(int bundleIndex)
    {
        if (isPayNewBundleProcess)
        {
            return;
        }
        isPayNewBundleProcess = true;
        NewBundleResponse result;
        try { result = await NetManager.Instance.GameService.PayNewBundle(bundleIndex); }
        finally { isPayNewBundleProcess = false; }

        if (result != null)
        {
            GameManager.Instance.CheckLBResult(result);
            UpdateStartPanelInfo(result);
        }
        else
        {
            GameManager.Instance.OpenMessageBox("客户端数据异常! 建议重新进入游戏");

        }
    }

    #endregion

    public Text CurLv;

    
    public Image shopTitle;
    public Sprite chineseShop;
    public Sprite englishShop;
    MonthlyCardResponse monthCardData;
    public Button monthCardBtn;
    public Text cardDateTime;
    public Text monthCardBuyText;
    public Button monthCardGetBtn;
    public Text monthCardGetText;
    /// <summary>
    /// 检查Tog状态
    /// </summary>
    public void CheckTog(ShopType type)
    {
        switch (type)
        {
            case ShopType.积分部:
                linkTgl.isOn = true;
                break;
            case ShopType.充值部:
                payTgl.isOn = true;
                break;
            case ShopType.兑换部:
                changeTgl.isOn = true;
                break;
            case ShopType.礼包部:
                giftTgl.isOn = true;
                break;
            case ShopType.Vip部:
                vipTgl.isOn = true;
                break;
            case ShopType.办卡部:
                cardTgl.isOn = true;
                break;
            case ShopType.星辰礼包:
                startTgl.isOn = true;
                break;
        }
    }
    /// <summary>
    /// 检查面板的状态
    /// </summary>
    public void CheckPanel(ShopType type)
    {
        linkPanel.gameObject.SetActive(type == ShopType.积分部);
        payPanel.gameObject.SetActive(type == ShopType.充值部);
        changePanel.gameObject.SetActive(type == ShopType.兑换部);
        giftPanel.gameObject.SetActive(type == ShopType.礼包部);
        vipPanel.gameObject.SetActive(type == ShopType.Vip部);
        cardPanel.gameObject.SetActive(type == ShopType.办卡部);
        startPanel.gameObject.SetActive(type == ShopType.星辰礼包);
    }

    void CheckRedPot()
    {
       

    }

    public Button nextVIP;
    public Button backVIP;

    /// <summary>
    /// Takes the first VipSample whose range, from DHQCoast up to but not including NextCoast,
    /// contains DF.DHQCoast. For example, with ranges 0–100 and 100–300, a DF.DHQCoast of 150 picks
    /// the second entry. If no entry matches, level, paging and display are left as they were.
    /// </summary>
    public void CheckVipLv()
    {
        foreach (VipSample info in DF.vipInfo)
        {
            if (info.NextCoast > DF.DHQCoast && info.DHQCoast <= DF.DHQCoast)
            {
                DF.VipLv = info.lv;
                pageNum = 0;
                DF.SignTimeScale = info.timeScale;
                LvNumText.text = "VIP" + info.lv;
                UpdatePanelInfo(info);
                CheckVIPPanelPageBtn(info);
                break;
            }
        }
    }
    /// <summary>
    /// Paging is limited to three levels either side of DF.VipLv. With VipLv 5, viewing level 2
    /// allows only next, levels 3 to 7 allow both (if a later entry exists), and level 8 allows
    /// only back. Level 0 always disables back. Level 17 disables next when the earlier cases do
    /// not match. If no case matches, both buttons keep their previous state.
    /// </summary>
    public void CheckVIPPanelPageBtn(VipSample vipSample)
    {

        if ((DF.VipLv >= vipSample.lv && vipSample.lv ==0)|| DF.VipLv - 3 == vipSample.lv)
        {
            nextVIP.interactable = true;
            backVIP.interactable = false;
        }
        else if (DF.VipLv - 3 < vipSample.lv && DF.VipLv + 3 > vipSample.lv && DF.vipInfo.Length > vipSample.lv + 1)
        {
            nextVIP.interactable = true;
            backVIP.interactable = true;
        }
        else if (DF.VipLv < vipSample.lv && DF.VipLv + 3 == vipSample.lv || vipSample.lv == 17)
        {
            nextVIP.interactable = false;
            backVIP.interactable = true;
        }
    }
    public Text LvNumText;
    public Text originalLvText;
    public Text nextLvText;
    public Image lvNumFillAmount;
    public Text numRate;
    public Transform node;
    public GameObject infoObj;
    private int pageNum = 0;
    /// <summary>
    /// The progress fill is DF.DHQCoast / NextCoast clamped to the range 0 to 1. For example,
    /// 150/300 gives 0.5. A NextCoast of 0 with positive DHQCoast gives float infinity, which the
    /// second branch clamps to 1.
    /// </summary>
    public void UpdatePanelInfo(VipSample vipSample)
    {
        originalLvText.text = "VIP" + vipSample.lv + " Details";
        nextLvText.text = "Next VIP" + (vipSample.lv + 1);
        if (DF.DHQCoast <= 0)
        {
            lvNumFillAmount.fillAmount = 0;
        }
        else if ((float)DF.DHQCoast / (float)vipSample.NextCoast > 1)
        {
            lvNumFillAmount.fillAmount = 1;
        }
        else
        {
            lvNumFillAmount.fillAmount = (float)DF.DHQCoast / (float)vipSample.NextCoast;
        }
        numRate.text = DF.DHQCoast.ToString() + "/" + vipSample.NextCoast.ToString();
        // Destroy takes effect at the end of the frame, so childCount and the indexes stay stable
        // while this loop runs.
        for (int i = 0; i < node.childCount; i++)
        {
            Destroy(node.GetChild(i).gameObject);
        }

        for (int i = 0; i < vipSample.vipInfo.Count; i++)
        {
            // Each perk row is placed under node with its scale reset to 1, then filled from the
            // sample's vipInfo entry.
            GameObject obj = Instantiate(infoObj, node);
            obj.transform.SetParent(node);
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.GetComponent<VipSampleInfo>().UpdateInfo(vipSample.vipInfo[i]);
        }
    }

    //膜拜

    #region


    public Button xqBtn;

    #endregion

    /// <summary>
    /// Rebuilds the gift list from DF.ACGifts. BundleType picks the prefab: 0 gives lockGift, 1
    /// dayGift, 2 layerGift and 3 suijiGift. Bundles of any other type get no row.
    /// </summary>
    public void UpdatGiftContent()
    {
        for (int i = 0; i < giftNode.childCount; i++)
        {
            Destroy(giftNode.GetChild(i).gameObject);
        }
        for (int i = 0; i < DF.ACGifts.Count; i++)
        {
            switch (DF.ACGifts[i].BundleType)
            {
                case 0:
                    {
                        GameObject obj = Instantiate(lockGift, giftNode);
                        obj.transform.SetParent(giftNode);
                        obj.transform.GetComponent<GiftSample>().UpdateDataInfo(DF.ACGifts[i]);
                        obj.transform.localScale = new Vector3(1, 1, 1);
                        break;
                    }
                case 1:
                    {
                        GameObject obj = Instantiate(dayGift, giftNode);
                        obj.transform.SetParent(giftNode);
                        obj.transform.GetComponent<GiftSample>().UpdateDataInfo(DF.ACGifts[i]);
                        obj.transform.localScale = new Vector3(1, 1, 1);
                        break;
                    }
                case 2:
                    {
                        GameObject obj = Instantiate(layerGift, giftNode);
                        obj.transform.SetParent(giftNode);
                        obj.transform.GetComponent<GiftSample>().UpdateDataInfo(DF.ACGifts[i]);
                        obj.transform.localScale = new Vector3(1, 1, 1);
                        break;
                    }
                case 3:
                    {
                        GameObject obj = Instantiate(suijiGift, giftNode);
                        obj.transform.SetParent(giftNode);
                        obj.transform.GetComponent<GiftSample>().UpdateDataInfo(DF.ACGifts[i]);
                        obj.transform.localScale = new Vector3(1, 1, 1);
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// The button is clickable only for an ad entry with ads left and the "ADSBtnFA" timer
    /// finished. The fill shows progress on a 30-unit scale: with 12 left it is (30 − 12) / 30 =
    /// 0.6, and with 0 left it is 1.
    /// </summary>
    public void CheckJQBPanelBtn()
    {

        linkBtn.interactable = isADSType && DF.adsNum > 0 && TimerManager.Instance.GetTimerLeft("ADSBtnFA") <= 0;
        linkBtn.image.fillAmount = (30 - TimerManager.Instance.GetTimerLeft("ADSBtnFA")) / 30f;

    }
}
