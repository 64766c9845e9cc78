/*
 * Serializes PageModel as a seven-element MessagePack array: Total, HasNext, HasPrev, PageIndex,
 * PageSize and TotalPage, then the list of OpponentsResponse at index 6. The six scalar fields are
 * written directly, and the list is delegated to the resolver's formatter for
 * List<OpponentsResponse>. The values are copied as given, and nothing here checks that the
 * counts, page numbers and flags agree with each other. Null maps to nil both ways.
 */
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class PageModelFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.PageModel>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.PageModel value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            // Seven matches the writes below, with the list last.
            writer.WriteArrayHeader(7);
            writer.Write(value.Total);
            writer.Write(value.HasNext);
            writer.Write(value.HasPrev);
            writer.Write(value.PageIndex);
            writer.Write(value.PageSize);
            writer.Write(value.TotalPage);
            // The list is handed to the resolver's list formatter, which encodes each
            // OpponentsResponse entry in turn inside this element.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.OpponentsResponse>>().Serialize(ref writer, value.Opponents, options);
        }

        public global::DefendStar.Shared.PageModel Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Raises the reader's depth with a limit check. It is undone before the return.
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // A six-element array leaves Opponents null. An empty array of length 0 yields zero
            // counts, both flags false and a null list.
            var __Total__ = default(int);
            var __HasNext__ = default(bool);
            var __HasPrev__ = default(bool);
            var __PageIndex__ = default(int);
            var __PageSize__ = default(int);
            var __TotalPage__ = default(int);
            var __Opponents__ = default(global::System.Collections.Generic.List<global::DefendStar.Shared.OpponentsResponse>);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Total__ = reader.ReadInt32();
                        break;
                    case 1:
                        __HasNext__ = reader.ReadBoolean();
                        break;
                    case 2:
                        __HasPrev__ = reader.ReadBoolean();
                        break;
                    case 3:
                        __PageIndex__ = reader.ReadInt32();
                        break;
                    case 4:
                        __PageSize__ = reader.ReadInt32();
                        break;
                    case 5:
                        __TotalPage__ = reader.ReadInt32();
                        break;
                    case 6:
                        __Opponents__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.OpponentsResponse>>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Surplus elements after index 6 are skipped to keep the reader aligned.
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.PageModel();
            ____result.Total = __Total__;
            ____result.HasNext = __HasNext__;
            ____result.HasPrev = __HasPrev__;
            ____result.PageIndex = __PageIndex__;
            ____result.PageSize = __PageSize__;
            ____result.TotalPage = __TotalPage__;
            ____result.Opponents = __Opponents__;
            // Restores the depth raised by DepthStep.
            reader.Depth--;
            return ____result;
        }
    }

}
