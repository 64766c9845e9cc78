/*
 * A Unity panel that confirms entering a boss stage. Start fills localized labels and computes two
 * layer tips. It then checks the player's layer tier and their count of item 500031, the item the
 * comments call 符火笔 (FHB), to decide whether to show the FHB selector and which option to
 * preselect. SelectNum is shared state: the three toggle listeners, MainSelectFHB and the Yes
 * handler all read or write it. Yes sends SelectNum through NewMainPanel.SendGoBossReq. Yes, No
 * and the backdrop button all close every UI after a 0.2 s delay.
 */
using LORRADEX;
using DefendStar.Shared;
using System.Collections;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BOSS确认界面
/// </summary>
public class ScrUITanChuangPanle : MonoBehaviour
{
    public static ScrUITanChuangPanle Instance;
    public Image bosslistTitle;
    public Sprite bosslistTitle_chinese;
    public Sprite bosslistTitle_english;
    public GameObject YesNoPanle;
    public Button YNPanle;
    public Button YesBtn;
    public Button NoBtn;
    public Transform FHBSelect;
    public Toggle IsUseFHB2Tgl;
    public Text DoubleFHB;
    public Toggle IsUseFHB1Tgl;
    public Text SingleFHB;
    public Toggle IsUseFHB0Tgl;
    public Text ZeroFHB;

    /// <summary>
    /// 0-不使用符火笔  1-使用单倍符火笔  2-使用双倍符火笔
    /// </summary>
    private int SelectNum;

    //进入大关的警告界面
    public Animator YesNoAnaimator;
    public Text bosslist_type;
    public Text bosslist_atk;
    public Text bosslist_movsp;
    public Text bosslist_atksp;
    public Text bosslist_hp;
    public Text bosslist_dis;
    public Text bosslist_yes;
    public Text bosslist_no;

    public Text fuhuobiTitle;

    public Text dieClear;
    public Text reduceSelect;
    public Text dieReduce;
    //次月层数下降提示
    public Text tip;

    //当前开放层数提示
    public Text laytip;
    protected void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        //层数高于40时提示玩家次月层数下降
        tip.text = "次月1日 您的层数将下降 " + (DF.playerData.layer / 2 - 20) + " 层";
        // The drop uses integer division: layer 57 gives 57/2 − 20 = 28 − 20 = 8 layers. The text
        // is always set, but only shown above layer 40, where the result is positive.
        tip.gameObject.SetActive(DF.playerData.layer > 40);

        //当前开放层数
        var now = DF.playerData.KaiFuHourValue % 24 > 0 ? (DF.playerData.KaiFuHourValue / 24) + 1 : DF.playerData.KaiFuHourValue / 24;
        // now is KaiFuHourValue in days rounded up, e.g. 30 hours gives 1 + 1 = 2 and 48 gives 2,
        // so max = 50 + 10 − 1 = 59. With 0 hours, now is 0 and max is 39.
        var max = 50 + (now - 1) * 10 - 1;
        laytip.text = $"当前开放最大层数 {max} 层  \n 明日 24点 将开放 {max + 1} 层";

        // Resets the shared flag and SelectNum each time the panel starts; when the selector stays
        // hidden, Yes sends 0.
        DF.UseFHB = false;
        SelectNum = 0;
        fuhuobiTitle.text = TextDataManger.Instance.LocalLanguageDesc(384);
        dieClear.text = TextDataManger.Instance.LocalLanguageDesc(642);
        reduceSelect.text = TextDataManger.Instance.LocalLanguageDesc(643);
        dieReduce.text = TextDataManger.Instance.LocalLanguageDesc(644);
        // Language value 1 picks the English title sprite; any other value picks Chinese.
        if (DF.language == 1)
        {
            bosslistTitle.sprite = bosslistTitle_english;
        }
        else
        {
            bosslistTitle.sprite = bosslistTitle_chinese;
        }
        enemyManager = ScrEyM.Ins;
        YesNoAnaimator = YesNoPanle.transform.GetComponent<Animator>();
        bosslist_yes.text = TextDataManger.Instance.LocalLanguageDesc(214) + TextDataManger.Instance.LocalLanguageDesc(215);
        bosslist_no.text = TextDataManger.Instance.LocalLanguageDesc(216) + TextDataManger.Instance.LocalLanguageDesc(217);
        bosslist_type.text = TextDataManger.Instance.LocalLanguageDesc(203);
        bosslist_atk.text = TextDataManger.Instance.LocalLanguageDesc(204);
        bosslist_movsp.text = TextDataManger.Instance.LocalLanguageDesc(205);
        bosslist_atksp.text = TextDataManger.Instance.LocalLanguageDesc(206);
        bosslist_hp.text = TextDataManger.Instance.LocalLanguageDesc(207);
        bosslist_dis.text = TextDataManger.Instance.LocalLanguageDesc(208);

