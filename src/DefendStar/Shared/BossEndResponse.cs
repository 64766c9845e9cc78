using MessagePack;
using System;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// 恶魔堡返回
    /// </summary>
    [MessagePackObject]
    public class BossEndResponse
    {

        /// <summary>
        /// 返回码 
        /// 1 请求过于频繁 断线重连
        /// 2 层数错误
        /// 3 不存在该层
        /// 4 VIP等级不足
        /// </summary>
        [Key(8)]
        public int Result { get; set; }

        /// <summary>
        /// 层数
        /// </summary>
        [Key(0)]
        public int Layer { get; set; }

        /// <summary>
        /// 密令内容
        /// </summary>
        [Key(1)]
        public string CodeStr { get; set; }

        /// <summary>
        /// 获得的金币
        /// </summary>
        [Key(2)]
        public int GetGold { get; set; }

        /// <summary>
        /// 总的金币
        /// </summary>
        [Key(3)]
        public long Gold { get; set; }

        /// <summary>
        /// 获得的钻石
        /// </summary>
        [Key(4)]
        public int GetDiamond { get; set; }

        /// <summary>
        /// 总钻石
        /// </summary>
        [Key(5)]
        public long Diamond { get; set; }

        /// <summary>
        /// 物品集合
        /// </summary>
        [Key(6)]
        public Dictionary<int, int> ItemDic { get; set; }

        /// <summary>
        /// 符blue碎片
        /// </summary>
        [Key(7)]
        public int FhbAmount { get; set; }

        /// <summary>
        /// The defaults are an empty code string and an empty item map, so a reply with no rewards
        /// still carries both fields.
        /// </summary>
        public BossEndResponse()
        {
            CodeStr = string.Empty;
            ItemDic = new Dictionary<int, int>();
        }

        /// <summary>
        /// 处理方法
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public void DicHandling(int itemId, int num = 1)
        {
            // Item id 0 and a count of 0 are skipped, so neither ever becomes an entry. Negative
            // ids and counts still pass and are summed: (7,3) and then (7,-1) leaves item 7 mapped
            // to 2.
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
            // A null or empty map is a no-op. Otherwise every pair passes the same zero filter as
            // single items.
            if (dictionary == null || dictionary.Count <= 0) return;
            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }
    }
}
