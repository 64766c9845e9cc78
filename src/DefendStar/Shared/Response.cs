/*
 * Declares reply objects serialized with MessagePack for recharges, exchanges, bundles, rewards,
 * lottery, betting and shop purchases. Most are plain containers; RechargeResponse,
 * ExchangeResponse and CuteNewResponse also gather items into an ItemDic through DicHandling, each
 * with its own rule for which counts it accepts. Where a constructor exists it creates the
 * collections so callers can add to them at once; classes without one leave any list or array
 * member null.
 */
using System;
using System.Collections.Generic;
using MessagePack;
using MongoDB.Bson.Serialization.Attributes;

namespace DefendStar.Shared
{
    /// <summary>
    /// Uses public fields instead of properties; MessagePack reads both by their keys.
    /// </summary>
    [MessagePackObject]
    public class RechargeResponse
    {
        [Key(0)] public int Result;
        [Key(1)] public Dictionary<int, int> ItemDic;
        [Key(2)] public int Coin;
        [Key(3)] public int Total;
        [Key(4)] public ChargeState ChargeState;
        [Key(5)] public List<int> Steps; //步数及奖励
        /// <summary>
        /// Adds num to itemId's entry or creates it, with no filter: zero or negative counts and
        /// non-positive ids are all stored as given, and no entry is ever removed.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
        {
            if (ItemDic.ContainsKey(itemId))
            {
                ItemDic[itemId] += num;
            }
            else
            {
                ItemDic.Add(itemId, num);
            }
        }

        /// <summary>
        /// Merges every pair through the overload above; the dictionary must not be null.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Starts with Result 0, no coins, the NoCharge state and empty collections.
        /// </summary>
        public RechargeResponse()
        {
            Result = 0;
            ItemDic = new Dictionary<int, int>();
            Coin = 0;
            Total = 0;
            ChargeState = ChargeState.NoCharge;
            Steps = new List<int>();
        }
    }

    [MessagePackObject]
    public class ExchangeResponse
    {
        [Key(0)] public int Result { get; set; }
        [Key(1)] public int Gold { get; set; }
        [Key(2)] public int LuMasterTimes { get; set; }
        [Key(3)] public int GreenCircleTimes { get; set; }
        [Key(4)] public Dictionary<int, int> ItemDic { get; set; }
        [Key(5)] public int Voucher { get; set; }
        [Key(6)] public long Diamond { get; set; }
        [Key(7)] public int GetDiamond { get; set; }
        [Key(8)] public int ArenaTimes { get; set; }
        [Key(9)] public int AllCostVoucher { get; set; }

        public ExchangeResponse()
        {
            ItemDic = new Dictionary<int, int>();
        }

        /// <summary>
        /// Accepts only positive ids and positive counts and skips anything else, so this reply can
        /// only list gains.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
        {
            if (itemId <= 0 || num <= 0) return;
            if (ItemDic.ContainsKey(itemId))
            {
                ItemDic[itemId] += num;
            }
            else
            {
                ItemDic.Add(itemId, num);
            }
        }

