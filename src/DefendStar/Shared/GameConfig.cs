using MessagePack;

namespace DefendStar.Shared
{
    /// <summary>
    /// 游戏配置
    /// </summary>
    [MessagePackObject]
    public struct GameConfig
    {
        /// <summary>
        /// 市场
        /// </summary>
        [Key(0)]
        public BanStruct Market { get; set; }
        /// <summary>
        /// 商店
        /// </summary>
        [Key(1)]
        public BanStruct Shop { get; set; }
        /// <summary>
        /// 活动
        /// </summary>
        [Key(2)]
        public BanStruct Activity { get; set; }

        /// <summary>
        /// 副本
        /// </summary>
        [Key(3)]
        public BanStruct FuBen { get; set; }
        /// <summary>
        /// 恶魔堡
        /// </summary>
        [Key(4)]
        public BanStruct XinMo { get; set; }
        /// <summary>
        /// 超级塔
        /// </summary>
        [Key(5)]
        public BanStruct Cjg { get; set; }
        /// <summary>
        /// 绿圈
        /// </summary>
        [Key(6)]
        public BanStruct Xhq { get; set; }
        /// <summary>
        /// 鲁大师
        /// </summary>
        [Key(7)]
        public BanStruct LuMaster { get; set; }
        /// <summary>
        /// 竞技场
        /// </summary>
        [Key(8)]
        public BanStruct Jjc { get; set; }

        /// <summary>
        /// 排行榜
        /// </summary>
        [Key(9)]
        public BanStruct Rank { get; set; }


    }
    /// <summary>
    /// 小结构体
    /// </summary>
    [MessagePackObject]
    public struct BanStruct
    {
        /// <summary>
        /// 层数
        /// </summary>
        [Key(1)]
        public int Layer { get; set; }
        /// <summary>
        /// VIP等级
        /// </summary>
        [Key(2)]
        public int VipLevel { get; set; }
    }
}
