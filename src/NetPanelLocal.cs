/*
 * Runs a server-selection panel. It downloads a notice text and splits it into the text to show
 * plus per-channel feature layer values, then builds one toggle per server entry and restores the
 * last choice. Awake fills the server order and the static instance, and Start begins the
 * download. Only a successful download reaches Langue, which builds and selects the toggles.
 * Turning a toggle on stores that entry's address, port and version and rewires the OK button. OK
 * then either connects and checks the server version before opening the login panel, or switches
 * to the local scene, writing the results into shared DF fields.
 */
using Grpc.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;
using System.Text.RegularExpressions;
using System;

public class NetPanelLocal : MonoBehaviour
{
    public channel 渠道;
    /// <summary>
    /// Server entries set in the Inspector; each entry whose type appears in togs gets its own
    /// toggle, so an entry listed twice yields two toggles and shifts the child positions that
    /// 选择并附上信息 relies on.
    /// </summary>
    public List<NetInfo> types = new List<NetInfo>();
    public bool adsTog;
    /// <summary>
    /// Position in togs of the selected toggle; written by the toggle listener and saved under
    /// NetSelectIndex when OK is pressed.
    /// </summary>
    int 默认选择;
    /// <summary>
    /// Server types in display order, filled by 平台选择 in Awake; toggle child i is meant to match
    /// togs[i].
    /// </summary>
    List<NetType> togs;
    public Transform togSNode;
    public GameObject netTog;
    public Button okBtn;
    public Transform LoginPanel;

