/*
 * Holds a nickname and two integer codes for MessagePack, written under explicit integer keys 1 to
 * 3.
 */
using MessagePack;
using System;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public struct BroadcastResponse
    {
        [Key(1)]
        public string Nickname { get; set; }
        [Key(2)]
        public int Sub { get; set; }
        [Key(3)]
        public int Type { get; set; }
    }
}
