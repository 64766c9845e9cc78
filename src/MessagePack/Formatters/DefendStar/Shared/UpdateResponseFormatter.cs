/*
 * Converts an UpdateResponse to and from a nine-element MessagePack array whose first element is a
 * nil carrying no member, which puts the eight members at positions 1 to 8. Serialize writes them
 * in a fixed order after the nil. Deserialize maps each position to a local through the switch and
 * copies the locals into a new UpdateResponse after the loop, so the numbering in both methods
 * must match.
 */
using DefendStar.Shared;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class UpdateResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.UpdateResponse>
    {
        
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.UpdateResponse value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Nine is the reserved nil slot plus eight members.
            writer.WriteArrayHeader(9);
            // Position 0 carries no data. On reading it has no case and is skipped.
            writer.WriteNil();
            writer.Write(value.GreenCircleTimes);
            writer.Write(value.LuMasterTimes);
            writer.Write(value.ArenaTimes);
            // The two IsPullDown flags at positions 4 and 5 are MessagePack booleans, read back
            // with ReadBoolean, while the other six members are 32-bit integers.
            writer.Write(value.IsPullDownLayerDiamond);
            writer.Write(value.IsPullDownRankGold);
            writer.Write(value.TicketLimitTimes);
            writer.Write(value.LibraryTimes);
            writer.Write(value.KaiFuHourValue);
        }

        public global::DefendStar.Shared.UpdateResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // Only positions present in the input are read. For example, a 4-element array sets
            // GreenCircleTimes, LuMasterTimes and ArenaTimes, and leaves both flags false and the
            // remaining counts 0.
            var length = reader.ReadArrayHeader();
            int __GreenCircleTimes__ = default(int);
            int __LuMasterTimes__ = default(int);
            int __ArenaTimes__ = default(int);
            bool __IsPullDownLayerDiamond__ = default(bool);
            bool __IsPullDownRankGold__ = default(bool);
            int __TicketLimitTimes__ = default(int);
            int __LibraryTimes__ = default(int);
            int __KaiFuHourValue__ = default(int);

            for (int i = 0; i < length; i++)
            {
                var key = i;

                switch (key)
                {
                    case 1:
                        __GreenCircleTimes__ = reader.ReadInt32();
                        break;
                    case 2:
                        __LuMasterTimes__ = reader.ReadInt32();
                        break;
                    case 3:
                        __ArenaTimes__ = reader.ReadInt32();
                        break;
                    case 4:
                        __IsPullDownLayerDiamond__ = reader.ReadBoolean();
                        break;
                    case 5:
                        __IsPullDownRankGold__ = reader.ReadBoolean();
                        break;
                    case 6:
                        __TicketLimitTimes__ = reader.ReadInt32();
                        break;
                    case 7:
                        __LibraryTimes__ = reader.ReadInt32();
                        break;
                    case 8:
                        __KaiFuHourValue__ = reader.ReadInt32();
                        break;
                    // Handles position 0 and anything past 8, consuming the element so the next
                    // read starts at the following value.
                    default:
                        reader.Skip();
                        break;
                }
            }
            var ____result = new global::DefendStar.Shared.UpdateResponse();
            ____result.GreenCircleTimes = __GreenCircleTimes__;
            ____result.LuMasterTimes = __LuMasterTimes__;
            ____result.ArenaTimes = __ArenaTimes__;
            ____result.IsPullDownLayerDiamond = __IsPullDownLayerDiamond__;
            ____result.IsPullDownRankGold = __IsPullDownRankGold__;
            ____result.TicketLimitTimes = __TicketLimitTimes__;
            ____result.LibraryTimes = __LibraryTimes__;
            ____result.KaiFuHourValue = __KaiFuHourValue__;
            // Balances DepthStep so the depth counter returns to its entry value.
            reader.Depth--;
            return ____result;
        }
    }
}
