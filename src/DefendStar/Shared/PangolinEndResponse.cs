using MessagePack;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// 穿山甲结束返回体
    /// </summary>
    [MessagePackObject]
    public class PangolinEndResponse
    {

        /// <summary>
        /// 结果
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 观看的时间  
        /// </summary>
        [Key(1)]
        public int ViewDays { get; set; }

        /// <summary>
        /// 观看的次数
        /// </summary>
        [Key(2)]
        public int Views { get; set; }

        /// <summary>
        /// 总的魔晶石 
        /// </summary>
        [Key(3)]
        public long MagicStone { get; set; }

        /// <summary>
        /// 获得的魔晶石
        /// </summary>
        [Key(4)]
        public int GetMagicStone { get; set; }

        /// <summary>
        /// 电影票
        /// </summary>
        [Key(5)]
        public int MovieTicket { get; set; }

        /// <summary>
        /// 道具集合
        /// </summary>
        [Key(6)]
        public Dictionary<int, int> GetItemDic { get; set; }

        /// <summary>
        /// Creating the map here lets a reply carry an empty item collection instead of null.
        /// </summary>
        public PangolinEndResponse()
        {
            GetItemDic = new Dictionary<int, int>();
        }
    }
}
