/*
 * Serializes a TowerCase as a twelve-element MessagePack array and reads it back into a new
 * instance by element position. Positions 0 to 7 hold four talent and maximum-talent pairs, read
 * as doubles. Positions 8 to 11 hold SlotNum, PeachHeart, Variation and Type, read as 32-bit
 * integers. No position is reserved, so HpTalent is element 0.
 */
using System;
using DefendStar.Shared;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class TowerCaseFormatter : IMessagePackFormatter<global::DefendStar.Shared.TowerCase>
    {
        
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.TowerCase value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // The count of 12 must match the twelve Write calls below and cases 0 to 11 in
            // Deserialize.
            writer.WriteArrayHeader(12);
            // Each talent value is written immediately before its maximum, so the pairs occupy
            // positions 0–1, 2–3, 4–5 and 6–7.
            writer.Write(value.HpTalent);
            writer.Write(value.MaxHpTalent);
            writer.Write(value.AtkTalent);
            writer.Write(value.MaxAtkTalent);
            writer.Write(value.SpeedTalent);
            writer.Write(value.MaxSpeedTalent);
            writer.Write(value.RoundTalent);
            writer.Write(value.MaxRoundTalent);
            writer.Write(value.SlotNum);
            writer.Write(value.PeachHeart);
            writer.Write(value.Variation);
            writer.Write(value.Type);
        }

        public global::DefendStar.Shared.TowerCase Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // The security check runs after the nil test, so a nil TowerCase costs no depth.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // A longer array is tolerated: elements after position 11 hit the default branch and
            // are skipped.
            var length = reader.ReadArrayHeader();
            double __HpTalent__ = default(double);
            double __MaxHpTalent__ = default(double);
            double __AtkTalent__ = default(double);
            double __MaxAtkTalent__ = default(double);
            double __SpeedTalent__ = default(double);
            double __MaxSpeedTalent__ = default(double);
            double __RoundTalent__ = default(double);
            double __MaxRoundTalent__ = default(double);
            int __SlotNum__ = default(int);
            int __PeachHeart__ = default(int);
            int __Variation__ = default(int);
            int __Type__ = default(int);

            // For example, an 8-element array fills all four talent pairs and leaves SlotNum,
            // PeachHeart, Variation and Type at 0.
            for (int i = 0; i < length; i++)
            {
                var key = i;

                switch (key)
                {
                    case 0:
                        __HpTalent__ = reader.ReadDouble();
                        break;
                    case 1:
                        __MaxHpTalent__ = reader.ReadDouble();
                        break;
                    case 2:
                        __AtkTalent__ = reader.ReadDouble();
                        break;
                    case 3:
                        __MaxAtkTalent__ = reader.ReadDouble();
                        break;
                    case 4:
                        __SpeedTalent__ = reader.ReadDouble();
                        break;
                    case 5:
                        __MaxSpeedTalent__ = reader.ReadDouble();
                        break;
                    case 6:
                        __RoundTalent__ = reader.ReadDouble();
                        break;
                    case 7:
                        __MaxRoundTalent__ = reader.ReadDouble();
                        break;
                    case 8:
                        __SlotNum__ = reader.ReadInt32();
                        break;
                    case 9:
                        __PeachHeart__ = reader.ReadInt32();
                        break;
                    case 10:
                        __Variation__ = reader.ReadInt32();
                        break;
                    case 11:
                        // ReadInt32 throws if the stored integer does not fit in 32 bits, so an
                        // out-of-range value fails here rather than being truncated.
                        __Type__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            var ____result = new global::DefendStar.Shared.TowerCase();
            ____result.HpTalent = __HpTalent__;
            ____result.MaxHpTalent = __MaxHpTalent__;
            ____result.AtkTalent = __AtkTalent__;
            ____result.MaxAtkTalent = __MaxAtkTalent__;
            ____result.SpeedTalent = __SpeedTalent__;
            ____result.MaxSpeedTalent = __MaxSpeedTalent__;
            ____result.RoundTalent = __RoundTalent__;
            ____result.MaxRoundTalent = __MaxRoundTalent__;
            ____result.SlotNum = __SlotNum__;
            ____result.PeachHeart = __PeachHeart__;
            ____result.Variation = __Variation__;
            ____result.Type = __Type__;
            // Undoes the DepthStep increment so the reader's depth matches what it was on entry.
            reader.Depth--;
            return ____result;
        }
    }
}
