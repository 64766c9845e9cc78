/*
 * Defines shop data written with MessagePack: PriceModel holds three float prices, and Product is
 * a stored shop entry with its stock, sales, prices and a purchase limit.
 */
using System;
using MessagePack;
using MongoDB.Bson.Serialization.Attributes;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class PriceModel
    {
        [Key(0)] public float Price { get; set; }
        [Key(1)] public float CurPrice { get; set; }
        [Key(2)] public float TodayPrice { get; set; }
    }

    [MessagePackObject]
    public class Product : MongoId
    {
        [Key(0)] public int Amount { get; set; } //数量
        [Key(1)] public int ItemId { get; set; } //物品id
        [Key(2)] public int SaleNum { get; set; } //销量
        [Key(3)] public int LeftNum { get; set; } //剩余数量
        [Key(4)] public int OriginalPrice { get; set; } //原价
        [Key(5)] public int CurrentPrice { get; set; } //现价
        [Key(6)] public int LimitTimes { get; set; } //购买限制次数 0代表永久，大于0代表刷新时间限制
        /// <summary>
        /// MongoDB stores this date in UTC and converts it back to local time when read.
        /// </summary>
        [Key(7), BsonDateTimeOptions(Kind = DateTimeKind.Local)] public DateTime ExpireDate { get; set; } //限购过期时间
        [Key(8)] public bool IsShow { get; set; } //是否展示（手动开关）
    }
}
