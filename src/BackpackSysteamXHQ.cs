/*
 * Displays the backpack for the XHQ mode, reading DF.backPackDataXHQ and filling SkillBookXHQ
 * slots. Like BackpackSysteam, it keeps the category in the shared DF.packBackSelectNum and a
 * local pageNum, and it redraws the slots and page buttons after every change. It also localizes
 * the four tier labels and picks a title sprite by DF.language. Its quit buttons restore
 * Time.timeScale from XHQDataInfoManger. Its tier listeners react to any toggle change, and its
 * highlight rule reads TrID from PropertiesPanele.
 */
using LORRADEX;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BackpackSysteamXHQ : MonoBehaviour
{
    #region parameter
    public Text bpiteam;//一级
    public Text bpcommon;//二级
    public Text bpsenior;//三级
    public Text bptop;//四级
    public Text bpquite;//返回
    public Text bpwarn;//空提示

    public Transform objpanel;
    public Transform warn;
    public Transform tipNode;
    /// <summary>一级道具</summary>
    public Toggle iteam;
    /// <summary>二级道具</summary>
    public Toggle common;
    /// <summary>三级道具</summary>
    public Toggle advanced;
    /// <summary>四级道具</summary>
    public Toggle top;
    public Button nextPage;
    public Button backPage;
    public Button quiteBtn;
    public Button quiteAllBtn;

    public Image title;
    public Sprite chineseTitle;
    public Sprite englishTitle;
    /// <summary>
    /// Zero-based page index within the selected category. It is reset to 0 on category changes and
    /// bounded by the page buttons.
    /// </summary>
    int pageNum;

    public static BackpackSysteamXHQ instance;
    #endregion

    #region Unity Event Function
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        bpiteam.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(160);
        bpcommon.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(161);
        bpsenior.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(162);
        bptop.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(163);
        bpquite.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(133);
        bpwarn.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(164);

        // Language 0 takes the Chinese title, and every other value takes the English one.
        if (DF.language == 0)
            title.sprite = chineseTitle;
        else
            title.sprite = englishTitle;

        // This runs before the toggle listeners are attached, so the isOn changes made through
        // UpdateTipSelect here trigger no handler.
        IntBackPackPanel();
        ButtonShowUpdate();

        quiteBtn.onClick.AddListener(() => {
            UIManager.Instance.CloseUIAll();
            // Time.timeScale is restored from _xXum after the UI closes. The all-quit button below
            // also closes PropertiesPanele.
            Time.timeScale = (float)XHQDataInfoManger.Instance._xXum;
        });

        quiteAllBtn.onClick.AddListener(() => {
            UIManager.Instance.CloseUIAll();
            PropertiesPanele.Instance.CloseUI();
            Time.timeScale = (float)XHQDataInfoManger.Instance._xXum;
        });

        nextPage.onClick.AddListener(() => {
            if (DF.backPackDataXHQ[DF.packBackSelectNum].Count - 1 > pageNum)
            {
                pageNum++;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });
        backPage.onClick.AddListener(() => {
            if (pageNum > 0)
            {
                pageNum--;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });

        // Fires on both on and off and always selects this toggle's category. When several toggles
        // change at once, the last one to fire decides the selection.
        iteam.onValueChanged.AddListener((value) =>
        {
            Debug.Log("DF.packBackSelectNum  0");
            DF.packBackSelectNum = 0;
            pageNum = 0;
            UpdateBackPackPageInfo();
            ButtonShowUpdate();
        });
        common.onValueChanged.AddListener((value) =>
        {
            Debug.Log("DF.packBackSelectNum  1");
            DF.packBackSelectNum = 1;
            pageNum = 0;
            UpdateBackPackPageInfo();
            ButtonShowUpdate();
        });
        advanced.onValueChanged.AddListener((value) =>
        {
            Debug.Log("DF.packBackSelectNum  2");
            DF.packBackSelectNum = 2;
            pageNum = 0;
            UpdateBackPackPageInfo();
            ButtonShowUpdate();
        });
        top.onValueChanged.AddListener((value) =>
        {
            Debug.Log("DF.packBackSelectNum  3");
            DF.packBackSelectNum = 3;
            pageNum = 0;
            UpdateBackPackPageInfo();
            ButtonShowUpdate();
        });
        // Draws again after the listeners are attached, showing the page chosen by
        // IntBackPackPanel.
        UpdateBackPackPageInfo();
    }

    public void UpdateTipSelect()
    {
        for (int i = 0; i < tipNode.childCount; i++)
        {
            if (DF.packBackSelectNum == i)
            {
                tipNode.GetChild(i).GetComponent<Toggle>().isOn = true;
            }
            else
            {
                tipNode.GetChild(i).GetComponent<Toggle>().isOn = false;
            }
        }
    }
    /// <summary>
    /// Next is live only while a later page exists, and Back only above page 0. Disabled buttons
    /// are tinted black.
    /// </summary>
    void ButtonShowUpdate()
    {
        if (DF.backPackDataXHQ[DF.packBackSelectNum].Count - 1 > pageNum)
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
    /// Keeps the current category only if it is not 0 and has a non-empty page 0. Otherwise it
    /// scans from 0, stops at the first null or page-less category, and selects the first whose
    /// page 0 has items. For example, with [empty page, null, ...] the scan stops at index 1 and
    /// the selection stays as it was.
    /// </summary>
    public void IntBackPackPanel()
    {
        pageNum = 0;
        //拆分不同类别道具
        if (DF.packBackSelectNum != 0 && DF.backPackDataXHQ[DF.packBackSelectNum] != null && DF.backPackDataXHQ[DF.packBackSelectNum].Count > 0 && DF.backPackDataXHQ[DF.packBackSelectNum][0].iteams.Count > 0)//如果不是一级道具&&指定类型收集有新道具
        {
            UpdateTipSelect();
        }
        else
        {
            for (int i = 0; i < DF.backPackDataXHQ.Length; i++)
            {
                if (DF.backPackDataXHQ[i] == null || DF.backPackDataXHQ[i].Count == 0)
                    break;

                if (DF.backPackDataXHQ[i][0].iteams.Count > 0)
                {
                    DF.packBackSelectNum = i;
                    UpdateTipSelect();
                    break;
                }
            }
        }
        UpdateBackPackPageInfo();
    }
    /// <summary>
    /// Slots are hidden and their "IsSelect" child toggles cleared before redrawing.
    /// </summary>
    public void UpdateBackPackPageInfo()
    {
        for (int i = 0; i < objpanel.childCount; i++)
        {
            objpanel.GetChild(i).gameObject.SetActive(false);
            objpanel.GetChild(i).Find("IsSelect").GetComponent<Toggle>().isOn = false;
        }
        // Count is checked first, so a category with no pages shows the warn node instead of
        // indexing a missing page.
        if (DF.backPackDataXHQ[DF.packBackSelectNum].Count == 0 || DF.backPackDataXHQ[DF.packBackSelectNum][pageNum].iteams.Count == 0)
        {
            warn.gameObject.SetActive(true);
            return;
        }
        else
        {
            warn.gameObject.SetActive(false);
        }

        for (int i = 0; i < DF.backPackDataXHQ[DF.packBackSelectNum][pageNum].iteams.Count; i++)
        {
            Transform bagTrans = objpanel.GetChild(i);
            IteamInfo info = DF.backPackDataXHQ[DF.packBackSelectNum][pageNum].iteams[i];
            bagTrans.GetComponent<SkillBookXHQ>().UpdateSkillInfo(info);
            // The same id and TrID ranges as the main backpack apply, but TrID comes from
            // PropertiesPanele.Instance.
            if (((info.id >= 101161 && info.id <= 101163) && PropertiesPanele.Instance.TrID == 1)
                        || ((info.id >= 101161 && info.id <= 101163) && PropertiesPanele.Instance.TrID == 2)
                        || ((info.id >= 100131 && info.id <= 100133) && PropertiesPanele.Instance.TrID == 3))
            {
                // In mode 2 the DataBoMaxNum check below reads a fresh PlayerData at layer 1, so
                // it gets the new object's default; DF.playerData itself is left as it is.
                PlayerData playerData = DF.playerData;
                if (DF.XHQ_1网络_2单机 == 2) {
                    playerData = new PlayerData();
                    playerData.layer = 1;
                }
                if (playerData.DataBoMaxNum <= 20)
                {
                    bagTrans.GetComponent<SkillBookXHQ>().effect.gameObject.SetActive(true);
                }
                else
                {
                    bagTrans.GetComponent<SkillBookXHQ>().effect.gameObject.SetActive(false);
                }
            }
            else
            {
                bagTrans.GetComponent<SkillBookXHQ>().effect.gameObject.SetActive(false);
            }
            bagTrans.gameObject.SetActive(true);
        }
    }
    #endregion
}
