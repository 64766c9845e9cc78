/*
 * MessagePack reply holding an integer result code and one double value under keys 0 and 1.
 */
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class TakeMedicineResponse
    {
        [Key(0)]
        public int Result { get; set; }
        [Key(1)]
        public double Double { get; set; }

        public TakeMedicineResponse()
        {
        }
    }
}
