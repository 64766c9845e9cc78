/*
 * Converts ChargeState to and from MessagePack as a plain integer. Deserialize casts any Int32 it
 * reads straight back to the enum, so values the enum does not name still come through.
 */
namespace MessagePack.Formatters.ChatApp.Shared {
    public sealed class ChargeStateFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ChatApp.Shared.ChargeState> {
        public void Serialize(
            ref global::MessagePack.MessagePackWriter writer,
            global::ChatApp.Shared.ChargeState value,
            global::MessagePack.MessagePackSerializerOptions options
        ) {
            writer.Write((int)value);
        }

        public global::ChatApp.Shared.ChargeState Deserialize(
            ref global::MessagePack.MessagePackReader reader,
            global::MessagePack.MessagePackSerializerOptions options
        ) {
            return (global::ChatApp.Shared.ChargeState)reader.ReadInt32();
        }
    }
}
