// Stand-in for MagicOnion (not served here): the server side matching the client replacement, for the
// game-server stand-in. It hosts an implementation of a service interface or a hub interface on a
// Grpc.Core Server with the same wire format. Own code.
//   server.Services.Add(MagicOnionServer.BindService<IGatewayService>(new GatewayService()));
//   server.Services.Add(MagicOnionServer.BindHub<IGameHub, IGameHubReceiver>(() => new GameHub()));
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using MessagePack;

namespace MagicOnion.Server
{
    /// <summary>Base of a service implementation; Context is the current call's.</summary>
    public abstract class ServiceBase<TService> : IService<TService>
    {
        internal static readonly AsyncLocal<ServerCallContext> Current = new AsyncLocal<ServerCallContext>();
        protected ServerCallContext Context => Current.Value;

        TService IService<TService>.WithOptions(CallOptions option) => throw new NotSupportedException();
        TService IService<TService>.WithHeaders(Metadata headers) => throw new NotSupportedException();
        TService IService<TService>.WithDeadline(DateTime deadline) => throw new NotSupportedException();
        TService IService<TService>.WithCancellationToken(CancellationToken cancellationToken) => throw new NotSupportedException();
        TService IService<TService>.WithHost(string host) => throw new NotSupportedException();
    }

    /// <summary>One hub connection's writer: frames go out one at a time, in order.</summary>
    internal sealed class Connection
    {
        public readonly Guid Id = Guid.NewGuid();
        readonly System.Threading.Channels.Channel<byte[]> queue = System.Threading.Channels.Channel.CreateUnbounded<byte[]>();
        public Task Writing;
        public void Start(IServerStreamWriter<byte[]> stream) => Writing = Task.Run(async () =>
        {
            await foreach (var frame in queue.Reader.ReadAllAsync()) await stream.WriteAsync(frame);
        });
        public void Send(byte[] frame) => queue.Writer.TryWrite(frame);
        public void Complete() => queue.Writer.TryComplete();
    }

    /// <summary>A receiver whose calls are pushed to a set of connections.</summary>
    public class ReceiverProxy : DispatchProxy
    {
        internal Func<Connection[]> Targets;
        internal MessagePackSerializerOptions Options;

        internal static TReceiver Create<TReceiver>(Func<Connection[]> targets, MessagePackSerializerOptions options)
        {
            var proxy = DispatchProxy.Create<TReceiver, ReceiverProxy>();
            var p = (ReceiverProxy)(object)proxy;
            p.Targets = targets; p.Options = options;
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var frame = Frame.Pack(Arguments.Write(targetMethod, args, Options), Frame.Push, 0, Arguments.Id(targetMethod));
            foreach (var c in Targets()) c.Send(frame);
            return null;
        }
    }

    /// <summary>A named group of hub connections; All pushes to every member.</summary>
    public sealed class Group<TReceiver>
    {
        internal readonly ConcurrentDictionary<Guid, Connection> Members = new ConcurrentDictionary<Guid, Connection>();
        readonly MessagePackSerializerOptions options;
        public TReceiver All { get; }
        public int Count => Members.Count;

        internal Group(MessagePackSerializerOptions options)
        {
            this.options = options;
            All = ReceiverProxy.Create<TReceiver>(() => Members.Values.ToArray(), options);
        }

        public TReceiver Except(Guid connectionId) => ReceiverProxy.Create<TReceiver>(() => Members.Values.Where(c => c.Id != connectionId).ToArray(), options);
        public void Remove(Guid connectionId) => Members.TryRemove(connectionId, out _);
    }

    /// <summary>Base of a hub implementation: one instance per connection.</summary>
    public abstract class StreamingHubBase<THub, TReceiver> : IStreamingHub<THub, TReceiver>
    {
        internal Connection Connection;
        internal ConcurrentDictionary<string, Group<TReceiver>> Groups;
        internal MessagePackSerializerOptions Options;
        public Guid ConnectionId => Connection.Id;
        /// <summary>Pushes to this connection's receiver only.</summary>
        protected TReceiver Client { get; private set; }

        internal void Attach(Connection connection, ConcurrentDictionary<string, Group<TReceiver>> groups, MessagePackSerializerOptions options)
        {
            Connection = connection; Groups = groups; Options = options;
            Client = ReceiverProxy.Create<TReceiver>(() => new[] { connection }, options);
        }

