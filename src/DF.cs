/*
 * Holds the client's shared game state and a set of plain data types. Every field of DF is static,
 * so any code that reads or writes it sees the same counts, page numbers, toggles, limits, cached
 * server responses and four-slot arrays. The smaller classes carry unit, tower and gift
 * attributes. EyAb keeps per-unit modifiers and derives attack cooldown and per-slot attack from
 * them, EyCreatRes totals population from unit names, and Ls is a MonoBehaviour that turns one
 * transform toward another every frame.
 */
using System;
using System.Collections.Generic;
using LORRADEX;
using DefendStar.Shared;
using MessagePack;
using ZendaNix;
using UnityEngine;

/// <summary>
/// Pairs an int with a string; DF.CZTotal stores these by int key.
/// </summary>
public class tip
{
    public int index;
    public string str;
}

/// <summary>
/// Three counts that DF.liuliuNumData keeps in one instance per slot.
/// </summary>
public class liuliuNum
{
    public int su66;
    public int tie66;
    public int jin66;
}

/// <summary>
/// Has no instance members, only statics, so everything here is one shared state for the whole
/// process, and each scene or panel reads the values that earlier code left behind.
/// </summary>
[MessagePackObject(true)]
public class DF // 留头的那个DF是放最多的变量的；
{
    public static string netStr; //静态数据存储（可以共享并丢弃）
    public static bool CanUse66ToHightAp;
    public static bool CloseEmptySkillMsg;
    public static bool noticeTog;
    public static string webStr;
    public static string notice;
    public static bool adsTog = false;
    /// <summary>
    /// Each access limit starts as its own Limit instance with vip and layer at 0, so the ten
    /// fields never share one object.
    /// </summary>
    public static Limit marketLt = new Limit { vip = 0, layer = 0 };
    public static Limit shopLt = new Limit { vip = 0, layer = 0 };
    public static Limit activityLt = new Limit { vip = 0, layer = 0 };
    public static Limit fubenLt = new Limit { vip = 0, layer = 0 };
    public static Limit xinmoLt = new Limit { vip = 0, layer = 0 };
    public static Limit cjgLt = new Limit { vip = 0, layer = 0 };
    public static Limit xhqLt = new Limit { vip = 0, layer = 0 };
    public static Limit lumasterLt = new Limit { vip = 0, layer = 0 };
    public static Limit jjcLt = new Limit { vip = 0, layer = 0 };
    public static Limit rankLt = new Limit { vip = 0, layer = 0 };
    /// <summary>
    /// Starts empty, so lookups by channel and then FunSample find nothing until entries are added.
    /// </summary>
    public static Dictionary<channel, Dictionary<FunSample, LayerLock>> channelLayerLock = new Dictionary<channel, Dictionary<FunSample, LayerLock>>(); //游戏开放关卡  避免新功能在旧包出现
    public static channel channelSelect;
    public static Dictionary<int, tip> CZTotal = new Dictionary<int, tip>();

    public static Dictionary<int, string> jjlUpData = new Dictionary<int, string>();

    public static Dictionary<int, string> jjlDownData = new Dictionary<int, string>();

    public static Vector3 MiniItemPosition;
    public static int MiniItemID;
    public static bool isSkip = false;
    public static int watchXHQAdsCount = 0;

    public static int watchLumasterAdsCount = 0;

    public static int watchCJGAdsCount = 0;

    public static int STARTsAMPLE = 0;

    public static bool watchedSignAward = false;

    public static ChargeState scAward;

    public static bool refuseStartGiftBtnLeftTime = false;

    public static DateTime timeNode;

    public static int payID = 0;

    public static bool SDKInitResult = false;

    public static string QQGroup;

    public static bool IsCanClick = false;

    public static bool IsCanTalleTiaVideo = false;

    public static string ExInfo = string.Empty;

    public static bool IsAdmin = false;

    public static bool agreeXY = false;

    public static bool first2Layer = false;

    public static int SignData; //签到时间 年月日

    public static int KaiFuHourValue; //开服时间-hour

