/*
 * Keeps the market price of one item, stored in MongoDB with its id from the MongoId base and sent
 * over MessagePack. A new price is accepted only within 20% to 180% of OriPrice. Outside that
 * band, both CurPrice and TodayPrice reset to OriPrice.
 */
using MessagePack;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class TradeData : MongoId
    {
        [Key(0)]
        public int ItemId { get; set; }
        [Key(1)]
        public float OriPrice { get; set; }
        [Key(2)]
        public float TodayPrice { get; set; }
        /// <summary>
        /// Stored as a Mongo double; AllowTruncation permits precision loss when converting between
        /// the stored double and the float.
        /// </summary>
        [Key(3)]
        [BsonRepresentation(BsonType.Double, AllowTruncation = true)]
        public float CurPrice { get; set; }
        [Key(4)]
        public int Queue { get; set; }

        /// <summary>
        /// 设置新价格，不好返回true，好返回false
        /// </summary>
        public bool SetCurPrice(float curPrice)
        {
            // With OriPrice 10 the band is 2 to 18: a price of 1.5 resets and returns true, while
            // 12 is stored and returns false. TodayPrice changes only on a reset.
            if (curPrice < OriPrice*0.2f || curPrice > OriPrice*1.8f)
            {
                CurPrice = OriPrice;
                TodayPrice = OriPrice;
                return true;
            }
            CurPrice = curPrice;
            return false;
        }
        
        /// <summary>
        /// 设置新价格，波动返回0，跌返回-1，涨返回1
        /// </summary>
        public int SetCurPriceCC(float curPrice)
        {
            // Uses the same band as SetCurPrice but reports which side was crossed: below gives -1
            // and above gives 1, both after a reset, while a price inside is stored and gives 0.
            if (curPrice < OriPrice*0.2f)
            {
                CurPrice = OriPrice;
                TodayPrice = OriPrice;
                return -1;
            }
            if (curPrice > OriPrice*1.8f)
            {
                CurPrice = OriPrice;
                TodayPrice = OriPrice;
                return 1;
            }
            CurPrice = curPrice;
            return 0;
        }
    }
}
