/*
 * Serializes a TradeData as a five-element MessagePack array of ItemId, three prices and Queue,
 * then reads it back by element position into a new instance. The three prices are read as
 * single-precision floats, while ItemId and Queue are 32-bit integers.
 */
using DefendStar.Shared;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class TradeDataFormatter : IMessagePackFormatter<global::DefendStar.Shared.TradeData>
    {
        
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.TradeData value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Five matches the values written below and cases 0 to 4 on the read side.
            writer.WriteArrayHeader(5);
            writer.Write(value.ItemId);
            writer.Write(value.OriPrice);
            writer.Write(value.TodayPrice);
            writer.Write(value.CurPrice);
            writer.Write(value.Queue);
        }

        public global::DefendStar.Shared.TradeData Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // Missing trailing elements keep their defaults. For example, a 2-element array gives
            // ItemId and OriPrice, with TodayPrice, CurPrice and Queue all 0.
            var length = reader.ReadArrayHeader();
            int __ItemId__ = default(int);
            float __OriPrice__ = default(float);
            float __TodayPrice__ = default(float);
            float __CurPrice__ = default(float);
            int __Queue__ = default(int);

            for (int i = 0; i < length; i++)
            {
                var key = i;

                switch (key)
                {
                    case 0:
                        __ItemId__ = reader.ReadInt32();
                        break;
                    case 1:
                        // ReadSingle also accepts an element stored as a double or an integer and
                        // converts it to float, so any precision beyond float is lost here.
                        __OriPrice__ = reader.ReadSingle();
                        break;
                    case 2:
                        __TodayPrice__ = reader.ReadSingle();
                        break;
                    case 3:
                        __CurPrice__ = reader.ReadSingle();
                        break;
                    case 4:
                        __Queue__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            var ____result = new global::DefendStar.Shared.TradeData();
            ____result.ItemId = __ItemId__;
            ____result.OriPrice = __OriPrice__;
            ____result.TodayPrice = __TodayPrice__;
            ____result.CurPrice = __CurPrice__;
            ____result.Queue = __Queue__;
            // Returns the reader's depth to its value on entry, pairing with DepthStep.
            reader.Depth--;
            return ____result;
        }
    }
}
