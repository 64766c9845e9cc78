/*
 * MessagePack reply holding a result code, the gold total, the gold gained and one item id, under
 * keys starting at 1.
 */
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public struct WaveResponse
    {
        [Key(1)]
        public int Result { get; set; }
        [Key(2)]
        public long Gold { get; set; }
        [Key(3)]
        public int GetGold { get; set; }
        [Key(4)]
        public int ItemId { get; set; }
    }
}
