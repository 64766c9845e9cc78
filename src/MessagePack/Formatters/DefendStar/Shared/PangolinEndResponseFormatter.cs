/*
 * Writes PangolinEndResponse as a seven-element MessagePack array and reads it back by index:
 * Result, ViewDays, Views, MagicStone, GetMagicStone and MovieTicket, then the GetItemDic
 * dictionary. Scalars go straight through the writer and reader, and the dictionary goes through
 * the resolver's Dictionary<int, int> formatter. Values are gathered in locals and applied to a
 * new object after the loop. Null and nil map to each other.
 */
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class PangolinEndResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.PangolinEndResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.PangolinEndResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            // Seven matches the writes below, and their order fixes the indices that Deserialize
            // reads.
            writer.WriteArrayHeader(7);
            writer.Write(value.Result);
            writer.Write(value.ViewDays);
            writer.Write(value.Views);
            // MagicStone at index 3 is the only 64-bit field in this layout. GetMagicStone right
            // after it is a 32-bit value.
            writer.Write(value.MagicStone);
            writer.Write(value.GetMagicStone);
            writer.Write(value.MovieTicket);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Serialize(ref writer, value.GetItemDic, options);
        }

        public global::DefendStar.Shared.PangolinEndResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Increments the reader's depth with a limit check. It is balanced by the decrement
            // before the return.
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // With a three-element array, only Result, ViewDays and Views are set. MagicStone
            // stays 0 and GetItemDic stays null.
            var __Result__ = default(int);
            var __ViewDays__ = default(int);
            var __Views__ = default(int);
            var __MagicStone__ = default(long);
            var __GetMagicStone__ = default(int);
            var __MovieTicket__ = default(int);
            var __GetItemDic__ = default(global::System.Collections.Generic.Dictionary<int, int>);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __ViewDays__ = reader.ReadInt32();
                        break;
                    case 2:
                        __Views__ = reader.ReadInt32();
                        break;
                    case 3:
                        __MagicStone__ = reader.ReadInt64();
                        break;
                    case 4:
                        __GetMagicStone__ = reader.ReadInt32();
                        break;
                    case 5:
                        __MovieTicket__ = reader.ReadInt32();
                        break;
                    case 6:
                        __GetItemDic__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Positions beyond 6 are consumed unread so that extra elements do not
                        // shift the stream.
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.PangolinEndResponse();
            ____result.Result = __Result__;
            ____result.ViewDays = __ViewDays__;
            ____result.Views = __Views__;
            ____result.MagicStone = __MagicStone__;
            ____result.GetMagicStone = __GetMagicStone__;
            ____result.MovieTicket = __MovieTicket__;
            ____result.GetItemDic = __GetItemDic__;
            // Restores the depth raised by DepthStep.
            reader.Depth--;
            return ____result;
        }
    }

}
