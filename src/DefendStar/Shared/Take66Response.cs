/*
 * MessagePack reply pairing an integer result code with a tower entity under keys 0 and 1.
 */
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class Take66Response
    {
        [Key(0)]
        public int Result { get; set; }
        [Key(1)]
        public TowerEntity TowerAttr { get; set; }

        public Take66Response()
        {
        }
    }
}
