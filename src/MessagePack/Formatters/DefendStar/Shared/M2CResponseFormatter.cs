/*
 * Converts M2CResponse values to and from MessagePack as a three-entry map keyed by property name,
 * so the reader does not depend on the order of the fields. The constructor builds two lookups
 * that the two methods share. Serialize writes the pre-encoded key tokens as they are. Deserialize
 * uses a byte-key dictionary to turn each incoming key back into a slot index from 0 to 2. A nil
 * token is rejected with an exception rather than being mapped to a value.
 */
using System;
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class M2CResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.M2CResponse>
    {
        /// <summary>
        /// Maps the raw UTF-8 bytes of a key name to its slot: Result 0, MagicStone 1, Coin 2.
        /// Deserialize switches on that slot.
        /// </summary>
        private readonly global::MessagePack.Internal.AutomataDictionary ____keyMapping;
        /// <summary>
        /// Holds complete MessagePack string tokens for the three key names, in the same index
        /// order as the key mapping. Serialize can then emit each key with WriteRaw instead of
        /// encoding it on every call.
        /// </summary>
        private readonly byte[][] ____stringByteKeys;

        public M2CResponseFormatter()
        {
            var keyMapping = new global::MessagePack.Internal.AutomataDictionary();
            keyMapping.Add("Result", 0);
            keyMapping.Add("MagicStone", 1);
            keyMapping.Add("Coin", 2);
            this.____keyMapping = keyMapping;
            this.____stringByteKeys = new byte[][]
            {
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Result"), 
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("MagicStone"), 
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Coin"), 
            };
        }

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.M2CResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            var formatterResolver = options.Resolver;
            // The header count must equal the number of key/value pairs written below. A different
            // count would leave the reader out of step with the stream.
            writer.WriteMapHeader(3);
            writer.WriteRaw(this.____stringByteKeys[0]);
            writer.Write(value.Result);
            writer.WriteRaw(this.____stringByteKeys[1]);
            writer.Write(value.MagicStone);
            writer.WriteRaw(this.____stringByteKeys[2]);
            writer.Write(value.Coin);
        }

        public global::DefendStar.Shared.M2CResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A nil token raises InvalidOperationException instead of producing a value, so a
            // sender must always write the map.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // Raises the reader's nesting depth and throws once the configured limit is exceeded.
            // The matching decrement before the return restores the depth for the caller.
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadMapHeader();
            // Keys absent from the map leave these defaults. For example, {"Coin": 5} yields
            // Result 0, MagicStone 0 and Coin 5.
            var __Result__ = default(int);
            var __MagicStone__ = default(long);
            var __Coin__ = default(long);

            for (int i = 0; i < length; i++)
            {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                int key;
                // The value of an unknown key is skipped so the next iteration starts on a key,
                // which lets extra fields pass through harmlessly. A repeated known key overwrites
                // the earlier value.
                if (!this.____keyMapping.TryGetValue(stringKey, out key))
                {
                    reader.Skip();
                    continue;
                }

                switch (key)
                {
                    case 0: __Result__ = reader.ReadInt32(); break;
                    case 1: __MagicStone__ = reader.ReadInt64(); break;
                    case 2: __Coin__ = reader.ReadInt64(); break;
                    default: reader.Skip(); break;
                }
            }

            var ____result = new global::DefendStar.Shared.M2CResponse();
            ____result.Result = __Result__;
            ____result.MagicStone = __MagicStone__;
            ____result.Coin = __Coin__;
            reader.Depth--;
            return ____result;
        }
    }

}