    /// <summary>
    /// Address and port of the selected entry, read when the OK button connects.
    /// </summary>
    string ipAddress;
    int port;
    public Text titleText;
    public Text contentText;
    public Text goBtnText;
    public GameObject GameManger;
    public static NetPanelLocal instance;
    public int ls_计数cc;
    public Toggle agreeXY;
    public Button okXY;
    public Transform xyNode;
    public Button watchXY;
    public Text NetStr;
    /// <summary>
    /// Source of the notice text parsed by GetRequest.
    /// </summary>
    public string noticeUrl = "http://203.0.113.10/Notice.txt";
    private void Awake()
    {
        // Text data is initialised before the panel does anything else, and instance is set here
        // so GetRequest can later call back into Langue.
        Singleton<TextDataManger>.Instance.InitData();

        instance = this;
        平台选择();
    }
    public IEnumerator GetRequest()
    {
        string uri = noticeUrl;
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // On failure the error is only logged and Langue is not called, so no toggles are
            // built and the OK button gets no listener.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.LogError(webRequest.error + "\n" + webRequest.downloadHandler.text);
            }
            else
            {
                DF.webStr = webRequest.downloadHandler.text;
                // Segment 0 is the notice text; segments 1 and 2 hold comma-separated integers for
                // the 公测服 and 精英服 channels, while later segments are parsed but not stored.
                var svida = Regex.Split(DF.webStr, "#", RegexOptions.IgnoreCase);
                for (int i = 1; i < svida.Length; i++)
                {
                    // int.Parse throws on any piece that is not an integer, such as the empty
                    // piece left by a trailing comma, which ends the coroutine before the notice
                    // is shown.
                    var dataInt = Array.ConvertAll(Regex.Split(svida[i], ",", RegexOptions.IgnoreCase), s => int.Parse(s));
                    if (i == 1)
                    {
                        // Each call replaces the whole dictionary for that channel rather than
                        // merging into it.
                        DF.channelLayerLock[channel.公测服] = IntListToClass(dataInt);
                    }
                    else if (i == 2)
                    {
                        DF.channelLayerLock[channel.精英服] = IntListToClass(dataInt);
                    }
                }
                DF.webStr = svida[0];

                // Only the text before the first "!!" is kept, so for "Notice!!extra#0,5,6" the
                // shown text is "Notice" and segment 1 gives ints 0, 5, 6.
                DF.webStr = Regex.Split(DF.webStr, "!!", RegexOptions.IgnoreCase)[0];
                if (instance != null)
                {
                    // Langue shows the notice and only now builds and selects the server toggles.
                    instance.Langue();
                }
            }
        }
    }
    private Dictionary<FunSample, LayerLock> IntListToClass(int[] ints)
    {
        // Every feature starts with layer 0; values from ints then override only those whose index
        // exists in the array.
        Dictionary<FunSample, LayerLock> layerLocks = new Dictionary<FunSample, LayerLock>();
        layerLocks.Add(FunSample.商店, new LayerLock { name = FunSample.商店, layer = 0, info = "商店界面包括的内容:礼包模块 3个免费的 1个收费的 ; 魔石兑换金币, 氪金兑换魔石,广告扶持;月卡; 这里面最换算,最合适的就是月卡和将军令了,价格正常,但是扶持不错." }); ;
        layerLocks.Add(FunSample.骗氪之_充值, new LayerLock { name = FunSample.骗氪之_充值, layer = 0, info = "玩家每一笔充值,都会被记录下来,来获得更多的奖励,属于激励消费的行为." });
        layerLocks.Add(FunSample.骗氪之_将军令, new LayerLock { name = FunSample.骗氪之_将军令, layer = 0, info = "游戏氪金最合理最舒服的之一,只需要40来块钱却可以获得超高的奖励,其他除了月卡之外,任何氪金模块和这两个一比,瞬间黯然失色" });
        layerLocks.Add(FunSample.骗氪之_首冲, new LayerLock { name = FunSample.骗氪之_首冲, layer = 0, info = "第一笔充值,会给高连高必高吸,意思是:给你3本技能书,提高必杀几率,和增加发射次数+攻击时可以吸收别人的血量的三本神级技能书.得到后建议先用普通技能书顶满格子,三本一起学会会获得极高的战力提升" });
        layerLocks.Add(FunSample.签到奖励, new LayerLock { name = FunSample.签到奖励, layer = 0, info = "7天的签到奖励,奖励多不多我不多说,基本上签完到的奖励已经够你游戏毕业了.....不为了别的只是为了第二天 第三天还能在游戏见到你.不流失(毕竟删档的惩罚太大...别走呀..)." });
        layerLocks.Add(FunSample.世界聊天, new LayerLock { name = FunSample.世界聊天, layer = 0, info = "包含世界消息,系统消息,小兵对你说话,等各种信息的聚集地,可以看到别人光辉的一面,也可以看到赌到一无所有落魄的一面" });
        layerLocks.Add(FunSample.竞技场, new LayerLock { name = FunSample.竞技场, layer = 0, info = "你的4个塔和对方的四个塔,撞在一起,看谁先死,到底是肉坦无敌还是输出强势?还是吸血无脑?还是反伤逆转?看你套路的时刻" });
        layerLocks.Add(FunSample.鹿大师, new LayerLock { name = FunSample.鹿大师, layer = 0, info = "击杀的小兵越多,获得的奖励将越高!!小兵的输出会疯狂削减,但是血量会逐渐增加,并如同尸潮一般源源不断的涌上来" });
        layerLocks.Add(FunSample.绿色循环圈, new LayerLock { name = FunSample.绿色循环圈, layer = 0, info = "无限层数,小兵将按照时间产出并在地图上循环跑来跑去,当场上的敌人超过了一定数量,则记为失败,副本中将掉落超高的技能书,并且100%成功学习" });
        layerLocks.Add(FunSample.藏经阁, new LayerLock { name = FunSample.藏经阁, layer = 0, info = "用万位数的♦属性碎片,换取技能书类型的互相转变" });
        layerLocks.Add(FunSample.心魔, new LayerLock { name = FunSample.心魔, layer = 0, info = "一较高下,本游戏极限斗法的专属台子" });
        layerLocks.Add(FunSample.自由交易行, new LayerLock { name = FunSample.自由交易行, layer = 0, info = "关于这个模块的设计思路:玩家生产的属性碎片大于等于15个,交易行就可以自动出售,价格的判定方式是,根据这层石头的投资回报率计算的,越难的石头玩家必备,价格的判定也就越高" });
        layerLocks.Add(FunSample.排行榜, new LayerLock { name = FunSample.排行榜, layer = 0, info = "战力是本游戏的核心数据,会综合等级,技能,和技能增幅合并计算而得到,其次右侧还有交易行的参考数据" });
        layerLocks.Add(FunSample.爬榜奖励, new LayerLock { name = FunSample.爬榜奖励, layer = 0, info = "根据胜场数进行第一次领取,从第六层开始至无限,每层胜利一次直接领一次,二次领取按照完美的试炼次数来换算 = 领取什么第一次领多少种,第二次就领多少种" });
        layerLocks.Add(FunSample.离线奖励, new LayerLock { name = FunSample.离线奖励, layer = 0, info = "离线收益本来就只是个彩蛋,用于记录开发过程中埋下的GG彩蛋,记录在这里,高层爬的\"慢的玩家可以通过此模块获得快进- 可用但是不多, 基础三个全满多人 出碎片1个 -  免费情况下3小时只读不存的情况下 出1个碎片/小时 这是一个保底的机制." });
        layerLocks.Add(FunSample.竞榜奖励, new LayerLock { name = FunSample.竞榜奖励, layer = 0, info = "根据周竞榜的名次直接发放,最高第一名发放6个达到10级的专属♦属性碎片" });
        layerLocks.Add(FunSample.商店内暴力扶持, new LayerLock { name = FunSample.商店内暴力扶持, layer = 0, info = "1.单笔30元的充值,3次每日商店的暴力扶持,1次商城内的特殊商品奖励。后续的商店的第二次暴力扶持是根据1个月内的累计消费,再得到1次暴力扶持" });
        layerLocks.Add(FunSample.冲层翻倍, new LayerLock { name = FunSample.冲层翻倍, layer = 0, info = "这是游戏内音响屋首次通关的优厚待遇,可以使用高连高必吸的技能书顶格子,以快速孵化新的S级英雄" });
        layerLocks.Add(FunSample.技能书大放送, new LayerLock { name = FunSample.技能书大放送, layer = 0, info = "亲,玩法说明:邀请一名好友加入,你和你的好友均获得高连高必吸和基础三技能。(高连高必吸是一本全属性)开游戏即刻领取双倍奖励。晚来无效哦。" });

        // Index 0 and indexes 5, 8, 16 and 20 are never read. Continuing the example, ints 0, 5, 6
        // set 商店 to layer 5 and 骗氪之_充值 to layer 6, and every later feature keeps 0 because the
        // array is too short.
        if (ints.Length > 1)
        {
            layerLocks[FunSample.商店].layer = ints[1];
        }
        if (ints.Length > 2)
        {
            layerLocks[FunSample.骗氪之_充值].layer = ints[2];
        }
        if (ints.Length > 3)
        {
            layerLocks[FunSample.骗氪之_将军令].layer = ints[3];
        }
        if (ints.Length > 4)
        {
            layerLocks[FunSample.骗氪之_首冲].layer = ints[4];
        }
        if (ints.Length > 6)
        {
            layerLocks[FunSample.签到奖励].layer = ints[6];
        }
        if (ints.Length > 7)
        {
            layerLocks[FunSample.世界聊天].layer = ints[7];
        }
        if (ints.Length > 9)
        {
            layerLocks[FunSample.竞技场].layer = ints[9];
        }
        if (ints.Length > 10)
        {
            layerLocks[FunSample.鹿大师].layer = ints[10];
        }
        if (ints.Length > 11)
        {
            layerLocks[FunSample.绿色循环圈].layer = ints[11];
        }
        if (ints.Length > 12)
        {
            layerLocks[FunSample.藏经阁].layer = ints[12];
        }
        if (ints.Length > 13)
        {
            layerLocks[FunSample.心魔].layer = ints[13];
        }
        if (ints.Length > 14)
        {
            layerLocks[FunSample.自由交易行].layer = ints[14];
        }
        if (ints.Length > 15)
        {
            layerLocks[FunSample.排行榜].layer = ints[15];
        }
        if (ints.Length > 17)
        {
            layerLocks[FunSample.爬榜奖励].layer = ints[17];
        }
        if (ints.Length > 18)
        {
            layerLocks[FunSample.离线奖励].layer = ints[18];
        }
        if (ints.Length > 19)
        {
            layerLocks[FunSample.竞榜奖励].layer = ints[19];
        }
        if (ints.Length > 21)
        {
            layerLocks[FunSample.商店内暴力扶持].layer = ints[21];
        }
        if (ints.Length > 22)
        {
            layerLocks[FunSample.冲层翻倍].layer = ints[22];
        }
        if (ints.Length > 23)
        {
            layerLocks[FunSample.技能书大放送].layer = ints[23];
        }

        return layerLocks;
    }
    private void Start()
    {
        // DF.watchedSignAward is cleared each time this panel starts.
        DF.watchedSignAward = false;

        // Confirming the agreement dialog closes it and turns the agree toggle on, which fires the
        // listener below.
        okXY.onClick.AddListener(() =>
        {
            xyNode.gameObject.SetActive(false);
            agreeXY.isOn = true;
        });
        // The choice is saved only when it becomes true; unchecking updates DF.agreeXY but leaves
        // the saved key in place.
        agreeXY.onValueChanged.AddListener((bool value) =>
        {
            DF.agreeXY = value;
            if (value)
            {
                PlayerPrefs.SetInt("agreeXY", 1);
            }
        });
        StartCoroutine(GetRequest());
        // The lookup relies on the name Unity gives a copy made by Instantiate; when an object
        // with that name already exists, no new copy is made.
        if (GameObject.Find("GameManager(Clone)") == null)
        {
            Instantiate(GameManger);
        }
    }

    private void Update()
    {
        // Checked every frame so the OK button can be pressed only while the agreement toggle is
        // on.
        okBtn.interactable = agreeXY.isOn;
    }
    public void 平台选择()
    {
        // The order of this list sets the toggle order and the meaning of the saved
        // NetSelectIndex.
        togs = new List<NetType> {
        NetType.公测服,
        NetType.精英服,
        };
        DF.QQGroup = "  [  QQ Group : 888888888  ] ";
    }
    public void Langue()
    {
        contentText.text = DF.webStr;
        ChangeNetType();
        默认选择Fun();

    }
    void 默认选择Fun()
    {
        // Falls back to index 0 when nothing was saved or the saved index is larger than the count
        // of togs.
        if (PlayerPrefs.HasKey("NetSelectIndex") && togs.Count >= PlayerPrefs.GetInt("NetSelectIndex"))
        {
            默认选择 = PlayerPrefs.GetInt("NetSelectIndex");

        }
        else
        {
            默认选择 = 0;
        }
        选择并附上信息(默认选择);
    }




    /// <summary>
    /// Runs 2 seconds after Connect; if the connection is still down it shows the update message,
    /// using localized text 325 when DF.adsTog is set and a fixed text otherwise, without retrying
    /// or stopping CheckVersion.
    /// </summary>
    public void InvokeFunc()
    {
        if (NetManager.Instance.IsConnected == false)
        {
            if (DF.adsTog)
            {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(325), 80, 1.0f, "版本校验", null);
            }
            else
            {
                GameManager.Instance.OpenMessageBox(" 游戏更新  请去平台更新(不用删，直接下载覆盖，保护好密码账号别忘了) ", 80, 1.0f, "版本校验", null);
            }
            Debug.Log("erro = >InvokeFunc");
        }
    }
    /// <summary>
    /// Reverses the panel changes made in CheckVersion by restoring this panel's scale and hiding
    /// the login panel.
    /// </summary>
    public void Original()
    {
        transform.localScale = Vector3.one;
        print("UNITY_ANDROID" + " enter ->  TalletiaSDKManger.instance.LoginIn()");

        LoginPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Being async void, the OK handler does not wait for it; the steps after the await run only
    /// once GetVersion returns, and an exception thrown there does not reach the caller.
    /// </summary>
    public async void CheckVersion()
    {

        Debug.Log(" -> CheckVersion");

               
        int value = await NetManager.Instance.GatewayService.GetVersion();
        DF.NetVersoin = value;
        // This panel is hidden by scaling it to zero rather than deactivating it, and the login
        // panel is activated but also kept at scale zero before login starts.
        transform.localScale = Vector3.zero;
        print("UNITY_ANDROID" + " enter ->  TalletiaSDKManger.instance.LoginIn()");
        LoginPanel.gameObject.SetActive(true);
        LoginPanel.transform.localScale = Vector3.zero;
        TalletiaSDKManger.instance.LoginIn();
        LoginUI.Instance.UpdateLoginUINetClient(true);
        // The version comparison runs only after DF.NetVersoin holds the server value.
        CloseWaitingPanelFun();        
        
    }

    public void CloseWaitingPanelFun()
    {
        // A server version of 0, or one that differs from DF.GameVersoin taken from the chosen
        // entry, opens the message box; with game version 12, a server reply of 11 warns and 12
        // shows nothing.
        if (DF.NetVersoin == 0 || DF.NetVersoin != DF.GameVersoin)
        {
            if (DF.adsTog)
            {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(325) + DF.QQGroup, 80, 1.0f, "版本校验", null);
            }
            else
            {
                GameManager.Instance.OpenMessageBox("游戏更新了 删了原包 再去平台下载就好了  如有疑问请咨询客服", 80, 1.0f, "版本校验", null);

            }
            Debug.Log("erro = >CloseWaitingPanelFun");
        }
    }
    void ChangeNetType()
    {
        // Destroy takes effect at the end of the frame, so childCount and the child indexes stay
        // steady during this loop.
        for (int i = 0; i < togSNode.childCount; i++)
        {
            Destroy(togSNode.GetChild(i).gameObject);
        }
        if (togs.Count > 0)
        {
            for (int i = 0; i < togs.Count; i++)
            {
                NetTog(togs[i], i);
            }
        }
    }
    void 选择并附上信息(int index)
    {

        // Setting isOn fires that toggle's listener from NetTog, which applies the entry and wires
        // the OK button, while the toggle group turns the others off.
        foreach (var item in types)
        {
            if (togs[index] == item.type)
            {
                togSNode.GetChild(index).GetComponent<Toggle>().isOn = true;

            }
        }
    }
    void NetTog(NetType tog, int index)
    {
        foreach (var item in types)
        {
            var info = item;
            if (item.type == tog)
            {
                // Each new toggle starts off and joins the node's ToggleGroup, so only one server
                // stays selected.
                GameObject go = Instantiate(netTog, togSNode);
                go.transform.SetParent(togSNode);
                go.GetComponent<Toggle>().isOn = false;
                go.GetComponent<Toggle>().group = togSNode.GetComponent<ToggleGroup>();
                go.transform.Find("Label").GetComponent<Text>().text = info.type.ToString();
                go.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
                {
                    if (value)
                    {
                        // index is captured per toggle, so the saved NetSelectIndex is the
                        // position in togs, not in types.
                        默认选择 = index;
                        ipAddress = item.ip;
                        port = item.port;
                        DF.GameVersoin = item.versions;
                        // Clearing the listeners first means the OK button runs only the action of
                        // the latest selection.
                        okBtn.onClick.RemoveAllListeners();
                        if (item.是否联网操作)
                        {
                            okBtn.onClick.AddListener(() =>
                            {

                                print(" okBtn -> CheckVersion");
                                // Mode 1 marks networked play; the local branch below sets 2.
                                DF.XHQ_1网络_2单机 = 1;
                                DF.adsTog = adsTog;
                                if (info.type == NetType.公测服)
                                {
                                    DF.channelSelect = channel.公测服;
                                }
                                else if (info.type == NetType.精英服)
                                {
                                    DF.channelSelect = channel.精英服;
                                }
                                else
                                {
                                    // Any other type falls back to 精英服 here, whereas the local
                                    // branch below leaves channelSelect unchanged in that case.
                                    DF.channelSelect = channel.精英服;
                                }


                                PlayerPrefs.SetInt("NetSelectIndex", 默认选择);
                                // Connect is not awaited; InvokeFunc checks the connection 2
                                // seconds later while CheckVersion asks the gateway for the
                                // version.
                                NetManager.Instance.Connect(ipAddress, port, ChannelCredentials.Insecure);
                                Invoke("InvokeFunc", 2.0f);
                                CheckVersion();
                                DF.netStr = ((int)info.type) + "." + info.name + "." + info.versions + "." + info.ip + "." + info.port + " ";
                                // DF.netStr keeps the full address, while the label keeps only the
                                // last dot part of the ip. For type value 0, name A, versions 3,
                                // an ip ending in 7 and port 5000, the label reads " @
                                // 0.A.3.7.5000 ". int.Parse throws if any part of the ip is not a
                                // number, such as in a host name.
                                int[] ints = Array.ConvertAll(info.ip.Split(new string[] { "." }, StringSplitOptions.None), s => int.Parse(s));
                                NetStr.text = " @ " + ((int)info.type) + "." + info.name + "." + info.versions + "." + ints[ints.Length - 1] + "." + info.port + " ";
                            });
                        }
                        else
                        {
                            okBtn.onClick.AddListener(() =>
                            {
                                if (info.type == NetType.公测服)
                                {
                                    DF.channelSelect = channel.公测服;
                                }
                                else if (info.type == NetType.精英服)
                                {
                                    DF.channelSelect = channel.精英服;
                                }
                                DF.XHQ_1网络_2单机 = 2;
                                DF.adsTog = adsTog;
                                // This path makes no connection and no version check before
                                // changing scene.
                                GameManager.Instance.GotoXHQLocalScence();
                            });
                        }

                    }
                });
            }
        }

    }
}
