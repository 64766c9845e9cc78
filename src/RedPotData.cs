/*
 * Works out which notification badges to show. UpdateRedPots rebuilds all of this from DF on every
 * call. A feature counts only if its RedPotData switch is 1 and DF.playerData.DataBoMaxNum has
 * reached its unlock layer for DF.channelSelect; it then adds a sub-flag to the shop, activity or
 * fuben list. Each non-empty list becomes one RedPotInfo whose count is its number of sub-flags,
 * while battle and message have no sub-list. RankingPanel sizes its badge from RedPotInfoList.
 */
using System.Collections.Generic;
using System.Linq;
using LORRADEX;
using DefendStar.Shared;
using UnityEngine;

public enum RedPotType
{
    /// <summary>
    /// 玩家聊天.
    /// </summary>
    message,

    /// <summary>
    /// 商店.
    /// </summary>
    shop,

    /// <summary>
    /// 交易市场.
    /// </summary>
    market,

    /// <summary>
    /// 副本.
    /// </summary>
    fuben,

    /// <summary>
    /// 竞技场.
    /// </summary>
    battle,

    /// <summary>
    /// 排名.
    /// </summary>
    rank,

    /// <summary>
    /// 活动.
    /// </summary>
    activity,
}

/// <summary>
/// 商店按钮红点层.
/// </summary>
public enum ShopRedPotType
{
    gift,
    card,
    ads,
}

/// <summary>
/// 活动按钮红点层.
/// </summary>
public enum ActivityRedPotType
{
    sign,
    ads,
    lc,
    cjgMall,
    fund,
    hyylq,
    jjl,
}

/// <summary>
/// 副本按钮红点层.
/// </summary>
public enum FubenRedPotType
{
    cjg,
    lumaster,
    xinmo,
    xhq,
}

/// <summary>
/// One badge entry: count is the number of sub-flags for shop, activity and fuben, 1 for battle,
/// and the unread total for message.
/// </summary>
public class RedPotInfo
{
    public RedPotType type;
    public int count;
}

/// <summary>
/// 红点开关，用于调试测试，必须为1才开启.
/// </summary>
public class RedPotData
{
    public static int msgBtnNum = 1;
    public static int shopBtnNum = 1;
    public static int marketBtnNum = 1;
    public static int fubenBtnNum = 1;
    public static int pvpBtnNum = 1;
    public static int rankBtnNum = 1;
    public static int activityBtnNum = 1;
    public static int cjgBtnNum = 1;
    public static int lumasterBtnNum = 1;
    public static int xinmoBtnNum = 1;
    public static int xhqBtnNum = 1;
    public static int jjlBtnNum = 1;
    public static int signBtnNum = 1;
    public static int lcBtnNum = 1;
    public static int adsActivityBtnNum = 1;
}

/// <summary>
/// Scene singleton set in Awake; its public lists are overwritten on every UpdateRedPots call.
/// </summary>
public class RedPotManger : MonoBehaviour
{
    /// <summary>
    /// Static so the unread total persists across calls; AddMsgRedPots raises it and UpdateRedPots
    /// reads it.
    /// </summary>
    public static int unWatchMsgNum;
    public List<FubenRedPotType> FubenRedPotsList = new List<FubenRedPotType>();
    public List<ShopRedPotType> ShopRedPotsList = new List<ShopRedPotType>();
    public List<ActivityRedPotType> ActivityRedPotsList = new List<ActivityRedPotType>();
    public List<RedPotInfo> RedPotInfoList = new List<RedPotInfo>();
    public static RedPotManger instance;

    private void Awake()
    {
        instance = this;
    }

    public void UpdateRedPots()
    {
        // All lists start empty, so only conditions true right now produce badges; the Contains
        // checks below add each sub-flag at most once.
        RedPotInfoList.Clear();
        FubenRedPotsList.Clear();
        ShopRedPotsList.Clear();
        ActivityRedPotsList.Clear();
        //商店
        //判断礼包红点
        if (DF.starData != null && RedPotData.shopBtnNum == 1 && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.商店].layer)
        {
            // Gift is flagged when any bundle is coin-priced, has amount 0 and has an Id missing
            // from BundleLimits. The Where clauses run lazily, so after the first add the Contains
            // filter blocks any more.
            foreach (var i in DF.starData.BundleData.Where(i =>
                         i.CurrencyType == BundleCurrencyType.Coin && i.Amount == 0 &&
                         !DF.starData.BundleLimits.Contains(i.Id)).Where(i =>
                         !ShopRedPotsList.Contains(ShopRedPotType.gift)))
            {
                ShopRedPotsList.Add(ShopRedPotType.gift);
            }
        }