        // Each listener only acts when its toggle turns on; turning one off changes nothing, so
        // SelectNum follows the toggle switched on last.
        IsUseFHB2Tgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                SelectNum = 2;
            }
        });
        IsUseFHB1Tgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                SelectNum = 1;
            }
        });
        IsUseFHB0Tgl.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                SelectNum = 0;
            }
        });

        // Cost per share depends on layer tier: below 90 it is 1, 90–179 it is 2, 180 and up it is
        // 3. The selector appears only when the player holds at least one share. Below 90 only the
        // key is checked, and a count under 1 still ends at option 0 in MainSelectFHB.
        if (DF.playerData.layer < 90) //90层以下每份消耗1个
        {
            //拥有符火笔
            if (DF.bpItemDataDic.ContainsKey(500031))
            {
                FHBToggle(true);
                UpdateFHBNum(1);
                MainSelectFHB(1);
            }
            else
            {
                FHBToggle(false);
            }
        }
        else if (DF.playerData.layer < 180)//第90层到第180层
        {
            //符火笔大于或等于2
            if (DF.bpItemDataDic.ContainsKey(500031) && DF.bpItemDataDic[500031].count >= 2)
            {
                FHBToggle(true);
                UpdateFHBNum(2);
                MainSelectFHB(2);
            }
            else
            {
                FHBToggle(false);
            }
        }
        else//180层以上每份消耗3个
        {
            //符火笔大于或等于3
            if (DF.bpItemDataDic.ContainsKey(500031) && DF.bpItemDataDic[500031].count >= 3)
            {
                FHBToggle(true);
                UpdateFHBNum(3);
                MainSelectFHB(3);
            }
            else
            {
                FHBToggle(false);
            }
        }

        // Order: start the close animation, send the request with the current SelectNum, re-show
        // the award panel, then close all UI after the delay.
        YesBtn.onClick.AddListener(() =>
        {
            Debug.Log("1>>>点击了_Yes");
            关闭YesNo();
            NewMainPanel.instance.SendGoBossReq(SelectNum);
            NewMainPanel.instance.awardBtnPanel.gameObject.SetActive(true);
            //延时0.2秒关闭UI
            StartCoroutine(删除UI());
        });

        // The backdrop and No close the panel without sending any request.
        YNPanle.onClick.AddListener(() =>
        {
            NewMainPanel.instance.awardBtnPanel.gameObject.SetActive(true);
            StartCoroutine(删除UI());
        });


        NoBtn.onClick.AddListener(() =>
        {
            NewMainPanel.instance.awardBtnPanel.gameObject.SetActive(true);
            StartCoroutine(删除UI());
        });
    }

    /// <summary>
    /// Sets visibility and interactability of all three toggles together; MainSelectFHB runs after
    /// this and disables the options the player can't afford.
    /// </summary>
    private void FHBToggle(bool _bool)
    {
        FHBSelect.gameObject.SetActive(_bool);
        IsUseFHB2Tgl.gameObject.SetActive(_bool);
        IsUseFHB1Tgl.gameObject.SetActive(_bool);
        IsUseFHB0Tgl.gameObject.SetActive(_bool);
        IsUseFHB2Tgl.interactable = _bool;
        IsUseFHB1Tgl.interactable = _bool;
        IsUseFHB0Tgl.interactable = _bool;
    }
    /// <summary>
    /// 符火笔不同层数消耗不同
    /// </summary>
    /// <param name="singleNum">单份消耗个数</param>
    private void UpdateFHBNum(int singleNum)
    {
        // Labels show the total items each option spends: 0, singleNum and 2 × singleNum, e.g.
        // layer 120 shows 0, 2 and 4.
        ZeroFHB.text = 0 + TextDataManger.Instance.LocalLanguageDesc(790);
        DoubleFHB.text = (singleNum * 2) + TextDataManger.Instance.LocalLanguageDesc(790);
        SingleFHB.text = singleNum + TextDataManger.Instance.LocalLanguageDesc(790);
    }
    /// <summary>
    /// 符火笔不同层数消耗不同
    /// 进入游戏默认选择策略：
    /// 优先选择最多，次优先选择1个，0个默认
    /// </summary>
    /// <param name="singleNum">单份消耗个数</param>
    private void MainSelectFHB(int singleNum)
    {
        // With singleNum 3: count 7 selects double (7 ≥ 6); count 4 selects single and locks
        // double; count 2 selects zero and locks both. Setting isOn also fires the toggle
        // listener, which writes the same SelectNum.
        if (DF.bpItemDataDic.ContainsKey(500031))
        {
            if (DF.bpItemDataDic[500031].count >= 2 * singleNum)
            {
                IsUseFHB2Tgl.isOn = true;
                SelectNum = 2;
            }
            else if (DF.bpItemDataDic[500031].count >= singleNum)
            {
                IsUseFHB1Tgl.isOn = true;
                SelectNum = 1;
                IsUseFHB2Tgl.interactable = false;
            }
            else
            {
                IsUseFHB0Tgl.isOn = true;
                SelectNum = 0;
                IsUseFHB2Tgl.interactable = false;
                IsUseFHB1Tgl.interactable = false;
            }
        }
        else
        {
            IsUseFHB0Tgl.isOn = true;
            SelectNum = 0;
            IsUseFHB2Tgl.interactable = false;
            IsUseFHB1Tgl.interactable = false;
        }
    }

    //UI界面的删除不能和动画放在同一帧
    IEnumerator 删除UI()
    {
        // The 0.2 s wait lets the animation started by 关闭YesNo play before UIManager closes
        // everything.
        yield return new WaitForSeconds(0.2f);
        UIManager.Instance.CloseUIAll();
    }

    private void 关闭YesNo()
    {
        // Only sets the animator parameter "YesNo" to 0; the animator controller decides what that
        // plays.
        YesNoAnaimator.SetInteger("YesNo", 0);
    }

    private ScrEyM enemyManager;
}
