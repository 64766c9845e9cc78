/*
 * Displays the backpack for a battle. Four tier toggles store a category index in the static
 * DF.packBackSelectNum, which BackpackSysteamXHQ also uses. Each category in DF.backPackData is a
 * list of pages, and the selected page's iteams fill the SkillBook slots under objpanel. Start
 * wires the quit, page and tier listeners, hides tiers whose first page is empty, greys some
 * labels, and then calls IntBackPackPanel and ButtonShowUpdate. Every change of category or page
 * redraws the slots before the page buttons are refreshed.
 */
using LORRADEX;
using DG.Tweening;
using LitJson;
using MagicOnion;
using MagicOnion.Client;
using UnityEngine;
using UnityEngine.UI;

public class BackpackSysteam : MonoBehaviour
{
    #region parameter

    public Text bpquite;//返回
    public Text bpwarn;//空提示
    public Button quiteBtn;
    /// <summary>区分哪场战斗</summary>
    public int trID;

    public Transform objpanel;
    public static BackpackSysteam instance;

    public Transform warn;
    public Transform tipNode;
    public Sprite chineseBackpack;
    public Sprite englishBackpack;

    /// <summary>一级道具</summary>
    public Toggle iteam;
    /// <summary>二级道具</summary>
    public Toggle common;
    /// <summary>三级道具</summary>
    public Toggle advanced;
    /// <summary>四级道具</summary>
    public Toggle top;

    public Text bpiteam;//一级
    public Text bpsenior;//三级
    public Text bptop;//四级
    public Text bpcommon;//二级


    public Button nextPage;
    public Button backPage;

    /// <summary>
    /// Zero-based page index within the selected category. It is reset to 0 on every category
    /// change and in IntBackPackPanel, and the page buttons keep it between 0 and Count-1.
    /// </summary>
    int pageNum;

    #endregion

    #region Unity Event Function

    void Awake()
    {
        // The static handle points at whichever instance woke last.
        instance = this;
    }

