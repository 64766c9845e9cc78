/*
 * Shows a two-tab leaderboard, arena (JJC) and layer, with five rows per page. The tab toggles and
 * page buttons change the shared DF selection and page counters, then call SendJJCRankListReq or
 * SendLayerRankListReq. The server page they await is written back into DF and passed through
 * CheckRankInfoAndShow and IntRankList into UpdateInfo, which fills the rows under rankInfo. A
 * reply that arrives after the panel closed or the tab changed is dropped, so DF.rankSelect must
 * be set before a request goes out.
 */
using System.Collections.Generic;
using LORRADEX;
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class RankingPanel : MonoBehaviour
{
    public Button quiteBtn;
    public Button backHomeBtn;
    public Button over;
    public Button back;
    public Text scroeOrLayer;
    public Toggle jjc_Tog;
    public Text jjcLabel;
    public Toggle layer_Tog;
    public Text layerLabelText;

    public Text nameTitleText;
    public Text townerTitleText;

    public static RankingPanel instance;
    public Transform rankInfo;
    public Transform userInfo;
    public Text layTip;

    /// <summary>
    /// Holds the last non-empty list received; IntRankList copies its first five entries from here.
    /// </summary>
    private List<OpponentsResponse> _netInfo;
    public Transform homePanelRedPotsNode;
    public TMPro.TextMeshProUGUI homePanelRedPotsText;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        scroeOrLayer.text = TextDataManger.Instance.LocalLanguageDesc(500);
        nameTitleText.text = TextDataManger.Instance.LocalLanguageDesc(501);
        townerTitleText.text = TextDataManger.Instance.LocalLanguageDesc(502);
        jjcLabel.text = TextDataManger.Instance.LocalLanguageDesc(854);
        layerLabelText.text = TextDataManger.Instance.LocalLanguageDesc(855);
        quiteBtn.onClick.AddListener(delegate { UIManager.Instance.CloseUI(EnumUIType.RankingPanel); });
        backHomeBtn.onClick.AddListener(delegate { UIManager.Instance.CloseUIAll(); });
        // Next page needs both the requested page and the last page the server confirmed to be
        // below the total, so quick clicks cannot run past the end before a reply arrives.
        over.onClick.AddListener(delegate
        {
            if (DF.rankSelect == RankSelect.JJC)
            {
                if (DF.JJCPageNum < DF.netJJCMaxpage && DF.netJJCpage < DF.netJJCMaxpage)
                {
                    DF.JJCPageNum++;
                    // CancelInvoke followed by Invoke debounces: several clicks within 0.3 seconds
                    // send a single request for the final page number.
                    CancelInvoke(nameof(SendJJCRankListReq));
                    Invoke(nameof(SendJJCRankListReq), 0.3f);
                }
            }
            else if (DF.rankSelect == RankSelect.Layer)
            {
                if (DF.LayerPageNum < DF.netLayerMaxPageNum && DF.netLayerPageNum < DF.netLayerMaxPageNum)
                {
                    DF.LayerPageNum++;
                    CancelInvoke(nameof(SendLayerRankListReq));
                    Invoke(nameof(SendLayerRankListReq), 0.3f);
                }
            }
        });
        // Previous page mirrors the next-page rule and stops at page 1.
        back.onClick.AddListener(delegate
        {
            if (DF.rankSelect == RankSelect.JJC)
            {
                if (DF.JJCPageNum > 1 && DF.netJJCpage > 1)
                {
                    DF.JJCPageNum--;
                    CancelInvoke(nameof(SendJJCRankListReq));
                    Invoke(nameof(SendJJCRankListReq), 0.3f);
                }
            }
            else if (DF.rankSelect == RankSelect.Layer)
            {
                if (DF.LayerPageNum > 1 && DF.netLayerPageNum > 1)
                {
                    DF.LayerPageNum--;
                    CancelInvoke(nameof(SendLayerRankListReq));
                    Invoke(nameof(SendLayerRankListReq), 0.3f);
                }
            }
        });
        // The label is white while this tab is on and yellow while off; a request goes out only
        // when the selection actually changes, so re-selecting the active tab sends nothing.
        jjc_Tog.onValueChanged.AddListener(delegate(bool value)
        {
            if (value)
            {
                jjcLabel.color = Color.white;
            }
            else
            {
                jjcLabel.color = Color.yellow;
            }
            if (value)
            {
                if (DF.rankSelect != RankSelect.JJC)
                {
                    scroeOrLayer.text = TextDataManger.Instance.LocalLanguageDesc(500);
                    DF.rankSelect = RankSelect.JJC;
                    SendJJCRankListReq();
                }
            }
        });

        layer_Tog.onValueChanged.AddListener(delegate(bool value)
        {
            layTip.gameObject.SetActive(false);
            // Day counts from 1 and rises once per full 24 hours of KaiFuHourValue; the highest
            // open layer starts at 49 and adds 10 per day. Example: 50 hours gives day 3 and layer
            // 50 + 2 * 10 - 1 = 69.
            int day = DF.KaiFuHourValue / 24 + 1;
            layTip.text = "第" + (day) + "天 只开放到 " + (50 + (day - 1) * 10 - 1) + " 层";
            if (value)
            {
                layerLabelText.color = Color.white;
            }
            else
            {
                layerLabelText.color = Color.yellow;
            }
            if (value)
            {
                if (DF.rankSelect != RankSelect.Layer)
                {
                    scroeOrLayer.text = TextDataManger.Instance.LocalLanguageDesc(838);
                    DF.rankSelect = RankSelect.Layer;
                    SendLayerRankListReq();
                }
            }
        });
        // Loads whichever tab the toggle shows at startup.
        if (layer_Tog.isOn)
        {
            DF.rankSelect = RankSelect.Layer;
            SendLayerRankListReq();
        }
        else
        {
            DF.rankSelect = RankSelect.JJC;
            SendJJCRankListReq();
        }
        UpdateHomePanelRedPots();
        layTip.gameObject.SetActive(false);
        // Setting isOn to true fires onValueChanged only if the toggle was off; the listener then
        // switches to the layer tab and sends a second request, and the earlier arena reply is
        // dropped by its tab check.
        layer_Tog.isOn = true;
    }

    /// <summary>
    /// The badge shows how many categories RedPotManger flags (the number of entries, not the sum
    /// of their counts) and is hidden at zero; the main panel is refreshed first.
    /// </summary>
    public void UpdateHomePanelRedPots()
    {
        NewMainPanel.instance.UpdateRedPotsNode();
        var list = RedPotManger.instance.RedPotInfoList;
        homePanelRedPotsNode.gameObject.SetActive(list.Count > 0);
        homePanelRedPotsText.text = list.Count.ToString();
    }


    /// <summary>
    /// Requests page DF.JJCPageNum; a null reply leaves the panel unchanged.
    /// </summary>
    async void SendJJCRankListReq()
    {
        var page = await NetManager.Instance.GameService.ArenaLeaderBoards(DF.JJCPageNum);
        if (page != null)
        {
            // The reply may land after the panel closed or after a switch to the layer tab, where
            // applying it would overwrite the other list.
            if (!UIManager.Instance.IsOpen(EnumUIType.RankingPanel))
            {
                return;
            }
            if (DF.rankSelect != RankSelect.JJC)
            {
                return;
            }
            var data = page;
            // The server's page index replaces the requested one, so the local counter resyncs if
            // the request was out of range.
            DF.netJJCpage = page.PageIndex;
            DF.JJCPageNum = page.PageIndex;
            DF.netJJCMaxpage = page.TotalPage;
            // From page 12 on the next button stays hidden even when the server reports more
            // pages.
            if (DF.JJCPageNum >= 12)
            {
                over.gameObject.SetActive(false);
            }
            else
            {
                over.gameObject.SetActive(page.HasNext);
            }
            back.gameObject.SetActive(page.HasPrev);
            CheckRankInfoAndShow(data.Opponents, page.PageIndex);
        }
    }

    /// <summary>
    /// Same flow as SendJJCRankListReq, using the layer counters in DF.
    /// </summary>
    async void SendLayerRankListReq()
    {
        var page = await NetManager.Instance.GameService.LayerLeaderBoards(DF.LayerPageNum);
        if (page != null)
        {
            if (!UIManager.Instance.IsOpen(EnumUIType.RankingPanel))
            {
                return;
            }
            if (DF.rankSelect != RankSelect.Layer)
            {
                return;
            }
            DF.netLayerPageNum = page.PageIndex;
            DF.LayerPageNum = page.PageIndex;
            DF.netLayerMaxPageNum = page.TotalPage;
            // On the layer board the next button is hidden from page 4 on.
            if (DF.LayerPageNum >= 4)
            {
                over.gameObject.SetActive(false);
            }
            else
            {
                over.gameObject.SetActive(page.HasNext);
            }
            back.gameObject.SetActive(page.HasPrev);
            CheckRankInfoAndShow(page.Opponents, page.PageIndex);
        }
    }


    /// <summary>
    /// Clears the list as if the server had returned nothing, forces the arena tab and opens a
    /// message box.
    /// </summary>
    public void DealWithNoRankInfoList()
    {
        Debug.Log(" DealWithNoRankInfoList ");
        GameManager.Instance.CloseWaitingPanel();
        List<OpponentsResponse> che = new List<OpponentsResponse>();
        IntRankList(che, 1);
        DF.rankSelect = RankSelect.JJC;
        GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(9), 80, 1f, "重新加载游戏场景", null, false);
    }

    public void CheckRankInfoAndShow(List<OpponentsResponse> data, int page)
    {
        GameManager.Instance.CloseWaitingPanel();
        Debug.Log(" ==  CheckRankInfoAndShow");
        IntRankList(data, page);
    }

    /// <summary>
    /// Every row is hidden first so rows left from a longer previous page disappear. A null or
    /// empty list also hides both page buttons and shows a HUD message; otherwise at most the first
    /// five entries are passed on.
    /// </summary>
    public void IntRankList(List<OpponentsResponse> data, int page)
    {
        for (int i = 0; i < rankInfo.childCount; i++)
        {
            rankInfo.GetChild(i).gameObject.SetActive(false);
        }
        if (data == null || data.Count == 0)
        {
            back.gameObject.SetActive(false);
            over.gameObject.SetActive(false);
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(10));
        }
        else
        {
            _netInfo = data;
            List<OpponentsResponse> cheInfo = new List<OpponentsResponse>();
            if (data.Count <= 5)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    cheInfo.Add(_netInfo[i]);
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    cheInfo.Add(_netInfo[i]);
                }
            }
            UpdateInfo(cheInfo, page);
        }
    }

    /// <summary>
    /// The player's own summary row is shown only on the arena tab. Rows 0 to 4 are reset by index,
    /// so rankInfo needs at least five children and info must hold no more than five entries.
    /// </summary>
    public void UpdateInfo(List<OpponentsResponse> info, int page)
    {
        if (DF.rankSelect == RankSelect.JJC)
        {
            userInfo.gameObject.SetActive(true);
            userInfo.GetComponent<RankingPanel_userfulInfo>().UpdateInfo(DF.playerData);
        }
        else
        {
            userInfo.gameObject.SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            rankInfo.GetChild(i).gameObject.SetActive(false);
        }
        if (info == null || info.Count == 0)
        {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(405));
        }
        else
        {
            for (int i = 0; i < info.Count; i++)
            {
                rankInfo.GetChild(i).gameObject.SetActive(true);
                // Rank is the overall position: five per earlier page plus the index. Example:
                // page 3, i = 0 gives 5 * 2 + 0 + 1 = 11.
                rankInfo.GetChild(i).GetComponent<RankingPanel_PlayerInfo>().rank.text = (5 * (page - 1) + i + 1).ToString();
                rankInfo.GetChild(i).GetComponent<RankingPanel_PlayerInfo>().UpdateInfo(info[i]);
            }
        }
    }
}
