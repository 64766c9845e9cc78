/*
 * Carries gold gained, the gold total and item counts under explicit keys 1 to 3; items are merged
 * in only through the public dictionary overload of DicHandling.
 */
using System.Collections.Generic;
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class RewardResponse
    {
        [Key(1)]
        public int GetGold { get; set; }

        [Key(2)]
        public long Gold { get; set; }

        [Key(3)]
        public Dictionary<int, int> ItemDic { get; set; }

        public RewardResponse()
        {
            ItemDic = new Dictionary<int, int>();
        }

        /// <summary>
        /// Adds num to the item's count, creating the entry if absent, and skips any id or count at
        /// or below zero.
        /// </summary>
        void DicHandling(int itemId, int num = 1)
        {
            if (itemId <= 0 || num <= 0)
            {
                return;
            }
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
        /// Null or empty input leaves ItemDic unchanged; otherwise each pair is summed into it.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            if (dictionary == null || dictionary.Count <= 0)
            {
                return;
            }
            foreach (var kv in dictionary)
            {
                DicHandling(kv.Key, kv.Value);
            }
        }
    }
}
