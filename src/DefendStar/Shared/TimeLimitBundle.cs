/*
 * Describes a time-limited bundle that is stored in MongoDB and sent over MessagePack by property
 * name: its prices, a bind flag, the item counts it grants and the window in which it is active.
 */
using System;
using System.Collections.Generic;
using MessagePack;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.Options;

namespace DefendStar.Shared
{
    [MessagePackObject(true)]
    public class TimeLimitBundle
    {
        /// <summary>
        /// Id is the Mongo document id, and BsonIgnoreIfDefault omits it when it is zero.
        /// </summary>
        [BsonId]
        [BsonElement]
        [BsonDefaultValue(0L)]
        [BsonIgnoreIfDefault]
        [Key(0)]
        public long Id { get; set; }

        public string Name { get; set; }
        public string Info { get; set; }
        public int OriginalPrice { get; set; }
        public int CurrentPrice { get; set; }
        public bool IsBind { get; set; }
        /// <summary>
        /// Stored as an array of key/value pairs, because the default document form needs string
        /// keys and these keys are ints.
        /// </summary>
        [BsonDictionaryOptions(DictionaryRepresentation.ArrayOfArrays)]
        public Dictionary<int,int> ItemDic { get; set; }
        /// <summary>
        /// Both times are read back as local time rather than UTC.
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime StartTime { get; set; }
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gives an empty bundle whose start and end both equal the construction time.
        /// </summary>
        public TimeLimitBundle()
        {
            Id = 0;
            Name = string.Empty;
            Info = string.Empty;
            OriginalPrice = 0;
            CurrentPrice = 0;
            IsBind = false;
            ItemDic = new Dictionary<int, int>();
            StartTime = DateTime.Now;
            EndTime = DateTime.Now;
        }

        /// <summary>
        /// Keeps the caller's itemDic object itself rather than a copy.
        /// </summary>
        public TimeLimitBundle(long id, string name, string info, int originalPrice, int currentPrice,
            bool isBind, Dictionary<int, int> itemDic, DateTime start, DateTime end)
        {
            Id = id;
            Name = name;
            Info = info;
            OriginalPrice = originalPrice;
            CurrentPrice = currentPrice;
            IsBind = isBind;
            ItemDic = itemDic;
            StartTime = start;
            EndTime = end;
        }
    }
}
