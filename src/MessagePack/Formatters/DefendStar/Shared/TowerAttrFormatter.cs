/*
 * Converts a TowerAttr to and from a 22-element MessagePack array. Position 0 is written as nil
 * and ignored on reading, so the 21 members sit at positions 1 to 21. Serialize writes the members
 * in that fixed order. Deserialize treats each element's position as its key, reads it into a
 * local, and assigns all locals to a new TowerAttr at the end. SkillList and WashTime go through
 * formatters from the options' resolver, and every other member is a single scalar.
 */
using DefendStar.Shared;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class TowerAttrFormatter : IMessagePackFormatter<global::DefendStar.Shared.TowerAttr>
    {
        
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.TowerAttr value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // 22 is the reserved nil slot plus 21 members. Changing the member count means
            // updating this header, the written values and the read switch together.
            writer.WriteArrayHeader(22);
            // Fills position 0 so that Level lands at position 1, matching case 1 in Deserialize.
            writer.WriteNil();
            writer.Write(value.Level);
            writer.Write(value.Points);
            writer.Write(value.HpPoints);
            writer.Write(value.AtkPoints);
            writer.Write(value.SpeedPoints);
            writer.Write(value.RoundPoints);
            writer.Write(value.Hp);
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
            // SkillList sits at position 19, between Variation and Growth, matching case 19 on the
            // read side.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Serialize(ref writer, value.SkillList, options);
            writer.Write(value.Growth);
            formatterResolver.GetFormatterWithVerify<int[]>().Serialize(ref writer, value.WashTime, options);
        }

        public global::DefendStar.Shared.TowerAttr Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // DepthStep counts this object as one nesting level and throws when the limit in
            // options.Security is exceeded.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // The declared length bounds the loop, not the member count. For example, a 20-element
            // array stops after SkillList, leaving Growth at 0.0 and WashTime null.
            var length = reader.ReadArrayHeader();
            int __Level__ = default(int);
            int __Points__ = default(int);
            int __HpPoints__ = default(int);
            int __AtkPoints__ = default(int);
            int __SpeedPoints__ = default(int);
            int __RoundPoints__ = default(int);
            int __Hp__ = default(int);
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
            // SkillList and WashTime start null, so they stay null whenever the array is too short
            // to reach positions 19 and 21.
            global::System.Collections.Generic.List<int> __SkillList__ = default(global::System.Collections.Generic.List<int>);
            double __Growth__ = default(double);
            int[] __WashTime__ = default(int[]);

            for (int i = 0; i < length; i++)
            {
                var key = i;

                // There is no case for position 0, so its nil falls to the default branch and Skip
                // consumes it. Positions past 21 are skipped the same way.
                switch (key)
                {
                    case 1:
                        __Level__ = reader.ReadInt32();
                        break;
                    case 2:
                        __Points__ = reader.ReadInt32();
                        break;
                    case 3:
                        __HpPoints__ = reader.ReadInt32();
                        break;
                    case 4:
                        __AtkPoints__ = reader.ReadInt32();
                        break;
                    case 5:
                        __SpeedPoints__ = reader.ReadInt32();
                        break;
                    case 6:
                        __RoundPoints__ = reader.ReadInt32();
                        break;
                    case 7:
                        __Hp__ = reader.ReadInt32();
                        break;
                    case 8:
                        // Positions 8 to 15 hold four talent/maximum pairs read with ReadDouble.
                        // ReadDouble also converts MessagePack integers, so an element stored as
                        // an integer still reads.
                        __HpTalent__ = reader.ReadDouble();
                        break;
                    case 9:
                        __MaxHpTalent__ = reader.ReadDouble();
                        break;
                    case 10:
                        __AtkTalent__ = reader.ReadDouble();
                        break;
                    case 11:
                        __MaxAtkTalent__ = reader.ReadDouble();
                        break;
                    case 12:
                        __SpeedTalent__ = reader.ReadDouble();
                        break;
                    case 13:
                        __MaxSpeedTalent__ = reader.ReadDouble();
                        break;
                    case 14:
                        __RoundTalent__ = reader.ReadDouble();
                        break;
                    case 15:
                        __MaxRoundTalent__ = reader.ReadDouble();
                        break;
                    case 16:
                        __SlotNum__ = reader.ReadInt32();
                        break;
                    case 17:
                        __PeachHeart__ = reader.ReadInt32();
                        break;
                    case 18:
                        __Variation__ = reader.ReadInt32();
                        break;
                    case 19:
                        __SkillList__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Deserialize(ref reader, options);
                        break;
                    case 20:
                        __Growth__ = reader.ReadDouble();
                        break;
                    case 21:
                        __WashTime__ = formatterResolver.GetFormatterWithVerify<int[]>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            // The instance is created with its parameterless constructor and filled afterwards, so
            // all 21 members must be settable.
            var ____result = new global::DefendStar.Shared.TowerAttr();
            ____result.Level = __Level__;
            ____result.Points = __Points__;
            ____result.HpPoints = __HpPoints__;
            ____result.AtkPoints = __AtkPoints__;
            ____result.SpeedPoints = __SpeedPoints__;
            ____result.RoundPoints = __RoundPoints__;
            ____result.Hp = __Hp__;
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
            ____result.SkillList = __SkillList__;
            ____result.Growth = __Growth__;
            ____result.WashTime = __WashTime__;
            // Restores the depth taken by DepthStep before control returns to the caller's
            // formatter.
            reader.Depth--;
            return ____result;
        }
    }
}
