/*
 * Implements the client side of the IGameHub streaming hub. Each hub method serializes its
 * arguments with MessagePack and sends them over one shared duplex stream, tagged with an integer
 * method id. The returned task completes when OnResponseEvent sees a reply with the same id and
 * deserializes it into the matching TaskCompletionSource. Server-pushed messages arrive through
 * OnBroadcastEvent, which picks a receiver callback by id and unpacks its arguments. FireAndForget
 * returns a companion object that writes the same messages through the parent's fire-and-forget
 * path. For each id, the sending method, its payload type and the case that decodes it must agree;
 * a reply whose id has no case is dropped and its task never completes.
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
    using global::Grpc.Core.Logging;
    using global::MessagePack;

    /// <summary>
    /// MagicOnion's Ignore attribute makes MagicOnion skip this client type when it scans for hub
    /// and service definitions.
    /// </summary>
    [global::MagicOnion.IgnoreAttribute]
    public class GameHubClient : global::MagicOnion.Client.StreamingHubClientBase<global::DefendStar.Shared.IGameHub, global::DefendStar.Shared.IGameHubReceiver>, global::DefendStar.Shared.IGameHub
    {
        /// <summary>
        /// One gRPC duplex-streaming method, IGameHub/Connect, carries every hub call. The through
        /// marshallers pass byte arrays unchanged, so MessagePack encoding and decoding happen in
        /// the base class and in the id switches below, not in gRPC.
        /// </summary>
        private static readonly Method<byte[], byte[]> method = new Method<byte[], byte[]>(type: MethodType.DuplexStreaming, serviceName: "IGameHub", name: "Connect", requestMarshaller: MagicOnionMarshallers.ThroughMarshaller, responseMarshaller: MagicOnionMarshallers.ThroughMarshaller);

        /// <summary>
        /// The base class opens the hub's stream with this descriptor, so every instance shares the
        /// same static Connect method.
        /// </summary>
        protected override Method<byte[], byte[]> DuplexStreamingAsyncMethod { get { return method; } }

        /// <summary>
        /// Created once in the constructor, so repeated FireAndForget calls return the same wrapper
        /// object bound to this client.
        /// </summary>
        readonly global::DefendStar.Shared.IGameHub __fireAndForgetClient;

        /// <summary>
        /// serializerOptions is handed to the base class and later read back in OnBroadcastEvent
        /// and OnResponseEvent, so the same options encode requests and decode replies.
        /// </summary>
        public GameHubClient(CallInvoker callInvoker, string host, CallOptions option, MessagePackSerializerOptions serializerOptions, global::Grpc.Core.Logging.ILogger logger) : base(callInvoker, host, option, serializerOptions, logger)
        {
            __fireAndForgetClient = new FireAndForgetClient(this);
        }
        
        public global::DefendStar.Shared.IGameHub FireAndForget()
        {
            return __fireAndForgetClient;
        }
        
        /// <summary>
        /// Implements IGameHub by forwarding every call to the parent's stream. It holds no
        /// connection of its own, which is why its lifecycle and nesting members throw instead of
        /// acting.
        /// </summary>
        private class FireAndForgetClient : global::DefendStar.Shared.IGameHub
        {
            readonly GameHubClient __parent;
            
            public FireAndForgetClient(GameHubClient parentClient)
            {
                this.__parent = parentClient;
            }

            /// <summary>
            /// Throws NotSupportedException, so a fire-and-forget view cannot be nested;
            /// FireAndForget must be called on the parent client.
            /// </summary>
            public global::DefendStar.Shared.IGameHub FireAndForget()
            {
                throw new System.NotSupportedException();
            }

            /// <summary>
            /// Disposing or awaiting disconnection must go through the parent client, which owns
            /// the stream; both calls here throw NotSupportedException.
            /// </summary>
            public System.Threading.Tasks.Task DisposeAsync()
            {
                throw new System.NotSupportedException();
            }

            public System.Threading.Tasks.Task WaitForDisconnect()
            {
                throw new System.NotSupportedException();
            }

            /// <summary>
            /// Uses the same id and two-string tuple as the parent's LoginAsync, so the server
            /// receives an identical message; only the parent's write method differs.
            /// </summary>
            public System.Threading.Tasks.Task<global::DefendStar.Shared.LoginResponse> LoginAsync(string username, string sdkFlag)
            {
                return __parent.WriteMessageAsyncFireAndForget<global::MagicOnion.DynamicArgumentTuple<string, string>, global::DefendStar.Shared.LoginResponse>(-1228616698, new global::MagicOnion.DynamicArgumentTuple<string, string>(username, sdkFlag));
            }

            public System.Threading.Tasks.Task LeaveAsync()
            {
                return __parent.WriteMessageAsync<global::MessagePack.Nil>(1368362116, global::MessagePack.Nil.Default);
            }

            public System.Threading.Tasks.Task<int> SendMessageAsync(string message, int type)
            {
                return __parent.WriteMessageAsyncFireAndForget<global::MagicOnion.DynamicArgumentTuple<string, int>, int>(-601690414, new global::MagicOnion.DynamicArgumentTuple<string, int>(message, type));
            }

            public System.Threading.Tasks.Task<int> SendMessageShowTr(int type, long TrId)
            {
                return __parent.WriteMessageAsyncFireAndForget<global::MagicOnion.DynamicArgumentTuple<int, long>, int>(-1563151147, new global::MagicOnion.DynamicArgumentTuple<int, long>(type, TrId));
            }

            public System.Threading.Tasks.Task SendBroadcast(int type, int sub)
            {
                // The pair (type, sub) is packed into one two-int tuple under the same id that the
                // parent's SendBroadcast uses.
                return __parent.WriteMessageAsync<global::MagicOnion.DynamicArgumentTuple<int, int>>(832734606, new global::MagicOnion.DynamicArgumentTuple<int, int>(type, sub));
            }

            public System.Threading.Tasks.Task SendMessageExceptSelfAsync(string message)
            {
                return __parent.WriteMessageAsync<string>(1298707479, message);
            }

            public System.Threading.Tasks.Task<global::DefendStar.Shared.TradeData[]> TradingBank(int page)
            {
                // A single argument is written as the bare int, without a tuple wrapper, matching
                // the parent's TradingBank payload.
                return __parent.WriteMessageAsyncFireAndForget<int, global::DefendStar.Shared.TradeData[]>(-1847159732, page);
            }

            public System.Threading.Tasks.Task<global::DefendStar.Shared.PriceModel> TradingBankBuy(int itemId, int itemNum)
            {
                return __parent.WriteMessageAsyncFireAndForget<global::MagicOnion.DynamicArgumentTuple<int, int>, global::DefendStar.Shared.PriceModel>(1724420092, new global::MagicOnion.DynamicArgumentTuple<int, int>(itemId, itemNum));
            }

            public System.Threading.Tasks.Task<global::DefendStar.Shared.PriceModel> TradingBankSell(int itemId, int itemNum)
            {
                return __parent.WriteMessageAsyncFireAndForget<global::MagicOnion.DynamicArgumentTuple<int, int>, global::DefendStar.Shared.PriceModel>(935793200, new global::MagicOnion.DynamicArgumentTuple<int, int>(itemId, itemNum));
            }

            public System.Threading.Tasks.Task<global::DefendStar.Shared.TradeData> SinglePrice(int itemId)
            {
                return __parent.WriteMessageAsyncFireAndForget<int, global::DefendStar.Shared.TradeData>(-1903153170, itemId);
            }
        }

        /// <summary>
        /// Called by the base class for messages the server pushes. methodId selects the receiver
        /// callback, and each case deserializes the payload as the type that callback takes.
        /// Callbacks with several parameters arrive as one DynamicArgumentTuple whose items are
        /// spread into the call in order.
        /// </summary>
        protected override void OnBroadcastEvent(int methodId, System.ArraySegment<byte> data)
        {
            switch (methodId)
            {
                case -926003973:
                {
                    var result = MessagePackSerializer.Deserialize<global::DefendStar.Shared.BroadcastResponse>(data, serializerOptions);
                    receiver.OnBroadcast(result);
                    break;
                }
                case 499690532:
                {
                    // For example, a three-item tuple (int, int, string) is passed to
                    // OnBroadcastPrice as Item1, Item2 and Item3 for its first, second and third
                    // parameters.
                    var result = MessagePackSerializer.Deserialize<global::MagicOnion.DynamicArgumentTuple<int, int, string>>(data, serializerOptions);
                    receiver.OnBroadcastPrice(result.Item1, result.Item2, result.Item3);
                    break;
                }
                case -552695459:
                {
                    var result = MessagePackSerializer.Deserialize<global::DefendStar.Shared.MessageResponse>(data, serializerOptions);
                    receiver.OnSendMessage(result);
                    break;
                }
                case 532410095:
                {
                    // OnLeave and OnLogin both carry a single string, so only the id tells them
                    // apart.
                    var result = MessagePackSerializer.Deserialize<string>(data, serializerOptions);
                    receiver.OnLeave(result);
                    break;
                }
                case 1362507613:
                {
                    var result = MessagePackSerializer.Deserialize<string>(data, serializerOptions);
                    receiver.OnLogin(result);
                    break;
                }
                // An id with no case is ignored without an error, so a new server broadcast has no
                // effect until a case is added here.
                default: break;
            }
        }

        /// <summary>
        /// The base class passes back, as object, the TaskCompletionSource it holds for the pending
        /// request. Each case casts it to TaskCompletionSource&lt;T&gt;, where T must equal the
        /// response type used when the request was written; a different T makes the cast throw
        /// InvalidCastException. For example, LoginAsync writes id -1228616698 with response type
        /// LoginResponse, and the reply with that id is decoded as LoginResponse and completes the
        /// caller's task through TrySetResult.
        /// </summary>
        protected override void OnResponseEvent(int methodId, object taskCompletionSource, System.ArraySegment<byte> data)
        {
            switch (methodId)
            {
                case -1228616698:
                {
                    var result = MessagePackSerializer.Deserialize<global::DefendStar.Shared.LoginResponse>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<global::DefendStar.Shared.LoginResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                // LeaveAsync, SendBroadcast and SendMessageExceptSelfAsync expose a plain Task,
                // but their requests use Nil as the response type. Their replies are therefore
                // decoded as Nil, and completing them resolves the caller's Task.
                case 1368362116:
                {
                    var result = MessagePackSerializer.Deserialize<global::MessagePack.Nil>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<global::MessagePack.Nil>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -601690414:
                {
                    var result = MessagePackSerializer.Deserialize<int>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<int>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -1563151147:
                {
                    var result = MessagePackSerializer.Deserialize<int>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<int>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 832734606:
                {
                    var result = MessagePackSerializer.Deserialize<global::MessagePack.Nil>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<global::MessagePack.Nil>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 1298707479:
                {
                    var result = MessagePackSerializer.Deserialize<global::MessagePack.Nil>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<global::MessagePack.Nil>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -1847159732:
                {
                    var result = MessagePackSerializer.Deserialize<global::DefendStar.Shared.TradeData[]>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<global::DefendStar.Shared.TradeData[]>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 1724420092:
                {
                    var result = MessagePackSerializer.Deserialize<global::DefendStar.Shared.PriceModel>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<global::DefendStar.Shared.PriceModel>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 935793200:
                {
                    var result = MessagePackSerializer.Deserialize<global::DefendStar.Shared.PriceModel>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<global::DefendStar.Shared.PriceModel>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -1903153170:
                {
                    var result = MessagePackSerializer.Deserialize<global::DefendStar.Shared.TradeData>(data, serializerOptions);
                    ((System.Threading.Tasks.TaskCompletionSource<global::DefendStar.Shared.TradeData>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                // An unmatched id leaves its TaskCompletionSource unset, so the awaiting caller is
                // never resumed from this method.
                default: break;
            }
        }

        /// <summary>
        /// Packs username and sdkFlag, in that order, into a two-string tuple.
        /// WriteMessageWithResponseAsync sends it under this id and returns the task that
        /// OnResponseEvent completes.
        /// </summary>
        public System.Threading.Tasks.Task<global::DefendStar.Shared.LoginResponse> LoginAsync(string username, string sdkFlag)
        {
            return WriteMessageWithResponseAsync<global::MagicOnion.DynamicArgumentTuple<string, string>, global::DefendStar.Shared.LoginResponse>(-1228616698, new global::MagicOnion.DynamicArgumentTuple<string, string>(username, sdkFlag));
        }

        public System.Threading.Tasks.Task LeaveAsync()
        {
            // A method with no arguments sends Nil.Default as its payload. The Task<Nil> result is
            // returned as a plain Task.
            return WriteMessageWithResponseAsync<global::MessagePack.Nil, global::MessagePack.Nil>(1368362116, global::MessagePack.Nil.Default);
        }

        public System.Threading.Tasks.Task<int> SendMessageAsync(string message, int type)
        {
            return WriteMessageWithResponseAsync<global::MagicOnion.DynamicArgumentTuple<string, int>, int>(-601690414, new global::MagicOnion.DynamicArgumentTuple<string, int>(message, type));
        }

        public System.Threading.Tasks.Task<int> SendMessageShowTr(int type, long TrId)
        {
            return WriteMessageWithResponseAsync<global::MagicOnion.DynamicArgumentTuple<int, long>, int>(-1563151147, new global::MagicOnion.DynamicArgumentTuple<int, long>(type, TrId));
        }

        public System.Threading.Tasks.Task SendBroadcast(int type, int sub)
        {
            return WriteMessageWithResponseAsync<global::MagicOnion.DynamicArgumentTuple<int, int>, global::MessagePack.Nil>(832734606, new global::MagicOnion.DynamicArgumentTuple<int, int>(type, sub));
        }

        public System.Threading.Tasks.Task SendMessageExceptSelfAsync(string message)
        {
            return WriteMessageWithResponseAsync<string, global::MessagePack.Nil>(1298707479, message);
        }

        public System.Threading.Tasks.Task<global::DefendStar.Shared.TradeData[]> TradingBank(int page)
        {
            // One argument is sent as the raw int, the same shape as the fire-and-forget
            // TradingBank, so both paths produce identical payloads.
            return WriteMessageWithResponseAsync<int, global::DefendStar.Shared.TradeData[]>(-1847159732, page);
        }

        public System.Threading.Tasks.Task<global::DefendStar.Shared.PriceModel> TradingBankBuy(int itemId, int itemNum)
        {
            // TradingBankBuy and TradingBankSell send the same (itemId, itemNum) tuple and expect
            // a PriceModel; they differ only in their ids.
            return WriteMessageWithResponseAsync<global::MagicOnion.DynamicArgumentTuple<int, int>, global::DefendStar.Shared.PriceModel>(1724420092, new global::MagicOnion.DynamicArgumentTuple<int, int>(itemId, itemNum));
        }

        public System.Threading.Tasks.Task<global::DefendStar.Shared.PriceModel> TradingBankSell(int itemId, int itemNum)
        {
            return WriteMessageWithResponseAsync<global::MagicOnion.DynamicArgumentTuple<int, int>, global::DefendStar.Shared.PriceModel>(935793200, new global::MagicOnion.DynamicArgumentTuple<int, int>(itemId, itemNum));
        }

        public System.Threading.Tasks.Task<global::DefendStar.Shared.TradeData> SinglePrice(int itemId)
        {
            return WriteMessageWithResponseAsync<int, global::DefendStar.Shared.TradeData>(-1903153170, itemId);
        }
        
        /// <summary>
        /// Explicit interface implementations that route IStreamingHub's lifecycle calls to the
        /// base class's stream handling, which is shared by every hub method above.
        /// </summary>
        System.Threading.Tasks.Task global::MagicOnion.IStreamingHub<IGameHub,IGameHubReceiver>.DisposeAsync() => base.DisposeAsync();
        System.Threading.Tasks.Task global::MagicOnion.IStreamingHub<IGameHub,IGameHubReceiver>.WaitForDisconnect() => base.WaitForDisconnect();
    }
}
