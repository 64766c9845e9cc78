using MessagePack;

namespace DefendStar.Shared
{
    /// <summary>
    /// 响应加点的返回数据
    /// </summary>
    [MessagePackObject]
    public class AddPointResponse
    {
        /// <summary>
        /// 结果
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 加点后的数据
        /// </summary>
        [Key(1)]
        public int[] Points { get; set; }

        /// <summary>
        /// 游戏对象的唯一id
        /// </summary>
        [Key(2)]
        public long GameobjectId { get; set; }
    }
}