        /// <summary>Adds this connection to the named group (made on first use) and returns the group.</summary>
        protected Group<TReceiver> Join(string groupName)
        {
            var group = Groups.GetOrAdd(groupName, _ => new Group<TReceiver>(Options));
            group.Members[Connection.Id] = Connection;
            return group;
        }

        protected virtual Task OnDisconnected() => Task.CompletedTask;
        internal Task Disconnected() => OnDisconnected();

        THub IStreamingHub<THub, TReceiver>.FireAndForget() => throw new NotSupportedException();
        Task IStreamingHub<THub, TReceiver>.DisposeAsync() => throw new NotSupportedException();
        Task IStreamingHub<THub, TReceiver>.WaitForDisconnect() => throw new NotSupportedException();
    }

    public static class MagicOnionServer
    {
        /// <summary>Runs the method (its own exceptions unwrapped) and serializes what its task or UnaryResult gives (Nil for a plain Task).</summary>
        static async Task<byte[]> Call(MethodInfo m, object target, object[] args, MessagePackSerializerOptions options)
        {
            var result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            var task = result as Task ?? (Task)result.GetType().GetProperty("ResponseAsync").GetValue(result);
            await task;
            return m.ReturnType.IsGenericType
                ? MessagePackSerializer.Serialize(m.ReturnType.GetGenericArguments()[0], task.GetType().GetProperty("Result").GetValue(task), options)
                : MessagePackSerializer.Serialize(Nil.Default, options);
        }

        /// <summary>Each method of TService becomes the unary method "TService/Name".</summary>
        public static ServerServiceDefinition BindService<TService>(TService implementation, MessagePackSerializerOptions options = null)
        {
            options ??= MessagePackSerializer.DefaultOptions;
            var builder = ServerServiceDefinition.CreateBuilder();
            foreach (var m in typeof(TService).GetMethods())
            {
                var method = new Method<byte[], byte[]>(MethodType.Unary, typeof(TService).Name, m.Name, MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
                builder.AddMethod(method, async (request, context) =>
                {
                    ServiceBase<TService>.Current.Value = context;
                    return await Call(m, implementation, Arguments.Read(m, request, options), options);
                });
            }
            return builder.Build();
        }

        /// <summary>
        /// THub's "Connect" duplex method: each connection gets a hub from the factory; calls run one at
        /// a time in arrival order, each method found by its [MethodId].
        /// </summary>
        public static ServerServiceDefinition BindHub<THub, TReceiver>(Func<StreamingHubBase<THub, TReceiver>> factory, MessagePackSerializerOptions options = null)
        {
            options ??= MessagePackSerializer.DefaultOptions;
            var methods = typeof(THub).GetMethods().ToDictionary(Arguments.Id);
            var groups = new ConcurrentDictionary<string, Group<TReceiver>>();
            var method = new Method<byte[], byte[]>(MethodType.DuplexStreaming, typeof(THub).Name, "Connect", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            return ServerServiceDefinition.CreateBuilder().AddMethod(method, async (requests, responses, context) =>
            {
                var connection = new Connection();
                connection.Start(responses);
                var hub = factory();
                hub.Attach(connection, groups, options);
                try
                {
                    while (await requests.MoveNext())
                    {
                        var head = Frame.Unpack(requests.Current, out var body);
                        if (!methods.TryGetValue(head[1], out var m)) continue;
                        byte[] reply;
                        try { reply = Frame.Pack(await Call(m, hub, Arguments.Read(m, body, options), options), Frame.Reply, head[0], head[1]); }
                        catch (Exception ex)
                        {
                            var status = (ex as RpcException)?.Status ?? new Status(StatusCode.Internal, ex.Message);
                            reply = Frame.Pack(MessagePackSerializer.Serialize(status.Detail, options), Frame.Error, head[0], (int)status.StatusCode);
                        }
                        if (head[0] != 0) connection.Send(reply);
                    }
                }
                finally
                {
                    foreach (var g in groups.Values) g.Remove(connection.Id);
                    await hub.Disconnected();
                    connection.Complete();
                    await connection.Writing;
                }
            }).Build();
        }
    }
}
