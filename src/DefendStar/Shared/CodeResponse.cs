using MessagePack;
using System;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// 密令
    /// </summary>
    [MessagePackObject]
    public class CodeResponse
    {
        /// <summary>
        /// 结果
        /// <para>1 不存在密令</para>
        /// <para>2 没有找到配置表</para>
        /// <para>3 VIP等级不足</para>
        /// <para>4 已经领取七天重复充值奖励</para>
        /// <para>5 密令已经领取</para>
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 获得的金币
        /// </summary>
        [Key(1)]
        public long Gold { get; set; }

        /// <summary>
        /// 获得的钻石
        /// </summary>
        [Key(2)]
        public long Diamond { get; set; }

        /// <summary>
        /// 物品集合
        /// </summary>
        [Key(3)]
        public Dictionary<int, int> ItemDic { get; set; }

        /// <summary>
        /// 密令层数
        /// </summary>
        [Key(4)]
        public int Layers { get; set; }

        /// <summary>
        /// 处理方法
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public void DicHandling(int itemId, int num)
        {
            // Only positive ids and counts are merged, and anything at or below zero is dropped.
            // Every value in this map therefore stays above zero after merging.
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
            // A null or empty map is a no-op. Otherwise pairs are merged one at a time, so
            // duplicate ids sum.
            if (dictionary == null || dictionary.Count <= 0) return;
            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }

        /// <summary>
        /// The map is created here, so the merge methods never meet a null ItemDic on a fresh
        /// instance.
        /// </summary>
        public CodeResponse()
        {
            ItemDic = new Dictionary<int, int>();
        }
    }
}
