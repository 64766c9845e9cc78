/// <summary>
/// 界面类型 (UiManager, UIPathDefines).
/// </summary>
public enum EnumUIType
{
    AccountOutPanel, ActivityPanel, AdsSkillBookActivityPanel, ApTipPanel, AptitudePanel, AptitudePanelXHQ,
    BackPackSys, BackPackSysXHQ, CJGPanel, ChangeUiShopPanel, DropNetLinePanel, EnemyPanel, FubenPanel,
    GoBossPanel, InputMessageBox, JJCPanel, MarketPanel, MiniItemInfoPanel, NewActivityPanel, NewTowerAwardPanel,
    NickNamePanel, RankingPanel, ReNamePanel, RewardWeekSignPanel, SeasonCardPackPanel, SeasonCardPanel,
    SeasonCardPopupSubscribePanel, SetPanel, ShopMonthCardPopupSubscribe, ShopPanel, ShopPanel_english, StagePanel,
    StudySkillPanel, StudySkillPanelXHQ, TotalPayActivityPanel, TowerBackPackSysPanel, layerPanel, scawardPanel,
    shopGiftPackPanel,
}

/// <summary>
/// 按层数开放的功能, in the order NetPanelLocal.IntListToClass reads their unlock layers from the notice.
/// </summary>
public enum FunSample
{
    商店, 骗氪之_充值, 骗氪之_将军令, 骗氪之_首冲, 签到奖励, 世界聊天, 竞技场, 鹿大师, 绿色循环圈, 藏经阁, 心魔,
    自由交易行, 排行榜, 爬榜奖励, 离线奖励, 竞榜奖励, 商店内暴力扶持, 冲层翻倍, 技能书大放送,
}

/// <summary>
/// 某个功能在某个渠道开放的层数.
/// </summary>
public class LayerLock
{
    public FunSample name;
    public int layer;
    public string info;
}

/// <summary>
/// 渠道; the first and the second channel line of the notice.
/// </summary>
public enum channel { 公测服, 精英服 }

public enum NetType { 公测服, 精英服 }

/// <summary>
/// 藏经阁按钮状态.
/// </summary>
public enum BtnType { none, Get, HadGet, KjIng, KjReward, NextTry, Sure, WaitSure, waitKJ }

public enum ShopType { 礼包部, 充值部, 兑换部, 办卡部, Vip部, 积分部, 星辰礼包 }

public enum ActivityTipName { 在线奖励, 成长礼包, 技能书仓库, 新人嘉年华, 累充奖励, 萌新大放送 }

/// <summary>
/// 礼包类型, valued as BundleResponse.BundleType (GiftSample.UpdateDataInfo).
/// </summary>
public enum GiftType { LockGift = 0, DayGift = 1, LayerGift = 2, RangeGift = 3 }

public enum FubenIcon { 心魔之路, 绿圈, 藏经阁, 鹿大师 }

public enum RankSelect { JJC, Layer }

/// <summary>
/// 小兵头上的气泡: 说话框和思考框.
/// </summary>
public enum MsgBox { chat, think }

public enum CommodityType { }

/// <summary>
/// 上报给SDK的角色信息节点.
/// </summary>
public enum LoadType { createRole, enterServer, levelUp }

public enum XHQRankInfotype { People }

/// <summary>
/// GameManager.OpenMessageBox 的弹窗类型; the type parameter is a string.
/// </summary>
public static class MessageTag
{
    public const string 普通弹窗 = "普通弹窗";
}

/// <summary>
/// 广告类型, the values set into DF.AdsType by the button that starts each ad and sent to PangolinEnd.
/// </summary>
public static class AdDirectEnum
{
    public const int 塔XXX = 1, 皮肤XXX = 2, 塔大懒人 = 3, 塔折扣 = 4, 最终界面批发 = 5, 抽卡券 = 6, 抽卡券合成 = 7, Lu大师随机获取 = 8;
}

/// <summary>
/// 画质等级 for DF.HZ_画质等级, whose default 2 is 中画质.
/// </summary>
public static class HZ_ImageQuality
{
    public const int LOW = 1, CENTER = 2, HIGHT = 3;
}

/// <summary>
/// 聊天发送的错误码 returned by SendMessageAsync and SendMessageShowTr; -6 is NetManager's own "not joined".
/// </summary>
public static class ErrorCode
{
    public const int ChatSystemCD = -1, ChatHornLimited = -2, ChatHighHornLimited = -3, ChatWorldHornLimited = -4;
}

/// <summary>
/// 广播类型 for NetManager.SendBroadcast, as ChatPanel.OnBroadcast shows them: 7 carries the layer in
/// Sub, 8 carries nothing.
/// </summary>
public static class BroadCastType
{
    public const int NewHighLayer = 7, HighLayerFirst = 8;
}

/// <summary>
/// 登录结果, compared with LoginResponse.Result (the codes LoginUI.SendLoginMessage handles).
/// </summary>
public enum LoginResult { Succeed = 1, PlayerNotExist = -1, InstanceError = -2, Freeze = -3, Banned = -4, FreezeForever = -5 }

public delegate void LoadSceneEvent();

/// <summary>
/// 在线奖励: the name shown, the 1-based type and the online seconds it needs.
/// </summary>
public class ActivityOnlineTime
{
    public string name;
    public int type;
    public int targetTime;
}
