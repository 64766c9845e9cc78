using MessagePack;

namespace DefendStar.Shared
{
    /// <summary>
    /// 升级请求响应
    /// </summary>
    [MessagePackObject]
    public class LevelUpResponse
    {
        /// <summary>
        /// 结果
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 金币
        /// </summary>
        [Key(1)]
        public long Gold { get; set; }

        /// <summary>
        /// 塔升级后的等级
        /// </summary>
        [Key(2)]
        public int[] LevelUpArray { get; set; }
    }
}
