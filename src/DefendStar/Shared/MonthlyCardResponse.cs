using MessagePack;
using System;
namespace DefendStar.Shared {
    /// <summary>
    /// 发放活动凭证工具的返回参数
    /// </summary>
    [MessagePackObject]
    public class MonthlyCardResponse {
        /// <summary>
        /// 结果
        /// </summary>
        [Key(0)]
        public int Result;
        /// <summary>
        /// 是否有效
        /// </summary>
        [Key(1)]
        public bool IsValid;
        /// <summary>
        /// 电影票
        /// </summary>
        [Key(2)]
        public int MovieTicket;
        /// <summary>
        /// 魔晶石
        /// </summary>
        [Key(3)]
        public int MagicStone;
        /// <summary>
        /// 开始时间
        /// </summary>
        [Key(4)]
        public DateTime StartTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        [Key(5)]
        public DateTime EndTime;
        /// <summary>
        /// 是否已领取奖励
        /// </summary>
        [Key(6)]
        public bool IsGetRewards;
        /// <summary>
        /// 充值状态
        /// </summary>
        [Key(7)]
        public ChargeState ChargeState;

        /// <summary>
        /// 送的金币
        /// </summary>
        [Key(8)]
        public int Gold;

        /// <summary>
        /// 总的金币
        /// </summary>
        [Key(9)]
        public long AllGold;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MonthlyCardResponse() {
            // Every value starts at zero or false and ChargeState at NoCharge, so a reply that is
            // never filled reports nothing granted.
            Result = 0;
            IsValid = false;
            MovieTicket = 0;
            MagicStone = 0;
            // Both times take the local clock at construction, so the window is empty until real
            // times are assigned.
            StartTime = DateTime.Now;
            EndTime = DateTime.Now;
            IsGetRewards = false;
            ChargeState = ChargeState.NoCharge;
            Gold = 0;
            AllGold = 0;
        }
    }
}