    public static List<int> SignStage = new List<int>(); //签到阶段奖励记录

    public static LORRADEX.PlayerData playerData; //自己JJC数据

    public static LORRADEX.PlayerData enemyData; //对方JJC数据

    public static double totalTime; //战斗剩余时间

    public static bool 摄像机是否处于怪物视角; //摄像机跟随小兵

    /// <summary>
    /// Holds a unit index only while 摄像机是否处于怪物视角 is set; -1 is the value meaning no unit holds the
    /// camera.
    /// </summary>
    public static int 摄像机处于几号怪物 = -1; //-1 没有小兵拿着摄像机

    public static int curNP;

    public static int totalNP;

    public static int ArenaItemLimit;

    public static int totalNetPlayerNum;

    public static int LuMasterLeftTimes;
    public static int XHQLeftTimes;

    public static long DHQCoast;

    public static int VipLv;

    public static int SignTimeScale;

    // 防御补偿的物品清单
    public static List<BundleResponse> ACGifts = new List<BundleResponse>();

    public static DefaultPlayerData pDt = new DefaultPlayerData();
    public static DefaultPlayerData eDt = new DefaultPlayerData();

    /// <summary>
    /// Array of four slots whose elements start null; each slot needs a list assigned before it is
    /// read or added to.
    /// </summary>
    public static List<TowerEntity>[] towerDate = new List<TowerEntity>[4];


    public static int adsNum;
    public static bool adsEndTodayNum; //广告次数是否用光

    public static DateTime NextadsTime; //下个广告时间

    public static long dhqNum; //调和器的数量 - 老数量；  玩家使用后会清零；

    public static int AdsType = 1; //1--100调和

    // 创建工厂
    public static int cjgNum = 1;            //1定义第几套  制造工厂
    public static bool CJGTimeTog = true;     //开着
    public static List<NetCjgSample> CJGNetInfos = new List<NetCjgSample>(); //工厂出售信息

    public static List<MyCjgSampleGroup> myCJGSamples = new List<MyCjgSampleGroup>(); //我的商铺信息

    /// <summary>
    /// Keyed by int like bpItemDataDicXHQ but kept separate, so the two item sets never mix.
    /// </summary>
    public static Dictionary<int, Iteam> bpItemDataDic = new Dictionary<int, Iteam>(); //待背包的道具

    public static Dictionary<int, Iteam> bpItemDataDicXHQ = new Dictionary<int, Iteam>(); //待背包的道具



    public static List<int> iteams = new List<int>();

    public static List<int[]> dropGroupList = new List<int[]>();

    public static Dictionary<int, TradeData> tradingsDic = new Dictionary<int, TradeData>(); //交易行

    /// <summary>
    /// Both arrays have length 4, so valid indices are 0 to 3, the same range EyAb checks for
    /// cTrId.
    /// </summary>
    public static int[] DataTrDeathEnemy = new int[4];
    public static long[] DataTrAttValue = new long[4];



    /// <summary>
    /// Elements start null, unlike backPackDataXHQ below, which builds four empty lists up front.
    /// </summary>
    public static List<PackBackPageIteam>[] backPackData = new List<PackBackPageIteam>[4]; //四组背包数据

    /// <summary>
    /// All four groups exist from the start, so code can add to any index 0 to 3 without assigning
    /// a list first.
    /// </summary>
    public static List<PackBackPageIteam>[] backPackDataXHQ = new List<PackBackPageIteam>[4] { new List<PackBackPageIteam>(),
            new List<PackBackPageIteam>(), new List<PackBackPageIteam>(), new  List<PackBackPageIteam>() }; //四组背包数据

    public static List<MarketPageIteams> pageMarketIteamInfo = new List<MarketPageIteams>(); //交易市场的物品


    /// <summary>
    /// Another four-slot array whose elements start null.
    /// </summary>
    public static List<TowerEntity>[] TowerEntityBps = new List<TowerEntity>[4]; //塔