    void Start()
    {

        bpquite.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(133);
        bpwarn.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(164);
        quiteBtn.onClick.AddListener(() => {
            UIManager.Instance.CloseUIAll();
            ChatPanel.Instance.HideInterChatPanel();
        });

        nextPage.onClick.AddListener(() => {
            // Moves forward only if a later page exists. With 3 pages (indices 0..2) at pageNum 2,
            // 3-1 > 2 is false, so nothing happens.
            if (DF.backPackData[DF.packBackSelectNum].Count - 1 > pageNum) {
                pageNum++;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });
        backPage.onClick.AddListener(() => {
            if (pageNum > 0) {
                pageNum--;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });

        // Runs for both values. Only turning on selects category 0 and redraws, but turning off
        // still restores the blue (0, 0.7, 1) label and hides the checkmark.
        iteam.onValueChanged.AddListener((value) =>
        {
            if (value) {
                DF.packBackSelectNum = 0;
                pageNum = 0;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
            Color font = new Color(0, 0.7f, 1);
            iteam.transform.Find("Name").GetComponent<Text>().color = value ?  Color.white : font;
            iteam.transform.Find("CheckmarkDown").gameObject.SetActive(value);
        });
        // The tier is shown only when its page 0 holds items, so every category list must contain
        // at least one page or this index throws.
        if (DF.backPackData[0][0].iteams.Count==0) {
            iteam.gameObject.SetActive(false);
        } else {
            iteam.gameObject.SetActive(true);
        }

        common.onValueChanged.AddListener((value) =>
        {
            if (value) {
                DF.packBackSelectNum = 1;
                pageNum = 0;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
           Color font = new Color(0, 0.7f, 1);
            common.transform.Find("Name").GetComponent<Text>().color = value ? Color.white : font;
            common.transform.Find("CheckmarkDown").gameObject.SetActive(value);
        });
        if (DF.backPackData[1][0].iteams.Count == 0) {
            common.gameObject.SetActive(false);
        } else {
            common.gameObject.SetActive(true);
        }

        advanced.onValueChanged.AddListener((value) =>
        {
            if (value) {
                DF.packBackSelectNum = 2;
                pageNum = 0;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
            Color font = new Color(0, 0.7f, 1);
            advanced.transform.Find("Name").GetComponent<Text>().color = value ? Color.white : font;
            advanced.transform.Find("CheckmarkDown").gameObject.SetActive(value);
        });
        if (DF.backPackData[2][0].iteams.Count == 0) {
            advanced.gameObject.SetActive(false);
        } else {
            advanced.gameObject.SetActive(true);
        }

        top.onValueChanged.AddListener((value) =>
        {
            if (value) {
                DF.packBackSelectNum = 3;
                pageNum = 0;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
            Color font = new Color(0, 0.7f, 1);
            top.transform.Find("Name").GetComponent<Text>().color = value ? Color.white : font;
            top.transform.Find("CheckmarkDown").gameObject.SetActive(value);
        });
        if (DF.backPackData[3][0].iteams.Count == 0) {
            top.gameObject.SetActive(false);
        } else {
            top.gameObject.SetActive(true);
        }
        // When DataBoMaxNum is 3 and skills[2] is empty, the first, third and fourth tier labels
        // are greyed and the second shows "Go!". The check at DataBoMaxNum 4 below greys only the
        // third and fourth.
        if (DF.playerData.DataBoMaxNum == 3 && DF.playerData.skills[2].skills.Count <= 0)
        {
            bpiteam.color = new Color(0.3f, 0.3f, 0.3f);
            bpsenior.color = new Color(0.3f, 0.3f, 0.3f);
            bptop.color = new Color(0.3f, 0.3f, 0.3f);
            bpcommon.text = "Go!";
        }
        if (DF.playerData.DataBoMaxNum == 4 && DF.playerData.skills[3].skills.Count <= 0)
        {
            bpsenior.color = new Color(0.3f, 0.3f, 0.3f);
            bptop.color = new Color(0.3f, 0.3f, 0.3f);
        }
        // IntBackPackPanel resets pageNum and picks the category first, because ButtonShowUpdate
        // reads both.
        IntBackPackPanel();
        ButtonShowUpdate();
    }

    /// <summary>
    /// Child index i of tipNode is taken as category i. Setting isOn fires the toggle listeners, so
    /// the toggle turned on reselects its category, resets the page and redraws.
    /// </summary>
    public void UpdateTipSelect()
    {
        for (int i = 0; i < tipNode.childCount; i++)
        {
            if (DF.packBackSelectNum == i) {
                tipNode.GetChild(i).GetComponent<Toggle>().isOn = true;
            }else {
                tipNode.GetChild(i).GetComponent<Toggle>().isOn = false;
            }
        }
    }
    /// <summary>
    /// Next is live only while a later page exists, and Back only above page 0. Disabled buttons
    /// have their Button component switched off and are tinted black.
    /// </summary>
    void ButtonShowUpdate()
    {
        if (DF.backPackData[DF.packBackSelectNum].Count-1 > pageNum)
        {
            nextPage.enabled = true;
            nextPage.image.color = Color.white;
        }
        else
        {
            nextPage.enabled = false;
            nextPage.image.color = Color.black;
        }
        if (pageNum > 0)
        {
            backPage.enabled = true;
            backPage.image.color = Color.white;
        }
        else
        {
            backPage.enabled = false;
            backPage.image.color = Color.black;
        }
    }

    /// <summary>
    /// Keeps the current category if it is non-negative and its page 0 has items. Otherwise it
    /// selects the lowest category whose page 0 has items, and if none has any, the selection is
    /// left unchanged.
    /// </summary>
    public void IntBackPackPanel(){
        pageNum = 0;
        if (DF.packBackSelectNum>=0&&DF.backPackData[DF.packBackSelectNum][0].iteams.Count>0) {
            UpdateTipSelect();
        }else {
            for (int i = 0; i < DF.backPackData.Length; i++)
            {
                if (DF.backPackData[i][0].iteams.Count>0) {
                    DF.packBackSelectNum = i;
                    UpdateTipSelect();
                    break;
                } 
            }
        }
        UpdateBackPackPageInfo();
    }
    /// <summary>
    /// Every slot is hidden and deselected first, so slots from a longer previous page do not
    /// linger. objpanel needs at least as many children as a page can hold.
    /// </summary>
    public void UpdateBackPackPageInfo(){
        for (int i = 0; i < objpanel.childCount; i++)
        {
            objpanel.GetChild(i).gameObject.SetActive(false);
            objpanel.GetChild(i).GetComponent<SkillBook>().select.isOn = false;
        }
        // An empty page shows the warn node and stops, leaving all slots hidden.
        if (DF.backPackData[DF.packBackSelectNum][pageNum].iteams.Count==0) {
            warn.gameObject.SetActive(true);
            return;
        }else{
            warn.gameObject.SetActive(false);
        }
        for (int i = 0; i < DF.backPackData[DF.packBackSelectNum][pageNum].iteams.Count; i++)
        {
            Transform bagTrans = objpanel.GetChild(i);
            IteamInfo info = DF.backPackData[DF.packBackSelectNum][pageNum].iteams[i];
            bagTrans.GetComponent<SkillBook>().UpdateSkillInfo(info);
            // The effect is shown only for ids 101161–101163 when ScrUIRightPanle's TrID is 1 or
            // 2, or ids 100131–100133 when it is 3, and then only while DataBoMaxNum ≤ 20. For
            // example, id 101162 with TrID 2 and DataBoMaxNum 15 lights up, but the same id with
            // TrID 3 does not.
            if (((info.id >=101161&&info.id <=101163)&&ScrUIRightPanle.Instance.TrID == 1)
                        || ((info.id >=101161 && info.id <=101163) && ScrUIRightPanle.Instance.TrID == 2)
                        || ((info.id >=100131 && info.id <= 100133) && ScrUIRightPanle.Instance.TrID == 3)) {
                if (DF.playerData.DataBoMaxNum <= 20) {
                    bagTrans.GetComponent<SkillBook>().effect.gameObject.SetActive(true);
                }else {
                    bagTrans.GetComponent<SkillBook>().effect.gameObject.SetActive(false);
                }
            } else {
                bagTrans.GetComponent<SkillBook>().effect.gameObject.SetActive(false);
            }
            bagTrans.gameObject.SetActive(true);
        }
    }
    #endregion
}
