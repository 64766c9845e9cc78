/*
 * MessagePack reply holding an integer result code and an array of skill ids; SkillIds stays null
 * unless it is set.
 */
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class TakeSkillBookResponse
    {
        [Key(0)]
        public int Result { get; set; }
        [Key(1)]
        public int[] SkillIds { get; set; }

        public TakeSkillBookResponse()
        {
        }
    }
}
