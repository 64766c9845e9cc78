/*
 * Holds a result code with the magic stone and coin totals, written to MessagePack by property
 * name.
 */
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject(true)]
    public struct M2CResponse
    {
        public int Result { get; set; }
        public long MagicStone { get; set; }
        public long Coin { get; set; }
    }
}
