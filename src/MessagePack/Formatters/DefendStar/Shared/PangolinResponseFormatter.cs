/*
 * Converts PangolinResponse to and from a three-element MessagePack array: the integer Result at
 * index 0, the Rewarded list of ints at 1 and the ItemDic int-to-int dictionary at 2. The two
 * collections are delegated to formatters from the options' resolver. Deserialize fills locals by
 * position, skips any element past index 2 and builds the object last. Null and nil map to each
 * other.
 */
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class PangolinResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.PangolinResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.PangolinResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            // Three matches the writes below: one integer followed by two nested collections.
            writer.WriteArrayHeader(3);
            writer.Write(value.Result);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Serialize(ref writer, value.Rewarded, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Serialize(ref writer, value.ItemDic, options);
        }

        public global::DefendStar.Shared.PangolinResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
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
            var __Result__ = default(int);
            // Rewarded and ItemDic stay null when the array is shorter. For example, length 1 sets
            // only Result.
            var __Rewarded__ = default(global::System.Collections.Generic.List<int>);
            var __ItemDic__ = default(global::System.Collections.Generic.Dictionary<int, int>);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Rewarded__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __ItemDic__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Elements after index 2 are skipped so the reader stays aligned.
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.PangolinResponse();
            ____result.Result = __Result__;
            ____result.Rewarded = __Rewarded__;
            ____result.ItemDic = __ItemDic__;
            // Restores the depth raised by DepthStep.
            reader.Depth--;
            return ____result;
        }
    }

}
