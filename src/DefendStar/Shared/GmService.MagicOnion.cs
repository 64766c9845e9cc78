/*
 * Implements the unary-call client for IGmService, with the same pattern as the gateway client.
 * Each method sends Nil.Default or a DynamicArgumentTuple through InvokeAsync, keyed by a path
 * string and a static delegate whose ResponseContext uses the matching gRPC Method and result
 * type. SaveAllPlayers, SaveAllTrades, SaveServerData and GetNationalConsumptionValue take no
 * arguments and return an int. AddProductAsync and SetRedemptionCode pack their arguments into
 * tuples. Per-client settings are copied by Clone so the With helpers can return adjusted clients,
 * while descriptors and delegates are static and shared.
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
    public class GmServiceClient : MagicOnionClientBase<global::DefendStar.Shared.IGmService>, global::DefendStar.Shared.IGmService
    {
        /// <summary>
        /// A unary descriptor for IGmService/SaveAllPlayers, with byte arrays passed through
        /// unchanged. Its names must match both the server's method and the path string used in
        /// SaveAllPlayers.
        /// </summary>
        static readonly Method<byte[], byte[]> SaveAllPlayersMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGmService",
            name: "SaveAllPlayers",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        /// <summary>
        /// Stored once in a static field, so every call passes the same delegate object instead of
        /// converting the method group again.
        /// </summary>
        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> SaveAllPlayersDelegate = _SaveAllPlayers;

        static readonly Method<byte[], byte[]> SaveAllTradesMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGmService",
            name: "SaveAllTrades",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> SaveAllTradesDelegate = _SaveAllTrades;

        static readonly Method<byte[], byte[]> SaveServerDataMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGmService",
            name: "SaveServerData",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> SaveServerDataDelegate = _SaveServerData;

        /// <summary>
        /// AddProductAsync has its own descriptor because its request is a six-value tuple, unlike
        /// the no-argument save methods.
        /// </summary>
        static readonly Method<byte[], byte[]> AddProductAsyncMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGmService",
            name: "AddProductAsync",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> AddProductAsyncDelegate = _AddProductAsync;

        static readonly Method<byte[], byte[]> GetNationalConsumptionValueMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGmService",
            name: "GetNationalConsumptionValue",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> GetNationalConsumptionValueDelegate = _GetNationalConsumptionValue;

        static readonly Method<byte[], byte[]> SetRedemptionCodeMethod = new Method<byte[], byte[]>(
            type: MethodType.Unary,
            serviceName: "IGmService",
            name: "SetRedemptionCode",
            requestMarshaller: MagicOnionMarshallers.ThroughMarshaller,
            responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        static readonly System.Func<global::MagicOnion.Client.RequestContext, global::MagicOnion.Client.ResponseContext> SetRedemptionCodeDelegate = _SetRedemptionCode;

        /// <summary>
        /// Parameterless constructor reserved for Clone, which sets the fields directly.
        /// </summary>
        GmServiceClient()
        {
        }

        public GmServiceClient(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, IClientFilter[] filters)
            : base(callInvoker, serializerOptions, filters)
        {
        }

        /// <summary>
        /// Copies host, option, callInvoker, serializerOptions and filters by reference onto a
        /// fresh instance, so the clone shares the filters array with its source.
        /// </summary>
        protected override MagicOnionClientBase<global::DefendStar.Shared.IGmService> Clone()
        {
            var __clone = new GmServiceClient();
            __clone.host = this.host;
            __clone.option = this.option;
            __clone.callInvoker = this.callInvoker;
            __clone.serializerOptions = this.serializerOptions;
            __clone.filters = this.filters;
            return __clone;
        }

        /// <summary>
        /// Forwards to the base implementation and returns IGmService, so settings can be chained
        /// before a call.
        /// </summary>
        public global::DefendStar.Shared.IGmService WithHeaders(Metadata headers)
        {
            return base.WithHeaders(headers);
        }

        public global::DefendStar.Shared.IGmService WithCancellationToken(System.Threading.CancellationToken cancellationToken)
        {
            return base.WithCancellationToken(cancellationToken);
        }

        public global::DefendStar.Shared.IGmService WithDeadline(System.DateTime deadline)
        {
            return base.WithDeadline(deadline);
        }

        public global::DefendStar.Shared.IGmService WithHost(string host)
        {
            return base.WithHost(host);
        }

        public global::DefendStar.Shared.IGmService WithOptions(CallOptions option)
        {
            return base.WithOptions(option);
        }

        static global::MagicOnion.Client.ResponseContext _SaveAllPlayers(global::MagicOnion.Client.RequestContext __context)
        {
            // The response-only overload fits methods without arguments. The request side is the
            // Nil.Default that SaveAllPlayers sends.
            return CreateResponseContext<int>(__context, SaveAllPlayersMethod);
        }

        public global::MagicOnion.UnaryResult<int> SaveAllPlayers()
        {
            // Nil.Default serves as the request because SaveAllPlayers takes no arguments; the int
            // reply is returned as the UnaryResult.
            return base.InvokeAsync<MessagePack.Nil, int>("IGmService/SaveAllPlayers", MessagePack.Nil.Default, SaveAllPlayersDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _SaveAllTrades(global::MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<int>(__context, SaveAllTradesMethod);
        }

        public global::MagicOnion.UnaryResult<int> SaveAllTrades()
        {
            return base.InvokeAsync<MessagePack.Nil, int>("IGmService/SaveAllTrades", MessagePack.Nil.Default, SaveAllTradesDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _SaveServerData(global::MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<int>(__context, SaveServerDataMethod);
        }

        public global::MagicOnion.UnaryResult<int> SaveServerData()
        {
            return base.InvokeAsync<MessagePack.Nil, int>("IGmService/SaveServerData", MessagePack.Nil.Default, SaveServerDataDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _AddProductAsync(global::MagicOnion.Client.RequestContext __context)
        {
            // The request type lists five ints followed by a DateTime. It must match the tuple
            // built in AddProductAsync exactly, or the payload will not decode as the server
            // expects.
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<int, int, int, int, int, System.DateTime>, int>(__context, AddProductAsyncMethod);
        }

        public global::MagicOnion.UnaryResult<int> AddProductAsync(int itemId, int saleNum, int oriPrice, int curPrice, int limitTimes, System.DateTime dateTime)
        {
            // Arguments are packed in the order itemId, saleNum, oriPrice, curPrice, limitTimes,
            // dateTime. The server reads them by position, so swapping two int parameters would
            // still compile but send the values in the wrong slots.
            return base.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<int, int, int, int, int, System.DateTime>, int>("IGmService/AddProductAsync", new DynamicArgumentTuple<int, int, int, int, int, System.DateTime>(itemId, saleNum, oriPrice, curPrice, limitTimes, dateTime), AddProductAsyncDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _GetNationalConsumptionValue(global::MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<int>(__context, GetNationalConsumptionValueMethod);
        }

        public global::MagicOnion.UnaryResult<int> GetNationalConsumptionValue()
        {
            // A no-argument call that sends Nil.Default and decodes an int reply, with the same
            // shape as the three save methods.
            return base.InvokeAsync<MessagePack.Nil, int>("IGmService/GetNationalConsumptionValue", MessagePack.Nil.Default, GetNationalConsumptionValueDelegate);
        }

        static global::MagicOnion.Client.ResponseContext _SetRedemptionCode(global::MagicOnion.Client.RequestContext __context)
        {
            // The request is a (string, bool) tuple and the reply is decoded as a bool. Both types
            // must match the InvokeAsync call in SetRedemptionCode.
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<string, bool>, bool>(__context, SetRedemptionCodeMethod);
        }

        public global::MagicOnion.UnaryResult<bool> SetRedemptionCode(string platform, bool isActive)
        {
            // platform and isActive are packed in that order into one tuple, and the bool reply
            // becomes the UnaryResult.
            return base.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<string, bool>, bool>("IGmService/SetRedemptionCode", new DynamicArgumentTuple<string, bool>(platform, isActive), SetRedemptionCodeDelegate);
        }
    }
}
