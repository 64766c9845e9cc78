/*
 * Accumulates the outcome of a time-limited bundle purchase: currency gained and totals, granted
 * item counts, bundle ids and charge state, written by property name. Items go into ItemDic
 * through DicHandling, so a repeated id adds to its count instead of replacing it.
 */
using System.Collections.Generic;
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject(true)]
    public class PayTimeLimitBundleResponse
    {
        public int Result { get; set; }
        public int GetCoin { get; set; }
        public long Coin { get; set; }
        public int GetMagicStone { get; set; }
        public long MagicStone { get; set; }
        public Dictionary<int,int> ItemDic { get; set; }
        public List<long> TimeLimitBundleIds { get; set; }
        public ChargeState ChargeState { get; set; }
        public PayTimeLimitBundleResponse()
        {
            // Result starts at 1, and ChargeState is left at its default.
            Result = 1;
            GetCoin = 0;
            Coin = 0;
            GetMagicStone = 0;
            MagicStone = 0;
            ItemDic = new Dictionary<int, int>();
            TimeLimitBundleIds = new List<long>();
        }

        /// <summary>
        /// Adds num to itemId's count, creating the entry if it is absent; an id or count at or
        /// below zero is ignored. For example, adding (5, 2) and then (5, 3) leaves item 5 at 5.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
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
        /// Merges each entry through the single-item overload, so that overload's filtering applies
        /// entry by entry; null or empty input does nothing.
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
