/*
 * Converts a TowerEntity to and from a 26-element MessagePack array with no reserved slot, so Id
 * is element 0 and Name is element 25. Serialize writes every member in one fixed order.
 * Deserialize reads elements by position into locals and passes the first four (Id, Username,
 * TowerType and IsEquip) to the TowerEntity constructor. It then assigns all 26 members, including
 * those four again, through their setters. Strings, the TowerType value, SkillList and WashTime
 * use formatters from the options' resolver, and the rest are single scalars.
 */
using DefendStar.Shared;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class TowerEntityFormatter : IMessagePackFormatter<global::DefendStar.Shared.TowerEntity>
    {
        
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.TowerEntity value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // 26 equals the number of values written below. Adding a member means raising this
            // count and adding a matching case at the same position on the read side.
            writer.WriteArrayHeader(26);
            writer.Write(value.Id);
            // Username at position 1 and Name at position 25 both use the string formatter. Only
            // their positions tell them apart when reading.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Username, options);
            // TowerType is written by whatever formatter the resolver supplies for that type, and
            // the same formatter reads it back at case 2.
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.TowerType>().Serialize(ref writer, value.TowerType, options);
            // IsEquip is written as a MessagePack boolean and read back with ReadBoolean at
            // position 3, which fails on a non-boolean element.
            writer.Write(value.IsEquip);
            writer.Write(value.Level);
            writer.Write(value.Points);
            writer.Write(value.HpPoints);
            writer.Write(value.AtkPoints);
            writer.Write(value.AtkSpPoints);
            writer.Write(value.AtkRgPoints);
            writer.Write(value.Hp);
            writer.Write(value.HpTalent);
            writer.Write(value.MaxHpTalent);
            writer.Write(value.AtkTalent);
            writer.Write(value.MaxAtkTalent);
            writer.Write(value.AtkSpTalent);
            writer.Write(value.MaxAtkSpTalent);
            writer.Write(value.AtkRgTalent);
            writer.Write(value.MaxAtkRgTalent);
            writer.Write(value.SlotNum);
            writer.Write(value.PeachHeart);
            writer.Write(value.Variation);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Serialize(ref writer, value.SkillList, options);
            writer.Write(value.Growth);
            formatterResolver.GetFormatterWithVerify<int[]>().Serialize(ref writer, value.WashTime, options);
            // Name is the last element, so a 25-element array leaves it null.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
        }

        public global::DefendStar.Shared.TowerEntity Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Each nesting level counts against the maximum depth in options.Security. A payload
            // nested too deeply throws here before any element is read.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // The header's count, not 26, limits the loop. For example, a 4-element array fills
            // Id, Username, TowerType and IsEquip and leaves every numeric member at zero.
            var length = reader.ReadArrayHeader();
            long __Id__ = default(long);
            string __Username__ = default(string);
            // Starts as TowerType.None, which is the value the result gets when the array has
            // fewer than three elements.
            global::DefendStar.Shared.TowerType __TowerType__ = global::DefendStar.Shared.TowerType.None;
            bool __IsEquip__ = default(bool);
            int __Level__ = default(int);
            int __Points__ = default(int);
            int __HpPoints__ = default(int);
            int __AtkPoints__ = default(int);
            int __AtkSpPoints__ = default(int);
            int __AtkRgPoints__ = default(int);
            int __Hp__ = default(int);
            double __HpTalent__ = default(double);
            double __MaxHpTalent__ = default(double);
            double __AtkTalent__ = default(double);
            double __MaxAtkTalent__ = default(double);
            double __AtkSpTalent__ = default(double);
            double __MaxAtkSpTalent__ = default(double);
            double __AtkRgTalent__ = default(double);
            double __MaxAtkRgTalent__ = default(double);
            int __SlotNum__ = default(int);
            int __PeachHeart__ = default(int);
            int __Variation__ = default(int);
            global::System.Collections.Generic.List<int> __SkillList__ = default(global::System.Collections.Generic.List<int>);
            double __Growth__ = default(double);
            int[] __WashTime__ = default(int[]);
            string __Name__ = default(string);

            for (int i = 0; i < length; i++)
            {
                var key = i;

                switch (key)
                {
                    case 0:
                        // Id is read as a 64-bit integer, the only long member here.
                        __Id__ = reader.ReadInt64();
                        break;
                    case 1:
                        __Username__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __TowerType__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.TowerType>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __IsEquip__ = reader.ReadBoolean();
                        break;
                    case 4:
                        __Level__ = reader.ReadInt32();
                        break;
                    case 5:
                        __Points__ = reader.ReadInt32();
                        break;
                    case 6:
                        __HpPoints__ = reader.ReadInt32();
                        break;
                    case 7:
                        __AtkPoints__ = reader.ReadInt32();
                        break;
                    case 8:
                        // The AtkSp and AtkRg points at positions 8 and 9 are followed by Hp at
                        // 10, so the talent doubles start at 11.
                        __AtkSpPoints__ = reader.ReadInt32();
                        break;
                    case 9:
                        __AtkRgPoints__ = reader.ReadInt32();
                        break;
                    case 10:
                        __Hp__ = reader.ReadInt32();
                        break;
                    case 11:
                        // Positions 11 to 18 alternate each talent with its maximum:
                        // HpTalent/MaxHpTalent, then the Atk, AtkSp and AtkRg pairs.
                        __HpTalent__ = reader.ReadDouble();
                        break;
                    case 12:
                        __MaxHpTalent__ = reader.ReadDouble();
                        break;
                    case 13:
                        __AtkTalent__ = reader.ReadDouble();
                        break;
                    case 14:
                        __MaxAtkTalent__ = reader.ReadDouble();
                        break;
                    case 15:
                        __AtkSpTalent__ = reader.ReadDouble();
                        break;
                    case 16:
                        __MaxAtkSpTalent__ = reader.ReadDouble();
                        break;
                    case 17:
                        __AtkRgTalent__ = reader.ReadDouble();
                        break;
                    case 18:
                        __MaxAtkRgTalent__ = reader.ReadDouble();
                        break;
                    case 19:
                        __SlotNum__ = reader.ReadInt32();
                        break;
                    case 20:
                        __PeachHeart__ = reader.ReadInt32();
                        break;
                    case 21:
                        __Variation__ = reader.ReadInt32();
                        break;
                    case 22:
                        // SkillList comes back as a List<int> from the resolver, and WashTime at
                        // position 24 as an int array. Both stay null if their positions are
                        // absent.
                        __SkillList__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Deserialize(ref reader, options);
                        break;
                    case 23:
                        __Growth__ = reader.ReadDouble();
                        break;
                    case 24:
                        __WashTime__ = formatterResolver.GetFormatterWithVerify<int[]>().Deserialize(ref reader, options);
                        break;
                    case 25:
                        __Name__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    // Elements beyond position 25 are consumed by Skip, so the reader ends on the
                    // value that follows this array.
                    default:
                        reader.Skip();
                        break;
                }
            }
            // The constructor receives the four leading values. The assignments below set those
            // four again along with the remaining 22 members.
            var ____result = new global::DefendStar.Shared.TowerEntity(__Id__, __Username__, __TowerType__, __IsEquip__);
            ____result.Id = __Id__;
            ____result.Username = __Username__;
            ____result.TowerType = __TowerType__;
            ____result.IsEquip = __IsEquip__;
            ____result.Level = __Level__;
            ____result.Points = __Points__;
            ____result.HpPoints = __HpPoints__;
            ____result.AtkPoints = __AtkPoints__;
            ____result.AtkSpPoints = __AtkSpPoints__;
            ____result.AtkRgPoints = __AtkRgPoints__;
            ____result.Hp = __Hp__;
            ____result.HpTalent = __HpTalent__;
            ____result.MaxHpTalent = __MaxHpTalent__;
            ____result.AtkTalent = __AtkTalent__;
            ____result.MaxAtkTalent = __MaxAtkTalent__;
            ____result.AtkSpTalent = __AtkSpTalent__;
            ____result.MaxAtkSpTalent = __MaxAtkSpTalent__;
            ____result.AtkRgTalent = __AtkRgTalent__;
            ____result.MaxAtkRgTalent = __MaxAtkRgTalent__;
            ____result.SlotNum = __SlotNum__;
            ____result.PeachHeart = __PeachHeart__;
            ____result.Variation = __Variation__;
            ____result.SkillList = __SkillList__;
            ____result.Growth = __Growth__;
            ____result.WashTime = __WashTime__;
            ____result.Name = __Name__;
            // Decrements the depth raised by DepthStep. Leaving it raised would make later nested
            // reads reach the depth limit sooner.
            reader.Depth--;
            return ____result;
        }
    }
}
