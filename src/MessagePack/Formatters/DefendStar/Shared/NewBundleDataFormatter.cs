/*
 * Converts NewBundleData to and from a seven-element MessagePack array, with positions 0 to 6
 * carrying Id, Name, CurrencyType, Amount, MovieTicket, ItemDic and Multiple. Formatters taken
 * from the resolver in the options handle the string, the BundleCurrencyType value and the
 * int-to-int dictionary. The plain integers are written and read directly. A null object is
 * encoded as nil and decoded back to null.
 */
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class NewBundleDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.NewBundleData>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.NewBundleData value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            // Seven entries, written in the order that Deserialize expects by index.
            writer.WriteArrayHeader(7);
            writer.Write(value.Id);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BundleCurrencyType>().Serialize(ref writer, value.CurrencyType, options);
            writer.Write(value.Amount);
            writer.Write(value.MovieTicket);
            // The dictionary is encoded by the resolver's formatter for Dictionary<int, int>, so
            // this element is a nested map rather than a scalar.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Serialize(ref writer, value.ItemDic, options);
            writer.Write(value.Multiple);
        }

        public global::DefendStar.Shared.NewBundleData Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Raises the reader depth with a limit check. It is paired with the decrement before
            // the return.
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Id__ = default(int);
            // The reference-typed locals Name and ItemDic stay null when their positions are
            // absent. For example, a three-element array sets only Id, Name and CurrencyType,
            // leaving Amount, MovieTicket and Multiple at 0 and ItemDic null.
            var __Name__ = default(string);
            var __CurrencyType__ = default(global::DefendStar.Shared.BundleCurrencyType);
            var __Amount__ = default(int);
            var __MovieTicket__ = default(int);
            var __ItemDic__ = default(global::System.Collections.Generic.Dictionary<int, int>);
            var __Multiple__ = default(int);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Id__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Name__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __CurrencyType__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BundleCurrencyType>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __Amount__ = reader.ReadInt32();
                        break;
                    case 4:
                        __MovieTicket__ = reader.ReadInt32();
                        break;
                    case 5:
                        __ItemDic__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __Multiple__ = reader.ReadInt32();
                        break;
                    default:
                        // Positions after 6 are skipped so that surplus elements do not
                        // desynchronise the reader.
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.NewBundleData();
            ____result.Id = __Id__;
            ____result.Name = __Name__;
            ____result.CurrencyType = __CurrencyType__;
            ____result.Amount = __Amount__;
            ____result.MovieTicket = __MovieTicket__;
            ____result.ItemDic = __ItemDic__;
            ____result.Multiple = __Multiple__;
            // Restores the depth raised by DepthStep.
            reader.Depth--;
            return ____result;
        }
    }

}
