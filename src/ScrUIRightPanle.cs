/*
 * Drives the tower detail panel around one selected tower index, TrID, which indexes every
 * per-tower array in DF.playerData and DF.pDt. The selection is set by Start, NewPlayerCheck or
 * OnTrClick, each of which calls 刷新塔的各项属性 to rewrite the name, level, upgrade cost, stat texts and
 * the skill, aptitude and other open panels, and also resizes the battlefield range markers. The
 * upgrade button calls SendLevelUpMessage, and a reply with code 1 goes to OnLevelUp, which writes
 * the returned values back into the per-tower arrays. Holding an add-point button applies points
 * locally, one step per gated Update frame, and releasing it sends the accumulated count through
 * SendAddPointMessage.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaNix;
using DG.Tweening;
using DefendStar.Shared;
using UnityEngine.EventSystems;
using LORRADEX;

public class ScrUIRightPanle : MonoBehaviour
{
 

    #region 属性

    [Header("任意形状")]
    public static ScrUIRightPanle Instance;

    [Header("右/标题/边框颜色")]
    #region 右
    public GameObject Group_1_Name_Sun_Image;
    public GameObject Group_1_Name_Mof_Image;
    public GameObject Group_1_Name_Arr_Image;
    public GameObject Group_1_Name_Pao_Image;
    #endregion


    [Header("关闭界面")]
    public Button backBtn;


    [Header("右/升级页面")]
    public Text Group_2_LvVl_Text;
    public Text Group_2_UpLvNeedCion_Text;
    /// <summary>
    /// SetGold sets whether this button is interactable and what its label says.
    /// </summary>
    public Button Group_2_UpLv_Button;
    public Text Group_2_UpLv_Text;

    public Transform Group_3;

    [Header("右/加点页面")]
    public Text Group_3_NotUsePoint_Text;

    [Header("新属性显示node")]
    public Transform attributeNode;    // HpPoint_Text ， AtkPoint_Text等
    public Transform skillsNode;    
    public Transform infoNode;    


    [Header("升级按钮图片")]
    public Sprite green_UpLv;
    public Sprite blue_UpLv;
    public Sprite red_UpLv;
    public Sprite cannon_UpLv;


    [Header("加点按钮颜色")]
    #region 加点按钮颜色  和 没有点数小图标
    public Text HpPoint_Text;
    public Image HpPonitImage;
    public Image HpAddPoint_Button;

    public Text AtkPoint_Text;
    public Image AtkPonitImage;
    public Image AtkAddPoint_Button;

    public Text AtkSpPoint_Text;
    public Image AtkSpPonitImage;
    public Image AtkSpAddPoint_Button;

    public Text AtkRgPoint_Text;
    public Image AtkRgPonitImage;
    public Image AtkRgAddPoint_Button;
    #endregion


    [Header("战场上/刷新塔攻击的范围")]
    #region
    public Transform 太阳塔_RG;
    public Transform 魔法塔_RG;
    public Transform 半藏塔_RG;
    public Transform 排炮塔_RG;
    #endregion


    [Header("左/新用户点击查看塔")]
    #region 左/新用户点击查看塔
    public GameObject baoTip;
    public GameObject moTip;
    public GameObject sheTip;
    public GameObject cannonTip;

    public Transform TownSkillShowPanel;
    public Transform AptitudePanel;
    public Image AptitudePanelImage;
    public Button AptitudePanelBtn;
    /// <summary>
    /// When true, Update blinks AptitudePanelImage; clicking AptitudePanelBtn clears it.
    /// </summary>
    public bool Aptitude摆动开启阀 = false;
    /// <summary>
    /// Holds the current blink phase: true gives alpha 0.5, false gives alpha 0.01.
    /// </summary>
    public bool Aptitude摆动阀 = false;
    #endregion


 

    public Text title;
    /// <summary>
    /// Expected to be 0 to 3 because it indexes the per-tower arrays; only NewPlayerCheck rejects a
    /// value above 3.
    /// </summary>
    public int TrID;


    #region 长按加减点击计数器
    /// <summary>
    /// True from 按下_加点press阀 until 松手_加点press阀; Update adds points only while it is set.
    /// </summary>
    public bool 加点press阀;
    /// <summary>
    /// 0 health, 1 attack, 2 attack speed, 3 range, as dispatched by 加点_按住; the server receives
    /// this value plus 1.
    /// </summary>
    private int 加点类型press;
    private double 加点加速度 = 1f;

    /// <summary>
    /// 总共加了多少点, 用来刷新地方数值
    /// </summary>
    private int 加点累计加了多少点;
    #endregion

    public Transform sampleNode;


    #endregion

    #region UGUI


    #region 新手引导 选中塔 方法

    /// <summary>
    /// Codes above 3 return at once. Otherwise only the matching tip is shown and turned on, the
    /// index is stored in both TrID and GameData.tid, and the cost, border, stats and range marker
    /// are refreshed. For example, code 2 activates only sheTip and Group_1_Name_Arr_Image.
    /// </summary>
    public void NewPlayerCheck(int code)
    {
        if (code > 3)
        {
            return;
        }
        //选中框和指引箭头
        baoTip.gameObject.SetActive(code == 0);
        moTip.gameObject.SetActive(code == 1);
        sheTip.gameObject.SetActive(code == 2);
        cannonTip.gameObject.SetActive(code == 3);
        //塔图标
        baoTip.GetComponent<Toggle>().isOn = code == 0;
        moTip.GetComponent<Toggle>().isOn = code == 1;
        sheTip.GetComponent<Toggle>().isOn = code == 2;
        cannonTip.GetComponent<Toggle>().isOn = code == 3;

        TrID = code;
        GameData.tid = code;
        SetLevelNeedCion(GameData.Get升级需要的金币(DF.playerData.Lever[TrID], 1, TrID));
        //修改框框的颜色
        修改边框颜色();

        //刷新塔的属性
        刷新塔的各项属性();

        //刷新攻击范围特效
        战场上_刷新塔攻击的范围特效();
    }
    #endregion

    void Awake()
    {
        // Setting Instance in Awake makes it available before any component's Start runs.
        Instance = this;
    }

    /// <summary>
    /// Wires the button listeners, then selects Tr_z[layer - 1] for a layer from 1 to 4 and zeroes
    /// that tower's range marker. It then calls NewPlayerCheck(layer - 1), which repeats the
    /// selection and sets the tip toggles; for a layer above 4 neither step selects anything.
    /// </summary>
    void Start()
    {
        #region "关闭界面"
        //关闭界面
        backBtn.onClick.AddListener(delegate ()
        {
            //播放退出动画
            transform.GetComponent<Animator>().SetBool("Tog", false);
            // Sets the Animator bool "Tog" to false and switches NewMainPanel's tower toggles back
            // on.
            NewMainPanel.instance.TowerToggleActivie(true);
        });

        #endregion

        #region "升级按钮"
        //升级按钮
        Group_2_UpLv_Button.onClick.AddListener(delegate ()
        {
            // SendLevelUpMessage is async void, so it returns at its first await and the effect
            // plays before the server has replied.
            AudioManager.Instance.PlaySpecalAudioEffect("升级音效", 0.3f, 1f);
            Debug.Log("点击了升级按钮  当前标签页 = " + TrID);
            SendLevelUpMessage(TrID);
            ScrTrM.Ins.Tr_z[TrID].eff_升级特效.Play();

           

        });
        #endregion
        #region 查看资质按钮

        AptitudePanelBtn.onClick.AddListener(delegate ()
        {
            Debug.Log("点击了 查看资质按钮 = ");
            // Only stops the blink, so the image keeps whichever alpha it last received.
            Aptitude摆动开启阀 = false;

        });
        #endregion


        #region 打开界面时默认选择的塔
        // A layer outside 1 to 4 matches none of these and leaves TrID unchanged here.
        if (DF.playerData.layer == 1)
            OnTrClick(ScrTrM.Ins.Tr_z[0].transform);

        if (DF.playerData.layer == 2)
            OnTrClick(ScrTrM.Ins.Tr_z[1].transform);

        if (DF.playerData.layer == 3)
            OnTrClick(ScrTrM.Ins.Tr_z[2].transform);

        if (DF.playerData.layer == 4)
            OnTrClick(ScrTrM.Ins.Tr_z[3].transform);
        #endregion

        #region 战场上/刷新塔攻击的范围 初始化
        // Runs after the selection above and reads TrID, so it zeroes only the selected tower's
        // range marker.
        战场上_刷新塔攻击的范围初始化();
        #endregion

        #region 新手引导
        NewPlayerCheck(DF.playerData.layer - 1);
        #endregion
    }

    /// <summary>
    /// Passed with the "加点press阀" key on each check and halved after every step (1, 0.5, 0.25, …);
    /// 按下_加点press阀 resets it to 1.
    /// </summary>
    private float 加速度CD = 1f;
    void Update()
    {
        #region 加点_按住方法
        // This early return also skips the aptitude blink below, so the blink only advances while
        // an add-point button is held.
        if (加点press阀 == false)
            return;

        // While the call for this key returns above zero, no point is added this frame.
        if (Utils.GetTimeDicByKey("加点press阀", 加速度CD) > 0)
            return;

        // The key is removed here before each step, and also on release in 松手_加点press阀.
        Utils.GetTimeDicByKey("加点press阀", 1f, "删除key");
        加速度CD = 加速度CD / 2;
        加点加速度 += Time.deltaTime * 2;
        // Each step adds one point of the held type locally and refreshes the texts; the server is
        // told only on release.
        加点_按住(TrID, 加点类型press);
        刷新塔的各项属性();
        #endregion


        // Flips the phase on each frame where the call for this key returns above zero, switching
        // the image between alpha 0.5 and 0.01.
        if (Aptitude摆动开启阀 && Utils.GetTimeDicByKey("Aptitude摆动阀倒计时", 0.2f) > 0)
        {
            Aptitude摆动阀 = !Aptitude摆动阀;
            //当前是  摆动阀关
            if (Aptitude摆动阀)
            {
                AptitudePanelImage.color = new Color(0, 0, 0, 0.5f);
            }
            else
            {
                AptitudePanelImage.color = new Color(0, 0, 0, 0.01f);
            }
        }
       
    }

    #region 发送升级or加点信息
    public async void SendLevelUpMessage(int townID)
    {

        // The request carries the tower's object id from DF.playerData.ObjectIds[townID], not the
        // slot index.
        var result = await NetManager.Instance.GameService.LevelUp(DF.playerData.ObjectIds[townID]);

        // Code -1 opens a message box with text 353, -2 and -3 show HUD texts 113 and 424, 1
        // applies the reply through OnLevelUp, and any other code is ignored.
        switch (result.Result)
        {
            case -1:
                {
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353),80,1f, "普通弹窗");
                }
                break;
            case -2:
                {
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(113));
                }
                break;
            case -3:
                {
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(424));
                }
                break;
            case 1:
                OnLevelUp(result, DF.playerData.ObjectIds[townID]);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 按下加点按钮
    /// </summary>
    public void 按下_加点press阀(int c加点的类型)
    {


        #region 枚举值保存到静态属性数值

        加点类型press = c加点的类型;
        #endregion


        // Resets the step interval, applies the first point immediately, and then sets the counter
        // to 1, so every hold starts a fresh count.
        加点press阀 = true;

        加速度CD = 1f;
        加点加速度 = 1;

        加点_按住(TrID, 加点类型press);
        刷新塔的各项属性();
        加点累计加了多少点 = 1;
    }

    /// <summary>
    /// 松手加点按钮
    /// </summary>
    public void 松手_加点press阀()
    {
        加点press阀 = false;
        Utils.GetTimeDicByKey("加点press阀", 1f, "删除key");
        Debug.Log("加点累计加了多少点 = " + 加点累计加了多少点);
        // With the type converted to 1 to 4, one request reports the whole hold; for example,
        // holding attack speed for five added points sends type 3 with 5 points.
        if (加点累计加了多少点 > 0)
        {
            SendAddPointMessage(TrID, (int)加点类型press + 1, 加点累计加了多少点);
        }
    }
    public async void SendAddPointMessage(int _townID,int _type, int _points)
    {

        var result = await NetManager.Instance.GameService.AddPoints(DF.playerData.ObjectIds[_townID], _type, _points);
        // Code -1 opens a message box with a reload option and stops here. Every other code,
        // including -2 (HUD text 429) and 1, continues on to apply Points when they are present.
        if (result.Result == -1)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353), "重新加载游戏场景");
            return;
        }
        if (result.Result == -2)
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(429));
        }
        else
        if (result.Result == 1)
        {
            GameManager.Instance.ShowHUD("加点成功");
        }

        if (result.Points != null)
        {

            // The entity update is keyed by GameobjectId, while ChangeTRPoint below takes the slot
            // index found by matching that id in ObjectIds.
            LORRADEX.LORRADEXTools.ChangeTowerEntityAddPoints(result.GameobjectId, result.Points);

            if (TowerBackPackSysPanel.instance != null)
            {
                TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
            }


            for (int i = 0; i < DF.playerData.ObjectIds.Length; i++)
            {
                if (DF.playerData.ObjectIds[i] == result.GameobjectId)
                {
                    //id相同直接赋值
                    LORRADEX.LORRADEXTools.ChangeTRPoint(i, result.Points);

                    // Rebuilds DF.pDt from the updated player data, because the stat texts and
                    // range marker are read from DF.pDt.
                    DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                    break;
                }
            }

            刷新塔的各项属性();
        }
    }


    /// <summary>
    /// This overload ignores its argument and only refreshes the stat display.
    /// </summary>
    public void OnLevelUp( int unuserPoint)
    {
        刷新塔的各项属性();
    }
    /// <summary>
    /// 升级返回
    /// </summary>
    /// <param name="info"></param>
    /// <param name="id"></param>
    public void OnLevelUp(LevelUpResponse info , long id)
    {
        // Gold is written below even when negative; the HUD only tells the player about it.
        if (info.Gold < 0)
        {

            GameManager.Instance.ShowHUD(" 哦~你负债了但不用担心,没有利息 ");
        }

        DF.playerData.DataGold = info.Gold;

        if (info.LevelUpArray != null)
        {
            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
            刷新塔的各项属性();
            战场上_刷新塔攻击的范围特效();
            // The tower entity is updated by object id, while the arrays below are updated by the
            // slot whose ObjectIds entry equals id.
            LORRADEXTools.ChangeTowerEntityLevelUp(id, info.LevelUpArray);

            if (TowerBackPackSysPanel.instance != null)
            {
                TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
            }


            for (int i = 0; i < DF.playerData.ObjectIds.Length; i++)
            {
                // LevelUpArray layout: [0] level, [1] unused points, [2] health, [3] attack, [4]
                // attack speed, [5] range points. Each _yg mirror gets the value plus 999; for
                // example, [1] = 3 sets SpotSurplus[i] to 3 and SpotSurplus_yg[i] to 1002.
                if (DF.playerData.ObjectIds[i] == id)
                {
                    //id相同直接赋值
                    DF.playerData.SpotSurplus[i] = info.LevelUpArray[1];
                    //云端变量加999
                    DF.playerData.SpotSurplus_yg[i] = info.LevelUpArray[1] + 999;

                    DF.playerData.Lever[i] = info.LevelUpArray[0];
                    DF.playerData.HpSpot[i] = info.LevelUpArray[2];
                    DF.playerData.AttSpot[i] = info.LevelUpArray[3];
                    DF.playerData.AttSPSpot[i] = info.LevelUpArray[4];
                    DF.playerData.AttRGSpot[i] = info.LevelUpArray[5];

                    DF.playerData.HpSpot_yg[i] = info.LevelUpArray[2] + 999;
                    DF.playerData.AttSpot_yg[i] = info.LevelUpArray[3] + 999;
                    DF.playerData.AttSPSpot_yg[i] = info.LevelUpArray[4] + 999;
                    DF.playerData.AttRGSpot_yg[i] = info.LevelUpArray[5] + 999;

                    // Rebuilt again after the arrays change so that the refresh below reads the
                    // new level and points.
                    DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                    break;
                }
            }
            刷新塔的各项属性();
        }

        // The SDK is notified of the level-up only when the player has a non-empty name.
        if (DF.playerData.Name != string.Empty)
            TalletiaSDKManger.instance.LoadInfo(LoadType.levelUp);

    }



    #endregion

    #region 其他
    public void ShowAptitudePanel(bool isShow)
    {
        AptitudePanel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 点击塔 的 各项特殊事件
    /// </summary>
    public void OnTrClick(Transform cScr)
    {
        // The clicked transform must carry a ScrTr. Its TrType becomes TrID, and it is stored as
        // ScrTrM.Ins.当前操作塔 only when ScrTrM.Ins exists.
        ScrTr scrTr = cScr.GetComponent<ScrTr>();
        if (ScrTrM.Ins != null)
            ScrTrM.Ins.当前操作塔 = scrTr;

        TrID = scrTr.TrType;
        SetLevelNeedCion(GameData.Get升级需要的金币(DF.playerData.Lever[TrID], 1, TrID));
        修改边框颜色();
        刷新塔的各项属性();
        战场上_刷新塔攻击的范围特效();
    }

    public void SwitchTowerTog(int trid)
    {
        // Only turns on the toggle for trid 0 to 3; other values do nothing. Unlike
        // NewPlayerCheck, it changes neither TrID nor the displayed data.
        switch (trid)
        {
            case 0:
                baoTip.GetComponent<Toggle>().isOn = true;
                break;
            case 1:
                moTip.GetComponent<Toggle>().isOn = true;
                break;
            case 2:
                sheTip.GetComponent<Toggle>().isOn = true;
                break;
            case 3:
                cannonTip.GetComponent<Toggle>().isOn = true;
                break;
            default:
                break;
        }
       
      


    }
    #endregion

    #region UI函数


    /// <summary>
    /// 按金币刷新 升级按钮状态
    /// </summary>
    public void SetGold(long cValue)
    {
        // Gold below the cost disables the button with "金币不足", even at level 100. With enough
        // gold, level 100 or above shows "Max" and below 100 enables it. For example, with a cost
        // of 500: gold 400 gives 金币不足, and gold 600 at level 100 gives Max.
        if (cValue < GameData.Get升级需要的金币(DF.playerData.Lever[TrID], 1, TrID))
        {
            Group_2_UpLv_Button.interactable = false;
            Group_2_UpLv_Text.text = "金币不足";
        }
        else if (cValue >= GameData.Get升级需要的金币(DF.playerData.Lever[TrID], 1, TrID) && DF.playerData.Lever[TrID] >= 100)
        {
            Group_2_UpLv_Button.interactable = false;
            Group_2_UpLv_Text.text = "Max";
        }
        else if (cValue >= GameData.Get升级需要的金币(DF.playerData.Lever[TrID], 1, TrID) && DF.playerData.Lever[TrID] < 100)
        {
            Group_2_UpLv_Button.interactable = true;
            Group_2_UpLv_Text.text = "可升级";
        }

    }

    public void SetLevel(int cValue)
    {
        Group_2_LvVl_Text.text = "LV:" + cValue;
    }

    /// <summary>
    ///  刷新 升级需要金币
    /// </summary>
    public void SetLevelNeedCion(long cValue)
    {
        Group_2_UpLvNeedCion_Text.text = "升级需要 " + Utils.将数字转化kmb进(cValue) + "金币";
    }

    /// <summary>
    /// 加生命属性点
    /// </summary>
    /// <param name="cID"></param>
    /// <param name="cValue"></param>
    private void AddHpSpot(int cID, int cValue)
    {
        //检查DF.playerData
        Debug.Log("执行_HpSpot方法 塔的id = " + cID);
        // Only checks that the tower has unused points; the counter goes up by 1 whatever cValue
        // is.
        if (DF.playerData.SpotSurplus[cID] > 0)
        {
            加点累计加了多少点 += 1;
            GameData.AddHpSpot(cID, cValue);

            return;
        }
    }
    private void AddAttSpot(int cID, int cValue)
    {
        //检查DF.playerData
        Debug.Log("执行_AttSpot方法 塔的id = " + cID);
        if (DF.playerData.SpotSurplus[cID] > 0)
        {
            加点累计加了多少点 += 1;
            GameData.AddAttSpot(cID, cValue);
            return;
        }
    }
    private void AddAttSPSpot(int cID, int cValue)
    {
        //检查DF.playerData
        Debug.Log("执行_AttSPSpot方法 塔的id = " + cID);
        if (DF.playerData.SpotSurplus[cID] > 0)
        {
            加点累计加了多少点 += 1;
            GameData.AddAttSPSpot(cID, cValue);
            return;
        }
    }
    private void AddAttRGSpot(int cID, int cValue)
    {
        //检查DF.playerData
        Debug.Log("执行_AttRGSpot方法 塔的id = " + cID);
        // Unlike the other three add methods, this one also refreshes the stats and resizes the
        // range marker itself.
        if (DF.playerData.SpotSurplus[cID] > 0)
        {
            加点累计加了多少点 += 1;
            GameData.AddAttRGSpot(cID, cValue);
            刷新塔的各项属性();
            战场上_刷新塔攻击的范围特效();
            return;
        }

    }

    void 加点_按住(int cID, int c加点类型)
    {
        // Any type outside 0 to 3 adds nothing.
        switch (c加点类型)
        {
            case 0:
                AddHpSpot(cID, 1);
                break;
            case 1:
                AddAttSpot(cID, 1);
                break;
            case 2:
                AddAttSPSpot(cID, 1);
                break;
            case 3:
                AddAttRGSpot(cID, 1);
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// 设置 生命值UI显示
    /// </summary>
    /// <param name="cValue"></param>
    public void SetHPUI(float cValue)
    {
        // Truncates toward zero, so 123.9 shows as "123".
        HpPoint_Text.text = "" + (int)cValue;
 
    }

    /// <summary>
    /// 设置 某个塔的当前生命值UI: the tower's bar 血条_Cur is scaled along x to cValue (HpCur / HpMax).
    /// </summary>
    public void Set某个塔的HPCurUI(int cTrID, double cValue)
    {
        Transform bar = ScrTrManageCC.Instance.Tr_z[cTrID].血条_Cur;
        // Sets the x scale absolutely and keeps y and z; for example, 0.25 gives an x scale of
        // 0.25.
        bar.localScale = new Vector3((float)cValue, bar.localScale.y, bar.localScale.z);
    }

    /// <summary>
    /// 设置 攻击力UI显示
    /// </summary>
    /// <param name="cValue"></param>
    public void SetAttUI(float cValue)
    {
        AtkPoint_Text.text = "" + (int)cValue;
    }
    /// <summary>
    /// 设置 攻击速度UI显示
    /// </summary>
    /// <param name="cValue"></param>
    public void SetAttSPUI(float cValue, Color cV3)
    {
        AtkSpPoint_Text.color = cV3;
        // Shows cValue × 100 with precision that depends on its size: up to two decimals for at
        // most 0.1, one decimal for at most 1, and a whole number above that. For example, 0.0123
        // gives "1.23", 0.5 gives "50" and 2 gives "200".
        if ((int)(cValue * 1000) <= 100)
        {
            AtkSpPoint_Text.text = "" + ((int)(cValue * 10000) / 100f);
        }
        else
        {
            if ((int)(cValue * 100) <= 100)
            {
                AtkSpPoint_Text.text = "" + ((int)(cValue * 1000) / 10f);
            }
            else
            {
                AtkSpPoint_Text.text = "" + (int)(cValue * 100);
            }
        }
    }
    /// <summary>
    /// 设置 攻击范围UI 显示
    /// </summary>
    /// <param name="cValue"></param>
    public void SetAttRGUI(float cValue)
    {

        // For cValue up to 1, 10 and 100, shows cValue × 100 truncated to three, two and one
        // decimals. For example, 0.5 gives "50" and 5 gives "500".
        if ((int)(cValue * 10000) <= 10000)
        {
            AtkRgPoint_Text.text = "" + ((int)(cValue * 100000) / 1000f);
        }
        else
        {
            if ((int)(cValue * 1000) <= 10000)
            {
                AtkRgPoint_Text.text = "" + ((int)(cValue * 10000) / 100f);
            }
            else
            {
                if ((int)(cValue * 100) <= 10000)
                {
                    AtkRgPoint_Text.text = "" + ((int)(cValue * 1000) / 10f);
                }
                else
                {
                    AtkRgPoint_Text.text = "" + (int)(cValue * 1000);
                }
            }
        }


    }

    /// <summary>
    /// 设置 未使用属性点UI 设置
    /// </summary>
    /// <param name="cValue"></param>
    public void SetNotUsePointUI(int cValue)
    {

        // Zero or negative hides the count text and turns the add-point images and icons off.
        Group_3_NotUsePoint_Text.gameObject.SetActive(cValue > 0);

        Group_3_NotUsePoint_Text.text = "待分配属性点: " + cValue;
        //依然有剩余的属性点
        bool b = cValue <= 0;
        HpAddPoint_Button.enabled = !b;
        AtkAddPoint_Button.enabled = !b;
        AtkSpAddPoint_Button.enabled = !b;
        AtkRgAddPoint_Button.enabled = !b;

        HpPonitImage.gameObject.SetActive(!b);
        AtkPonitImage.gameObject.SetActive(!b);
        AtkSpPonitImage.gameObject.SetActive(!b);
        AtkRgPonitImage.gameObject.SetActive(!b);
    }

    /// <summary>
    /// 点击塔 的 改变方框颜色
    /// </summary>
    public void 修改边框颜色()
    {
        switch (TrID)
        {
            case 0:
                Group_1_Name_Sun_Image.SetActive(true);
                Group_1_Name_Mof_Image.SetActive(false);
                Group_1_Name_Arr_Image.SetActive(false);
                Group_1_Name_Pao_Image.SetActive(false);
                break;
            case 1:
                Group_1_Name_Sun_Image.SetActive(false);
                Group_1_Name_Mof_Image.SetActive(true);
                Group_1_Name_Arr_Image.SetActive(false);
                Group_1_Name_Pao_Image.SetActive(false);
                break;
            case 2:
                Group_1_Name_Sun_Image.SetActive(false);
                Group_1_Name_Mof_Image.SetActive(false);
                Group_1_Name_Arr_Image.SetActive(true);
                Group_1_Name_Pao_Image.SetActive(false);
                break;
            case 3:
                Group_1_Name_Sun_Image.SetActive(false);
                Group_1_Name_Mof_Image.SetActive(false);
                Group_1_Name_Arr_Image.SetActive(false);
                Group_1_Name_Pao_Image.SetActive(true);
                break;

            default:
                break;
        }

    }
    #endregion

    #region 战场上/刷新塔攻击的范围


    /// <summary>
    /// Reads TrID, so it zeroes only the currently selected tower's marker.
    /// </summary>
    public void 战场上_刷新塔攻击的范围初始化()
    {
        switch (TrID)
        {
            case 0:
                太阳塔_RG.localScale = new Vector3(0f,0f,0f);
                break;
            case 1:
                魔法塔_RG.localScale = new Vector3(0f, 0f, 0f);
                break;
            case 2:
                半藏塔_RG.localScale = new Vector3(0f, 0f, 0f);
                break;
            case 3:
                排炮塔_RG.localScale = new Vector3(0f, 0f, 0f);
                break;

            default:
                break;
        }
    }


    void 战场上_刷新塔攻击的范围特效()
    {
        太阳塔_RG.localScale = new Vector3(0f, 0f, 0f);
        魔法塔_RG.localScale = new Vector3(0f, 0f, 0f);
        半藏塔_RG.localScale = new Vector3(0f, 0f, 0f);
        排炮塔_RG.localScale = new Vector3(0f, 0f, 0f);

        // Uses the same DF.pDt value that SetAttRGUI formats. For example, DataTrAttRG[1] = 2.5
        // scales 魔法塔_RG to (2.5, 2.5, 2.5) while the other three stay at zero.
        float b = (float)DF.pDt.DataTrAttRG[TrID];
        switch (TrID)
        {
            case 0:
                太阳塔_RG.localScale = new Vector3(b, b, b);
                break;
            case 1:
                魔法塔_RG.localScale = new Vector3(b, b, b);
                break;
            case 2:
                半藏塔_RG.localScale = new Vector3(b, b, b);
                break;
            case 3:
                排炮塔_RG.localScale = new Vector3(b, b, b);
                break;

            default:
                break;
        }
    }
    #endregion


    #region == 为了解决 金币Bug ==



    /// <summary>
    /// 为了解决金币Bug 边角料,  各类属性系统都会用
    /// </summary>
    public void 刷新UI金币()
    {
        SetGold(DF.playerData.DataGold);
    }
    public void CheckNetBugNum()
    {
        // Once the counter reaches 6 or more, it is reset to 0 and the display is redrawn once.
        if (DF.NetBugNum >= 6)
        {
            DF.NetBugNum = 0;
            刷新塔的各项属性();
        }
    }


    /// <summary>
    /// 刷新塔的各项属性
    /// </summary>
    public void 刷新塔的各项属性()
    {

        // Syncs GameData.tid first so that the GameData calls below use the selected tower.
        GameData.tid = TrID;
        #region 《1》 名称 和 未使用属性点UI 设置
        //未使用属性点UI
        title.text = DF.playerData.trName[TrID];
        SetNotUsePointUI(DF.playerData.SpotSurplus[TrID]);

        #endregion

        #region 《2》升级图标颜色和字体  SetGold | SetLevel | SetLevelNeedCion
        SetGold(DF.playerData.DataGold);
        SetLevel(DF.playerData.Lever[TrID]);
        SetLevelNeedCion(GameData.Get升级需要的金币(DF.playerData.Lever[TrID], 1, TrID));

        switch (TrID)
        {
            case 0:
                Group_2_UpLv_Button.image.sprite = green_UpLv;
                break;
            case 1:
                Group_2_UpLv_Button.image.sprite = blue_UpLv;
                break;
            case 2:
                Group_2_UpLv_Button.image.sprite = red_UpLv;
                break;
            case 3:
                Group_2_UpLv_Button.image.sprite = cannon_UpLv;
                break;

            default:
                break;
        }
        #endregion

        #region 《3》 SetHPUI | SetAttUI  | SetAttSPUI | SetAttRGUI

        SetHPUI((float)DF.pDt.DataTrHpMax[TrID]);
        SetAttUI((float)DF.pDt.DataTrAtt[TrID]);
        
        SetAttSPUI((float)DF.pDt.DataTrAttSP[TrID], new Color(1, 1, 1, 1f));
        SetAttRGUI((float)DF.pDt.DataTrAttRG[TrID]);

        #endregion

        #region 当前塔技能显示面板

        TownSkillShowPanel.GetComponent<TownSkillShowPanel>().UpdateTowerSkillSolt(TrID);

        // With fewer than four skill entries it returns here, so the intro text, skills, aptitude
        // panel, border and the study and backpack panels are not refreshed.
        if (DF.playerData.skills.Count < 4)
        {
            Debug.Log("异常~~刷新塔的各项属性   ");
            return;
        }

        // The intro strings contain a literal backslash followed by n, which is turned into a real
        // line break.
        var xs = GameData.塔的介绍[TrID];
        TownSkillShowPanel.GetComponent<TownSkillShowPanel>().默认信息 = xs.Replace("\\n", "\n");
        TownSkillShowPanel.GetComponent<TownSkillShowPanel>().Info.text = xs.Replace("\\n", "\n");

        if (DF.playerData.skills != null)
        {
            List<int> resIndexList = DF.playerData.skills[TrID].skills;
            TownSkillShowPanel.GetComponent<TownSkillShowPanel>().UpdatePanelInfo(TrID, resIndexList);
            
        }
        #endregion


        #region 资质面板
        AptitudePanel.GetComponent<AptitudePanel>().UpdateAptitudePanel();
        #endregion

        修改边框颜色();

        #region 学习面板
        //刷新 学习界面
        if (UIManager.Instance != null)
        {
            // The study panel and the backpack panel below are refreshed only when UIManager
            // reports them open and their instance exists.
            if (UIManager.Instance.IsOpen(EnumUIType.StudySkillPanel))
            {

                if (StudySkillPanel.instance != null)
                {
                    StudySkillPanel.instance.CheckStudyPanelInfo();
                    StudySkillPanel.instance.UpdateStudyPanelZz();
                }
            }

            #region 背包界面

            if (UIManager.Instance.IsOpen(EnumUIType.BackPackSys))
            {

                if (BackpackSysteam.instance != null)
                {

                    BackpackSysteam.instance.UpdateBackPackPageInfo();
                }
            }
            #endregion

        }
        #endregion
    }


    #endregion


    #endregion

}
