/*
 * Carries the green-circle reply as a MessagePack object: a result, a green-circle count, one
 * tower and an item-id-to-count map. Items can be merged in from outside only through the public
 * dictionary overload, which passes each pair to the private single-item overload, so a repeated
 * id adds to its count instead of replacing it.
 */
using MessagePack;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// 绿圈返回
    /// </summary>
    [MessagePackObject]
    public class GreenCircleResponse
    {
        /// <summary>
        /// 结果
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 绿圈次数
        /// </summary>
        [Key(1)]
        public int GreenCircleTimes { get; set; }

        /// <summary>
        /// 物品集合
        /// </summary>
        [Key(2)]
        public Dictionary<int, int> ItemDic { get; set; }

        /// <summary>
        /// 塔
        /// </summary>
        [Key(3)]
        public TowerEntity TowerEntity { get; set; }

        public GreenCircleResponse()
        {
            // Both merge methods index ItemDic with no null check, so the map has to exist before
            // either runs.
            ItemDic = new Dictionary<int, int>();
        }

        /// <summary>
        /// 处理方法
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        void DicHandling(int itemId, int num = 1)
        {
            // Item id 0 or count 0 is skipped, but a negative count still lowers the stored total,
            // e.g. 5 then -2 leaves 3.
            if (itemId == 0 || num == 0) return;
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
            // Null or empty input returns at once.
            if (dictionary == null || dictionary.Count <= 0) return;
            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }

    }
}