    /// <summary>
    /// Pages count from 1, matching the starting value of both the local and the network page
    /// counters.
    /// </summary>
    public static int marketPanelIteamPage = 1; //当前页码
    public static int netMarketPanelIteamPage = 1; //当前页码
    public static bool isHasNextPage_market = true;//有最后一页
    public static bool isHasBackPage_market = true;//有第一页

    public static bool isHasTradeListData = false;

    public static bool isAutoStudy = false;

    public static int autoStudyTownID = 0;

    public static List<OpponentsResponse> JJCEnemyInfo = new List<OpponentsResponse>();

    public static int packBackSelectNum = 0;

    public static RankSelect rankSelect = RankSelect.JJC;

    public static int JJCPageNum = 1;
    public static int netJJCpage = 1;
    public static int netJJCMaxpage = 1;

    public static int LayerPageNum = 1;
    public static int netLayerPageNum = 1;
    public static int netLayerMaxPageNum = 1;
    public static int jjcNum; //剩余次数

    public static long jjcScore;

    public static int jjcTicktsUNum; //竞技券的数量

    public static int FHBNum; //还愿券的数量

    public static List<ActivityOnlineTime> actOnlineTimeList = new List<ActivityOnlineTime>();

    public static bool PVPOver = false;

    public static float onLineTime;

    public static List<int> onlineStage = new List<int>(); //可领取的奖励数

    public static bool Eff_伤害文字_阀 = true;

    public static bool Eff_阀 = true;

    public static bool Eff_飙血特效 = true;

    public static bool Eff_飙血特效_fps = true;

    public static bool Eff_弓箭高渲染 = true;

    public static bool Eff_模型高显 = true;
    public static bool Eff_小兵高显 = false;

    public static bool HZ_音效开关 = true;
    public static int Eff_小兵数量 = 3;

    /// <summary>
    /// Four null slots; each needs a liuliuNum instance before its su66, tie66 or jin66 fields are
    /// used.
    /// </summary>
    public static liuliuNum[] liuliuNumData = new liuliuNum[4];

    public static int 当前层数怪物最大数量 = 299;

    public static int[] Spot_领袖 = new int[4];

    public static int 屏幕射击旋转值 = 2;

    public static bool 需要新手提示没有引导的阀 = false;

    public static int HZ_画质等级 = 2; //默认中画质，2080 Super可承受中画质；

    public static bool 此账号已封号 = false;
    public static float 零度防御倒计时 = 0;
    public static bool GoBoos时期_准备阀 = false;
    public static bool GoBoos时期阀 = false;
    public static bool GoBoos结算请求 = false;
    public static bool GoBosskTog = false;
    public static bool 刘海偏移开关 = true;

    //萌特波 刷新倍率
    public static int _MoeSinIndex = 0;

    //萌特波 当前层数领取记录
    public static List<int> _MoeSinRewardedList = new List<int>();

    //当前的资源版本号；  不然怎么判断是否为老版本的问题？
    public static int GameVersoin = 83;

    //跟随服务器数字同步；
    public static int NetVersoin = 0;

    //跟随服务器数字同步；
    public static int NetBugNum = 0;



    public static List<int> BlackIteamList = new List<int>(); //道具黑名单；

    public static int language = 0; //语言环境 ： 中文    默认

    public static string xmlPath = "Config";
    public static string effectPath = "Effects";
    public static string enemyPath = "Enemys";
    public static string audioPath = "Audio";
    public static string iconPath = "Icon";
    public static string adControlName = ""; //广告系统调用的名字

    public static bool IsAutoChangeScene = true;

    //PanelCreateTower 创建模式记录  0 是幸存者模式，写死的；
    public static int takeType = 0;

    public static int PropertySelect = 0;

    #region //战争方舟变量

    /// <summary>
    /// Starts at 100; long leaves room for large totals.
    /// </summary>
    public static long goldXhq = 100;

    public static int[] 已建造塔x的数量Xhq = new int[4];

    public static int XHQ加持允许场内最大敌人数 = 0;//4个塔 时 ，5；
    public static int 金币怪次数 = 0;
    public static int 技能怪次数 = 0;

