using MessagePack;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DefendStar.Shared
{
    /// <summary>
    /// 共享的
    /// </summary>
    public class MongoId
    {

        /// <summary>
        /// MongoId的序列化类
        /// </summary>
        [IgnoreMember]
        public ObjectId _id { get; set; }
    }
}
