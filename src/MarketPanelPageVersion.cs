/*
 * Runs a two-grid trading screen: the market grid shows one server page of tradable items, and the
 * backpack grid shows the player's own items by tab and page, so either can be bought or sold.
 * Picking an item sets InfoPanelType, selectIteamID and iteamCount. From these, IteamsPrice builds
 * a per-unit price from the cached TradeData in DF.tradingsDic, which the price text, the
 * confirmation text and the enabled state of every count button all rely on. Confirmed trades come
 * back through OnTrade, which updates the diamond balance, the price cache, the backpack counts
 * and the blacklist, then redraws both grids. Update handles the keyboard shortcuts, the refresh
 * countdown and, once every 500 ms, one step of a batch sale from IteamGroupDic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DefendStar.Shared;
using static GameData;
using ZendaNix;
using LORRADEX;

public class MarketPanelPageVersion : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened panel, so other scripts can reach this panel
    /// without holding a reference.
    /// </summary>
    public static MarketPanelPageVersion Instance;
    public Transform markertNode_ShowPanel;
    public Transform backpackNode_ShowPanel;
    public Transform warnText;
    public Transform NumNode;
    public Text infoNode_Info;
    public Text infoPanelPriceTitle;
    public Text price;
    public Text ownCoin;
    public Sprite yellow;
    public Sprite blue;
    public Sprite greey;
    public Button buyOrSaleBtn;
    public Text btnName;
    public Button quiteBtn;
    public GameObject skillBook;
    public GameObject marketIteam;
    public ToggleGroup marketPanelNode;
    public Button nextPage_market;
    public Button backPage_market;
    public Button nextPage_backpack;
    public Button backPage_backpack;
    public Button updateBtn;
    public Button SaleGroupBtn;
    public Button backHomeBtn;
    public Button addGemBtn;
    public Text gemNumText;

    /// <summary>
    /// Holds the confirmation text built by UpdateIteamPriceInfo or UpdateIteamInfoPanelAllInfo.
    /// The buy/sell button hands it to the message box, so it must be rebuilt after every change to
    /// the item, the count or the mode.
    /// </summary>
    public string 发送信息;

    /// <summary>
    /// 0 means nothing is selected and the count controls are hidden. 1 means market-buy mode,
    /// where the limit is the diamond balance and prices use index 0. 2 means sell mode, where the
    /// limit is the backpack count and prices use index 1 less 15%.
    /// </summary>
    public int InfoPanelType = 0;
    public int selectIteamID = 0;
    public int fileID = 0;
    
    public Toggle sale;
    public Toggle bug;
    public Transform saleNode;
    public Transform buyNode;


    public Toggle iteam_jyh;
    public Toggle common_jyh;
    public Toggle advanced_jyh;
    public Toggle top_jyh;


    /// <summary>
    /// Item ids in the same order as the market grid's children: entry j belongs to child j, which
    /// is how UpdateMarketIteamPrice finds the slot to repaint.
    /// </summary>
    public List<int> marketPanelShowIteams = new List<int>();
    /// <summary>
    /// Item ids of the current backpack page, child-index aligned. Items with bangd != 0 are listed
    /// here even though their slots stay hidden.
    /// </summary>
    public List<int> backPackPanelShowIteams = new List<int>();
    /// <summary>
    /// Zero-based page index inside DF.backPackData[packBackTipSelectNum_Market]. The Count - 1 of
    /// that list is the last valid index.
    /// </summary>
    private int packBackPageNum_Market;
    /// <summary>
    /// Index of the backpack tab. The four category toggles map to 0 to 3 through SetIteamState,
    /// and UpdateTipSelect turns on the tipNodes child with this index.
    /// </summary>
    public int packBackTipSelectNum_Market = 0;

    public Button addCount;
    public Button reduceCount;
    public Text countNum;
    public int iteamCount = 0;
    public Transform tipNodes;

    public Button add10;
    public Button reduce10;

    public Toggle iteam;
    public Toggle common;
    public Toggle advanced;
    public Toggle top;

    public Transform maxNumPanel;
    public Text maxPanelInfo;
    public Button okBtn_maxNumPanel;
    public Button quiteBtn_maxNumPanel;

    public Transform SaleGroupTip;
    public Button BreakSaleGroup;
    /// <summary>
    /// True while batch-sale selection mode is active. The buy/sell button then builds a batch
    /// summary instead of a single-item confirmation.
    /// </summary>
    private bool isSaleGroup;

    /// <summary>
    /// Once true, Update sends one chunk of IteamGroupDic per 500 ms tick until the dictionary is
    /// empty. It then clears itself and leaves batch mode.
    /// </summary>
    public bool isStartGroupSale = false;

    /// <summary>
    /// Item id mapped to the quantity still to be sold in the batch. Update lowers the values in
    /// steps of 100 and removes entries once they are fully sent.
    /// </summary>
    public Dictionary<int, int> IteamGroupDic = new Dictionary<int, int>();
    
    public Text time;

    public Transform homePanelRedPotsNode;
    public TextMeshProUGUI homePanelRedPotsText;


    /// <summary>
    /// Interval of the throttled part of Update. Keyboard and clock checks run every frame, while
    /// the countdown, the gem text and batch sending run at most once per 500 ms.
    /// </summary>
    const int timeSpanMs = 500;
    /// <summary>
    /// Next Environment.TickCount value after which the throttled block of Update may run again.
    /// Each run pushes it forward by timeSpanMs.
    /// </summary>
    int nextSendTickCount = Environment.TickCount;
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Asks the main panel to refresh its own markers first, then mirrors the red-dot list here:
    /// the node is shown only when the list has entries, and its label shows the entry count.
    /// </summary>
    public void UpdateHomePanelRedPots() {
        NewMainPanel.instance.UpdateRedPotsNode();
        List<RedPotInfo> tmp = RedPotManger.instance.RedPotInfoList;
        homePanelRedPotsNode.gameObject.SetActive(tmp.Count > 0);
        homePanelRedPotsText.text = tmp.Count.ToString();
    }

    /// <summary>
    /// Enters (true) or leaves (false) batch-sale mode. Both directions empty IteamGroupDic and
    /// untick every slot's select and group toggles, so no earlier picks survive. Inside the mode
    /// the per-item count buttons are disabled and the info panel is reset, because a batch has no
    /// single selected item.
    /// </summary>
    private void SaleGroup(bool tog) {
        IteamGroupDic.Clear();
        isSaleGroup = tog;
        SaleGroupBtn.gameObject.SetActive(!tog);
        for (int i = 0; i < backpackNode_ShowPanel.childCount; i++) {
            SkillbookForMarketBackPack sk = backpackNode_ShowPanel.GetChild(i).GetComponent<SkillbookForMarketBackPack>();
            sk.groupSelect.gameObject.SetActive(tog);
            sk.groupSelect.isOn = false;
            sk.select.isOn = false;
        }
        IntInfoPanel();
        buyOrSaleBtn.gameObject.SetActive(true);
        // In batch mode the main button shows text 887 instead of the usual sell text 120.
        btnName.text = tog ? Singleton<TextDataManger>.Instance.LocalLanguageDesc(887) : Singleton<TextDataManger>.Instance.LocalLanguageDesc(120);
        addCount.interactable = !tog;
        reduceCount.interactable = !tog;
        add10.interactable = !tog;
        reduce10.interactable = !tog;
    }

    /// <summary>
    /// Shows or hides the ±10 buttons. The cap is 10000 / 10^rarity: rarity 2 gives 100, so in buy
    /// mode +10 stays visible up to a count of 89 (89 &lt; 90) and only while the player has more
    /// diamonds than BuyAdd10IteamPrice. In sell mode the backpack must hold more than count + 10.
    /// The -10 button appears only above a count of 10, matching the reduce10 handler, which
    /// refuses to go to zero or below.
    /// </summary>
    private void Check10Btn()
    {
        if (InfoPanelType == 1)
        {
            if (DF.playerData.Diamond > BuyAdd10IteamPrice() 
                && iteamCount < 10000 / Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)) - 10)
            {
                add10.gameObject.SetActive(true);
            }
            else
            {
                add10.gameObject.SetActive(false);
            }
        }
        else
        {
            if (DF.bpItemDataDic[selectIteamID].count > iteamCount + 10
                && iteamCount <= 10000 / Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)) - 10)
            {
                add10.gameObject.SetActive(true);
            }
            else
            {
                add10.gameObject.SetActive(false);
            }
        }
        if(iteamCount > 10)
        {
            reduce10.gameObject.SetActive(true);
        }
        else
        {
            reduce10.gameObject.SetActive(false);
        }        
    }

    /// <summary>
    /// Fetches the server price of one item, then replaces any cached entry with it rather than
    /// adding, so the key can't be duplicated. After that it redraws the info panel, which also
    /// cancels the pending timeout check. A null reply leaves the cache untouched and keeps the
    /// waiting panel and the timeout.
    /// </summary>
    private async void RegistAsync(int selectIteamID)
    {
        TradeData data = await NetManager.Instance.GameService.SinglePrice(selectIteamID);
        if (data != null)
        {
            GameManager.Instance.CloseWaitingPanel();
            //将数据存储到全局共享数据
            if (DF.tradingsDic.ContainsKey(data.ItemId))
            {
                DF.tradingsDic.Remove(data.ItemId);
            }
            DF.tradingsDic.Add(data.ItemId, data);
            this.UpdateIteamInfoPanelAllInfo();
        }
    }
    /// <summary>
    /// Recomputes the price and confirmation text after the count changes, without resetting the
    /// count. UpdateIteamInfoPanelAllInfo does the same work for a newly selected item and restarts
    /// the count at 1.
    /// </summary>
    public void UpdateIteamPriceInfo()
    {
        UpdateButtonIsUseful();
        countNum.text = iteamCount.ToString();
        if (InfoPanelType == 1)
        {
            // Buy total for iteamCount units. When the balance can't cover it, the button is
            // hidden and greyed, an alert sound plays and the price turns red.
            int type = this.IteamsPrice(0);
            price.text = type.ToString();
            if (DF.playerData.Diamond < type)
            {
                buyOrSaleBtn.GetComponent<Image>().sprite = greey;
                buyOrSaleBtn.gameObject.SetActive(false);
                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1f, 1f);
                btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(14);
                price.color = new Color(1f, 0f, 0f);
            }
            else
            {
                buyOrSaleBtn.gameObject.SetActive(true);
                buyOrSaleBtn.GetComponent<Image>().sprite = yellow;
                btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(122);
                price.color = new Color(0f, 1f, 0f);
            }
            // Indexed without a ContainsKey check, so buy mode relies on the item already being
            // cached. If the total is under 110% of CurPrice × count, for example 300 against 1.1
            // × 100 × 3 = 330, the short message is used; otherwise the message adds the price
            // change (CurPrice - TodayPrice) / TodayPrice as a ratio, such as 0.20 for 120 against
            // 100.
            TradeData data = DF.tradingsDic[selectIteamID];
            if (type < 1.1 * data.CurPrice * iteamCount)
            {
                发送信息 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(45) + " \n "
                        + Singleton<TextDataManger>.Instance.LocalLanguageDesc(1) + "《 <color=#325EFFff>" + GameData.GetIteamName(selectIteamID) + "</color> 》  ? \n "
                        + Singleton<TextDataManger>.Instance.LocalLanguageDesc(46) + "  <color=#ffff00ff>" + type + " </color>  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + " ";
            }
            else
            {
                发送信息 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(45) + "  \n "
                            + Singleton<TextDataManger>.Instance.LocalLanguageDesc(1) + "《 <color=#325EFFff>" + GameData.GetIteamName(selectIteamID) + " </color> 》  ? \n "
                            + Singleton<TextDataManger>.Instance.LocalLanguageDesc(47) + " <color=#ffff00ff>  " + ((data.CurPrice - data.TodayPrice) / data.TodayPrice).ToString("F2") + "  </color> "
                            + Singleton<TextDataManger>.Instance.LocalLanguageDesc(48) + " <color=#ffff00ff> " + type + " </color>  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + "） ";
            }
        }
        else if (InfoPanelType == 2)
        {
            // The sell quote keeps 85% of the summed sell price. For example, an IteamsPrice(1) of
            // 200 displays as (int)170.
            float type = (-15f + 100f) / 100;  //15%的折扣
            type = IteamsPrice(1) * type;
            price.text = ((int)type).ToString();
            TradeData data = DF.tradingsDic[selectIteamID];
            // Sales above 80% of CurPrice × count get the short message. Otherwise the change is
            // shown as a percentage with two decimals, for example 20.00 for 120 against 100.
            if (type > 0.8 * data.CurPrice * iteamCount)
            {
                发送信息 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(45) + " \n "
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(49) + " 《 <color=#325EFFff>" + GameData.GetIteamName(selectIteamID) + "</color> 》  ?  "
                   + Singleton<TextDataManger>.Instance.LocalLanguageDesc(50) + " " + ((int)type) + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + " ";
            }
            else
            {
                发送信息 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(45) + " \n "
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(49) + " 《 <color=#325EFFff>" + GameData.GetIteamName(selectIteamID) + "</color> 》  ?  "
                   + Singleton<TextDataManger>.Instance.LocalLanguageDesc(51) + " <color=#ffff00ff>  " + (100f * (data.CurPrice - data.TodayPrice) / data.TodayPrice).ToString("F2") + " </color> "
                   + Singleton<TextDataManger>.Instance.LocalLanguageDesc(52) + " <color=#ffff00ff> " + ((int)type) + " </color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + ")  ";
            }
        }
    }
    /// <summary>
    /// Full redraw of the info panel for the current selection. It cancels the pending timeout
    /// check, resets the count to 1, picks the button colour and label for the mode, and builds
    /// 发送信息. With no mode selected it only hides the count node.
    /// </summary>
    public void UpdateIteamInfoPanelAllInfo()
    {
        CancelInvoke("DealWithLongTimeNoTradeList");
        UpdateButtonIsUseful();
        NumNode.gameObject.SetActive(true);
        buyOrSaleBtn.gameObject.SetActive(true);
        maxPanelInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(853) + " ?";
        ownCoin.text = Utils.将数字转化kmb进(DF.playerData.Diamond);
        price.color = new Color(0, 1, 0);
        iteamCount = 1;

        countNum.text = iteamCount.ToString();
        if (InfoPanelType == 1)
        {
            int type = this.IteamsPrice(0);
            // Totals above 999999 are shown in millions. Integer division truncates, so 2500000
            // displays as "2.00" followed by text 22.
            if (type > 999999)
            {
                price.text = ((int)(type / 1000000)).ToString("F2") + Singleton<TextDataManger>.Instance.LocalLanguageDesc(22);
            }
            else
            {
                price.text = type.ToString();
            }
            infoPanelPriceTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(121);
            buyOrSaleBtn.GetComponent<Image>().sprite = yellow;
            btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(122);
            if (DF.playerData.Diamond < type)
            {
                buyOrSaleBtn.GetComponent<Image>().sprite = greey;
                buyOrSaleBtn.gameObject.SetActive(false);
                btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(14);
                price.color = new Color(1, 0, 0);
            }
            // As in the buy branch of UpdateIteamPriceInfo, buy mode reads the cache directly.
            // Only the sell branch below checks for a missing entry.
            TradeData data = DF.tradingsDic[selectIteamID];
            if (type < 1.1 * data.CurPrice * iteamCount)
            {
                发送信息 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(45) + "  \n"
                + Singleton<TextDataManger>.Instance.LocalLanguageDesc(1) + "《  <color=#325EFFff>" + GameData.GetIteamName(selectIteamID) + "</color> 》  ? \n "
                + Singleton<TextDataManger>.Instance.LocalLanguageDesc(46) + "  <color=#ffff00ff>" + type + " </color>  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + " ";
            }
            else
            {
                发送信息 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(45) + " \n "
                       + Singleton<TextDataManger>.Instance.LocalLanguageDesc(1) + "《  <color=#325EFFff>" + GameData.GetIteamName(selectIteamID) + " </color> 》  ? \n "
                       + Singleton<TextDataManger>.Instance.LocalLanguageDesc(47) + " <color=#ffff00ff>  " + ((data.CurPrice - data.TodayPrice) / data.TodayPrice).ToString("F2") + "  </color> "
                       + Singleton<TextDataManger>.Instance.LocalLanguageDesc(48) + " <color=#ffff00ff> " + type + " </color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + "） ";
            }
        }
        else if (InfoPanelType == 2)
        {
            //销售价格扣除15%
            float type = (-15f + 100f) / 100;

            type = IteamsPrice(1) * type;
            price.text = ((int)type).ToString();
            infoPanelPriceTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(119);
            buyOrSaleBtn.GetComponent<Image>().sprite = blue;
            btnName.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(120);
            // The sell path checks the cache first. On a miss it starts RegistAsync, which calls
            // this method again once the price arrives, so the sell message is filled in on that
            // second pass.
            if (DF.tradingsDic.ContainsKey(selectIteamID))
            {
                TradeData data = DF.tradingsDic[selectIteamID];
                if (type > 0.8 * data.CurPrice * iteamCount)
                {
                    发送信息 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(45) + " \n "
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(49) + " 《 <color=#325EFFff>" + GameData.GetIteamName(selectIteamID) + "</color> 》  ?  "
                       + Singleton<TextDataManger>.Instance.LocalLanguageDesc(50) + " " + ((int)type) + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + " ";
                }
                else
                {
                    发送信息 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(45) + " \n "
                       + Singleton<TextDataManger>.Instance.LocalLanguageDesc(49) + " 《 <color=#325EFFff>" + GameData.GetIteamName(selectIteamID) + "</color> 》  ?   "
                       + Singleton<TextDataManger>.Instance.LocalLanguageDesc(51) + " <color=#ffff00ff>  " + ((int)(100 * (data.CurPrice - data.TodayPrice) / data.TodayPrice)).ToString() + " </color> "
                       + Singleton<TextDataManger>.Instance.LocalLanguageDesc(52) + " <color=#ffff00ff> " + ((int)type) + " </color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21) + ")  ";
                }
            }
            else
            {
                RegistAsync(selectIteamID);
            }
        }
        else
        {
            NumNode.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resets the selection state to nothing selected (type, item, file and count all 0) and hides
    /// the count controls. Many paths call it before refilling a grid so that a stale selection
    /// can't be bought or sold.
    /// </summary>
    public void IntInfoPanel()
    {
        infoNode_Info.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(123);
        InfoPanelType = 0;
        selectIteamID = 0;
        fileID = 0;
        iteamCount = 0;
        countNum.text = iteamCount.ToString();
        price.text = "0";
        maxNumPanel.gameObject.SetActive(false);
        ownCoin.text = Utils.将数字转化kmb进(DF.playerData.Diamond);
        add10.gameObject.SetActive(false);
        reduce10.gameObject.SetActive(false);
        NumNode.gameObject.SetActive(false);
    }

    /// <summary>
    /// Wires every button and toggle once, then initialises the panel through IntMarketPanel and
    /// the red-dot badge. The listeners all work on the shared selection fields, so they depend on
    /// IntInfoPanel and UpdateButtonIsUseful to keep those fields consistent.
    /// </summary>
    void Start()
    {
        quiteBtn.onClick.AddListener(delegate
        {
            UIManager.Instance.CloseUI(EnumUIType.MarketPanel);
            ChatPanel.Instance.HideInterChatPanel();

        });
        backHomeBtn.onClick.AddListener(delegate
        {
            UIManager.Instance.CloseUIAll();
        });
        sale.onValueChanged.AddListener(delegate (bool value)
        {
            saleNode.gameObject.SetActive(value);
        });
        bug.onValueChanged.AddListener(delegate (bool value)
        {
            buyNode.gameObject.SetActive(value);
        });
        // The single-item path needs a non-zero count, an item and a mode, and the item must not
        // be blacklisted. The MarketSendInfo passed to the message box carries exactly those three
        // values. A blacklisted item shows HUD text 114 instead.
        buyOrSaleBtn.onClick.AddListener(delegate
        {
            if (!isSaleGroup)
            {
                if (iteamCount != 0 && selectIteamID != 0 && InfoPanelType != 0 && !DF.BlackIteamList.Contains(selectIteamID))
                {
                    GameManager.Instance.OpenMessageBox(发送信息, 80, 1, "交易行", new MarketSendInfo()
                    {
                        iteamID = selectIteamID,
                        type = InfoPanelType,
                        count = iteamCount
                    });
                }
                else if (DF.BlackIteamList.Contains(selectIteamID))
                {
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(114));
                }
            }
            else
            {
                // Builds the batch summary from IteamGroupDic. The loop stops at the first entry
                // with an empty name or a zero count, so entries after it don't appear in the
                // text.
                if (IteamGroupDic.Count > 0)
                {
                    string str = Singleton<TextDataManger>.Instance.LocalLanguageDesc(852) + " : " + "\n";
                    foreach (var item in IteamGroupDic)
                    {
                        if (GameData.GetIteamName(item.Key) == string.Empty)
                        {
                            break;
                        }
                        if (item.Value == 0)
                        {
                            break;
                        }
                        str += "<< " + GameData.GetIteamName(item.Key) + " >> "
                     + item.Value + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(248) + " " + "\n";
                    }
                    GameManager.Instance.OpenMessageBox(str, 80, 1, "批量出售", null);
                }
            }

        });
        SaleGroupBtn.onClick.AddListener(delegate
        {
            SaleGroup(true);
        });
        // Stops a running batch sale mid-way. The remaining quantities in IteamGroupDic are not
        // sent, and the backpack grid is redrawn from refreshed data.
        BreakSaleGroup.onClick.AddListener(delegate
        {
            isStartGroupSale = false;
            SaleGroupTip.gameObject.SetActive(false);
            LORRADEX.LORRADEXTools.DisposeBackPackInfo();
            UpdateBackPackPageInfo();
        });

        // In sell mode, +1 opens the max-quantity prompt while the backpack still holds more than
        // the new count, offering to jump straight to the maximum.
        addCount.onClick.AddListener(delegate
        {
            if (InfoPanelType != 0)
            {
                iteamCount++;
                countNum.text = iteamCount.ToString();
            }

            UpdateIteamPriceInfo();

            if (InfoPanelType == 2)
            {
                if (DF.bpItemDataDic[selectIteamID].count > iteamCount)
                {
                    maxNumPanel.gameObject.SetActive(true);
                }
            }
            Check10Btn();
        });
        // The count never goes below 0. The max prompt is closed because lowering the count
        // cancels any pending jump to the maximum.
        reduceCount.onClick.AddListener(delegate
        {
            if (InfoPanelType != 0)
            {
                if (iteamCount > 0)
                {
                    iteamCount--;
                    countNum.text = iteamCount.ToString();
                }
            }
            UpdateIteamPriceInfo();
            maxNumPanel.gameObject.SetActive(false);
            Check10Btn();
        });
        quiteBtn_maxNumPanel.onClick.AddListener(delegate
        {
            maxNumPanel.gameObject.SetActive(false);
        });
        // Buy mode adds 10 without checking here, because Check10Btn only shows the button when
        // the diamonds and the rarity cap allow it. Sell mode checks the backpack again and only
        // adds when more than count + 10 is owned.
        add10.onClick.AddListener(delegate
        {
            if (InfoPanelType == 1)
            {
                iteamCount += 10;
                countNum.text = iteamCount.ToString();
                UpdateIteamPriceInfo();
            }
            else
            {
                if (DF.bpItemDataDic[selectIteamID].count > iteamCount + 10)
                {
                    iteamCount += 10;
                    countNum.text = iteamCount.ToString();
                }
                UpdateIteamPriceInfo();
                if (InfoPanelType == 2)
                {
                    if (DF.bpItemDataDic[selectIteamID].count > iteamCount)
                    {
                        maxNumPanel.gameObject.SetActive(true);
                    }
                }
            }
            Check10Btn();
        });
        reduce10.onClick.AddListener(delegate
        {
            if (InfoPanelType != 0)
            {
                if (iteamCount > 10)
                {
                    iteamCount -= 10;
                    countNum.text = iteamCount.ToString();
                }
            }
            UpdateIteamPriceInfo();
            Check10Btn();
            maxNumPanel.gameObject.SetActive(false);
        });
        // Sets the count to whichever is smaller, the owned amount or the rarity cap 10000 /
        // 10^rarity. For example, owning 250 at rarity 1 (cap 1000) gives 250, while owning 5000
        // gives 1000.
        okBtn_maxNumPanel.onClick.AddListener(delegate
        {
            if (DF.bpItemDataDic[selectIteamID].count <= 10000 / (int)Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)))
            {
                iteamCount = DF.bpItemDataDic[selectIteamID].count;
            }
            else
            {
                iteamCount = 10000 / (int)Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID));
            }

            countNum.text = iteamCount.ToString();

            maxNumPanel.gameObject.SetActive(false);
            add10.gameObject.SetActive(false);
            UpdateButtonIsUseful();
            UpdateIteamPriceInfo();
        });
        // A 0.2 s named timer throttles paging: a second click while it runs shows HUD text 376
        // and is ignored. A successful page change leaves batch mode, clears both selections,
        // fetches the new page and switches the category tab to match the page range.
        nextPage_market.onClick.AddListener(delegate
        {
            if (TimerManager.Instance.GetTimerLeft("nextPage_market") <= 0)
            {
                TimerManager.Instance.AddTimer("nextPage_market", 0.2f, () => { });
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376)); ;
                return;
            }
            DF.marketPanelIteamPage++;
            Debug.LogWarning(DF.marketPanelIteamPage);
            SaleGroup(false);
            PageBtnUpdate();
            this.GetNetTradeList();
            UpdateButtonIsUseful();

            CheckJYHTipSelect();
        }
          );
        backPage_market.onClick.AddListener(delegate
        {
            if (TimerManager.Instance.GetTimerLeft("backPage_market") <= 0)
            {
                TimerManager.Instance.AddTimer("backPage_market", 0.2f, () => { });
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376)); ;
                return;
            }
            DF.marketPanelIteamPage--;
            SaleGroup(false);
            PageBtnUpdate();
            this.GetNetTradeList();
            UpdateButtonIsUseful();
            CheckJYHTipSelect();
        });
        // Moves forward only while a later page exists in the current backpack tab. The page list
        // is DF.backPackData[tab], so the last index is Count - 1.
        nextPage_backpack.onClick.AddListener(delegate
        {
            if (DF.backPackData[packBackTipSelectNum_Market].Count - 1 > packBackPageNum_Market)
            {
                packBackPageNum_Market++;
                SaleGroup(false);
                PageBtnUpdate();
                this.UpdateBackPackPageInfo();
            }
        });
        backPage_backpack.onClick.AddListener(delegate
        {
            if (packBackPageNum_Market > 0)
            {
                packBackPageNum_Market--;
                SaleGroup(false);
                PageBtnUpdate();
                this.UpdateBackPackPageInfo();
            }
        });
        // Each category has a backpack toggle and a trading toggle (the _jyh one) linked to each
        // other. The page ranges are items 1-2, common 3-7, advanced 8-13 and top from 14. A tab
        // switch jumps to the first page of its range only when the current market page lies
        // outside that range.
        iteam.onValueChanged.AddListener(delegate (bool value)
        {
            SetIteamState(value, iteam, iteam_jyh, 0, 1, DF.marketPanelIteamPage >= 3);
        });

        iteam_jyh.onValueChanged.AddListener(delegate (bool value)
        {
            SetIteamState(value, iteam_jyh, iteam, 0, 1, DF.marketPanelIteamPage >= 3);

        });

        common.onValueChanged.AddListener(delegate (bool value)
        {
            SetIteamState(value, common, common_jyh, 1, 3, DF.marketPanelIteamPage >= 8 || DF.marketPanelIteamPage < 3);
        });

        common_jyh.onValueChanged.AddListener(delegate (bool value)
        {
            SetIteamState(value, common_jyh, common, 1, 3, DF.marketPanelIteamPage >= 8 || DF.marketPanelIteamPage < 3);
        });

        advanced.onValueChanged.AddListener(delegate (bool value)
        {
            SetIteamState(value, advanced, advanced_jyh, 2, 8, DF.marketPanelIteamPage >= 14 || DF.marketPanelIteamPage < 8);

        });

        advanced_jyh.onValueChanged.AddListener(delegate (bool value)
        {
            SetIteamState(value, advanced_jyh, advanced, 2, 8, DF.marketPanelIteamPage >= 14 || DF.marketPanelIteamPage < 8);
        });

        top.onValueChanged.AddListener(delegate (bool value)
        {
            SetIteamState(value, top, top_jyh, 3, 14, DF.marketPanelIteamPage < 14);
        });

        top_jyh.onValueChanged.AddListener(delegate (bool value)
        {
            SetIteamState(value, top_jyh, top, 3, 14, DF.marketPanelIteamPage < 14);
        });

        // Manual market refresh, throttled by its own 0.5 s timer. It leaves batch mode first so
        // that stale batch selections don't refer to the reloaded grid.
        updateBtn.onClick.AddListener(delegate
        {
            if (TimerManager.Instance.GetTimerLeft("UpdateBtn") <= 0)
            {
                TimerManager.Instance.AddTimer("UpdateBtn", 0.5f, () => { });
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
                return;
            }
            SaleGroup(false);
            GetNetTradeList();
        });
        addGemBtn.onClick.AddListener(delegate
        {
            UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
        });
        IntMarketPanel();
        UpdateHomePanelRedPots();
    }

    /// <summary>
    /// Turns on the trading tab whose page range holds the current market page, for example page 9
    /// selects advanced_jyh. Its listener then also selects the linked backpack tab. A tab that is
    /// already on is left alone, so nothing is refetched.
    /// </summary>
    void CheckJYHTipSelect()
    {
        if (DF.marketPanelIteamPage < 3 && !iteam_jyh.isOn)
        {
            iteam_jyh.isOn = true;
            return;
        }

        if (DF.marketPanelIteamPage >= 3 && DF.marketPanelIteamPage < 8 && !common_jyh.isOn)
        {
            common_jyh.isOn = true;
            return;
        }

        if (DF.marketPanelIteamPage >= 8 && DF.marketPanelIteamPage < 14 && !advanced_jyh.isOn)
        {
            advanced_jyh.isOn = true;
            return;
        }

        if (DF.marketPanelIteamPage >= 14 && !top_jyh.isOn)
        {
            top_jyh.isOn = true;
            return;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The arrow keys repeat the paging-button logic and share the same named timers. They act
        // only when DF reports that a page exists in that direction, and unlike the buttons they
        // don't call CheckJYHTipSelect.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (DF.isHasBackPage_market)
            {
                if (TimerManager.Instance.GetTimerLeft("backPage_market") <= 0)
                {
                    TimerManager.Instance.AddTimer("backPage_market", 0.2f, () => { });
                }
                else
                {
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376)); ;
                    return;
                }
                DF.marketPanelIteamPage--;
                SaleGroup(false);
                PageBtnUpdate();
                this.GetNetTradeList();
                UpdateButtonIsUseful();
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (DF.isHasNextPage_market)
            {
                if (TimerManager.Instance.GetTimerLeft("nextPage_market") <= 0)
                {
                    TimerManager.Instance.AddTimer("nextPage_market", 0.2f, () => { });
                }
                else
                {
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376)); ;
                    return;
                }
                DF.marketPanelIteamPage++;
                SaleGroup(false);
                PageBtnUpdate();
                this.GetNetTradeList();
                UpdateButtonIsUseful();
            }
        }

        // Number keys 1 to 4 turn on both toggles of a category, giving the same result as
        // clicking either one.
        if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
        {
            iteam.isOn = true;
            iteam_jyh.isOn = true;
        }
        if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2))
        {
            common.isOn = true;
            common_jyh.isOn = true;
        }
        if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3))
        {
            advanced.isOn = true;
            advanced_jyh.isOn = true;
        }
        if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4))
        {
            top.isOn = true;
            top_jyh.isOn = true;
        }


        // Reloads the market page when the local clock reads exactly 10:00:00 or 20:00:00. This
        // check sits above the 500 ms throttle, so it runs on every frame within that second.
        if((DateTime.Now.Hour == 10 && DateTime.Now.Minute == 0 && DateTime.Now.Second == 0) 
            || (DateTime.Now.Hour == 20 && DateTime.Now.Minute == 0 && DateTime.Now.Second == 0))
        {
            GetNetTradeList();
            Debug.Log("交易行更新 ~~~~~~~");
        }

        // Everything below runs at most once per timeSpanMs, because of the early return until the
        // tick count passes nextSendTickCount.
        if (Environment.TickCount <= nextSendTickCount)
            return;

        gemNumText.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.Diamond);

        // Countdown text from the absolute parts of a negative span. For example, 08:30:15 shows
        // 1:29:45 until 10:00, and 15:00:00 shows 4:59:0 until 19:59. After 19:59 the span is
        // positive, so the text shows the time elapsed since then. The fields are not zero-padded.
        if (DateTime.Now.TimeOfDay < DateTime.Parse("10:00").TimeOfDay)
        {
            TimeSpan span = DateTime.Now.Subtract(DateTime.Parse("10:00"));
            time.text = string.Format("交易行价格刷新倒计时 {0}:{1}:{2}", Mathf.Abs(span.Hours), Mathf.Abs(span.Minutes), Mathf.Abs(span.Seconds));
        }
        else
        {
            TimeSpan span = DateTime.Now.Subtract(DateTime.Parse("19:59"));
            time.text = string.Format("交易行价格刷新倒计时 {0}:{1}:{2}", Mathf.Abs(span.Hours), Mathf.Abs(span.Minutes), Mathf.Abs(span.Seconds));
        }

        // Sends one batch step per tick, taking the first dictionary entry each time. An entry of
        // 250 goes out as 100, 100 and 50 on three ticks. The entry is removed once its remainder
        // is 100 or less. The break after each change is needed because a Dictionary may not be
        // modified while a foreach is still enumerating it.
        if (isStartGroupSale)
        {
            if(IteamGroupDic.Count > 0)
            {
                foreach (var item in IteamGroupDic)
                {
                    Debug.Log(" ~~~~~~~~~~   [ " + item.Key + "  ]      ~~~");
                    // An entry whose key is 0 or whose name comes back as the placeholder text is
                    // removed without a trade, taking up one tick.
                    if (GameData.GetIteamName(item.Key) == "无" || item.Key == 0)
                    {
                        Debug.Log(" item.Key == 0---移掉 " + item.Key);
                        IteamGroupDic.Remove(item.Key);
                        break;
                    }
                    if (item.Value <= 100)
                    {
                        GameManager.Instance.SendTrade(item.Key, 2, item.Value);
                        IteamGroupDic.Remove(item.Key);
                    }
                    else
                    {
                        GameManager.Instance.SendTrade(item.Key, 2, 100);
                        IteamGroupDic[item.Key] -= 100;
                    }
                    Debug.Log(" IteamGroupDic +++ 移掉 " + item.Key);
                    break;
                }
            }
            else
            {
                Debug.Log("关闭页面");
                isStartGroupSale = false;
                SaleGroupTip.gameObject.SetActive(false);
                LORRADEX.LORRADEXTools.DisposeBackPackInfo();
                SaleGroup(false);
                UpdateBackPackPageInfo();
            }
        }
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }
    /// <summary>
    /// Unticks every slot in both grids and resets the info panel, so nothing stays selected across
    /// a page change.
    /// </summary>
    void PageBtnUpdate()
    {
        for (int i = 0; i < markertNode_ShowPanel.childCount; i++)
        {
            markertNode_ShowPanel.GetChild(i).GetComponent<Toggle>().isOn = false;
        }

        for (int i = 0; i < backpackNode_ShowPanel.childCount; i++)
        {
            backpackNode_ShowPanel.GetChild(i).GetComponent<SkillbookForMarketBackPack>().select.isOn = false;
        }

        IntInfoPanel();
    }
    /// <summary>
    /// Switches the backpack to tab `code`, back at page 0 with the count reset, then redraws.
    /// </summary>
    void BackPackTipUpdate(int code)
    {
        packBackTipSelectNum_Market = code;
        packBackPageNum_Market = 0;
        iteamCount = 0;
        countNum.text = iteamCount.ToString();
        this.UpdateBackPackPageInfo();
    }
    /// <summary>
    /// Redraws the backpack grid from the current tab and page. All slots are hidden and unticked
    /// first. An empty page shows warnText and stops. Otherwise item i is drawn in child i, so the
    /// page must not hold more items than there are children, and items with bangd != 0 are drawn
    /// but left hidden.
    /// </summary>
    public void UpdateBackPackPageInfo()
    {
        backPackPanelShowIteams.Clear();
        UpdateButtonIsUseful();
        for (int i = 0; i < backpackNode_ShowPanel.childCount; i++)
        {
            backpackNode_ShowPanel.GetChild(i).gameObject.SetActive(false);
            backpackNode_ShowPanel.GetChild(i).GetComponent<SkillbookForMarketBackPack>().select.isOn = false;
            IntInfoPanel();
        }
        if (DF.backPackData[packBackTipSelectNum_Market][packBackPageNum_Market].iteams.Count == 0)
        {
            warnText.gameObject.SetActive(true);
            return;
        }
        else
        {
            warnText.gameObject.SetActive(false);
        }

        for (int i = 0; i < DF.backPackData[packBackTipSelectNum_Market][packBackPageNum_Market].iteams.Count; i++)
        {
            Transform tranform = backpackNode_ShowPanel.GetChild(i);
            IteamInfo info = DF.backPackData[packBackTipSelectNum_Market][packBackPageNum_Market].iteams[i];
            backPackPanelShowIteams.Add(info.id);
            tranform.GetComponent<SkillbookForMarketBackPack>().UpdateSkillInfo(info);
            tranform.gameObject.SetActive(info.bangd == 0);
        }

    }

    public void CloseIteamSelect()
    {
        for (int i = 0; i < backpackNode_ShowPanel.childCount; i++)
        {
            backpackNode_ShowPanel.GetChild(i).GetComponent<SkillbookForMarketBackPack>().select.isOn = false;
        }

        for (int i = 0; i < markertNode_ShowPanel.childCount; i++)
        {
            markertNode_ShowPanel.GetChild(i).GetComponent<Toggle>().isOn = false;
        }
    }
    /// <summary>
    /// Turns on the tipNodes child whose index equals the current backpack tab, and turns off all
    /// the others.
    /// </summary>
    public void UpdateTipSelect()
    {
        for (int i = 0; i < tipNodes.childCount; i++)
        {
            tipNodes.GetChild(i).GetComponent<Toggle>().isOn = packBackTipSelectNum_Market == i;
        }
    }
    /// <summary>
    /// First-open setup: market page 1, backpack page 0, and the backpack tab set to the first tab
    /// whose first page has items. If every tab is empty, the earlier tab index is kept. It then
    /// resets the info panel, fills the backpack and fetches market page 1.
    /// </summary>
    public void IntMarketPanel()
    {
        DF.marketPanelIteamPage = 1;
        packBackPageNum_Market = 0;
        for (int i = 0; i < DF.backPackData.Length; i++)
        {
            if (DF.backPackData[i][0].iteams.Count > 0)
            {
                packBackTipSelectNum_Market = i;
                UpdateTipSelect();
                break;
            }
        }
        IntInfoPanel();
        this.UpdateBackPackPageInfo();
        this.GetNetTradeList();
    }

    public void CheckNetData()
    {
        if (DF.pageMarketIteamInfo.Count > 0)
        {
            GameManager.Instance.CloseWaitingPanel();
        }
    }
    /// <summary>
    /// Fetches the current market page, clamping it to at least 1. With rows and the panel open, it
    /// updates the price cache, marks a next page as available and shows the next button only when
    /// 7 or more rows came back, so a shorter page counts as the last one. An empty array turns
    /// paging off. A null reply, or rows arriving after the panel has closed, falls into the last
    /// branch, which shows an empty grid.
    /// </summary>
    public async void GetNetTradeList()
    {
        if (DF.marketPanelIteamPage <= 0)
        {
            DF.marketPanelIteamPage = 1;
        }
        TradeData[] ds = await NetManager.Instance.TradingBank(DF.marketPanelIteamPage);
        Debug.LogWarning("DF.marketPanelIteamPage  : " + DF.marketPanelIteamPage);
        if (ds != null && ds.Length > 0 && UIManager.Instance.IsOpen(EnumUIType.MarketPanel))
        {
            GameManager.Instance.CloseWaitingPanel();
            if (ds.Length > 0)
            {
                if (ds[0] != null)
                {
                    LORRADEX.LORRADEXTools.ChangeTradingsDicData(ChangeIntList(ds));

                    DF.isHasNextPage_market = true;
                    nextPage_market.enabled = true;
                    nextPage_market.gameObject.SetActive(ds.Length >= 7);
                    UpdateMarketPageInfo(LORRADEX.LORRADEXTools.ChangTradListToIteamMarketInfoList(ChangeIntList(ds)));
                }
            }
        }
        else if (ds != null && ds.Length == 0)
        {
            DF.isHasNextPage_market = false;
            nextPage_market.gameObject.SetActive(false);
            backPage_market.gameObject.SetActive(false);
            UpdateButtonIsUseful();
        }
        else
        {
            GameManager.Instance.CloseWaitingPanel();

            nextPage_market.gameObject.SetActive(false);
            backPage_market.gameObject.SetActive(false);

            UpdateMarketPageInfo(LORRADEX.LORRADEXTools.ChangTradListToIteamMarketInfoList(new List<TradeData>()));
        }

    }
    
    /// <summary>
    /// Copies the array into a new list. GetNetTradeList calls it twice, so the price cache and the
    /// display conversion each get their own list.
    /// </summary>
    public List<TradeData> ChangeIntList(TradeData[] list)
    {
        List<TradeData> ls = new List<TradeData>();
        foreach (var item in list)
        {
            ls.Add(item);
        }
        return ls;
    }
    /// <summary>
    /// Timeout check scheduled by IteamsPrice 5 s after a price request. It does something only
    /// while DF.isHasTradeListData is false: it closes the waiting panel and opens a message box of
    /// type "重新加载游戏场景". A successful RegistAsync reply cancels it first.
    /// </summary>
    public void DealWithLongTimeNoTradeList()
    {
        if (!DF.isHasTradeListData)
        {
            Debug.Log(" DealWithLongTimeNoTradeList ");
            GameManager.Instance.CloseWaitingPanel();
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(9), 80, 1, "重新加载游戏场景", null);
        }
    }
    /// <summary>
    /// Redraws the market grid. The back button is hidden on page 1. Every slot is cleared and the
    /// selection reset, then entry i is drawn in child i. Entries beyond the number of children are
    /// dropped, so marketPanelShowIteams never holds more ids than there are slots.
    /// </summary>
    public void UpdateMarketPageInfo(List<MarketIteamInfo> data)
    {
        marketPanelShowIteams.Clear();
        if (DF.marketPanelIteamPage == 1)
        {
            backPage_market.gameObject.SetActive(false);
        }
        else
        {
            nextPage_market.enabled = true;
            backPage_market.gameObject.SetActive(true);
        }

        UpdateButtonIsUseful();

        for (int i = 0; i < markertNode_ShowPanel.childCount; i++)
        {
            markertNode_ShowPanel.GetChild(i).gameObject.SetActive(false);
            markertNode_ShowPanel.GetChild(i).GetComponent<Toggle>().isOn = false;
        }
        IntInfoPanel();
        if (data.Count == 0)
        {
            return;
        }

        if (data.Count <= markertNode_ShowPanel.childCount)
        {
            for (int i = 0; i < data.Count; i++)
            {
                Transform tranform = markertNode_ShowPanel.GetChild(i);
                MarketIteamInfo info = data[i];
                marketPanelShowIteams.Add(info.id);
                tranform.gameObject.SetActive(true);
                tranform.GetComponent<MarketIteam>().UpdateMarketIteamInfo(info);
            }
        }
        else {
            for (int i = 0; i < markertNode_ShowPanel.childCount; i++)
            {
                Transform tranform = markertNode_ShowPanel.GetChild(i);
                MarketIteamInfo info = data[i];
                marketPanelShowIteams.Add(info.id);
                tranform.gameObject.SetActive(true);
                tranform.GetComponent<MarketIteam>().UpdateMarketIteamInfo(info);
            }
        }
    }
    /// <summary>
    /// Repaints the today/current prices of every market slot showing iteamID, using the cached
    /// TradeData. Items missing from the cache are skipped.
    /// </summary>
    public void UpdateMarketIteamPrice(int iteamID)
    {
        for (int j = 0; j < marketPanelShowIteams.Count; j++)
        {
            if (marketPanelShowIteams[j] == iteamID)
            {
                if (DF.tradingsDic.ContainsKey(iteamID))
                {
                    markertNode_ShowPanel.GetChild(j).GetComponent<MarketIteam>().UpdatePrice(DF.tradingsDic[iteamID].TodayPrice, DF.tradingsDic[iteamID].CurPrice);
                }
            }
        }
    }
    /// <summary>
    /// Central sync of button state from the selection fields. In buy mode +1 is enabled while the
    /// balance exceeds the current total and the count is below 10000 / 10^rarity. In sell mode it
    /// also needs the backpack entry and stock above the count. It also sets the market and
    /// backpack paging buttons from the DF flags and the tab's page count, and shows the count
    /// controls only in modes 1 and 2.
    /// </summary>
    public void UpdateButtonIsUseful()
    {

        if (InfoPanelType == 1)
        {
            // IteamsPrice here may start a price request and the 5 s timeout when the item isn't
            // cached yet. In that case it returns 0, which leaves +1 enabled.
            if (DF.playerData.Diamond > this.IteamsPrice(0) && iteamCount < 10000 / Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)))
            {
                addCount.interactable = true;
            }
            else
            {
                addCount.interactable = false;
            }
        }
        else if (InfoPanelType == 2)
        {
            if (DF.bpItemDataDic.ContainsKey(selectIteamID))
            {
                if (DF.bpItemDataDic[selectIteamID].count > iteamCount && iteamCount < 10000 / Mathf.Pow(10, GameData.GetIteamRarity(selectIteamID)))
                {
                    addCount.interactable = true;
                }
                else
                {
                    addCount.interactable = false;
                }
            }
            else
            {
                addCount.interactable = false;
            }
        }
        else
        {
            addCount.interactable = false;
            reduceCount.interactable = false;
        }

        if (iteamCount == 0)
        {
            reduceCount.interactable = false;
        }
        else
        {
            reduceCount.interactable = true;
        }

        if (!DF.isHasNextPage_market)
        {
            nextPage_market.enabled = false;
            nextPage_market.gameObject.SetActive(false);
        }
        else
        {
            nextPage_market.enabled = true;
        }

        if (!DF.isHasBackPage_market)
        {
            backPage_market.enabled = false;
            backPage_market.gameObject.SetActive(false);
        }
        else
        {
            backPage_market.enabled = true;
        }

        if (DF.backPackData[packBackTipSelectNum_Market].Count - 1 <= packBackPageNum_Market)
        {
            nextPage_backpack.gameObject.SetActive(false);
        }
        else
        {
            nextPage_backpack.gameObject.SetActive(true);
        }

        if (packBackPageNum_Market == 0)
        {
            backPage_backpack.gameObject.SetActive(false);
        }
        else
        {
            backPage_backpack.gameObject.SetActive(true);
        }

        if (InfoPanelType == 2 || InfoPanelType == 1)
        {
            NumNode.gameObject.SetActive(true);
            buyOrSaleBtn.gameObject.SetActive(true);
            addCount.gameObject.SetActive(true);
            reduceCount.gameObject.SetActive(true);
        }
        else
        {
            buyOrSaleBtn.gameObject.SetActive(false);
            addCount.gameObject.SetActive(false);
            reduceCount.gameObject.SetActive(false);
            NumNode.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 购买物品多少个 挂售多少金币
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int IteamsPrice(int type)
    {
        // Sums the price unit by unit. Each unit adds GetTradingPrice(today, now)[type], where
        // index 0 is the buy price and 1 the sell price, and `now` then moves on through
        // GetNewPrice, so larger counts follow the changing price. A count of 1 skips that step,
        // and a count of 0 returns 0.
        int type1 = 0;
        if (DF.tradingsDic.ContainsKey(selectIteamID))
        {
            float now = DF.tradingsDic[selectIteamID].CurPrice;
            float tody = DF.tradingsDic[selectIteamID].TodayPrice;
            for (int i = 0; i < iteamCount; i++)
            {
                type1 += LORRADEX.LORRADEXTools.GetTradingPrice(tody, now)[type];
                if (iteamCount != 1)
                {
                    now = LORRADEX.LORRADEXTools.GetNewPrice(now, type);
                }
            }
        }
        else
        {
            // On a cache miss it returns 0 after starting RegistAsync and restarting the 5 s
            // timeout check.
            CancelInvoke("DealWithLongTimeNoTradeList");
            RegistAsync(selectIteamID);
            Invoke("DealWithLongTimeNoTradeList", 5f);
        }
        return type1;
    }

    /// <summary>
    /// 购买物品多少个 挂售多少金币
    /// </summary>
    /// <returns></returns>
    public int BuyAdd10IteamPrice()
    {
        // Buy total for iteamCount + 10 units, used by Check10Btn to decide whether +10 is
        // affordable. A cache miss starts RegistAsync without scheduling the timeout and returns
        // 0.
        int type1 = 0;
        int count = iteamCount + 10;
        if (DF.tradingsDic.ContainsKey(selectIteamID))
        {
            float now = DF.tradingsDic[selectIteamID].CurPrice;
            float tody = DF.tradingsDic[selectIteamID].TodayPrice;
            for (int i = 0; i < count; i++)
            {
                type1 += LORRADEX.LORRADEXTools.GetTradingPrice(tody, now)[0];
                if (count != 1)
                {
                    now = LORRADEX.LORRADEXTools.GetNewPrice(now, 0);
                }
            }
        }
        else
        {
            RegistAsync(selectIteamID);
        }

        return type1;
    }
    /// <summary>
    /// 购买物品多少个 挂售多少金币
    /// </summary>
    /// <returns></returns>
    public int BuyReduce10IteamPrice()
    {
        // Buy total for iteamCount - 10 units, walked the same way as IteamsPrice. It returns 0
        // when the count is 10 or less.
        int type1 = 0;
        if (DF.tradingsDic.ContainsKey(selectIteamID))
        {
            float now = DF.tradingsDic[selectIteamID].CurPrice;
            float tody = DF.tradingsDic[selectIteamID].TodayPrice;
            if (iteamCount > 10)
            {
                for (int i = 0; i < iteamCount - 10; i++)
                {
                    type1 += LORRADEX.LORRADEXTools.GetTradingPrice(tody, now)[0];
                    if (iteamCount != 1)
                    {
                        now = LORRADEX.LORRADEXTools.GetNewPrice(now, 0);
                    }
                }
            }
        }
        else
        {
            CancelInvoke("DealWithLongTimeNoTradeList");
            RegistAsync(selectIteamID);
            Invoke("DealWithLongTimeNoTradeList", 5f);
        }
        return type1;
    }
    /// <summary>
    /// 交易相关消息
    /// </summary>
    /// <param name="code">1 购买, 2 销售</param>
    public void OnTrade(int code, int iteamID, PriceModel info, int count)
    {
        // Applies a trade result from the server. Unknown items and id 0 are ignored. A null
        // result, or a result that fails the checks, blacklists the item, and the buy/sell button
        // then refuses it with HUD text 114 until a later trade of that item succeeds.
        if (GameData.GetIteamName(iteamID) == string.Empty || iteamID == 0)
        {
            return;
        }
        if (info == null)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(16) + GameData.GetIteamName(iteamID) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(17), 80, 1, "普通弹窗", null);
            if (!DF.BlackIteamList.Contains(iteamID))
            {
                DF.BlackIteamList.Add(iteamID);
            }
        }
        else
        {
            switch (code)
            {
                case 1://购买
                    // A purchase counts only when the price is positive, the balance covers it and
                    // CurPrice passes CheckIntNum. The balance is then lowered by the price, the
                    // cached prices are overwritten or added, the item leaves the blacklist and
                    // `count` units are added to the backpack.
                    if (info.Price > 0 && DF.playerData.Diamond >= info.Price && LORRADEX.LORRADEXTools.CheckIntNum(info.CurPrice))
                    {
                        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(18) + " 《 <color=#325EFFff> " + GameData.GetIteamName(iteamID) + "</color> 》");
                        //购买成功显示一次

                        DF.playerData.Diamond -= (long)info.Price;
                        //将数据存储到全局共享数据
                        if (DF.tradingsDic.ContainsKey(iteamID))
                        {
                            DF.tradingsDic[iteamID].CurPrice = info.CurPrice;
                            DF.tradingsDic[iteamID].TodayPrice = info.TodayPrice;
                        }
                        else
                        {
                            DF.tradingsDic.Add(iteamID, new TradeData()
                            {
                                CurPrice = info.CurPrice,
                                ItemId = iteamID,
                                TodayPrice = info.TodayPrice
                            });
                        }
                        //交易成功，重置黑名单
                        if (DF.BlackIteamList.Contains(iteamID))
                        {
                            DF.BlackIteamList.Remove(iteamID);
                        }
                        //存储背包数据
                        if (DF.bpItemDataDic.ContainsKey(iteamID))
                        {
                            DF.bpItemDataDic[iteamID].count += count;
                        }
                        else
                        {
                            DF.bpItemDataDic.Add(iteamID, new LORRADEX.Iteam() { count = count, iteamID = iteamID });
                        }
                    }
                    else if (!DF.BlackIteamList.Contains(iteamID))
                    {
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(16) + GameData.GetIteamName(iteamID) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(17), 80, 1, "普通弹窗", null);
                        DF.BlackIteamList.Add(iteamID);
                        break;
                    }
                    UpdateMarketIteamPrice(iteamID);
                    LORRADEX.LORRADEXTools.DisposeBackPackInfo();
                    UpdateBackPackPageInfo();
                    break;
                // A sale checks the price and CheckIntNum only; the balance is not involved. It
                // adds the price to the balance, updates the cache and the blacklist, then lowers
                // the backpack count or removes the entry when `count` would leave none. That last
                // step assumes the item is still in the backpack.
                case 2://销售
                    //安全检查
                    if (info.Price > 0 && LORRADEX.LORRADEXTools.CheckIntNum(info.CurPrice))
                    {
                        DF.playerData.Diamond += (long)info.Price;
                        //将数据存储到全局共享数据
                        if (DF.tradingsDic.ContainsKey(iteamID))
                        {
                            DF.tradingsDic[iteamID].CurPrice = info.CurPrice;
                            DF.tradingsDic[iteamID].TodayPrice = info.TodayPrice;
                        }
                        else
                        {
                            DF.tradingsDic.Add(iteamID, new TradeData()
                            {
                                CurPrice = info.CurPrice,
                                ItemId = iteamID,
                                TodayPrice = info.TodayPrice
                            });
                        }
                        //交易成功，重置黑名单
                        if (DF.BlackIteamList.Contains(iteamID))
                        {
                            DF.BlackIteamList.Remove(iteamID);
                        }
                        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(19) + " 《 <color=#325EFFff> " + GameData.GetIteamName(iteamID) + "</color> 》 " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(20) + " <color=#000EFFff>" + info.Price + "</color>   " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21));

                        //存储背包数据
                        if (DF.bpItemDataDic[iteamID].count > count)
                        {
                            DF.bpItemDataDic[iteamID].count -= count;
                        }
                        else
                        {
                            DF.bpItemDataDic.Remove(iteamID);
                        }
                    }
                    else if (!DF.BlackIteamList.Contains(iteamID))
                    {
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(16) + " " + GameData.GetIteamName(iteamID) + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(17), 80, 1, "普通弹窗", null);
                        DF.BlackIteamList.Add(iteamID);
                        break;
                    }
                    UpdateMarketIteamPrice(iteamID);
                    LORRADEX.LORRADEXTools.DisposeBackPackInfo();
                    UpdateBackPackPageInfo();
                    break;
                default:
                    break;
            }
        }
        // Shared refresh for every path: redraw the backpack, recompute the quote for the old
        // selection, then reset the selection and show the new balance. Finally the price text is
        // overwritten with the item's current unit price, truncated to an integer.
        LORRADEX.LORRADEXTools.DisposeBackPackInfo();
        UpdateBackPackPageInfo();
        //调整页面
        UpdateIteamPriceInfo();
        IntInfoPanel();
        ownCoin.text = Utils.将数字转化kmb进(DF.playerData.Diamond);
        if (DF.tradingsDic.ContainsKey(iteamID))
        {
            price.text = ((int)DF.tradingsDic[iteamID].CurPrice).ToString();
        }
    }
    /// <summary>
    /// Handles one toggle of a linked pair. It underlines and recolours the label, and on selection
    /// it jumps to firstPage when outOfRange, switches the backpack to tipCode, leaves batch mode
    /// and turns the partner on. The partner's listener runs this again, but setting a Toggle that
    /// is already on raises no event, so the chain stops after two calls.
    /// </summary>
    void SetIteamState(bool value, Toggle iteam, Toggle linked, int tipCode, int firstPage, bool outOfRange)
    {
        iteam.transform.Find("line").gameObject.SetActive(value);
        iteam.transform.Find("Label").GetComponent<Text>().color = value ? Color.white : new Color(0, 0.7f, 1);
        if (value)
        {
            if (outOfRange)
            {
                DF.marketPanelIteamPage = firstPage;
                GetNetTradeList();
            }
            BackPackTipUpdate(tipCode);
            SaleGroup(false);
            linked.isOn = true;
        }
    }

    /// <summary>
    /// Refreshes only the views that show itemID. The quote is recomputed when the item is on the
    /// current backpack page, and the market slot is repainted when it is in the market grid.
    /// </summary>
    public void UpdateUIElementsState(int itemID)
    {
        //更新界面信息
        if (backPackPanelShowIteams.Count > 0)
        {
            if (backPackPanelShowIteams.Contains(itemID))
            {
                UpdateIteamPriceInfo();
            }
        }

        if (marketPanelShowIteams.Count > 0)
        {
            if (marketPanelShowIteams.Contains(itemID))
            {
                UpdateMarketIteamPrice(itemID);
            }
        }
    }
}
