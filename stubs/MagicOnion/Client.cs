// Stand-in for MagicOnion (not served here): a small replacement of the MagicOnion client that the
// game calls (unary service clients with filters, streaming hub clients). Own code, written from the
// game's generated clients and filters; MessagePack bytes over Grpc.Core's CallInvoker.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using MessagePack;

namespace MagicOnion.Client
{
    public interface IClientFilter
    {
        ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next);
    }

    public abstract class RequestContext
    {
        public string MethodPath { get; }
        public CallOptions CallOptions { get; }
        internal readonly CallInvoker Invoker;
        internal readonly string Host;
        internal readonly MessagePackSerializerOptions Options;

        internal RequestContext(string methodPath, CallOptions callOptions, CallInvoker invoker, string host, MessagePackSerializerOptions options)
        {
            MethodPath = methodPath; CallOptions = callOptions; Invoker = invoker; Host = host; Options = options;
        }

        internal abstract byte[] SerializeRequest();
    }

    internal sealed class RequestContext<T> : RequestContext
    {
        readonly T request;
        public RequestContext(T request, string methodPath, CallOptions callOptions, CallInvoker invoker, string host, MessagePackSerializerOptions options)
            : base(methodPath, callOptions, invoker, host, options) { this.request = request; }
        internal override byte[] SerializeRequest() => MessagePackSerializer.Serialize(request, Options);
    }

    public abstract class ResponseContext
    {
        public Task<T> GetResponseAs<T>() => ((ResponseContext<T>)this).ResponseAsync;
        internal abstract Task Completion { get; }
    }

    public sealed class ResponseContext<T> : ResponseContext
    {
        public Task<T> ResponseAsync { get; }
        internal override Task Completion => ResponseAsync;

        public ResponseContext(T value) { ResponseAsync = Task.FromResult(value); }

        internal ResponseContext(AsyncUnaryCall<byte[]> call, MessagePackSerializerOptions options) { ResponseAsync = Read(call, options); }

        static async Task<T> Read(AsyncUnaryCall<byte[]> call, MessagePackSerializerOptions options)
        {
            using (call) return MessagePackSerializer.Deserialize<T>(await call.ResponseAsync.ConfigureAwait(false), options);
        }
    }

    public abstract class MagicOnionClientBase<T>
    {
        protected string host;
        protected CallOptions option;
        protected CallInvoker callInvoker;
        protected MessagePackSerializerOptions serializerOptions;
        protected IClientFilter[] filters;

        protected MagicOnionClientBase() { }

        protected MagicOnionClientBase(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, IClientFilter[] filters)
        {
            this.callInvoker = callInvoker;
            this.serializerOptions = serializerOptions;
            this.filters = filters ?? Array.Empty<IClientFilter>();
        }

        protected abstract MagicOnionClientBase<T> Clone();

        T With(Action<MagicOnionClientBase<T>> change)
        {
            var clone = Clone();
            change(clone);
            return (T)(object)clone;
        }

        public T WithHeaders(Metadata headers) => With(c => c.option = c.option.WithHeaders(headers));
        public T WithCancellationToken(CancellationToken cancellationToken) => With(c => c.option = c.option.WithCancellationToken(cancellationToken));
        public T WithDeadline(DateTime deadline) => With(c => c.option = c.option.WithDeadline(deadline));
        public T WithHost(string host) => With(c => c.host = host);
        public T WithOptions(CallOptions option) => With(c => c.option = option);

        /// <summary>Runs the filters in order, the last one handing over to the call itself.</summary>
        protected UnaryResult<TResponse> InvokeAsync<TRequest, TResponse>(string path, TRequest request, Func<RequestContext, ResponseContext> requestMethod)
        {
            // Each call gets its own headers, so a filter adding one does not change the client's.
            var headers = new Metadata();
            if (option.Headers != null) foreach (var entry in option.Headers) headers.Add(entry);
            var context = new RequestContext<TRequest>(request, path, option.WithHeaders(headers), callInvoker, host, serializerOptions);
            Func<RequestContext, ValueTask<ResponseContext>> next = async c =>
            {
                var response = requestMethod(c);
                await response.Completion.ConfigureAwait(false);
                return response;
            };
            foreach (var filter in filters.Reverse())
            {
                var inner = next;
                next = c => filter.SendAsync(c, inner);
            }
            return new UnaryResult<TResponse>(Run<TResponse>(next, context));
        }

        static async Task<TResponse> Run<TResponse>(Func<RequestContext, ValueTask<ResponseContext>> next, RequestContext context)
        {
            var response = await next(context);
            return await response.GetResponseAs<TResponse>();
        }

        protected static ResponseContext CreateResponseContext<TResponse>(RequestContext context, Method<byte[], byte[]> method)
        {
            var call = context.Invoker.AsyncUnaryCall(method, context.Host, context.CallOptions, context.SerializeRequest());
            return new ResponseContext<TResponse>(call, context.Options);
        }

        protected static ResponseContext CreateResponseContext<TRequest, TResponse>(RequestContext context, Method<byte[], byte[]> method)
            => CreateResponseContext<TResponse>(context, method);
    }

    public static class MagicOnionClient
    {
        public static T Create<T>(ChannelBase channel, IClientFilter[] clientFilters = null)
        {
            // The client class is found by scanning T's assembly for the first concrete type that
            // implements T and derives from MagicOnionClientBase<T>, and First throws when no such
            // type exists. MagicOnion itself gets its client types by generating or registering
            // them, not by scanning the assembly.
            var type = typeof(T).Assembly.GetTypes().First(t => !t.IsAbstract && typeof(T).IsAssignableFrom(t) && typeof(MagicOnionClientBase<T>).IsAssignableFrom(t));
            return (T)Activator.CreateInstance(type, channel.CreateCallInvoker(), MessagePackSerializer.DefaultOptions, clientFilters);
        }
    }

    public static class StreamingHubClient
    {
        public static THub Connect<THub, TReceiver>(ChannelBase channel, TReceiver receiver) where THub : IStreamingHub<THub, TReceiver>
        {
            var type = typeof(THub).Assembly.GetTypes().First(t => !t.IsAbstract && typeof(StreamingHubClientBase<THub, TReceiver>).IsAssignableFrom(t));
            var client = (StreamingHubClientBase<THub, TReceiver>)Activator.CreateInstance(type,
                channel.CreateCallInvoker(), null, new CallOptions(), MessagePackSerializer.DefaultOptions, null);
            client.Connect(receiver);
            return (THub)(object)client;
        }
    }

    /// <summary>
    /// One duplex call carries every hub call. A call that wants its result gets a message id, and the
    /// reply with that id completes it; server pushes go to the receiver on the connecting thread's
    /// SynchronizationContext, if it had one.
    /// </summary>
    public abstract class StreamingHubClientBase<TStreamingHub, TReceiver> where TStreamingHub : IStreamingHub<TStreamingHub, TReceiver>
    {
        protected TReceiver receiver;
        protected readonly MessagePackSerializerOptions serializerOptions;
        readonly CallInvoker callInvoker;
        readonly string host;
        readonly CallOptions option;
        readonly ConcurrentDictionary<int, (int MethodId, object Source, Action<Exception> Fail)> pending = new ConcurrentDictionary<int, (int, object, Action<Exception>)>();
        readonly TaskCompletionSource<bool> disconnected = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        readonly SemaphoreSlim writeLock = new SemaphoreSlim(1, 1);
        AsyncDuplexStreamingCall<byte[], byte[]> call;
        SynchronizationContext context;
        Task reading;
        int lastMessageId;
        bool completed;

        /// <summary>
        /// The logger argument is dropped in this stub, so errors in the read loop are not logged
        /// anywhere. MagicOnion's own hub client keeps the logger and writes such errors to it.
        /// </summary>
        protected StreamingHubClientBase(CallInvoker callInvoker, string host, CallOptions option, MessagePackSerializerOptions serializerOptions, Grpc.Core.Logging.ILogger logger)
        {
            this.callInvoker = callInvoker; this.host = host; this.option = option; this.serializerOptions = serializerOptions;
        }

        protected abstract Method<byte[], byte[]> DuplexStreamingAsyncMethod { get; }
        protected abstract void OnBroadcastEvent(int methodId, ArraySegment<byte> data);
        protected abstract void OnResponseEvent(int methodId, object taskCompletionSource, ArraySegment<byte> data);

        internal void Connect(TReceiver receiver)
        {
            this.receiver = receiver;
            context = SynchronizationContext.Current;
            call = callInvoker.AsyncDuplexStreamingCall(DuplexStreamingAsyncMethod, host, option);
            reading = Task.Run(ReadAsync);
        }

        async Task ReadAsync()
        {
            Exception error = null;
            try
            {
                while (await call.ResponseStream.MoveNext(CancellationToken.None).ConfigureAwait(false))
                {
                    var head = Frame.Unpack(call.ResponseStream.Current, out var body);
                    if (head[0] == Frame.Push)
                    {
                        if (context == null) OnBroadcastEvent(head[2], body);
                        else context.Post(_ => OnBroadcastEvent(head[2], body), null);
                    }
                    else if (pending.TryRemove(head[1], out var waiting))
                    {
                        if (head[0] == Frame.Reply) OnResponseEvent(waiting.MethodId, waiting.Source, body);
                        else waiting.Fail(new RpcException(new Status((StatusCode)head[2], MessagePackSerializer.Deserialize<string>(body, serializerOptions))));
                    }
                }
            }
            catch (Exception ex) { error = ex; }
            foreach (var id in pending.Keys)
                if (pending.TryRemove(id, out var waiting)) waiting.Fail(error ?? new RpcException(new Status(StatusCode.Unavailable, "Disconnected")));
            disconnected.TrySetResult(true);
        }

        async Task WriteAsync(int messageId, int methodId, byte[] body)
        {
            await writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (completed) throw new ObjectDisposedException(GetType().Name);
                await call.RequestStream.WriteAsync(Frame.Pack(body, messageId, methodId)).ConfigureAwait(false);
            }
            finally { writeLock.Release(); }
        }

        protected async Task<TResponse> WriteMessageWithResponseAsync<TRequest, TResponse>(int methodId, TRequest message)
        {
            var messageId = Interlocked.Increment(ref lastMessageId);
            var source = new TaskCompletionSource<TResponse>(TaskCreationOptions.RunContinuationsAsynchronously);
            pending[messageId] = (methodId, source, ex => source.TrySetException(ex));
            try { await WriteAsync(messageId, methodId, MessagePackSerializer.Serialize(message, serializerOptions)); }
            catch { pending.TryRemove(messageId, out _); throw; }
            return await source.Task;
        }

        protected Task WriteMessageAsync<T>(int methodId, T message)
            => WriteAsync(0, methodId, MessagePackSerializer.Serialize(message, serializerOptions));

        protected async Task<TResponse> WriteMessageAsyncFireAndForget<TRequest, TResponse>(int methodId, TRequest message)
        {
            await WriteMessageAsync(methodId, message);
            return default;
        }

        public async Task DisposeAsync()
        {
            await writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (completed) return;
                completed = true;
                await call.RequestStream.CompleteAsync().ConfigureAwait(false);
            }
            catch (Exception) { } // the call may already have ended
            finally { writeLock.Release(); }
            await reading.ConfigureAwait(false);
            call.Dispose();
        }

        public Task WaitForDisconnect() => disconnected.Task;
    }
}
