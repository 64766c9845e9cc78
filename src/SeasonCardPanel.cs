/*
 * Main season pass panel with a golden track, a free track and a progress bar of layer markers.
 * Start wires the navigation and shop buttons, calls GameManager.InitJJLData, and shows the
 * player's best layer (DF.playerData.DataBoMaxNum) and red-dot counts. UpdateJJLPanelInfo takes a
 * server reply and redraws both reward tracks and the bar. Each reward button opens
 * SeasonCardPackPanel filled with the layer and reward text, and that dialog calls
 * UpdateJJLPanelInfo again after a claim. UpdateRich refreshes the gold and gem labels every
 * frame.
 */
using DefendStar.Shared;
using DG.Tweening;
using LitJson;
using MagicOnion;
using MagicOnion.Client;
using System;
using System.Collections.Generic;
using ZendaNix;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SeasonCardPanel : MonoBehaviour
{
    public Button backBtn;
    public Button panelInfoBtn;
    public Button addGoldenBtn;
    public Text goldenNum;
    public Button addGemBtn;
    public Text gemNum;

    public Button backHomeBtn;
    public Text timeLeft;
    public Text layer;
    public Button activateBtn;

    public Slider bar;

    public Transform goldenPassNode;
    public Transform layerNode;
    public Transform freeNode;

    public Sprite unReach;
    public Sprite reach;

    /// <summary>
    /// Last reply accepted by UpdateJJLPanelInfo; a reply with Result -1 does not replace it.
    /// </summary>
    GeneralTokenResponse jjlData;


    public Transform homePanelRedPotsNode;
    public TextMeshProUGUI homePanelRedPotsText;

    public static SeasonCardPanel instance;

    private void Awake()
    {
        instance = this;
    }

    int jjlnum = 0;
    void Start()
    {
        backBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.SeasonCardPanel);
        });
        panelInfoBtn.onClick.AddListener(() =>
        {
            Debug.Log("详情");
        });
        addGoldenBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.SeasonCardPanel);
            UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
        });
        addGemBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.SeasonCardPanel);
            UIManager.Instance.OpenUI(EnumUIType.ChangeUiShopPanel);
        });
        backHomeBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
        });
        activateBtn.onClick.AddListener(() =>
        {
            Debug.Log("激活");
            UIManager.Instance.OpenUI(EnumUIType.SeasonCardPopupSubscribePanel);
        });
        bar.interactable = false;
        GameManager.Instance.InitJJLData();

        UpdateRich();

        layer.text = "挑战记录最高 : " + DF.playerData.DataBoMaxNum + " 层 ";

        UpdateHomePanelRedPots();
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
        // Refreshes the currency labels every frame, so purchases and rewards show without an
        // explicit redraw.
        UpdateRich();
    }

    public void UpdateJJLPanelInfo(GeneralTokenResponse data)
    {
        // A -1 result leaves the whole panel as it was.
        if (data.Result == -1)
        {
            return;
        }

        jjlData = data;
        // End dates before year 2070 are shown as a dated or ending pass; any later date is shown
        // with the permanent-card text.
        if (data.EndTime.Year < 2070)
        {
            timeLeft.text = (data.IsValid ? " 将军令收益将于月底结束 " : "有效期至" + data.EndTime.ToLocalTime().ToShortDateString());
        }
        else
        {
            timeLeft.text = "尊贵的永久卡用户";
        }
        Debug.Log(" 1 ActivityPanel UpdateJJLPanelInfo DF.scAward : " + DF.scAward);
        DF.scAward = data.ChargeState;
        Debug.Log(" 2 ActivityPanel UpdateJJLPanelInfo  DF.scAward : " + DF.scAward);

        // Activation stays available only while the pass is not valid.
        activateBtn.interactable = !data.IsValid;

        // jjlnum is the child index into both track nodes. DF.jjlUpData is read in enumeration
        // order, so its entries must line up with the children of goldenPassNode and freeNode, and
        // there must be at least as many children as entries.
        jjlnum = 0;
        foreach (KeyValuePair<int, string> item in DF.jjlUpData)
        {
            var goldenBtn = goldenPassNode.GetChild(jjlnum).GetComponent<Button>();
            // A golden reward is claimable when the best layer has reached it, the pass is valid,
            // and the layer is not in OnSteps (the claimed golden layers, also shown by
            // Icon_Check).
            goldenBtn.interactable = (DF.playerData.DataBoMaxNum >= item.Key) && data.IsValid && !data.OnSteps.Contains(item.Key);
            goldenBtn.transform.Find("Icon_Lock").gameObject.SetActive((!data.IsValid || item.Key > DF.playerData.DataBoMaxNum));
            goldenBtn.transform.Find("Icon_Check").gameObject.SetActive(data.OnSteps.Contains(item.Key));
            goldenBtn.transform.Find("Image_Item").GetComponent<Image>().SetNativeSize();
            goldenBtn.transform.Find("Image_Item").GetComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
            goldenBtn.transform.Find("Image_Item").localScale = Vector3.one;
            goldenBtn.transform.Find("Image_Item").localPosition = Vector3.zero;
            goldenBtn.transform.Find("bd").GetComponent<Text>().text = "绑定";

            goldenBtn.onClick.RemoveAllListeners();
            // Each listener captures its own loop item, so every button opens the dialog with its
            // own layer and reward text; type 2 marks the golden track.
            goldenBtn.onClick.AddListener(() =>
            {
                UIManager.Instance.OpenUI(EnumUIType.SeasonCardPackPanel);
                SeasonCardPackPanel.instance.UpdateInfo(2, item.Key, item.Value);
            });

            var freeBtn = freeNode.GetChild(jjlnum).GetComponent<Button>();
            // A free reward needs only the layer reached and no entry in OffSteps; layers 6 and 25
            // are never claimable on the free track.
            freeBtn.interactable = (DF.playerData.DataBoMaxNum >= item.Key) && item.Key != 6 && item.Key != 25 && !data.OffSteps.Contains(item.Key);
            freeBtn.transform.Find("Icon_Lock").gameObject.SetActive((item.Key > DF.playerData.DataBoMaxNum));
            freeBtn.transform.Find("Icon_Check").gameObject.SetActive(data.OffSteps.Contains(item.Key));
            freeBtn.transform.Find("Image_Item").GetComponent<Image>().SetNativeSize();
            freeBtn.transform.Find("Image_Item").GetComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
            freeBtn.transform.Find("Image_Item").localScale = Vector3.one;
            freeBtn.transform.Find("Image_Item").localPosition = Vector3.zero;
            freeBtn.transform.Find("bd").GetComponent<Text>().text = "不绑定";

            freeBtn.onClick.RemoveAllListeners();
            freeBtn.onClick.AddListener(() =>
            {
                UIManager.Instance.OpenUI(EnumUIType.SeasonCardPackPanel);
                SeasonCardPackPanel.instance.UpdateInfo(1, item.Key, item.Value);
            });

            jjlnum++;
        }
        jjlnum = 0;

        //任务进度

        List<int> list = new List<int>();
        // Every marker is reset to unreached at 0.7 scale before the walk below marks the reached
        // ones.
        for (int i = 0; i < layerNode.childCount; i++)
        {
            layerNode.GetChild(i).GetComponent<Image>().sprite = unReach;
            layerNode.GetChild(i).localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
        // Last marker position, used as the denominator that maps marker positions onto the 0 to 1
        // bar range.
        int index = layerNode.childCount - 1;
        foreach (KeyValuePair<int, string> item in DF.jjlUpData)
        {
            list.Add(item.Key);
            // Walks the layers in order, marking each one below the best as reached. The walk
            // stops at the first layer equal to the best, which puts the bar exactly on that
            // marker, or at the first layer above the best, which puts the bar partway. If every
            // layer is below the best, the bar value is left unchanged.
            if (DF.playerData.DataBoMaxNum < item.Key)
            {
                if (DF.playerData.DataBoMaxNum > 1 && jjlnum > 0)
                {
                    // Places the bar partway between the previous marker and this one. With 5
                    // markers (index 4), previous layer 10, this layer 20 and best 15 at position
                    // 2: 2/4 - (5/10)/4 = 0.375. At position 0 there is no previous marker, so the
                    // bar stays at 0.
                    bar.value = (jjlnum) * 1f / index - (item.Key - DF.playerData.DataBoMaxNum) * 1f / (item.Key - list[jjlnum - 1]) * 1 / index;
                }
                else
                {
                    // Used when the best layer is 1 or less, or when the first marker is already
                    // above the best.
                    bar.value = 0;
                }
                break;
            }
            else if (DF.playerData.DataBoMaxNum == item.Key)
            {
                layerNode.GetChild(jjlnum).GetComponent<Image>().sprite = reach;
                bar.value = (jjlnum) * 1f / index;
                break;
            }
            else //比当前的最好记录大
            {
                layerNode.GetChild(jjlnum).GetComponent<Image>().sprite = reach;
                jjlnum++;
            }
        }
    }

    public void UpdateRich()
    {
        if (DF.playerData.DataGold >= 0)
        {
            // Negative gold is shown as its absolute value after a debt prefix.
            goldenNum.text = Utils.将数字转化kmb进(DF.playerData.DataGold);
        }
        else
        {
            goldenNum.text = "负债" + Utils.将数字转化kmb进(-DF.playerData.DataGold);
        }

        gemNum.text = Utils.将数字转化kmb进(DF.playerData.Diamond);
    }

}