        /// <summary>
        /// Scales each count by multiple before adding: {7: 3} with multiple 2 adds 6 of item 7. A
        /// multiple of 0 or less makes every product non-positive, so nothing is added; null or
        /// empty input returns at once.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary,int multiple)
        {
            if (dictionary == null || dictionary.Count <= 0)
            {
                return;
            }

            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value * multiple);
            }
        }
    }

    [MessagePackObject]
    public class BundleResponse
    {
        [Key(0)] public int Id { get; set; }
        [Key(1)] public int BundleType { get; set; } //礼包类型 1:限定礼包 2:等级礼包 3:新手礼包 4:层数礼包 5:canvas5.0 6:进度礼包  50:月度周卡 51:终身周卡
        [Key(2)] public int[] RewardTypes { get; set; }
        [Key(3)] public int[] RewardNums { get; set; }
        [Key(4)] public int VoucherCost { get; set; }
        [Key(5)] public int DiamondCost { get; set; }
        [Key(6)] public string Desc { get; set; } //描述
    }

    /// <summary>
    /// Keys start at 1; the reward list starts empty.
    /// </summary>
    [MessagePackObject]
    public class InitCuteNewResponse
    {
        [Key(1)] public int Days { get; set; }
        [Key(2)] public List<int> RewardList { get; set; }

        public InitCuteNewResponse()
        {
            RewardList = new List<int>();
        }
    }

    [MessagePackObject]
    public class CuteNewResponse
    {
        [Key(0)] public int Result { get; set; }
        [Key(1)] public Dictionary<int, int> ItemDic { get; set; }

        public CuteNewResponse()
        {
            ItemDic = new Dictionary<int, int>();
        }

        /// <summary>
        /// Same positive-only rule as ExchangeResponse.DicHandling.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
        {
            if (itemId <= 0 || num <= 0) return;
            if (ItemDic.ContainsKey(itemId))
            {
                ItemDic[itemId] += num;
            }
            else
            {
                ItemDic.Add(itemId, num);
            }
        }

        /// <summary>
        /// Adds each pair at its own count, with no multiplier; null or empty input does nothing.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            if (dictionary == null || dictionary.Count <= 0)
            {
                return;
            }

            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }
    }

    /// <summary>
    /// Plain snapshot of counters and flags; nothing in it is computed here.
    /// </summary>
    [MessagePackObject]
    public class UpdateResponse
    {
        [Key(1)] public int GreenCircleTimes { get; set; }
        [Key(2)] public int LuMasterTimes { get; set; }
        [Key(3)] public int ArenaTimes { get; set; }
        [Key(4)] public bool IsPullDownLayerDiamond { get; set; }
        [Key(5)] public bool IsPullDownRankGold { get; set; }
        [Key(6)] public int TicketLimitTimes { get; set; }
        [Key(7)] public int LibraryTimes { get; set; }
        [Key(8)] public int KaiFuHourValue { get; set; }
    }

    /// <summary>
    /// Has no constructor, so Rewarded is null until assigned.
    /// </summary>
    [MessagePackObject]
    public class InitPangolinResponse
    {
        [Key(1)] public int Views { get; set; } //当日看过次数
        [Key(2)] public int ViewDays { get; set; } //签到次数
        [Key(3)] public List<int> Rewarded { get; set; } //三档奖励领取情况
        [Key(4)] public DateTime UpdateTime { get; set; } //上次签到日期
        [Key(5)] public int MovieTicket { get; set; } //剩余观影券
    }

    [MessagePackObject]
    public class LibraryResponse
    {
        [Key(1)] public int LibraryTimes { get; set; }
        [Key(2)] public List<PurchaseHistory> PurchaseHistoryList { get; set; }

        public LibraryResponse()
        {
            PurchaseHistoryList = new List<PurchaseHistory>();
        }
    }

    /// <summary>
    /// Books starts as an empty list so entries can be added straight away.
    /// </summary>
    [MessagePackObject]
    public class PurchaseHistory
    {
        [Key(0)] public long Index { get; set; }
        [Key(1)] public List<int> Books { get; set; }
        [Key(2)] public int Status { get; set; }
        [Key(3)] public int Role { get; set; }

        public PurchaseHistory()
        {
            Books = new List<int>();
        }
    }

    [MessagePackObject]
    public class LotteryResponse
    {
        [Key(0)] public int Result { get; set; }
        [Key(1)] public int Type { get; set; }
        [Key(2)] public int GetMagicStone { get; set; }
        [Key(3)] public long MagicStone { get; set; }
    }

    /// <summary>
    /// SelectIdList starts empty; TotalScore is an int, like PlayerData.TotalScore.
    /// </summary>
    [MessagePackObject]
    public class BetResponse
    {
        [Key(0)] public int Result { get; set; }
        [Key(1)] public int PerformanceType { get; set; }
        [Key(2)] public List<int> SelectIdList { get; set; }
        [Key(3)] public int TotalScore { get; set; }

        public BetResponse()
        {
            SelectIdList = new List<int>();
        }
    }

    /// <summary>
    /// Diamond is a long, like PlayerData.Diamond.
    /// </summary>
    [MessagePackObject]
    public class ProductResponse
    {
        [Key(0)] public int Result { get; set; } //0.成功 1.余额不足
        [Key(1)] public long Diamond { get; set; }
    }
}
