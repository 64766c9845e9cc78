/*
 * Implements the unary-call client for IGatewayService. Each public method packs its arguments as
 * Nil.Default when there are none, or as a DynamicArgumentTuple otherwise, and calls InvokeAsync
 * with a path string and a static delegate. That delegate builds the ResponseContext over the
 * matching gRPC Method and decodes the reply as the declared result type. Method descriptors and
 * delegates are static and shared by all instances. Host, options, invoker, serializer options and
 * filters live on each instance, and Clone copies them so the With helpers can return adjusted
 * clients. In each pair of methods, the request and response types passed to InvokeAsync must
 * match the types in the delegate.
 */
#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 168

namespace DefendStar.Shared
{
    using global::MagicOnion;
    using global::MagicOnion.Client;
    using global::Grpc.Core;
    using global::MessagePack;

    /// <summary>
    /// MagicOnion's Ignore attribute makes MagicOnion skip this client type when it scans for
    /// service definitions.
    /// </summary>
    [Ignore]
    public class GatewayServiceClient : MagicOnionClientBase<global::DefendStar.Shared.IGatewayService>, global::DefendStar.Shared.IGatewayService
    {
        /// <summary>
        /// A unary gRPC descriptor whose service and method names must match the server's
        /// IGatewayService/TalleTiaVerify. Payloads pass through as byte arrays, with MessagePack
        /// applied by the base class.
        /// </summary>
        static readonly Method<byte[], byte[]> TalleTiaVerifyMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGatewayService",
            name: "TalleTiaVerify",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        /// <summary>
        /// Stored once in a static field, so every call passes the same delegate object instead of
        /// converting the method group again.
        /// </summary>
        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> TalleTiaVerifyDelegate = _TalleTiaVerify;

        static readonly Method<byte[], byte[]> LeChenVerifyMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGatewayService",
            name: "LeChenVerify",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> LeChenVerifyDelegate = _LeChenVerify;

        /// <summary>
        /// No-argument methods such as HeartBeat, GetVersion and GetNotice still need their own
        /// descriptors; they differ only by name.
        /// </summary>
        static readonly Method<byte[], byte[]> HeartBeatMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGatewayService",
            name: "HeartBeat",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> HeartBeatDelegate = _HeartBeat;

        static readonly Method<byte[], byte[]> GetVersionMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGatewayService",
            name: "GetVersion",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> GetVersionDelegate = _GetVersion;

        static readonly Method<byte[], byte[]> GetNoticeMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGatewayService",
            name: "GetNotice",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> GetNoticeDelegate = _GetNotice;

        static readonly Method<byte[], byte[]> RegisterAsyncMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGatewayService",
            name: "RegisterAsync",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> RegisterAsyncDelegate = _RegisterAsync;

        static readonly Method<byte[], byte[]> LoginAsync_OLDMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGatewayService",
            name: "LoginAsync_OLD",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> LoginAsync_OLDDelegate = _LoginAsync_OLD;

        /// <summary>
        /// Parameterless constructor reserved for Clone, which fills the fields directly instead of
        /// passing them through the base constructor.
        /// </summary>
        GatewayServiceClient()
        {
        }

        public GatewayServiceClient(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, IClientFilter[] filters)
            : base(callInvoker, serializerOptions, filters)
        {
        }

        /// <summary>
        /// Copies all five per-client settings by reference onto a fresh instance. The filters
        /// array is therefore shared between the original and the clone, not duplicated.
        /// </summary>
        protected override MagicOnionClientBase<global::DefendStar.Shared.IGatewayService> Clone()
        {
            var __clone = new GatewayServiceClient();
            __clone.host = this.host;
            __clone.option = this.option;
            __clone.callInvoker = this.callInvoker;
            __clone.serializerOptions = this.serializerOptions;
            __clone.filters = this.filters;
            return __clone;
        }

        /// <summary>
        /// Forwards to the base implementation and returns the interface type, so calls can be
        /// chained, as in client.WithDeadline(d).HeartBeat().
        /// </summary>
        public global::DefendStar.Shared.IGatewayService WithHeaders(Metadata headers)
        {
            return base.WithHeaders(headers);
        }

        public global::DefendStar.Shared.IGatewayService WithCancellationToken(System.Threading.CancellationToken cancellationToken)
        {
            return base.WithCancellationToken(cancellationToken);
        }