    public static long Xhq单回合最高伤害 = 0;

    public static int Xhq单回合最高伤害的塔 = 0;

    public static int Xhq总掉落技能书数量 = 0;
    public static int Xhq_使用技能书数量 = 0;





    public static bool XHQ游戏可执行阀 = true;
    public static bool XHQ范围阀 = true;
    public static bool XHQ特效阀 = true;
    public static bool XHQ伤害文字阀 = true;

    public static int XHQ游戏速度 = 1;


    public static int XHQ_1网络_2单机 = 1;//1:联网 ;2:单机

    //计算总利息
    public static long XHQ_利息总和 = 1;

    public static long XHQ_当前波_怪物血量 = 1;//当前波 - 总怪物血量
    public static double XHQ_当前波_怪物减伤 = 0;




    //战争方舟 插眼回溯专用
    public static int[] bd_记录秒死亡的 = new int[4] { 0, 0, 0, 0 };
    public static int[] bd_准备往塔上加死亡补丁数字 = new int[4] { 0, 0, 0, 0 };


    //战争方舟 环境N修改
    public static float 小兵血量倍数 = 1f;
    /// <summary>
    /// Each multiplier starts at 1f, so an untouched slot leaves that stat as it is; the four
    /// arrays are indexed 0 to 3.
    /// </summary>
    public static float[] 某塔血量修改 = new float[] { 1f, 1f, 1f, 1f };
    public static float[] 某塔攻击修改 = new float[] { 1f, 1f, 1f, 1f };
    public static float[] 某塔攻速修改 = new float[] { 1f, 1f, 1f, 1f };
    public static float[] 某塔范围修改 = new float[] { 1f, 1f, 1f, 1f };


    public static List<XHQRankInfo> xhqInfos = new List<XHQRankInfo>();
    #endregion









    public static List<string> SignContents = new List<string>(); //每日签到的内容

    public static List<string> NewPlayerGift = new List<string>(); //新手礼包 的文字提示

    /// <summary>
    /// Day thresholds in ascending order.
    /// </summary>
    public static List<int> SignDays = new List<int> { 3, 5, 7, 10, 15, 25 }; //每日签到都时间段

    /// <summary>
    /// The four shop lists each have six entries.
    /// </summary>
    public static List<int> DH_Shop = new List<int> { 1000, 6000, 30000, 98000, 320000, 648000 }; // 活动商城消耗调和器的数量

    public static List<int> Pay_Shop = new List<int> { 60, 200, 800, 2000, 2500, 6000 }; // 活动商城消耗钻石的数量 除中文区

    public static List<float> Price_Shop_Chinese = new List<float> { 6, 30, 98, 198, 328, 648 }; // 活动商城消耗钻石的数量 中文区

    public static List<float> Price_Shop_English = new List<float> { 0.99f, 4.99f, 12.99f, 29.99f, 39.99f, 89.99f }; // 活动商城消耗钻石的数量 非中文

    public static int RewardType = 0; // 签到领取类别

    public static bool IsTakeLayerGift = false;
    public static bool IsTakeJJCGift = false;
    public static bool UseFHB = false;

    /// <summary>
    /// An empty array rather than null, so loops and Length checks work before any products load.
    /// </summary>
    public static Product[] productList = new Product[0]; //内购商品

    /// <summary>
    /// Copies the reference once when DF's statics initialize; if the VipPanel field is later given
    /// a new array, this field still points to the old one.
    /// </summary>
    public static VipSample[] vipInfo = VipPanel.vipInfo;

    public static RechargeResponse lcData;

    public static GeneralTokenResponse jjlData;

    public static NewBundleResponse starData;

    public static MonthlyCardResponse monthCardData;

    public static Dictionary<string, string> newplayerTip = new Dictionary<string, string>(); //新手引导的提示

}

/// <summary>
/// Flat attribute record with get/set properties for one enemy type.
/// </summary>
public class XHQEnemySX
{
    public int  c敌人类型ID { get; set; }
    public float HpMax { get; set; }
    public long cMoveSP { get; set; }
    public int DataDie { get; set; }
}


