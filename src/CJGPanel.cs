/*
 * Runs a daily pick-and-draw panel. It keeps the player's pick groups in DF.myCJGSamples and the
 * draw results in DF.CJGNetInfos, and rebuilds the child views under netCPNode and playerCPNode
 * from those lists. Start creates blank result slots, loads the result records and then the
 * player's purchase history, and wires the buttons. Each frame, Update locks the add button by a
 * daily clock window from 19:50 to 20:10. Once per second it also resets the result slots during
 * 19:50 to 20:00. The server calls are async void methods that write into the shared lists and
 * then redraw the views.
 */
using System;
using System.Collections.Generic;
using DefendStar.Shared;
using DG.Tweening;
using LitJson;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;
using TimeSpan = System.TimeSpan;

/// <summary>
/// 藏金阁面板
/// </summary>
public class CJGPanel : MonoBehaviour
{
    #region UIObject
    
    public Button backHomeBtn;
    public Button xqBtn;
    public Button tjBtn;
    public Button watchAds;
    public Text tjBtnText;
    public Text tjTimeText;
    public Sprite chineseCJG;
    public Sprite englishCJG;
    public Button quiteBtn;
    public Transform netCPNode;
    public GameObject cjgObject;
    public Text todayTagetTitleText;
    public Text mySelectListTitleText;
    public Transform playerCPNode;
    public Transform homePanelRedpotsNode;
    public TextMeshProUGUI homePanelRedpotsText;

    #endregion

    /// <summary>
    /// Picks the pivot that Update applies to playerCPNode each frame: true anchors the picks list
    /// at the top, false at the bottom. AddSample sets it false; a purchase reply or the 19:50
    /// reset sets it true again.
    /// </summary>
    public bool isTop = true;

    private const int timeSpanMs = 1000; //查询间隔
    /// <summary>
    /// Tick threshold for the once-per-second part of Update. Frames before Environment.TickCount
    /// passes it return early, and each completed pass moves it 1000 ms ahead.
    /// </summary>
    private int nextSendTickCount = Environment.TickCount;

