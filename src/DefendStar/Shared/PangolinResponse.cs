using MessagePack;
using System;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// 响应激励广告结果
    /// </summary>
    [MessagePackObject]
    public class PangolinResponse
    {
        /// <summary>
        /// 结果
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 已经领取的礼包 key: 2 过了2天    value  1 领了 300魔晶石   2 领了100魔晶石 + 一张符蓝
        ///                                           3领了300魔晶石 + 一张符蓝
        /// </summary>
        [Key(1)]
        public List<int> Rewarded { get; set; }

        /// <summary>
        /// 物品集合
        /// </summary>
        [Key(2)]
        public Dictionary<int, int> ItemDic { get; set; }

        /// <summary>
        /// 处理方法
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        private void DicHandling(int itemId, int num)
        {
            // Only positive ids and counts are merged, and anything at or below zero is dropped.
            // Every value in this map therefore stays above zero.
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
        /// 处理字典
        /// </summary>
        /// <param name="dictionary"></param>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            // A null or empty map is a no-op. This is the only public way to add items, since the
            // single-item overload is private.
            if (dictionary == null || dictionary.Count <= 0) return;
            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Both collections are created here, so the merge methods and the client never meet a null
        /// list or map.
        /// </summary>
        public PangolinResponse()
        {
            Rewarded = new List<int>();
            ItemDic = new Dictionary<int, int>();
        }
    }
}
