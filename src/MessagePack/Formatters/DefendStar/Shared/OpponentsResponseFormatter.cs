/*
 * Converts OpponentsResponse to and from a two-entry MessagePack map keyed by the names Player and
 * Towers, so the reader finds fields by name rather than by position. The constructor prepares two
 * lookups. Serialize writes the encoded key tokens with WriteRaw. Deserialize uses a byte-key
 * lookup to map each incoming key to slot 0 or 1. Both values are nested objects handled by
 * formatters from the options' resolver, and null is written as nil and read back as null.
 */
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class OpponentsResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.OpponentsResponse>
    {
        /// <summary>
        /// Maps the key bytes to a slot index: Player 0, Towers 1.
        /// </summary>
        private readonly global::MessagePack.Internal.AutomataDictionary ____keyMapping;
        /// <summary>
        /// Holds the pre-encoded key strings in the same index order as the mapping.
        /// </summary>
        private readonly byte[][] ____stringByteKeys;

        public OpponentsResponseFormatter()
        {
            var keyMapping = new global::MessagePack.Internal.AutomataDictionary();
            keyMapping.Add("Player", 0);
            keyMapping.Add("Towers", 1);
            this.____keyMapping = keyMapping;
            this.____stringByteKeys = new byte[][]
            {
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Player"), 
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Towers"), 
            };
        }

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.OpponentsResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            // The count of 2 must match the two key/value pairs that follow.
            writer.WriteMapHeader(2);
            writer.WriteRaw(this.____stringByteKeys[0]);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.Player>().Serialize(ref writer, value.Player, options);
            writer.WriteRaw(this.____stringByteKeys[1]);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity>>().Serialize(ref writer, value.Towers, options);
        }

        public global::DefendStar.Shared.OpponentsResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadMapHeader();
            var __Player__ = default(global::DefendStar.Shared.Player);
            // Absent keys leave Player and Towers null. For example, a map holding only Towers
            // yields a response whose Player is null.
            var __Towers__ = default(global::System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity>);

            for (int i = 0; i < length; i++)
            {
                // The key is read as a span of raw UTF-8 bytes and looked up directly, with no
                // string built for the comparison.
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                int key;
                if (!this.____keyMapping.TryGetValue(stringKey, out key))
                {
                    // The value of an unrecognised key is skipped so the next iteration starts on
                    // a key. A duplicated known key overwrites the earlier value.
                    reader.Skip();
                    continue;
                }

                switch (key)
                {
                    case 0: __Player__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.Player>().Deserialize(ref reader, options); break;
                    case 1: __Towers__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity>>().Deserialize(ref reader, options); break;
                    default: reader.Skip(); break;
                }
            }

            var ____result = new global::DefendStar.Shared.OpponentsResponse();
            ____result.Player = __Player__;
            ____result.Towers = __Towers__;
            // Restores the depth raised by DepthStep.
            reader.Depth--;
            return ____result;
        }
    }

}
