using MessagePack;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.Options;
using System;
using System.Collections.Generic;

namespace DefendStar.Shared {
    /// <summary>
    /// 发放礼包工具的返回参数
    /// </summary>
    [MessagePackObject]
    public class NewBundleResponse {
        /// <summary>
        /// 返回结果
        /// </summary>
        [Key(0)]
        public int Result;
        /// <summary>
        /// 今天的开始时间
        /// </summary>
        [Key(1)]
        public DateTime RefreshTime;
        /// <summary>
        /// 可领取的礼包次数限制
        /// </summary>
        [Key(2)]
        public List<int> BundleLimits;
        /// <summary>
        /// 正常礼包集合
        /// </summary>
        [Key(3)]
        public List<NewBundleData> BundleData;
        /// <summary>
        /// 充值状态
        /// </summary>
        [Key(4)]
        public ChargeState ChargeState;

        /// <summary>
        /// 限时礼包
        /// </summary>
        [Key(5)]
        public List<TimeLimitBundle> TimeLimitBundleData;

        /// <summary>
        /// 限时礼包的id
        /// key为礼包的id 
        /// value为 礼包剩余时间  秒  -1表示已经领取了
        /// </summary>
        [Key(6)]
        public List<long> TimeLimitBundleIds { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NewBundleResponse() {
            // Result starts at 1, so a caller that fails must overwrite it with its own code.
            Result = 1;
            // The refresh time defaults to the construction moment, not to the start of the day,
            // until it is assigned.
            RefreshTime = DateTime.Now;
            BundleLimits = new List<int>();
            BundleData = new List<NewBundleData>();
            ChargeState = ChargeState.NoCharge;
            TimeLimitBundleData = new List<TimeLimitBundle>();
            // Every list starts empty, so the client can iterate each one even when no bundles are
            // returned.
            TimeLimitBundleIds = new List<long>();
        }
    }

    /// <summary>
    /// 礼包数据
    /// </summary>
    [MessagePackObject]
    public class NewBundleData {
        /// <summary>
        /// 编号
        /// </summary>
        [Key(0)]
        public int Id;
        /// <summary>
        /// 礼包名
        /// </summary>
        [Key(1)]
        public string Name;
        /// <summary>
        /// 货币类型 魔晶石  钻石  电影票  道具
        /// </summary>
        [Key(2)]
        public BundleCurrencyType CurrencyType;
        /// <summary>
        /// 每日购入次数限制
        /// </summary>
        [Key(3)]
        public int Amount;
        /// <summary>
        /// 电影票数量
        /// </summary>
        [Key(4)]
        public int MovieTicket;
        /// <summary>
        /// 道具列表 key为道具的id  value为道具的数量
        /// </summary>
        [BsonDictionaryOptions(DictionaryRepresentation.ArrayOfDocuments)]
        [Key(5)]
        public Dictionary<int, int> ItemDic;
        /// <summary>
        /// 倍数
        /// </summary>
        [Key(6)]
        public int Multiple;

        /// <summary>
        /// 构造函数
        /// </summary>
        public NewBundleData() {
            // Name starts as an empty string rather than null, so the field always has a value
            // even when no name is set.
            Id = 0;
            Name = string.Empty;
            CurrencyType = BundleCurrencyType.None;
            Amount = 0;
            ItemDic = new Dictionary<int, int>();
            MovieTicket = 0;
            // The multiple defaults to 1, so the factor is neutral unless a bundle sets its own.
            Multiple = 1;
        }

        /// <summary>
        /// 处理方法
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public void DicHandling(int itemId, int num = 1) {
            // Zero and negative counts are dropped, but any item id, including 0 or a negative
            // one, is accepted. For example, (3,-2) is ignored, while (0,5) adds key 0.
            if (num <= 0) return;
            if (ItemDic.ContainsKey(itemId)) {
                ItemDic[itemId] += num;
            }
            else {
                ItemDic.Add(itemId, num);
            }
        }

        /// <summary>
        /// 增加道具
        /// </summary>
        /// <param name="dictionary"></param>
        public void DicHandling(Dictionary<int, int> dictionary) {
            // The argument must not be null, because there is no guard here. Repeated ids are
            // summed through the single-item overload.
            foreach (var item in dictionary) {
                DicHandling(item.Key, item.Value);
            }
        }
    }
}
