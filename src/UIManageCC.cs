/*
 * A scene UI controller. It spawns pooled floating texts at the screen position of world points
 * under 飙血节点, throttled per key through GameManager's shared time dictionary. It shows chat and
 * think bubbles that follow an object. It runs the boss-end network request and writes the reply
 * into DF.playerData and the backpack. It runs the boss-entry countdown that clears the field and
 * resets per-tower counters. It also wires the restart buttons for the normal and special
 * game-over screens. MCamera, cached in Awake, converts every world position, so Awake must run
 * before any text is shown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Timers;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using LORRADEX;
using ZendaNix;

/// <summary>
/// 这个脚本用于管理第一个界面菜单
/// </summary>
public class UIManageCC : MonoBehaviour
{
    public static UIManageCC Instance;
    public bool m_bMain;
    public GameObject 飙血节点;
    public GameObject CanvasGameo;
    public GameObject 屏幕飙血obj;
    public Button 游戏重开按钮;
    public Button 游戏重开按钮SP;
    public GameObject ui_GameOver;
    public GameObject ui_GameOver_SP;
    public bool ui_胜利界面已经打开阀;
    public Animator Ant_Camera;
    public float sf;
    /// <summary>
    /// 大关ui显示-倒计时
    /// </summary>
    public Text 倒计时;
    /// <summary>
    /// 副本预期奖励展示
    /// </summary>
    public Text 副_预期奖励展示;
    private Camera MCamera;

    void Awake()
    {
        Instance = this;
        MCamera = Camera.main;//获取主相机
        // Width ratio to a 1920-pixel reference; + 0f forces float division, e.g. 1280 wide gives
        // 0.667.
        sf = (Screen.width + 0f) / 1920f;
    }
    // Use this for initialization
    void Start()
    {
        GameManager game = GameManager.Instance;
        // Builds a twelve-entry list, eleven 3s then one 1, and passes it to
        // GameManager.Get藏经阁个数By已选SkillId.
        List<int> l = new List<int>();
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(3);
        l.Add(1);
        game.Get藏经阁个数By已选SkillId(l);

        //【游戏界面】——重新开始游戏
        游戏重开按钮.onClick.AddListener(delegate ()
        {
            // BackGameScence receives true only when the layer is under 20 and the Guide flag is
            // set.
            Debug.Log("点击了——重新开始游戏 = ");
            GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
            GameManager.Instance.BackGameScence(DF.playerData.layer < 20 && DF.playerData.Guide);
        });

        //【游戏界面】——重新开始游戏
        游戏重开按钮SP.onClick.AddListener(delegate ()
        {
            Debug.Log("点击了——重新开始游戏 = ");
            GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
            GameManager.Instance.BackGameScence(DF.playerData.layer < 20 && DF.playerData.Guide);
        });
    }

    public IEnumerator 最后一个慢动作再打开胜利界面()
    {
        // The flag is set before the wait, so it already reads true during the 0.01 s delay.
        ui_胜利界面已经打开阀 = true;
        yield return new WaitForSeconds(0.01f);
        AudioManager.Instance.PlayAudioEffect("音效_胜利", 2.05f);
        UIManager.Instance.OpenUI(EnumUIType.layerPanel);
        // The layer panel opens with zero values, an empty item dictionary and true.
        LayerUpPanel.instance.UpdatePanelInfo(0L, 0L, new Dictionary<int, int>(), true);
    }

    //飙血 in the form the CC scripts call it, without a key: creatAtBase marks a heal text (shown with
    //the heal prefab), the others are damage numbers.
    public void 飙血ShowFloatingText(Vector3 cPosition, string cText, Color color, float cSize = 1f, bool creatAtBase = false)
    {
        // cKey is the throttle key, so all heal texts share one 0.01 s throttle and all damage
        // texts share another.
        飙血ShowFloatingText(cPosition, cText, creatAtBase ? "加血" : "打怪掉血", color, cSize, creatAtBase ? 2 : 1);
    }

    //飙血伤害数字
    public void 飙血ShowFloatingText(Vector3 cPosition, string cText, string cKey, Color color, float cSize, int type = 1)
    {
        // Only type 1 damage text honours the DF.Eff_伤害文字_阀 switch; types 2–4 always continue.
        if (type == 1 && DF.Eff_伤害文字_阀 == false)
        {
            return;
        }
        Dictionary<string, float> _飙血时间字典 = GameManager.Instance.飙血时间字典;
        // A key seen for the first time is stored with the current time, so that call also returns
        // at the check below, since the gap is 0.
        if (_飙血时间字典.ContainsKey(cKey) == false)
        {
            _飙血时间字典.Add(cKey, Time.time);
        }

        // Per key, a call within 0.01 s of the stored time is dropped; otherwise the stored time
        // moves to now.
        if (Time.time - _飙血时间字典[cKey] <= 0.01f)
        {
            return;
        }
        else
        {
            _飙血时间字典[cKey] = Time.time;
        }

        GameObject go;
        string k = "FloatingText";
        // Type 2, 3 and 4 pick their own pool key; 1 and any other value use "FloatingText".
        if (type == 2)
        { k = "FloatingText_加血"; }
        if (type == 3)
        { k = "FloatingText_塔被扣血"; }
        if (type == 4)
        { k = "FloatingText_技能展示"; }
        go = ScrPoolManger.instance.OutPool(k, false);
        // If the pool returns null, nothing is shown, but the throttle time has already been
        // updated.
        if (go != null)
        {
            Vector2 offset = new Vector2(0, 0);
            if (type == 1)
            {
                // Only type 1 gets an offset from Utils.GetR, with x bounds −10 to 10 and y bounds
                // 10 to 30, added in screen pixels.
                offset = new Vector2(Utils.GetR(-10f, 10f), Utils.GetR(10f, 30f));
            }

            float k_大小 = Utils.GetR(0.9f * cSize, 1.1f * cSize);
            // The world point becomes screen pixels because the text is parented under a UI node
            // and placed by transform.position.
            Vector3 v2 = MCamera.WorldToScreenPoint(cPosition) + new Vector3(offset.x, offset.y, 0);

            go.transform.SetParent(飙血节点.transform);
            go.transform.localScale = new Vector3(k_大小, k_大小, 0.3f);
            go.transform.position = v2;

            go.GetComponent<FloatingText>().Set飙血(cText, color);
        }
    }

    //ChatBox和ThinkBox
    public void MsgShowFloatingText(GameObject cObj, MsgBox _type, string _text, Color _color, float _size, float c销毁时间 = 0)
    {
        GameObject go;
        // Think uses "ThinkBoxText"; chat and any other MsgBox value use "ChatBoxText".
        switch (_type)
        {
            case MsgBox.think:
                {
                    go = ScrPoolManger.instance.OutPool("ThinkBoxText", false);
                    break;
                }
            case MsgBox.chat:
                {
                    go = ScrPoolManger.instance.OutPool("ChatBoxText", false);
                    break;
                }
            default:
                {
                    go = ScrPoolManger.instance.OutPool("ChatBoxText", false);
                    break;
                }
        }
        if (go != null)
        {
            Vector2 offset = new Vector2(0, 0);
            Vector3 v2 = MCamera.WorldToScreenPoint(cObj.transform.position) + new Vector3(offset.x, offset.y, 0);
            go.transform.SetParent(飙血节点.transform);
            go.transform.localScale = new Vector3(_size, _size, 0.3f);
            go.transform.position = v2;
            // The camera and target object go to FloatingText.SetMsgBox; the destroy time defaults
            // to 0.
            go.GetComponent<FloatingText>().SetMsgBox(_text, _color, MCamera, cObj, c销毁时间);
        }
    }

    public bool 摆动阀 = true;

    public float onBoss时间CD间隔 = 0.1f;

    private bool isBossEndProgress;

    /// <summary>
    /// The settle flag and LoadingPDtByTCP run on every call, before the ban check and the
    /// in-progress guard. The finally clears isBossEndProgress even when BossEnd throws, but as
    /// async void the exception is not returned to the caller.
    /// </summary>
    public async void SendBossOverMessage()
    {
        DF.GoBoos结算请求 = true;
        GameData.LoadingPDtByTCP(DF.playerData);

        if (DF.此账号已封号)
        {
            GameManager.Instance.FreezeAC();
            return;
        }

        if (isBossEndProgress)
        {
            return;
        }

        isBossEndProgress = true;
        DF.isAutoStudy = false;
        DefendStar.Shared.BossEndResponse resp;
        try { resp = await NetManager.Instance.GameService.BossEnd(); }
        finally { isBossEndProgress = false; }

        // A null reply opens the message box and returns before any player data changes.
        if (resp == null)
        {
            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(291), 80, 1, "返回登录场景");
            return;
        }
        else
        {
            DF.GoBosskTog = false;
            NewMainPanel.instance.TaoBing_Title_Image.gameObject.SetActive(false);
            DF.playerData.DataGold = resp.Gold;
            DF.playerData.Diamond = resp.Diamond;
            DF.playerData.layer = resp.Layer;
            // The recorded max layer only rises, e.g. a reply at layer 12 with max 15 keeps 15.
            if (resp.Layer > DF.playerData.DataBoMaxNum)
            {
                DF.playerData.DataBoMaxNum = resp.Layer;
            }
            NetManager.Instance.SendBroadcast(BroadCastType.NewHighLayer, resp.Layer);
            if (resp.Layer == 5)
            {
                DF.first2Layer = true;
            }
            // Uses the same +999 offset as the _yg tables in DataConfig.
            DF.playerData.DataBoNum_yg = resp.Layer + 999;
            GameManager.Instance.BackPackAddIteamList(resp.ItemDic);
            // Item 500031's count is replaced by the server amount, not added to; zero or less
            // removes the entry.
            if (resp.FhbAmount > 0)
            {
                //背包存在就更新数量，不存在要加新的进去
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic[500031].count = resp.FhbAmount;
                }
                else
                {
                    DF.bpItemDataDic.Add(500031, new Iteam() { iteamID = 500031, count = resp.FhbAmount });
                }
            }
            else
            {
                //符火笔数量小于等于0就不再显示了
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic.Remove(500031);
                }
            }
            // A non-empty CodeStr shows the code message instead of calling OnBossOver.
            if (resp.CodeStr != string.Empty)
            {
                GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(290) + resp.CodeStr
                    + TextDataManger.Instance.LocalLanguageDesc(292), 80, 1, "GoBoss激活码");
            }
            else
            {
                ScrEyM.Ins.OnBossOver(resp);
            }
        }
        // Runs after either branch for any non-null reply that reached here.
        if (resp.Layer == 20)
        {
            NetManager.Instance.SendBroadcast(BroadCastType.HighLayerFirst, 0);
        }
        LORRADEXTools.DisposeBackPackInfo();
    }

    //GoBoss执行
    public void GoBoss执行()
    {
        StartCoroutine(GoBoss());
    }

    // 进入boss倒计时
    IEnumerator GoBoss()
    {
        // Wave count is Utils.Get10进制_个位数 of the layer, integer-divided by 3, plus 1; e.g. a value
        // of 7 gives 3 waves and 2 gives 1.
        ScrEyM.Ins.Boss阶段总波数 = Utils.Get10进制_个位数(DF.playerData.layer) / 3 + 1;
        ScrEyM.Ins.Boss阶段剩余波数 = ScrEyM.Ins.Boss阶段总波数;
        DF.GoBoos时期_准备阀 = true;
        GameController.Instance.背景音乐循环阀 = false;
        AudioManager.Instance.PlaySpecalAudioEffect("出兵", 0.5f, 1);
        yield return new WaitForSeconds(1f);
        //出兵结束播放,播放boss战背景1
        AudioManager.Instance.PlayBGAudio("背景_boss战1", 0.3f);
        ScrEyM.Ins.当前刷波类型 = 1;
        //死亡清场
        Transform go = Instantiate(GameController.Instance.死亡清场特效);

        // Resets four towers' counters at indexes 0–3.
        for (int jj = 0; jj < 4; jj++)
        {
            ScrTrM.Ins.前戏次数[jj] = 0;

            DF.Spot_领袖[jj] = 0;
        }

        if ((GameController.Instance != null) && (GameController.Instance.goboss开场动画 != null))
        {
            GameController.Instance.goboss开场动画.SetInteger("booss关卡状态", 1);
        }

        // Checks the producer at most four times, waiting 1 s each time it is busy, then continues
        // regardless.
        for (int i = 0; i < 4; i++)
        {
            if (ScrEyCreate.Ins.正在生产中)
            {
                yield return new WaitForSeconds(1);
            }
        }

        // Damage and kill counters are cleared only after the extra second that follows the
        // kill-all call.
        ScrEyM.Ins.使场上所有敌人自杀(-1);
        yield return new WaitForSeconds(1);
        //以下清空当前塔的伤害记录：
        for (int yy = 0; yy < 4; yy++)
        {
            DF.DataTrAttValue[yy] = 0;
            //清除死亡敌人数量
            DF.DataTrDeathEnemy[yy] = 0;
        }
        // 准备 stays true for the whole countdown and is cleared just before the boss flag is set.
        DF.GoBoos时期_准备阀 = false;
        DF.GoBoos时期阀 = true;

        GameController gameCon = GameController.Instance;
        gameCon.boss数量展示Group.SetActive(true);
        gameCon.boss剩余百分比.text = "100%";
        gameCon.bossMaxBoNum.text = ScrEyM.Ins.Boss阶段总波数 + "";
        gameCon.bossMinBoNum.text = ScrEyM.Ins.Boss阶段剩余波数 + "";

        gameCon.boss层数Text.text = DF.playerData.layer + "";
    }

    public void CommonGameOver()
    {

        // Restores the normal restart listener, replacing the one SpecalGameOver added.
        // RemoveAllListeners drops only listeners added from script.
        游戏重开按钮.onClick.RemoveAllListeners();
        //监听添加
        游戏重开按钮.onClick.AddListener(delegate ()
        {
            Debug.Log("点击了——重新开始游戏 = ");
            GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
            GameManager.Instance.BackGameScence(DF.playerData.layer < 20 && DF.playerData.Guide);
        });
    }

    public void SpecalGameOver()
    {

        //清除监听事件
        游戏重开按钮.onClick.RemoveAllListeners();
        //监听添加
        游戏重开按钮.onClick.AddListener(delegate ()
        {
            Debug.Log("点击了——重新开始游戏 = ");
            GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
            // On the special screen, the first click swaps to ui_GameOver_SP instead of
            // restarting; that panel's 游戏重开按钮SP keeps its restart listener from Start.
            ui_GameOver.SetActive(false);
            ui_GameOver_SP.SetActive(true);
        });
    }

    public void IntUserIDInfo(PlayerData info)
    {
        // A null info is ignored and the current playerData stays.
        if (info != null)
            DF.playerData = info;
    }
}
