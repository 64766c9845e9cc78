/*
 * MessagePack reply holding a result code, an attribute type with its point value, and an unspent
 * point count.
 */
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public struct WashDanResponse
    {
        [Key(0)]
        public int Result { get; set; }
        [Key(1)]
        public int AttrType { get; set; }
        [Key(2)] 
        public int AttrPoints { get; set; }
        [Key(3)]
        public int Points { get; set; }
    }
}
