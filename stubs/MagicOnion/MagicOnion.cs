// Stand-in for MagicOnion (not served here): a small replacement of the shared MagicOnion types that
// the game's contracts and generated clients use. Own code, written from those callers.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Grpc.Core;
using MessagePack;

namespace MagicOnion
{
    /// <summary>Result of a unary call; awaitable.</summary>
    public readonly struct UnaryResult<T>
    {
        readonly Task<T> task;
        public UnaryResult(T value) { task = Task.FromResult(value); }
        public UnaryResult(Task<T> task) { this.task = task; }
        public Task<T> ResponseAsync => task;
        public TaskAwaiter<T> GetAwaiter() => task.GetAwaiter();
    }

    public interface IService<TSelf>
    {
        TSelf WithOptions(CallOptions option);
        TSelf WithHeaders(Metadata headers);
        TSelf WithDeadline(DateTime deadline);
        TSelf WithCancellationToken(System.Threading.CancellationToken cancellationToken);
        TSelf WithHost(string host);
    }

    public interface IStreamingHub<TSelf, TReceiver>
    {
        TSelf FireAndForget();
        Task DisposeAsync();
        Task WaitForDisconnect();
    }

    /// <summary>Marks a generated client so it is not taken for a service implementation.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class IgnoreAttribute : Attribute { }

    /// <summary>The id a hub or receiver method has on the wire (the generated client's constants).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MethodIdAttribute : Attribute
    {
        public int MethodId { get; }
        public MethodIdAttribute(int methodId) { MethodId = methodId; }
    }

    public static class MagicOnionMarshallers
    {
        public static readonly Marshaller<byte[]> ThroughMarshaller = Marshallers.Create(x => x, x => x);
    }

    [MessagePackObject]
    public readonly struct DynamicArgumentTuple<T1, T2>
    {
        [Key(0)] public readonly T1 Item1; [Key(1)] public readonly T2 Item2;
        public DynamicArgumentTuple(T1 item1, T2 item2) { Item1 = item1; Item2 = item2; }
    }

    [MessagePackObject]
    public readonly struct DynamicArgumentTuple<T1, T2, T3>
    {
        [Key(0)] public readonly T1 Item1; [Key(1)] public readonly T2 Item2; [Key(2)] public readonly T3 Item3;
        public DynamicArgumentTuple(T1 item1, T2 item2, T3 item3) { Item1 = item1; Item2 = item2; Item3 = item3; }
    }

    [MessagePackObject]
    public readonly struct DynamicArgumentTuple<T1, T2, T3, T4>
    {
        [Key(0)] public readonly T1 Item1; [Key(1)] public readonly T2 Item2; [Key(2)] public readonly T3 Item3; [Key(3)] public readonly T4 Item4;
        public DynamicArgumentTuple(T1 item1, T2 item2, T3 item3, T4 item4) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; }
    }

    [MessagePackObject]
    public readonly struct DynamicArgumentTuple<T1, T2, T3, T4, T5, T6>
    {
        [Key(0)] public readonly T1 Item1; [Key(1)] public readonly T2 Item2; [Key(2)] public readonly T3 Item3;
        [Key(3)] public readonly T4 Item4; [Key(4)] public readonly T5 Item5; [Key(5)] public readonly T6 Item6;
        public DynamicArgumentTuple(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6)
        { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; }
    }

    /// <summary>
    /// How arguments travel: Nil for none, the value itself for one, a DynamicArgumentTuple for several.
    /// Used by the server side, which only knows the methods by reflection.
    /// </summary>
    internal static class Arguments
    {
        static readonly Type[] Tuples = { null, null, typeof(DynamicArgumentTuple<,>), typeof(DynamicArgumentTuple<,,>), typeof(DynamicArgumentTuple<,,,>), null, typeof(DynamicArgumentTuple<,,,,,>) };

        public static Type WireType(MethodInfo m)
        {
            var ps = m.GetParameters().Select(p => p.ParameterType).ToArray();
            return ps.Length == 0 ? typeof(Nil) : ps.Length == 1 ? ps[0] : Tuples[ps.Length].MakeGenericType(ps);
        }

        public static object[] Read(MethodInfo m, ReadOnlyMemory<byte> body, MessagePackSerializerOptions options)
        {
            var n = m.GetParameters().Length;
            var type = WireType(m);
            var value = MessagePackSerializer.Deserialize(type, body, options);
            if (n == 0) return Array.Empty<object>();
            if (n == 1) return new[] { value };
            return Enumerable.Range(1, n).Select(i => type.GetField("Item" + i).GetValue(value)).ToArray();
        }

        public static byte[] Write(MethodInfo m, object[] args, MessagePackSerializerOptions options)
        {
            var type = WireType(m);
            var value = args.Length == 0 ? Nil.Default : args.Length == 1 ? args[0] : Activator.CreateInstance(type, args);
            return MessagePackSerializer.Serialize(type, value, options);
        }

        public static int Id(MethodInfo m) => m.GetCustomAttribute<MethodIdAttribute>()?.MethodId
            ?? throw new InvalidOperationException(m.DeclaringType.Name + "." + m.Name + " has no [MethodId]");
    }
}

namespace MagicOnion
{
    /// <summary>
    /// A hub message on the duplex stream: a MessagePack array of ints followed by the body as raw
    /// MessagePack. Client to server: [messageId (0: no reply wanted), methodId, body].
    /// Server to client: [kind, messageId, methodId or status code, body], kind 0 push, 1 reply, 2 error.
    /// </summary>
    internal static class Frame
    {
        public const int Push = 0, Reply = 1, Error = 2;

        public static byte[] Pack(byte[] body, params int[] head)
        {
            var buffer = new System.Buffers.ArrayBufferWriter<byte>();
            var writer = new MessagePackWriter(buffer);
            writer.WriteArrayHeader(head.Length + 1);
            foreach (var i in head) writer.Write(i);
            writer.WriteRaw(body);
            writer.Flush();
            return buffer.WrittenSpan.ToArray();
        }

        public static int[] Unpack(byte[] frame, out ArraySegment<byte> body)
        {
            var reader = new MessagePackReader(frame);
            var head = new int[reader.ReadArrayHeader() - 1];
            for (var i = 0; i < head.Length; i++) head[i] = reader.ReadInt32();
            body = new ArraySegment<byte>(frame, (int)reader.Consumed, frame.Length - (int)reader.Consumed);
            return head;
        }
    }
}
