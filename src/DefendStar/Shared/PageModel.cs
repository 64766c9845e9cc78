using System.Collections.Generic;
using MessagePack;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DefendStar.Shared
{
    /// <summary>
    /// 交易数据
    /// </summary>
    [MessagePackObject]
    public class PageModel
    {
        /// <summary>
        /// 总数量
        /// </summary>
        [Key(0)]
        public int Total { get; set; }
        /// <summary>
        /// 是否存在下一页的数据
        /// </summary>
        [Key(1)]
        public bool HasNext { get; set; }
        /// <summary>
        /// 是否存在前一页的数据
        /// </summary>
        [Key(2)]
        public bool HasPrev { get; set; }
        /// <summary>
        /// 初始页
        /// </summary>
        [Key(3)]
        public int PageIndex { get; set; }
        /// <summary>
        /// 每次请求的数量
        /// </summary>
        [Key(4)]
        public int PageSize { get; set; }
        /// <summary>
        /// 总页数
        /// </summary>
        [Key(5)]
        public int TotalPage { get; set; }

        /// <summary>
        /// 对手的信息
        /// </summary>
        [Key(6)]
        public List<OpponentsResponse> Opponents { get; set; }
        /// <summary>
        /// Only the opponent list is created here. The paging numbers stay at 0 and the flags at
        /// false until they are set.
        /// </summary>
        public PageModel()
        {
            Opponents = new List<OpponentsResponse>();
        }
    }
}
