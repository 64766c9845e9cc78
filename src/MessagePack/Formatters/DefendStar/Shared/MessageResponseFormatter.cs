/*
 * Reads and writes MessageResponse as a six-element MessagePack array in which position alone
 * identifies each field: Username, Nickname, VipLevel, Message, Type, TowerCase. Strings and
 * TowerCase go through formatters looked up from the resolver in the options, while the two
 * integers are written directly. Serialize and Deserialize must keep the same index order. A nil
 * token is rejected with an exception instead of being read as a value.
 */
using System;
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class MessageResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.MessageResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.MessageResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            var formatterResolver = options.Resolver;
            // The header count of 6 matches the six writes that follow. A new field would need a
            // higher count and a place at the end, where a reader that knows only six positions
            // drops it through its default case.
            writer.WriteArrayHeader(6);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Username, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Nickname, options);
            writer.Write(value.VipLevel);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Message, options);
            writer.Write(value.Type);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.TowerCase>().Serialize(ref writer, value.TowerCase, options);
        }

        public global::DefendStar.Shared.MessageResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Fields are set on the result as they are read rather than being buffered in locals.
            // An array shorter than six leaves the remaining properties as the parameterless
            // constructor left them. For example, length 4 leaves Type and TowerCase unset.
            var ____result = new global::DefendStar.Shared.MessageResponse();

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        ____result.Username = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        ____result.Nickname = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        ____result.VipLevel = reader.ReadInt32();
                        break;
                    case 3:
                        ____result.Message = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        ____result.Type = reader.ReadInt32();
                        break;
                    case 5:
                        ____result.TowerCase = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.TowerCase>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Elements past index 5 are read and dropped so the reader stays aligned
                        // on the token that follows this array.
                        reader.Skip();
                        break;
                }
            }

            // Undoes the DepthStep increment above, so the values that follow are measured from
            // the caller's depth.
            reader.Depth--;
            return ____result;
        }
    }

}
