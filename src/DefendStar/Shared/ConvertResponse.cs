using MessagePack;

namespace DefendStar.Shared
{
    /// <summary>
    /// 转换返回
    /// </summary>
    [MessagePackObject]
    public struct ConvertResponse
    {
        /// <summary>
        /// 结果 大于0是成功  
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 奖杯 总共剩余多少奖杯
        /// </summary>
        [Key(1)]
        public long Voucher { get; set; }

        /// <summary>
        /// 钻石 总共剩余多少钻石
        /// </summary>
        [Key(2)]
        public long Diamond { get; set; }

        /// <summary>
        /// 一共消费了多少奖杯
        /// </summary>
        [Key(3)]
        public int AllCostVoucher { get; set; }
    }
}