/// <summary>
/// Tower snapshot: SkIds is a list that stays null until assigned.
/// </summary>
public class TrAttr
{
    public TowerType Type { get; set; }
    public int Family { get; set; }
    public float HpMax { get; set; }
    public float HpCur { get; set; }
    public int AtkAA { get; set; }
    public float AtkSP { get; set; }
    public float AtkRG { get; set; }
    public List<int> SkIds { get; set; }
    public long DataAtk { get; set; }
    public int DataDie { get; set; }
}

/// <summary>
/// Tower attributes held as doubles throughout.
/// </summary>
public class TempTowerAttr
{
    public TowerType Type { get; set; }
    public double HpCur { get; set; }
    public double Atk { get; set; }
    public double AtkSP { get; set; }
    public double AtkRG { get; set; }
    public double Def { get; set; }
    public double Mdef { get; set; }
    public double AtkCD { get; set; }
    public double HpMax { get; set; }
    public double BulletMoveSpeed { get; set; }
    public double 精准度 { get; set; }
    public double BombRG { get; set; }
}

/// <summary>
/// The type value is GiftType; the inline numbering lists the gift categories.
/// </summary>
public class GiftGoodType
{
    public GiftType type; //1绝版礼包，2组合礼包，3每日礼包, 4天梯礼包, 5塔防礼包
    public int dhqNum;
    public int coinNum;
    public int diamonNum;
    public int commonSkillBooks;
    public int hightSkillBooks;
    public int jjcNum;
    public int luMasterNum;
    public int xhqNum;
    public int su66;
    public int tie66;
}

/// <summary>
/// VIP bonus record: one coin rate, several add counts and two feature toggles.
/// </summary>
public class VipGift
{
    public float CoinAddRT;
    public int JJCAddNum;
    public int XHQAddNum;
    public int TimeAddNum;
    public int CJGAddNum;
    public int JSZAddNum;
    public int LuMasterAddNum;
    public bool JJCBattle;
    public bool SaleGroupBtnToggle;
}

/// <summary>
/// Totals the population cost of a wave from its unit names.
/// </summary>
public class EyCreatRes
{
    public List<string> EyNameList = new List<string>(); public int 人口;

    //两个DH，SU兵种 是 2个人口
    //两个SU66兵种， 骑射或法骑 是 4个人口
    //1个SU66兵种战车是5人口；

    public int Get人口()
    {
        // The 人口 field is recounted from the list on every call.
        人口 = 0;
        // Each name is matched as an exact string. A name in none of the groups adds nothing, and
        // an empty list returns 0. Example: ["WKz_001民兵", "WKz_101弓箭", "WKz_21战车"] gives 1 + 2 + 5
        // = 8.
        for (int i = 0; i < EyNameList.Count; i++)
        {
            if (EyNameList[i] == "WKz_001民兵" ||
                EyNameList[i] == "WKz_002民兵" ||
                EyNameList[i] == "WKz_011长枪" ||
                EyNameList[i] == "WKz_012长枪" ||
                EyNameList[i] == "WKz_041剑士" ||
                EyNameList[i] == "WKz_042剑士" ||
                EyNameList[i] == "WKz_051锤兵" ||
                EyNameList[i] == "WKz_052锤兵" ||
                EyNameList[i] == "WKz_061斧兵" ||
                EyNameList[i] == "WKz_062斧兵"
                )
            {
                人口 += 1;
            }
            else if (
                EyNameList[i] == "WKz_101弓箭" ||
                EyNameList[i] == "WKz_102弓箭" ||
                EyNameList[i] == "WKz_201法师" ||
                EyNameList[i] == "WKz_202法师"
            )
            { 人口 += 2; }
            else if (
             EyNameList[i] == "WKz_301骑兵" ||
             EyNameList[i] == "WKz_302骑兵"
            )
            { 人口 += 3; }
            else if (
             EyNameList[i] == "WKz_311骑射" ||
             EyNameList[i] == "WKz_312骑射" ||
             EyNameList[i] == "WKz_321法骑" ||
             EyNameList[i] == "WKz_322法骑"
            )
            { 人口 += 4; }
            else if (
             EyNameList[i] == "WKz_21战车"
            )
            { 人口 += 5; }


        }

        // The total is also left in the 人口 field for callers that read it later.
        return 人口;
    }
}