        public global::DefendStar.Shared.IGatewayService WithDeadline(System.DateTime deadline)
        {
            return base.WithDeadline(deadline);
        }

        public global::DefendStar.Shared.IGatewayService WithHost(string host)
        {
            return base.WithHost(host);
        }

        public global::DefendStar.Shared.IGatewayService WithOptions(CallOptions option)
        {
            return base.WithOptions(option);
        }

        static global::MagicOnion.Client.ResponseContext _TalleTiaVerify(global::MagicOnion.Client.RequestContext __context)
        {
            // The argument tuple type here must match the one in TalleTiaVerify, or the request
            // bytes will not match what the server expects.
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<string, string, string>, bool>(__context, TalleTiaVerifyMethod);
        }

        /// <summary>
        /// The three strings are packed in the order userId, timestamp, sign, and the tuple's
        /// positions are what the server reads them by. The path string must name the same service
        /// and method as TalleTiaVerifyMethod.
        /// </summary>
        public global::MagicOnion.UnaryResult<bool> TalleTiaVerify(string userId, string timestamp, string sign)
        {
            return base.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<string, string, string>, bool>("IGatewayService/TalleTiaVerify", new DynamicArgumentTuple<string, string, string>(userId, timestamp, sign), TalleTiaVerifyDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _LeChenVerify(global::MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<string, string, string>, bool>(__context, LeChenVerifyMethod);
        }

        /// <summary>
        /// LeChenVerify sends the same three-string tuple and expects a bool like TalleTiaVerify;
        /// only the descriptor, delegate and path differ.
        /// </summary>
        public global::MagicOnion.UnaryResult<bool> LeChenVerify(string userId, string timestamp, string sign)
        {
            return base.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<string, string, string>, bool>("IGatewayService/LeChenVerify", new DynamicArgumentTuple<string, string, string>(userId, timestamp, sign), LeChenVerifyDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _HeartBeat(global::MagicOnion.Client.RequestContext __context)
        {
            // The overload that takes only a response type serves methods without arguments,
            // matching the Nil.Default request that HeartBeat sends.
            return CreateResponseContext<bool>(__context, HeartBeatMethod);
        }

        public global::MagicOnion.UnaryResult<bool> HeartBeat()
        {
            // Nil.Default stands in for the missing argument, so InvokeAsync still has a request
            // value to serialize.
            return base.InvokeAsync<MessagePack.Nil, bool>("IGatewayService/HeartBeat", MessagePack.Nil.Default, HeartBeatDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _GetVersion(global::MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<int>(__context, GetVersionMethod);
        }

        public global::MagicOnion.UnaryResult<int> GetVersion()
        {
            return base.InvokeAsync<MessagePack.Nil, int>("IGatewayService/GetVersion", MessagePack.Nil.Default, GetVersionDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _GetNotice(global::MagicOnion.Client.RequestContext __context)
        {
            // GetNotice decodes its reply as a string; GetVersion decodes an int in the same way.
            return CreateResponseContext<string>(__context, GetNoticeMethod);
        }

        public global::MagicOnion.UnaryResult<string> GetNotice()
        {
            return base.InvokeAsync<MessagePack.Nil, string>("IGatewayService/GetNotice", MessagePack.Nil.Default, GetNoticeDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _RegisterAsync(global::MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<string, string, string, string>, int>(__context, RegisterAsyncMethod);
        }

        public global::MagicOnion.UnaryResult<int> RegisterAsync(string username, string password, string nickname, string platform)
        {
            // Four strings are packed in the order username, password, nickname, platform, and the
            // reply is decoded as an int.
            return base.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<string, string, string, string>, int>("IGatewayService/RegisterAsync", new DynamicArgumentTuple<string, string, string, string>(username, password, nickname, platform), RegisterAsyncDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _LoginAsync_OLD(global::MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<string, string, string>, global::DefendStar.Shared.LoginResponse>(__context, LoginAsync_OLDMethod);
        }

        public global::MagicOnion.UnaryResult<global::DefendStar.Shared.LoginResponse> LoginAsync_OLD(string username, string password, string contextId)
        {
            // Returns the same LoginResponse type that the streaming hub's LoginAsync produces,
            // with (username, password, contextId) as the request tuple.
            return base.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<string, string, string>, global::DefendStar.Shared.LoginResponse>("IGatewayService/LoginAsync_OLD", new DynamicArgumentTuple<string, string, string>(username, password, contextId), LoginAsync_OLDDelegate);
        }
    }
}
