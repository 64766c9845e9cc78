/*
 * Drives a cumulative-recharge reward panel. Start wires the navigation and shop buttons, fills
 * the currency text, asks GameManager to initialise the panel's data and refreshes the bottom
 * red-dot badge. Update rewrites the gold and diamond text every frame from DF.playerData.
 * UpdateInfo, which this class never calls itself, rebuilds the milestone rows by position,
 * pairing each DF.CZTotal entry with the matching child of node.
 */
using DefendStar.Shared;
using MagicOnion;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
public class TotalPayActivityPanel : MonoBehaviour
{
    public Button backBtn;
    public Button addGoldenBtn;
    public Text goldenText;
    public Button addGemBtn;
    public Text gemText;
    public Button backHomePanelBtn;
    public Text richText;
    public Button payBtn;
    public Transform node;
    public Button scgiftBtn;
    public Transform clear;
    public Transform lockgift;


    public Transform homePanelRedPotsNode;//红点节点
    public TextMeshProUGUI homePanelRedPotsText;//有提醒时显示提醒数量

    private void Awake()
    {
        // Awake runs before any Start, so other objects can reach the panel through instance
        // during their own Start.
        instance = this;
    }

    void Start()
    {

        backBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.TotalPayActivityPanel);
        });

        backHomePanelBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
        });
        addGoldenBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
        });

        addGemBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
        });
        payBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);

        });

        scgiftBtn.onClick.AddListener(() =>
        {
            Debug.Log("领取首充奖励");
            UIManager.Instance.OpenUI(EnumUIType.scawardPanel);
        });

        UpdateRichData();

        GameManager.Instance.InitLCPanel();
        UpdateHomePanelRedPots();
    }
    //首页下方红点刷新
    public void UpdateHomePanelRedPots()
    {
        // Needs NewMainPanel.instance and RedPotManger.instance to exist; an empty red-dot list
        // hides the badge.
        NewMainPanel.instance.UpdateRedPotsNode();
        var redPot = RedPotManger.instance.RedPotInfoList; //红点列表
        homePanelRedPotsNode.gameObject.SetActive(redPot.Count > 0);
        homePanelRedPotsText.text = redPot.Count.ToString();
    }
    private void Update()
    {
        // Polling every frame keeps the currency text in step with player data without any change
        // event.
        UpdateRichData();
    }

    public void UpdateRichData()
    {
        if (DF.playerData.DataGold >= 0)
        {
            goldenText.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.DataGold);
        }
        else
        {
            // Negative gold is shown as a fixed prefix plus the formatted absolute amount, so
            // -1500 is formatted as 1500.
            goldenText.text = "负债" + ZendaNix.Utils.将数字转化kmb进(-DF.playerData.DataGold);
        }
        gemText.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.Diamond);
    }
    public void UpdateInfo()
    {
        //可领取
        scgiftBtn.interactable = DF.scAward == ChargeState.ChargeSuccess;
        // Each scAward state maps to one display: the gift button is clickable, the cleared mark
        // shows, or the lock shows.
        clear.gameObject.SetActive(DF.scAward == ChargeState.ChargeOver);
        lockgift.gameObject.SetActive(DF.scAward == ChargeState.NoCharge);

        richText.text = $"目前累计充值 ￥: <color=yellow> {DF.lcData.Total} </color>";

        // node needs at least as many children as DF.CZTotal has entries, or GetChild throws;
        // count tallies unreached thresholds.
        int index = 0;
        int count = 0;

        foreach (var tip in DF.CZTotal)
        {

            Transform getBtn = node.GetChild(index).Find("GetPanel").Find("getBtn");



            getBtn.gameObject.SetActive(tip.Key <= DF.lcData.Total);
            // Membership of a step's index in Steps marks it as claimed, which disables the button
            // and changes its label.
            getBtn.GetComponent<Button>().interactable = !DF.lcData.Steps.Contains(tip.Value.index) && tip.Key <= DF.lcData.Total;
            // Listeners are cleared because UpdateInfo can run repeatedly on the same buttons;
            // otherwise claim handlers would pile up.
            getBtn.GetComponent<Button>().onClick.RemoveAllListeners();
            var code = tip.Value.index.ToString();
            getBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                // The shared CZSign timer allows one claim every two seconds across all rows; an
                // early click only shows a message.
                if (TimerManager.Instance.GetTimerLeft("CZSign") <= 0)
                {
                    TimerManager.Instance.AddTimer("CZSign", 2);
                    GameManager.Instance.GetLCGift(code);
                }
                else
                {
                    GameManager.Instance.ShowHUD("点的太快了");
                }
            });
            getBtn.Find("Text").GetComponent<Text>().text = DF.lcData.Steps.Contains(tip.Value.index) ? "已领取" : "领取";

            Transform Silder = node.GetChild(index).Find("GetPanel").Find("Silder");
            // Progress is Total over the threshold, capped at 1: Total 150 against 100 gives 1,
            // Total 50 gives 0.5.
            Silder.GetComponent<Slider>().value = (float)DF.lcData.Total / tip.Key > 1 ? 1 : (float)DF.lcData.Total / tip.Key;
            Silder.GetComponent<Slider>().interactable = false;
            Silder.Find("ratio").GetComponent<TextMeshProUGUI>().text = $"{DF.lcData.Total} / {tip.Key}";
            Silder.gameObject.SetActive(!DF.lcData.Steps.Contains(tip.Value.index) && tip.Key > DF.lcData.Total);

            // With thresholds 100, 300, 600, 1000, 2000 and Total 200, the 300, 600 and 1000 rows
            // show while 2000 is hidden.
            if (tip.Key > DF.lcData.Total)
            {
                // Only the first three unreached milestones are shown; reached rows are always
                // shown.
                node.GetChild(index).gameObject.SetActive(count <= 2);
                count++;
            }
            else
            {
                node.GetChild(index).gameObject.SetActive(true);
            }

            index++;
        }

        UpdateRichData();
    }

    /// <summary>
    /// Holds the most recently awoken panel.
    /// </summary>
    public static TotalPayActivityPanel instance;
}
