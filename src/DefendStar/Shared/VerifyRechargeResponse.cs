/*
 * MessagePack reply for a recharge check, holding a result code, the magic stone total, the charge
 * state and an IsDoubled flag.
 */
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class VerifyRechargeResponse
    {
        [Key(0)]
        public int Result { get; set; }
        [Key(1)]
        public long MagicStone { get; set; }
        [Key(2)]
        public ChargeState ChargeState { get; set; }
        [Key(3)]
        public bool IsDoubled { get; set; }
    }
}
