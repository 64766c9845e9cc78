/*
 * Converts a Take66Response to and from a two-element MessagePack array. Position 0 holds the
 * integer Result, and position 1 holds TowerAttr, which is written and read through the resolver's
 * TowerEntity formatter. Serialize and Deserialize must agree on these positions, so reordering
 * one without the other breaks round trips.
 */
using DefendStar.Shared;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class Take66ResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.Take66Response>
    {
        
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.Take66Response value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // The header count must equal the number of values written after it, here Result plus
            // TowerAttr.
            writer.WriteArrayHeader(2);
            writer.Write(value.Result);
            formatterResolver.GetFormatterWithVerify<TowerEntity>().Serialize(ref writer, value.TowerAttr, options);
        }

        public global::DefendStar.Shared.Take66Response Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // DepthStep raises the reader's nesting depth and throws once the maximum in the
            // options is passed. The Depth-- before returning undoes it.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            int __Result__ = default(int);
            TowerEntity __TowerAttr__ = default(TowerEntity);

            // The array index itself is the key. A one-element array leaves TowerAttr null, and
            // any element past index 1 is skipped.
            for (int i = 0; i < length; i++)
            {
                var key = i;

                switch (key)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __TowerAttr__ = formatterResolver.GetFormatterWithVerify<TowerEntity>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            var ____result = new global::DefendStar.Shared.Take66Response();
            ____result.Result = __Result__;
            ____result.TowerAttr = __TowerAttr__;
            reader.Depth--;
            return ____result;
        }
    }
}
