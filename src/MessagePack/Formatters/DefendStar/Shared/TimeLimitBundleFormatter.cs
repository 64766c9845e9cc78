/*
 * Serializes a TimeLimitBundle as a MessagePack map keyed by member-name strings instead of array
 * positions, and rebuilds it from such a map. The constructor prepares two lookup tables indexed
 * by the same numbers 0 to 8. One turns an incoming key's bytes into that number for the read
 * switch, and the other holds each key already encoded for writing. Writing emits all nine pairs
 * in a fixed order, while reading accepts them in any order and ignores keys it does not know. The
 * index assigned to each name must therefore stay the same in all three places.
 */
using System;
using DefendStar.Shared;
using MessagePack;
using MessagePack.Internal;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class TimeLimitBundleFormatter : IMessagePackFormatter<global::DefendStar.Shared.TimeLimitBundle>
    {
        /// <summary>
        /// Turns a key's UTF-8 bytes into the switch index Deserialize uses, so names are matched
        /// without building a string.
        /// </summary>
        private readonly global::MessagePack.Internal.AutomataDictionary ____keyMapping;
        /// <summary>
        /// Each entry is a complete MessagePack string, header plus bytes, so Serialize can copy it
        /// with WriteRaw. Entry n must carry the name that the key mapping assigns to n.
        /// </summary>
        private readonly byte[][] ____stringByteKeys;

        public TimeLimitBundleFormatter()
        {
            var ____keyMapping = new global::MessagePack.Internal.AutomataDictionary();
            ____keyMapping.Add("Id", 0);
            ____keyMapping.Add("Name", 1);
            ____keyMapping.Add("Info", 2);
            ____keyMapping.Add("OriginalPrice", 3);
            ____keyMapping.Add("CurrentPrice", 4);
            ____keyMapping.Add("IsBind", 5);
            ____keyMapping.Add("ItemDic", 6);
            ____keyMapping.Add("StartTime", 7);
            ____keyMapping.Add("EndTime", 8);
            this.____keyMapping = ____keyMapping;

            // Size 9 matches the nine names registered above and the nine pairs Serialize writes.
            byte[][] map = new byte[9][];
            map[0] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Id");
            map[1] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Name");
            map[2] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Info");
            map[3] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("OriginalPrice");
            map[4] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("CurrentPrice");
            map[5] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("IsBind");
            map[6] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("ItemDic");
            map[7] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("StartTime");
            map[8] = global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("EndTime");
            ____stringByteKeys = map;
        }

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.TimeLimitBundle value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // The header announces nine key/value pairs. Every raw key below must be followed by
            // exactly one value, or the map is malformed.
            writer.WriteMapHeader(9);
            writer.WriteRaw(this.____stringByteKeys[0]);
            writer.Write(value.Id);
            writer.WriteRaw(this.____stringByteKeys[1]);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
            writer.WriteRaw(this.____stringByteKeys[2]);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Info, options);
            writer.WriteRaw(this.____stringByteKeys[3]);
            writer.Write(value.OriginalPrice);
            writer.WriteRaw(this.____stringByteKeys[4]);
            writer.Write(value.CurrentPrice);
            writer.WriteRaw(this.____stringByteKeys[5]);
            writer.Write(value.IsBind);
            writer.WriteRaw(this.____stringByteKeys[6]);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Serialize(ref writer, value.ItemDic, options);
            writer.WriteRaw(this.____stringByteKeys[7]);
            // DateTime values go through the resolver's formatter, so their encoding depends on
            // the resolver in the options rather than on this class.
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.StartTime, options);
            writer.WriteRaw(this.____stringByteKeys[8]);
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.EndTime, options);
        }

        public global::DefendStar.Shared.TimeLimitBundle Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // length counts key/value pairs, not items, so each loop pass reads one key and then
            // one value.
            var length = reader.ReadMapHeader();
            long __Id__ = default(long);
            string __Name__ = default(string);
            string __Info__ = default(string);
            int __OriginalPrice__ = default(int);
            int __CurrentPrice__ = default(int);
            bool __IsBind__ = default(bool);
            global::System.Collections.Generic.Dictionary<int, int> __ItemDic__ = default(global::System.Collections.Generic.Dictionary<int, int>);
            DateTime __StartTime__ = default(DateTime);
            DateTime __EndTime__ = default(DateTime);


            for (int i = 0; i < length; i++)
            {
                // The key is read as raw bytes and looked up directly in the automaton.
                ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                int key;
                // An unknown key has its value skipped. For example, the map
                // {"Name":"x","Extra":5} sets Name, discards 5, and leaves every other member at
                // its default.
                if (!____keyMapping.TryGetValue(stringKey, out key))
                {
                    reader.Skip();
                    continue;
                }

                // A key repeated in the input is read each time, so its last value wins.
                switch (key)
                {
                    case 0:
                        __Id__ = reader.ReadInt64();
                        break;
                    case 1:
                        __Name__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __Info__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __OriginalPrice__ = reader.ReadInt32();
                        break;
                    case 4:
                        __CurrentPrice__ = reader.ReadInt32();
                        break;
                    case 5:
                        __IsBind__ = reader.ReadBoolean();
                        break;
                    case 6:
                        __ItemDic__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        __StartTime__ = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        __EndTime__ = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }

            }

            // Members absent from the map keep the defaults declared above: Id 0, the strings and
            // ItemDic null, both prices 0, IsBind false, and both times default(DateTime).
            var ____result = new global::DefendStar.Shared.TimeLimitBundle();
            ____result.Id = __Id__;
            ____result.Name = __Name__;
            ____result.Info = __Info__;
            ____result.OriginalPrice = __OriginalPrice__;
            ____result.CurrentPrice = __CurrentPrice__;
            ____result.IsBind = __IsBind__;
            ____result.ItemDic = __ItemDic__;
            ____result.StartTime = __StartTime__;
            ____result.EndTime = __EndTime__;
            reader.Depth--;
            return ____result;
        }
    }
}
