using MessagePack;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// 战斗结果
    /// </summary>
    [MessagePackObject]
    public class BattleResponse
    {
        /// <summary>
        /// 是否胜利  小于0 脱机
        /// </summary>
        [Key(0)]
        public long Result { get; set; }

        /// <summary>
        /// 战斗胜利 扣除的积分
        /// </summary>
        [Key(1)]
        public long RankPoints { get; set; }

        /// <summary>
        /// 战斗次数
        /// </summary>
        [Key(2)]
        public int ArenaTimes { get; set; }

        /// <summary>
        /// 获得的金币
        /// </summary>
        [Key(3)]
        public long GetGold { get; set; }

        /// <summary>
        /// 总共的金币
        /// </summary>
        [Key(4)]
        public long Gold { get; set; }

        /// <summary>
        /// 物品集合
        /// </summary>
        [Key(5)]
        public Dictionary<int, int> ItemDic { get; set; }

        /// <summary>
        /// 处理方法
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public void DicHandling(int itemId, int num)
        {
            // Adds num to an existing entry or creates one. Zero and negative counts are kept as
            // given, so merging {5:2} and then {5:-2} leaves item 5 mapped to 0 rather than
            // removing it.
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
            // The argument must not be null. Each pair goes through the single-item overload, so
            // repeated ids across calls are summed.
            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Creating the map here lets DicHandling run on a fresh instance without a null check.
        /// </summary>
        public BattleResponse()
        {
            ItemDic = new Dictionary<int, int>();
        }
    }
}
