/*
 * Converts BundleCurrencyType to and from MessagePack by its integer value. Serialize writes the
 * enum cast to int, and Deserialize reads an Int32 and casts it back without checking that the
 * enum defines that value.
 */
namespace MessagePack.Formatters.ChatApp.Shared {
    public sealed class BundleCurrencyTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ChatApp.Shared.BundleCurrencyType> {
        public void Serialize(
            ref global::MessagePack.MessagePackWriter writer,
            global::ChatApp.Shared.BundleCurrencyType value,
            global::MessagePack.MessagePackSerializerOptions options
        ) {
            writer.Write((int)value);
        }

        public global::ChatApp.Shared.BundleCurrencyType Deserialize(
            ref global::MessagePack.MessagePackReader reader,
            global::MessagePack.MessagePackSerializerOptions options
        ) {
            return (global::ChatApp.Shared.BundleCurrencyType)reader.ReadInt32();
        }
    }
}
