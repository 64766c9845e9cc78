namespace DefendStar.Shared
{
    /// <summary>
    /// 异常类型
    /// </summary>
    public class ExType
    {
        /// <summary>
        /// 断开连接 被其他玩家顶掉
        /// </summary>
        public const string Disconnect = "Disconnect";

        /// <summary>
        /// 网络错误 没有连接
        /// </summary>
        public const string NetError = "NetError";

        /// <summary>
        /// 物品不足
        /// </summary>
        public const string ItemNotEnough = "ItemNotEnough";

        /// <summary>
        /// 金币不足
        /// </summary>
        public const string GoldNotEnough = "GoldNotEnough";

        /// <summary>
        /// 钻石不足
        /// </summary>
        public const string DiamondNotEnough = "DiamondNotEnough";

        /// <summary>
        /// 奖杯不足
        /// </summary>
        public const string VoucherNotEnough = "VoucherNotEnough";

        /// <summary>
        /// 活力值不足
        /// </summary>
        public const string ChallengeNotEnough = "ChallengeNotEnough";

        /// <summary>
        /// 客户端错误
        /// </summary>
        public const string ClientError = "ClientError";

        /// <summary>
        /// 冲突 不允许的操作
        /// </summary>
        public const string Conflict = "Conflict";

        /// <summary>
        /// 冻结
        /// </summary>
        public const string Freeze = "Freeze";

    }
}