    /// <summary>
    /// Set in Awake so that other scripts can reach the panel; if several panels wake, the last one
    /// is kept.
    /// </summary>
    public static CJGPanel Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// IntNetInfo must run before GetInitLibrary, because GetInitLibrary writes server results into
    /// the existing DF.CJGNetInfos entries by index.
    /// </summary>
    private void Start()
    {
       
        todayTagetTitleText.text = TextDataManger.Instance.LocalLanguageDesc(826);
        mySelectListTitleText.text = TextDataManger.Instance.LocalLanguageDesc(827);

        isTop = true;
        IntNetInfo();
        GetInitLibrary();
        backHomeBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
        });
        xqBtn.onClick.AddListener(() =>
        {
              GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(334), 80, 1.5f);
        });
        tjBtn.onClick.AddListener(() =>
        {
          AddSample();
        });
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.CJGPanel);
            ChatPanel.Instance.HideInterChatPanel();
        });
        
        watchAds.onClick.AddListener(() =>
        {
            GameManager.Instance.OpenMessageBox("确认看广告 获得 挑选藏经阁 的机会么 ?", "藏经阁看广告");
        });

        // Shows the badge at startup; it is refreshed again only when UpdateHomePanelRedPots is
        // called.
        UpdateHomePanelRedPots();
    }

    private void Update() {
       
        if (isTop)
        {
            playerCPNode.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);
            
        }
        else
        {
            playerCPNode.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0);
        }

        // DateTime.Parse of a bare time uses today's date, so time is now minus today's 20:10. At
        // 19:55:30 it is -00:14:30, and Mathf.Abs on each part prints the countdown as 0:14:30,
        // with no zero padding.
        TimeSpan timeNow = DateTime.Now.TimeOfDay;
        TimeSpan timeStart = DateTime.Parse("19:50").TimeOfDay;
        TimeSpan timeEnd = DateTime.Parse("20:00").TimeOfDay;
        TimeSpan endBook = DateTime.Parse("20:10").TimeOfDay;
        TimeSpan time = DateTime.Now.Subtract(DateTime.Parse("20:10"));
        
        // Strictly between 19:50 and 20:10 the add button is locked and the countdown shows.
        // DF.CJGTimeTog records whether adding is currently allowed.
        if (timeNow > timeStart && timeNow < endBook)
        {
            DF.CJGTimeTog = false;
            tjBtn.interactable = false;
            tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(352);
            tjTimeText.gameObject.SetActive(true);
            tjTimeText.text = string.Format("{0}:{1}:{2}", Mathf.Abs(time.Hours), Mathf.Abs(time.Minutes), Mathf.Abs(time.Seconds));
        }
        else {
            DF.CJGTimeTog = true;
            tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(490) + " X" + DF. cjgNum;
            tjTimeText.gameObject.SetActive(false);
        }

        // True only during the last second before 20:10, so the history reload happens as the
        // window closes. Update runs every frame, so the reload can start on several frames within
        // that second.
        if (time.TotalSeconds > -1 && time.TotalSeconds < 0)
        {
            tjBtn.interactable = true;
            GetInitSelfBookLibrary();
        }
        
        // This assignment overrides the ones above. The button needs both picks left and an open
        // window.
        tjBtn.interactable = DF.cjgNum > 0 && DF.CJGTimeTog;
        
        // The ad button appears only when no picks remain, ad views remain and DF.adsTog is set.
        watchAds.gameObject.SetActive(DF.cjgNum <= 0 && DF.watchCJGAdsCount > 0 &&  DF.adsTog);

        // Everything below runs at most once per timeSpanMs.
        if (Environment.TickCount <= nextSendTickCount)
        {
            return;
        }
        
        // During 19:50 to 20:00 the result slots are blanked and waitKJ groups move to KjReward.
        if (timeNow >= timeStart && timeNow < timeEnd)
        {
            // If slot 0 is already blank, the pass returns without advancing nextSendTickCount, so
            // the check repeats on the next frame instead of a second later.
            if (DF.CJGNetInfos.Count > 0 && DF.CJGNetInfos[0].iteamID == 0)
            {
                return;
            }
            
            IntNetInfo();
            
            ChangeRewordKJ();
            isTop = true;
        }
            
        nextSendTickCount = Environment.TickCount + timeSpanMs;
        
    }

    /// <summary>
    /// The main panel's red-dot node is updated first; this panel then mirrors the count from
    /// RedPotInfoList.
    /// </summary>
    public void UpdateHomePanelRedPots()
    {
        NewMainPanel.instance.UpdateRedPotsNode();
        var redPotInfoList = RedPotManger.instance.RedPotInfoList;
        homePanelRedpotsNode.gameObject.SetActive(redPotInfoList.Count > 0);
        homePanelRedpotsText.text = redPotInfoList.Count.ToString();
    }

    /// <summary>
    /// Returns true when there are no groups or when any group is in KjIng, and false otherwise.
    /// </summary>
    public bool CheckKJBtn()
    {
        if (DF.myCJGSamples.Count == 0)
        {
            return true;
        }
        else {
            foreach (var item in DF.myCJGSamples)
            {
                if (item.btnType == BtnType.KjIng)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Returns true if any group is in Get, HadGet or NextTry; an empty list gives false.
    /// </summary>
    public bool CheckGetBtn()
    {
      foreach(var item in DF.myCJGSamples) {
            if (item.btnType == BtnType.Get || item.btnType == BtnType.HadGet|| item.btnType == BtnType.NextTry)
            {
                return true;
            }
        }
       return false;
    }

    /// <summary>
    /// Builds a new unsaved group in WaitSure with no indexID. DF.cjgNum is not reduced here; it is
    /// reloaded from LibraryTimes by GetInitSelfBookLibrary after a purchase. The add button stays
    /// disabled until GetBuyBookLibrary re-enables it.
    /// </summary>
    public void AddSample() {
        if(DF.cjgNum <= 0) {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(411));
            tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(490) +" X 0";
            return;
        }
        tjBtn.interactable = false;
        isTop = false;
        MyCjgSampleGroup samples = new MyCjgSampleGroup();
        List<CjgSample> cjgSamples = new List<CjgSample>();
        // Thirteen slots: indices 0 to 6 are open, and 7 to 12 start with suo set.
        // GetInitSelfBookLibrary builds the same layout.
        for (int i = 0; i < 13; i++)
        {
            if (i > 6){
                CjgSample cjg1 = new CjgSample
                {
                    isHave = false,
                    isZJ = false,
                    suo = true,
                    iteam = 0
                };
                cjgSamples.Add(cjg1);
            }
            else { 
                CjgSample cjg = new CjgSample
                {
                    isHave = false,
                    isZJ = false,
                    suo =  false,
                    iteam = 0
                };
                cjgSamples.Add(cjg);
            }
        
        }
        samples.cjgSamples = cjgSamples;
        samples.btnType = BtnType.WaitSure;
        CheckSampleResul checkSampleResul = new CheckSampleResul
        {
            isZJ = false,
            isGet = false,
            indexList = new List<int>()
        };
        samples.sampleResult = checkSampleResul;
        // The group goes into the shared list first, so the view rebuild below includes it at the
        // end.
        DF.myCJGSamples.Add(samples);
        
        tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(490) +" X "+ DF.cjgNum ;
        UpdateMyCJGSelect();
    }
    /// <summary>
    /// Creates one blank slot per child of netCPNode, with timeNode equal to the child index.
    /// UpdateNetCJG relies on the list being at least that long.
    /// </summary>
    public void IntNetInfo()
    {
        DF.CJGNetInfos.Clear();
        for (int i = 0; i < netCPNode.childCount; i++)
        {
            NetCjgSample netCjg = new NetCjgSample
            {
                isGetNetInfo = false,
                iteamID = 0,
                timeNode = i,
                hasWin = false
            };
            DF.CJGNetInfos.Add(netCjg);
        }
        UpdateNetCJG();
    }
    /// <summary>
    /// Pairs child i with DF.CJGNetInfos[i], so the list must have at least childCount entries.
    /// </summary>
    public void UpdateNetCJG()
    {
        for (int i = 0; i < netCPNode.childCount; i++)
        {
            netCPNode.GetChild(i).GetComponent<NetCJGSample>().UpdateNetCJGSampleInfo( DF.CJGNetInfos[i]);
        }
    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so looping up to childCount while destroying
    /// still visits every old child. The new views are created after that loop.
    /// </summary>
    public void UpdateMyCJGSelect()
    {
        for(int i = 0; i < playerCPNode.childCount; i++)
        {
            Destroy(playerCPNode.GetChild(i).gameObject);
        }

        for ( int i = 0;i < DF.myCJGSamples.Count;i ++ )
        {
            GameObject temp = Instantiate(cjgObject, playerCPNode);
            temp.transform.SetParent(playerCPNode);
            temp.transform.localScale = new Vector3(1, 1, 1);
            // The index tells each view which DF.myCJGSamples entry it shows.
            temp.GetComponent<MyCJGSample>().UpdateSampleInfo(i, DF.myCJGSamples[i]);
        }
    }
    /// <summary>
    /// Refreshes the existing views in place, without rebuilding them.
    /// </summary>
    public void UpdateMyCJGSample()
    {
        for (int i = 0; i < playerCPNode.childCount; i++)
        {
            playerCPNode.GetChild(i).GetComponent<MyCJGSample>().UpdateSampleInfo();
        }
    }
    /// <summary>
    /// Each view receives both shared lists and its own index, and resolves its match marks from
    /// them.
    /// </summary>
    public void CheckZJIcon()
    {
        for (int i = 0; i < playerCPNode.childCount; i++)
        {
            playerCPNode.GetChild(i).GetComponent<MyCJGSample>().NetResultCheckSample( DF.CJGNetInfos, DF.myCJGSamples,i);
        }
    }
    /// <summary>
    /// Moves every group in KjReward or waitKJ to KjIng; groups in other states are left as they
    /// are.
    /// </summary>
    public void ChangeKJING()
    {
        foreach(var item in DF.myCJGSamples)
        {
            if(item.btnType == BtnType.KjReward || item.btnType == BtnType.waitKJ)
            {
                item.btnType = BtnType.KjIng;
            }
        }
    }

    /// <summary>
    /// Called from Update in the 19:50 to 20:00 window, so groups that were waiting move to
    /// KjReward.
    /// </summary>
    public void ChangeRewordKJ()
    {
        foreach (var item in DF.myCJGSamples)
        {
            if (item.btnType == BtnType.waitKJ)
            {
                item.btnType = BtnType.KjReward;
            }
        }
    }

    public void CheckAddBtn() { }

    /// <summary>
    /// Returns the index of the first slot whose iteamID is still 0, or Count if every slot is
    /// filled. For ids [5, 12, 0, 0] it returns 2.
    /// </summary>
    public int  CheckNetInfo() 
    {
        for (int i = 0; i < DF.CJGNetInfos.Count; i++)
        {
            if(DF.CJGNetInfos[i].iteamID == 0)
            {
                return i;
            }
        }
        return DF.CJGNetInfos.Count;       
    }

    /// <summary>
    /// Codes -1 to -4 each show their own message. Any other reply counts as success and consumes
    /// the chosen items. In every case the history is reloaded and the add button state is
    /// recomputed afterwards.
    /// </summary>
    public async void GetBuyBookLibrary(int index, int[] books)
    {
        long t = await NetManager.Instance.GameService.BuyBookLibrary(books);
        switch (t) {
            case -1:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(396));
                break;
            case -2:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(397));
                break;
            case -3:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(398));
                break;
            case -4:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(399));
                break;
            default:
                {
                    Debug.Log(" 成功购买 强势书组合 !!! ");
                    UseItemList(books);
                }
                break;
        }
        GetInitSelfBookLibrary();
        tjBtn.interactable = DF.cjgNum > 0 && DF.CJGTimeTog;
        isTop = true;

    }

    /// <summary>
    /// Calls UseIteam once per entry, so a repeated id is consumed twice.
    /// </summary>
    public void UseItemList(int[] list) {
        foreach (int item in list) {
            GameManager.Instance.UseIteam(item);
       }
    }



    /// <summary>
    /// A null response changes nothing and skips the view rebuild.
    /// </summary>
    public async void GetRunLottery(long indexID)
    {
        LotteryResponse lotteryResponse = await NetManager.Instance.GameService.RunLottery(indexID);
        if (lotteryResponse != null){

            switch (lotteryResponse.Result)
            {
                case 1:

                    // A Type outside 1 to 10 shows no message, but the diamond total and group
                    // state are still updated. Types 1 to 4 also send a broadcast.
                    switch (lotteryResponse.Type)
                    {
                        case 1:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(307) + lotteryResponse.GetMagicStone + " 魔石", 80, 2.0f);
                            NetManager.Instance.SendBroadcast(3, 1);
                            break;
                        case 2:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(308) + lotteryResponse.GetMagicStone + " 魔石", 80, 1.9f);
                            NetManager.Instance.SendBroadcast(3, 2);
                            break;
                        case 3:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(309) + lotteryResponse.GetMagicStone + " 魔石", 80, 1.8f);
                            NetManager.Instance.SendBroadcast(6, 3);
                            break;
                        case 4:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(310) + lotteryResponse.GetMagicStone + " 魔石", 80, 1.6f);
                            NetManager.Instance.SendBroadcast(6, 4);
                            break;
                        case 5:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(311) + lotteryResponse.GetMagicStone + " 魔石", 80, 1.4f);
                            break;
                        case 6:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(312) + lotteryResponse.GetMagicStone + " 魔石", 80, 1.3f);
                            break;
                        case 7:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(313) + lotteryResponse.GetMagicStone + " 魔石", 80, 1.0f);
                            break;
                        case 8:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(884) + lotteryResponse.GetMagicStone + " 魔石", 30, 1.4f);
                            break;
                        case 9:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(885) + lotteryResponse.GetMagicStone + " 魔石", 30, 1.4f);
                            break;
                        case 10:
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(886) + lotteryResponse.GetMagicStone + " 魔石", 35, 1.0f);
                            break;
                    }
                    // This assigns the server's MagicStone total; it does not add to the local
                    // value.
                    DF.playerData.Diamond = lotteryResponse.MagicStone;
                    foreach (var item in DF.myCJGSamples)
                    {
                        if (item.indexID == indexID)
                        {
                            item.btnType = BtnType.HadGet;
                            break;
                        }
                    }
                    break;
                case -2:
                    GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(314));
                    // Removing inside foreach is followed at once by break, so the enumerator is
                    // not advanced after the list changes.
                    foreach (var item in DF.myCJGSamples)
                    {
                        if (item.indexID == indexID)
                        {
                            DF.myCJGSamples.Remove(item);
                            break;
                        }
                    }
                    break;
                default:
                    GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(238));
                    foreach (var item in DF.myCJGSamples)
                    {
                        if (item.indexID == indexID)
                        {
                            DF.myCJGSamples.Remove(item);
                            break;
                        }
                    }
                    break;
            }
            UpdateMyCJGSelect();
        }
    }

    /// <summary>
    /// Writes result i into slot i and skips results beyond the slot list. An empty reply resets
    /// the slots to blank instead. After filling, the views and the match marks are refreshed.
    /// </summary>
    public async void GetKJLibrary()
    {
        int[] lottery = await NetManager.Instance.GameService.InitRecords();
        if (lottery.Length != 0)
        {
            Debug.Log("收到开奖数据");
            for(int i = 0; i <  lottery.Length; i++)
            {
                if (DF.CJGNetInfos.Count > i && DF.CJGNetInfos[i] != null) {
                    DF.CJGNetInfos[i].isGetNetInfo = true;
                    DF.CJGNetInfos[i].iteamID = lottery[i];
                }
            }

            if (DF.CJGNetInfos.Count>0)
            {
                Debug.Log("DF.CJGNetInfos : " + DF.CJGNetInfos[0].iteamID);
            }
           
           
            UpdateNetCJG();
            CheckZJIcon();
        }
        else
        {
            IntNetInfo();
        }
    }

    /// <summary>
    /// Writes result i into slot i, which needs IntNetInfo to have made at least as many slots as
    /// results. Both branches then load the player's history.
    /// </summary>
    public async void GetInitLibrary()
    {
        int[] lottery = await NetManager.Instance.GameService.InitRecords();
        if (lottery.Length != 0)
        {
           
            for (int i = 0; i < lottery.Length; i++)
            {
                DF.CJGNetInfos[i].isGetNetInfo = true;
                DF.CJGNetInfos[i].iteamID = lottery[i];
            }
            UpdateNetCJG();
            GetInitSelfBookLibrary();
        }
        else
        {
            IntNetInfo();
            GetInitSelfBookLibrary();
        }
    }

    /// <summary>
    /// Replaces DF.cjgNum with LibraryTimes. It then rebuilds DF.myCJGSamples from the purchase
    /// history in server order and redraws the views.
    /// </summary>
    public async void GetInitSelfBookLibrary()
    {
        LibraryResponse libraryResponse = await NetManager.Instance.GameService.InitPurchaseHistory();
        if (libraryResponse != null)
        {
           
            DF.cjgNum = libraryResponse.LibraryTimes;
            tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(490) + " X " + DF. cjgNum;
            tjBtn.interactable = DF.cjgNum > 0 && DF.CJGTimeTog;

            DF.myCJGSamples.Clear();
            for (int i = 0;i< libraryResponse.PurchaseHistoryList.Count;i++)
            {
                // Entries with Status 1 are skipped, so they never reach the list or the switch
                // below.
                if (libraryResponse.PurchaseHistoryList[i].Status != 1) {
                    MyCjgSampleGroup samples = new MyCjgSampleGroup();
                    samples.indexID = libraryResponse.PurchaseHistoryList[i].Index;
                    List<CjgSample> cjgSamples = new List<CjgSample>();
                    for (int j = 0; j < 13; j++)
                    {
                        if (j > 6)
                        {
                            CjgSample cjg1 = new CjgSample
                            {
                                isHave = false,
                                isZJ = false,
                                suo = true,
                                iteam = 0
                            };
                            cjgSamples.Add(cjg1);
                        }
                        else
                        {
                            CjgSample cjg = new CjgSample
                            {
                                isHave = false,
                                isZJ = false,
                                suo = false,
                                iteam = 0
                            };
                            cjgSamples.Add(cjg);
                        }
                    }
                    // Books fill the slots from index 0 upward, and each filled slot is unlocked.
                    for (int k = 0; k< libraryResponse.PurchaseHistoryList[i].Books.Count; k++)
                    {
                        Debug.Log(k + "  id : " + libraryResponse.PurchaseHistoryList[i].Books[k]);
                        cjgSamples[k].iteam = libraryResponse.PurchaseHistoryList[i].Books[k];
                        cjgSamples[k].isHave = true;
                        cjgSamples[k].suo = false;
                    }

                    samples.cjgSamples = cjgSamples;

                    // Status 2 compares the picks with the results. Status 3 only marks the group
                    // as waitKJ. Any other status keeps whatever btnType the new group starts
                    // with.
                    int p = libraryResponse.PurchaseHistoryList[i].Status;
                    switch ( p)
                    {
                        case 1:
                            samples.btnType = BtnType.HadGet;
                            samples.sampleResult.isZJ = true;
                            samples.sampleResult.isGet = true;
                            for (int j = 1; j < libraryResponse.PurchaseHistoryList[i].Books.Count; j++)
                            {
                                for (int k = 1; k < DF.CJGNetInfos.Count; k++)
                                {
                                    int a = samples.cjgSamples[j].iteam;
                                    int b = DF.CJGNetInfos[k].iteamID;
                                    if(b > 0)
                                    {
                                        if ( a == b || a == (b + 1) || a == (b + 2) || a == (b - 1) || a == (b - 2) || a == (b + 5) || a == (b + 6) || a == (b + 7) || a == (b - 6) || a == (b - 7))
                                        {
                                            samples.cjgSamples[j].isZJ = true;
                                            //中奖
                                            samples.sampleResult.indexList.Add(j);
                                            break;
                                        }
                                    }
                                  
                                }
                            }
                            break;
                        case 2:
                            // Slot 0 is matched against result slot 0. A pick a matches a result b
                            // when a minus b is one of -7, -6, -2, -1, 0, 1, 2, 5, 6 or 7. With m
                            // = 20, a pick of 26 matches (+6) but 24 (+4) does not.
                            int l = libraryResponse.PurchaseHistoryList[i].Books[0];
                            int m = DF.CJGNetInfos[0].iteamID;
                            if (m > 0)
                            {
                                if (l == m || l == (m + 1) || l == (m + 2) || l == (m - 2) || l == (m - 1) || l == (m + 5) || l == (m + 6) || l == (m + 7) || l == (m - 7) || l == (m - 6) )
                                {
                                    samples.cjgSamples[0].isZJ = true;
                                    samples.sampleResult.isZJ = true;
                                    samples.btnType = BtnType.Get;
                                }
                                else
                                {
                                    samples.cjgSamples[0].isZJ = false;
                                    samples.sampleResult.isZJ = false;
                                    samples.btnType = BtnType.NextTry;
                                }
                            }
                            else {
                                samples.cjgSamples[0].isZJ = false;
                                samples.sampleResult.isZJ = false;
                                // A result of 0 means the draw has not arrived, so the group
                                // waits; a negative result gives NextTry.
                                if (m == 0)
                                {
                                    samples.btnType = BtnType.waitKJ;
                                }
                                else
                                {
                                    samples.btnType = BtnType.NextTry;
                                }
                            }

                            // Slots 1 onward are each checked against results 1 onward. The first
                            // match marks the slot and adds its index once, then break moves on to
                            // the next slot.
                            for (int j = 1; j < libraryResponse.PurchaseHistoryList[i].Books.Count; j++)
                            {
                                for (int k = 1; k < DF.CJGNetInfos.Count; k++)
                                {
                                    int a = samples.cjgSamples[j].iteam;
                                    int b = DF.CJGNetInfos[k].iteamID;
                                    if (b > 0) {
                                        if (a == b || a == (b + 1) || a == (b + 2) || a == (b - 1) || a == (b - 2) || a == (b + 5) || a == (b + 6) || a == (b + 7) || a == (b - 6) || a == (b - 7)){
                                            samples.cjgSamples[j].isZJ = true;
                                            samples.sampleResult.indexList.Add(j);
                                            break;
                                        }
                                    }
                                    
                                }
                            }
                            // Three or more matching slots make the group claimable even if slot 0
                            // missed. For example, matches at slots 2, 4 and 5 give indexList [2,
                            // 4, 5], Count 3, and Get.
                            if (samples.sampleResult.indexList.Count >= 3)
                            {
                                samples.sampleResult.isZJ = true;
                                samples.btnType = BtnType.Get;
                            }
                            break;
                        case 3:
                            samples.btnType = BtnType.waitKJ;
                            samples.sampleResult.isZJ = false;
                            samples.sampleResult.isGet = false;
                            break;
                    }
                    DF.myCJGSamples.Add(samples);
                }
               
            }
            UpdateMyCJGSelect();
        }
        else {
            // When the history request returns null, only the draw is reloaded; the own-picks list
            // is left as it is.
            GetKJLibrary();
        }
    }
}
