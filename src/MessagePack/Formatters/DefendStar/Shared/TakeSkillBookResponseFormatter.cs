/*
 * Maps a TakeSkillBookResponse onto a two-element MessagePack array: the integer Result first,
 * then the SkillIds int array. SkillIds is handed to whatever int[] formatter the options'
 * resolver supplies. Deserialization reads elements by position and copies them into a fresh
 * instance after the loop.
 */
using DefendStar.Shared;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class TakeSkillBookResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.TakeSkillBookResponse>
    {
        
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.TakeSkillBookResponse value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            writer.Write(value.Result);
            // SkillIds is passed to the resolver's int[] formatter as is, and that same formatter
            // decides what comes back when reading.
            formatterResolver.GetFormatterWithVerify<int[]>().Serialize(ref writer, value.SkillIds, options);
        }

        public global::DefendStar.Shared.TakeSkillBookResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            int __Result__ = default(int);
            // This is only assigned when the input array has a second element. For example, a
            // payload [1] gives Result 1 and SkillIds null.
            int[] __SkillIds__ = default(int[]);

            for (int i = 0; i < length; i++)
            {
                var key = i;

                switch (key)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __SkillIds__ = formatterResolver.GetFormatterWithVerify<int[]>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            // The object is built only after every element is read, so a read failure partway
            // through throws before any instance exists.
            var ____result = new global::DefendStar.Shared.TakeSkillBookResponse();
            ____result.Result = __Result__;
            ____result.SkillIds = __SkillIds__;
            reader.Depth--;
            return ____result;
        }
    }
}