/// <summary>
/// Per-unit stats and modifiers. The constructor builds the helper objects and per-unit random
/// values, so a new instance is ready for the methods below.
/// </summary>
public class EyAb
{
    /// <summary>
    /// Indexed by tower slot 0 to 3. Get对某塔的攻击 adds the entry to Atk, and 对塔的额外攻击移除 zeroes it.
    /// </summary>
    public float[] Atk_额外 = new float[4] //到塔的额外伤害，用的士兵自己的攻速 * 这个*额外攻击
    {
        1, 1, 1, 1 //仅仅能叠加一次     用于战争方舟
    };
    public float HpMax = 1;
    /// <summary>
    /// Starts at 5 while HpMax starts at 1; the two are set independently here.
    /// </summary>
    public float Hpcur = 5;
    public float Atk = 1; //为空格刀而准备的；
    public float AtkSP = 1;
    /// <summary>
    /// Kept equal to 1 / AtkSP by SetAtkSP_乘.
    /// </summary>
    public float AtkCD = 1;
    public float AtkRG = 2;
    public float MoveSP = 1;
    public float 骑兵方向值 = 1;
    /// <summary>
    /// Starting value that Get加速后的骑兵 raises on each call.
    /// </summary>
    public float 骑兵加速 = 0.4f;
    public float 骑兵转圈速度随机值 = 1;//默认为1；

    //动作	
    public int FbType;//0.地面;1.飞行    
    public string Name;//Name
    public string BigType;//大类型
    public string Type;//类型
    public string TypeAudio;
    public string AtkRgType;

    //战争方舟用
    public int 准备打的TrId;
    public bool 是否被寒冰过;
    public bool 是否被冰心过;


    public string ls_BossKey = "";
    public float ls_BossBl = 1f;
    public float ls_Boss音乐Bl = 1f;
    public float ls_Boss弓箭大小Bl = 1f;





    public bool IsBoss; //特异的Boss标记

    public bool 正在说话;

    public string AntPlayingName;
    public string AntPlayingNameState;
    /// <summary>
    /// Created empty in the constructor; GetAntTime reads from it by name.
    /// </summary>
    public Dictionary<string, float> AntDic;



    public EyBool EyBool;
    public EyShow EyShow;

    /// <summary>
    /// Adds add to 骑兵加速, caps it at max, then scales by the two per-unit values. Example: at 0.4
    /// with add 0.3 and max 0.6 it caps to 0.6, and the result is 0.6 × 骑兵转圈速度随机值 × 骑兵方向值. The
    /// capped value persists for the next call.
    /// </summary>
    public float Get加速后的骑兵(float add, float max)
    {
        骑兵加速 += add;
        if (骑兵加速 >= max) 骑兵加速 = max;
        return 骑兵加速 * 骑兵转圈速度随机值 * 骑兵方向值;
    }
    /// <summary>
    /// Returns 0 for a name that was never stored, so callers get no exception for unknown entries.
    /// </summary>
    public float GetAntTime(string name)
    {
        if (AntDic.ContainsKey(name)) return AntDic[name];
        else return 0;
    }
    /// <summary>
    /// Multiplies in place, so repeated calls compound: two calls with 1.5 give 2.25 times the
    /// original.
    /// </summary>
    public void SetMoveSP_乘(float cBl) { MoveSP *= cBl; }
    /// <summary>
    /// Scales attack speed and then refreshes AtkCD. Example: AtkSP 1 with cBl 2 gives AtkSP 2 and
    /// AtkCD 0.5. A factor of 0 makes AtkSP 0, and float division then gives an infinite AtkCD
    /// rather than an exception.
    /// </summary>
    public void SetAtkSP_乘(float cBl)
    {
        AtkSP *= cBl;
        GetAtkCD(AtkSP);
    }
    /// <summary>
    /// Despite the Get prefix, this stores the reciprocal of the given speed in AtkCD and returns
    /// nothing.
    /// </summary>
    public void GetAtkCD(float cAttSpeed) { AtkCD = 1 / cAttSpeed; }



