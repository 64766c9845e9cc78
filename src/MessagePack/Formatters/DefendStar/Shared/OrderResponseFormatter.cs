/*
 * Encodes OrderResponse as a nine-element MessagePack array and decodes it by position. The
 * integers Result, Amount and Count sit at indices 0, 1 and 4, and the six string fields fill the
 * rest. Strings are written and read through the string formatter from the options' resolver, and
 * integers through the writer and reader directly. Deserialize keeps each value in a local until
 * the loop ends and then builds the object, so positions absent from a short array keep their
 * defaults. Null is represented as nil.
 */
using System;
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class OrderResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.OrderResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.OrderResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            // Nine matches the writes below. Only position identifies a field, so swapping two
            // string writes would swap those fields on the reading side without any error.
            writer.WriteArrayHeader(9);
            writer.Write(value.Result);
            writer.Write(value.Amount);
            // All six string fields use this formatter, which is fetched from the resolver again
            // on each write.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ProductId, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ProductName, options);
            writer.Write(value.Count);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ProductDesc, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ExtraInfo, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.RoleId, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.RoleName, options);
        }

        public global::DefendStar.Shared.OrderResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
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
            // With a four-element array, for example, Result, Amount, ProductId and ProductName
            // are filled, Count stays 0 and the four remaining strings stay null.
            var __Result__ = default(int);
            var __Amount__ = default(int);
            var __ProductId__ = default(string);
            var __ProductName__ = default(string);
            var __Count__ = default(int);
            var __ProductDesc__ = default(string);
            var __ExtraInfo__ = default(string);
            var __RoleId__ = default(string);
            var __RoleName__ = default(string);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Amount__ = reader.ReadInt32();
                        break;
                    case 2:
                        __ProductId__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __ProductName__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        // Count at index 4 sits between string fields, so integer and string
                        // positions are interleaved and both methods must keep that exact layout.
                        __Count__ = reader.ReadInt32();
                        break;
                    case 5:
                        __ProductDesc__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __ExtraInfo__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        __RoleId__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        __RoleName__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Elements past index 8 are skipped so the reader ends on the token after
                        // this array.
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.OrderResponse();
            ____result.Result = __Result__;
            ____result.Amount = __Amount__;
            ____result.ProductId = __ProductId__;
            ____result.ProductName = __ProductName__;
            ____result.Count = __Count__;
            ____result.ProductDesc = __ProductDesc__;
            ____result.ExtraInfo = __ExtraInfo__;
            ____result.RoleId = __RoleId__;
            ____result.RoleName = __RoleName__;
            // Restores the depth raised by DepthStep.
            reader.Depth--;
            return ____result;
        }
    }

}
