/*
 * Writes a TakeMedicineResponse as a two-element array of its integer Result and its double
 * Double, then reads it back by array position into a new instance. A nil in place of the object
 * maps to and from a null reference.
 */
using System;
using DefendStar.Shared;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class TakeMedicineResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.TakeMedicineResponse>
    {
        
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.TakeMedicineResponse value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            writer.Write(value.Result);
            // Write(double) emits a 64-bit float, which ReadDouble at position 1 reads back.
            writer.Write(value.Double);
        }

        public global::DefendStar.Shared.TakeMedicineResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            int __Result__ = default(int);
            double __Double__ = default(double);

            // Missing positions keep their defaults, so an empty array yields Result 0 and Double
            // 0.0. Extra positions are consumed by Skip, so the reader stays aligned with the next
            // value.
            for (int i = 0; i < length; i++)
            {
                var key = i;

                switch (key)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Double__ = reader.ReadDouble();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            var ____result = new global::DefendStar.Shared.TakeMedicineResponse();
            ____result.Result = __Result__;
            ____result.Double = __Double__;
            // Balances the DepthStep call above. Returning without it would leave the depth
            // counter raised for the caller's remaining reads.
            reader.Depth--;
            return ____result;
        }
    }
}