    /// <summary>
    /// Ids outside 0 to 3 are ignored. Afterward Get对某塔的攻击 for that slot returns Atk alone, for
    /// example 1 instead of the default 2.
    /// </summary>
    public void 对塔的额外攻击移除(int cTrId)
    {
        if (cTrId < 0 || cTrId > 3) return;
        Atk_额外[cTrId] = 0;
    }
    /// <summary>
    /// Returns 0 for an id outside 0 to 3. Otherwise it returns the slot's extra plus Atk, which is
    /// 1 + 1 = 2 with the defaults.
    /// </summary>
    public float Get对某塔的攻击(int cTrId)
    {
        if (cTrId < 0 || cTrId > 3) return 0;
        return Atk_额外[cTrId] + Atk;
    }




    /// <summary>
    /// Every instance gets its own EyShow, EyBool and AntDic, so units never share state. Its two
    /// per-unit values come from Utils.GetR(0.8f, 1.2f) and Utils.Get正负1 once at construction.
    /// </summary>
    public EyAb()
    {
        EyShow = new EyShow();
        EyBool = new EyBool();
        AntDic = new Dictionary<string, float>();
        骑兵转圈速度随机值 = Utils.GetR(0.8f, 1.2f);
        骑兵方向值 = Utils.Get正负1();
    }
}

//英雄兵的个体单元属性
public class EyBool
{
    /// <summary>
    /// All flags start false, so a new unit begins neither walking, attacking, stunned nor dying
    /// until code sets them.
    /// </summary>
    public bool 正在说话阀;
    public bool 允许行走阀;//允许行走阈
    public bool 行走阀; //行走阈
    public bool 我分配的目标是否能够攻击;
    public bool 发生移动阀; //移动阈
    public bool 抵达过目标点;
    public bool 已攻击过; //只有开始攻击的时候设置已经攻击过
    public bool 眩晕;
    public bool 正在释放攻击;
    public bool 正在受伤;
    public bool 正在死亡;
}

public class EyShow
{
    /// <summary>
    /// The display values below default to 9 and the text fields to fixed placeholders until
    /// overwritten.
    /// </summary>
    public float 展_累计预计伤害;
    public float 展_累计真实伤害;
    public float 展_累计杀敌;

    public string 展_我的名字 = "兵";
    public float 展_血量Max = 9;
    public float 展_血量Cur = 9;
    public float 展_攻击 = 9;
    public float 展_攻速 = 9;
    public float 展_射程 = 9;
    public float 展_防御 = 9;
    public float 展_免伤 = 9;
    public float 展_移速 = 9;
    public List<int> 展_技能 = new List<int>();
    public string 展_特长 = "无特技";
    public string 展_弱点 = "无弱点";
    public string 展_故事 = "无";
}

/// <summary>
/// [Serializable] lets Unity serialize the public fields of this type.
/// </summary>
[Serializable]
public class AttributeEy
{
    public bool IsBoss;
    public UnityEngine.Vector3 SpotV2;

    public float HP;


    public float Atk;

    public float AtkRG;
    public float AtkSP;
    public float MoveSP;

    public int FbType;//0.地面;1.飞行

    public AttributeEy()
    {
        // Sets the spot to (5, 5, 5) instead of leaving the zero vector.
        SpotV2 = new Vector3(5, 5, 5);
    }
}

/// <summary>
/// Turns the first transform to face the second each frame; both fields must be assigned in the
/// inspector before Update first runs.
/// </summary>
public class Ls : MonoBehaviour
{
    public Transform 女;
    public Transform 目标;
    void Start()
    {

    }
    void Update()
    {
        // LookAt runs every frame, so the facing follows the target as it moves.
        女.LookAt(目标);
    }
}
