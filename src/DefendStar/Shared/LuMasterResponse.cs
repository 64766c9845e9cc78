/*
 * Carries the LuMaster reply as a MessagePack object: running gold and diamond totals beside the
 * amounts just gained, the remaining challenge count, and an item map. Rewards enter the map
 * through either DicHandling overload; the dictionary overload forwards each pair to the
 * single-item one, which adds to any count already stored under that id.
 */
using MessagePack;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// 鲁大师返回数据
    /// </summary>
    [MessagePackObject]
    public class LuMasterResponse
    {
        /// <summary>
        /// 结果
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 金币
        /// </summary>
        [Key(1)]
        public long Gold { get; set; }

        /// <summary>
        /// 获取的金币
        /// </summary>
        [Key(2)]
        public long GetGold { get; set; }

        /// <summary>
        /// 钻石
        /// </summary>
        [Key(3)]
        public long Diamond { get; set; }

        /// <summary>
        /// 获取的钻石
        /// </summary>
        [Key(4)]
        public int GetDiamond { get; set; }

        /// <summary>
        /// 鲁大师挑战次数
        /// </summary>
        [Key(5)]
        public int LuMasterTimes { get; set; }

        /// <summary>
        /// 物品集合
        /// </summary>
        [Key(6)]
        public Dictionary<int, int> ItemDic { get; set; }

        public LuMasterResponse()
        {
            // Both merge methods index ItemDic directly, so the map must exist before either is
            // called.
            ItemDic = new Dictionary<int, int>();
        }

      

        /// <summary>
        /// 处理方法
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public void DicHandling(int itemId, int num = 1)
        {
            // Item id 0 or count 0 adds nothing. Because count defaults to 1, a caller can add one
            // item by id alone. A negative count lowers an existing total, e.g. 3 plus -1 gives 2.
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
            // A null or empty reward map is a no-op, so callers can pass one without checking it.
            if (dictionary == null || dictionary.Count <= 0) return;
            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }
    }
}