        //月卡
        if (DF.monthCardData != null && RedPotData.shopBtnNum == 1 && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.商店].layer)
        {
            // Card is flagged for a valid month card with Result above 0 whose reward has not been
            // collected.
            if (DF.monthCardData.IsValid && DF.monthCardData.Result > 0 && !DF.monthCardData.IsGetRewards &&
                !ShopRedPotsList.Contains(ShopRedPotType.card))
            {
                ShopRedPotsList.Add(ShopRedPotType.card);
            }
        }

        //暴力扶持
        if (RedPotData.shopBtnNum == 1 && DF.adsNum > 0 && TimerManager.Instance.GetTimerLeft("ADSBtnFA") <= 0 &&
            !ShopRedPotsList.Contains(ShopRedPotType.ads) && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.商店内暴力扶持].layer)
        {
            ShopRedPotsList.Add(ShopRedPotType.ads);
        }

        if (ShopRedPotsList.Count > 0)
        {
            if (RedPotInfoList.Count > 0)
            {
                foreach (var item in RedPotInfoList.Where(item => item.type == RedPotType.shop))
                {
                    RedPotInfoList.Remove(item);
                }
            }

            // The entry is added only when at least one shop sub-flag exists, so its count is 1 to
            // 3.
            RedPotInfoList.Add(new RedPotInfo() { type = RedPotType.shop, count = ShopRedPotsList.Count });
        }

        //活动
        //技能书大放送
        if (DF.SignDays != null && RedPotData.adsActivityBtnNum == 1 && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.技能书大放送].layer)
        {
            // Flagged when SignData has reached some day in SignDays that is not yet in SignStage.
            foreach (var day in DF.SignDays.Where(day =>
                         DF.SignData >= day && !DF.SignStage.Contains(day) &&
                         !ActivityRedPotsList.Contains(ActivityRedPotType.ads)))
            {
                ActivityRedPotsList.Add(ActivityRedPotType.ads);
            }
        }

        //签到
        if (DF._MoeSinIndex > 0 && RedPotData.signBtnNum == 1 && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.签到奖励].layer)
        {
            // Checks days 1 to 7 and flags when any day up to _MoeSinIndex is missing from the
            // rewarded list. Example: index 3 with days 1 and 2 rewarded flags at i = 3.
            for (int i = 1; i < 8; i++)
            {
                if (DF._MoeSinIndex >= i && !DF._MoeSinRewardedList.Contains(i) &&
                    !ActivityRedPotsList.Contains(ActivityRedPotType.sign))
                {
                    ActivityRedPotsList.Add(ActivityRedPotType.sign);
                }
            }
        }

        //骗氪之充值
        if (DF.lcData != null && RedPotData.lcBtnNum == 1 && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.骗氪之_充值].layer)
        {
            // lc is flagged after a successful charge, or when any CZTotal key is at or below
            // lcData.Total and that step's index is not yet in lcData.Steps.
            if (DF.scAward == ChargeState.ChargeSuccess)
            {
                if (!ActivityRedPotsList.Contains(ActivityRedPotType.lc))
                {
                    ActivityRedPotsList.Add(ActivityRedPotType.lc);
                }
            }
            if (DF.lcData.Total > 0)
            {
                foreach (var item in DF.CZTotal)
                {
                    if (item.Key <= DF.lcData.Total)
                    {
                        if (!DF.lcData.Steps.Contains(item.Value.index) && !ActivityRedPotsList.Contains(ActivityRedPotType.lc))
                        {
                            ActivityRedPotsList.Add(ActivityRedPotType.lc);
                        }
                    }
                }
            }
        }
        
        //将军令
        if (DF.jjlData != null && RedPotData.jjlBtnNum == 1 && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.骗氪之_将军令].layer)
        {
            foreach (var tmp in DF.jjlUpData)
            {
                if (DF.playerData.DataBoMaxNum >= tmp.Key)
                {
                    // && binds tighter than ||: flagged when a reached key's on-step is unclaimed
                    // and jjlData is valid, or when its off-step is unclaimed and the key is
                    // neither 6 nor 25.
                    if ((!DF.jjlData.OnSteps.Contains(tmp.Key) && DF.jjlData.IsValid ||
                         !DF.jjlData.OffSteps.Contains(tmp.Key) && tmp.Key != 6 && tmp.Key != 25)
                        && !ActivityRedPotsList.Contains(ActivityRedPotType.jjl))
                    {
                        ActivityRedPotsList.Add(ActivityRedPotType.jjl);
                    }
                }
            }
        }

        //推到节点后三个红点变1个
        if (ActivityRedPotsList.Count > 0)
        {
            if (RedPotInfoList.Count > 0)
            {
                foreach (var item in RedPotInfoList.Where(item => item.type == RedPotType.activity))
                {
                    RedPotInfoList.Remove(item);
                }
            }

            // The activity count is the number of distinct activity sub-flags, from 1 to 4.
            RedPotInfoList.Add(new RedPotInfo() { type = RedPotType.activity, count = ActivityRedPotsList.Count });
        }

        //藏经阁活动
        if (DF.cjgNum > 0 && RedPotData.cjgBtnNum == 1 && !FubenRedPotsList.Contains(FubenRedPotType.cjg) &&
            DF.playerData.DataBoMaxNum >= DF.channelLayerLock[DF.channelSelect][FunSample.藏经阁].layer)
        {
            FubenRedPotsList.Add(FubenRedPotType.cjg);
        }

        //鹿大师活动
        if (DF.LuMasterLeftTimes > 0 && RedPotData.lumasterBtnNum == 1 &&
            !FubenRedPotsList.Contains(FubenRedPotType.lumaster) && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.鹿大师].layer)
        {
            FubenRedPotsList.Add(FubenRedPotType.lumaster);
        }

        //心魔对比
        if (DF.playerData.TotalScore > 0 && RedPotData.xinmoBtnNum == 1 && !FubenRedPotsList.Contains(FubenRedPotType.xinmo) && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.心魔].layer)
        {
            FubenRedPotsList.Add(FubenRedPotType.xinmo);
        }

        //循环圈
        if (DF.XHQLeftTimes > 0 && RedPotData.xhqBtnNum == 1 &&
            !FubenRedPotsList.Contains(FubenRedPotType.xhq) && DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.绿色循环圈].layer)
        {
            FubenRedPotsList.Add(FubenRedPotType.xhq);
        }


        //副本推到节点后三个红点变1个
        if (FubenRedPotsList.Count > 0)
        {
            if (RedPotInfoList.Count > 0)
            {
                foreach (var item in RedPotInfoList.Where(item => item.type == RedPotType.fuben))
                {
                    RedPotInfoList.Remove(item);
                }
            }

            // The fuben count ranges from 1 to 4.
            RedPotInfoList.Add(new RedPotInfo() { type = RedPotType.fuben, count = FubenRedPotsList.Count });
        }

        //pvp次数
        if (DF.jjcNum > 0 && RedPotData.pvpBtnNum == 1 & DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.竞技场].layer)
        {
            if (RedPotInfoList.Count > 0)
            {
                foreach (var item in RedPotInfoList.Where(item => item.type == RedPotType.battle))
                {
                    RedPotInfoList.Remove(item);
                }
            }

            RedPotInfoList.Add(new RedPotInfo() { type = RedPotType.battle, count = 1 });
        }

        //聊天
        if (unWatchMsgNum > 0 && RedPotData.msgBtnNum == 1 & DF.playerData.DataBoMaxNum >=
            DF.channelLayerLock[DF.channelSelect][FunSample.世界聊天].layer)
        {
            if (RedPotInfoList.Count > 0)
            {
                foreach (var item in RedPotInfoList.Where(item => item.type == RedPotType.message))
                {
                    RedPotInfoList.Remove(item);
                }
            }

            RedPotInfoList.Add(new RedPotInfo() { type = RedPotType.message, count = unWatchMsgNum });
        }
    }

    /// <summary>
    /// While the switch is 1 it counts one more unread message and asks the main panel, if one
    /// exists, to refresh; with the switch off it resets the total to 0 instead.
    /// </summary>
    public void AddMsgRedPots()
    {
        if (RedPotData.msgBtnNum == 1)
        {
            unWatchMsgNum++;
            if (NewMainPanel.instance != null)
            {
                NewMainPanel.instance.UpdateRedPotsNode();
            }
        }
        else
        {
            unWatchMsgNum = 0;
        }
    }

    /// <summary>
    /// Linear scan that returns true as soon as any entry has the given type.
    /// </summary>
    private bool CheckRedPotInfoType(RedPotType type)
    {
        foreach (var item in RedPotInfoList)
        {
            if (item.type == type)
                return true;
        }

        return false;
    }
}
