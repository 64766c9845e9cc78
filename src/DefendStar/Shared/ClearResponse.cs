using MessagePack;
using System.Collections.Generic;


namespace DefendStar.Shared
{
    /// <summary>
    /// 扫荡结果
    /// </summary>
    [MessagePackObject]
    public class ClearResponse
    {
        /// <summary>
        /// 扫荡的层数
        /// 0 的话 就是扫荡失败了
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 复活次数
        /// </summary>
        [Key(1)]
        public int ResurrectionCount { get; set; }

        /// <summary>
        /// 玩家
        /// </summary>
        [Key(2)]
        public Player Player { get; set; }

        /// <summary>
        /// 炮塔
        /// </summary>
        [Key(3)]
        public List<TowerEntity> Towers { get; set; }
    }
}
