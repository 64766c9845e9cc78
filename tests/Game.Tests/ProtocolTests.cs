using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DefendStar.Shared;
using Grpc.Core;
using MagicOnion;
using MagicOnion.Client;
using MagicOnion.Server;
using MessagePack;
using MessagePack.Formatters;
using MessagePack.Resolvers;
using Xunit;

// The protocol layer: the game's generated clients and formatters against services hosted on 127.0.0.1.
public class ProtocolTests
{
    static async Task Hosted(ServerServiceDefinition service, Func<Channel, Task> body)
    {
        var server = new Server { Services = { service }, Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) } };
        server.Start();
        var channel = new Channel("127.0.0.1", server.Ports.Single().BoundPort, ChannelCredentials.Insecure);
        try { await body(channel).WaitAsync(TimeSpan.FromSeconds(20)); }
        finally { await channel.ShutdownAsync(); await server.KillAsync(); }
    }

    class Gateway : ServiceBase<IGatewayService>, IGatewayService
    {
        public UnaryResult<bool> HeartBeat() => new UnaryResult<bool>(true);
        public UnaryResult<LoginResponse> LoginAsync_OLD(string username, string password, string contextId)
        {
            var header = Context.RequestHeaders.FirstOrDefault(e => e.Key == "username")?.Value;
            var ok = header == username && password == "pw" && contextId == "ctx";
            var response = new LoginResponse { Result = (int)(ok ? LoginResult.Succeed : LoginResult.PlayerNotExist) };
            response.Towers.Add(new TowerEntity(7, username, TowerType.魔法塔, true));
            return new UnaryResult<LoginResponse>(response);
        }
        public UnaryResult<bool> TalleTiaVerify(string userId, string timestamp, string sign) => throw new NotImplementedException();
        public UnaryResult<bool> LeChenVerify(string userId, string timestamp, string sign) => throw new NotImplementedException();
        public UnaryResult<int> GetVersion() => throw new NotImplementedException();
        public UnaryResult<string> GetNotice() => throw new NotImplementedException();
        public UnaryResult<int> RegisterAsync(string username, string password, string nickname, string platform) => throw new NotImplementedException();
    }

    [Fact]
    public Task GatewayClientSendsHeadersAndArguments() => Hosted(MagicOnionServer.BindService<IGatewayService>(new Gateway()), async channel =>
    {
        var gateway = MagicOnionClient.Create<IGatewayService>(channel).WithHeaders(new Metadata { { "Username", "ann" } });
        Assert.True(await gateway.HeartBeat());
        var login = await gateway.LoginAsync_OLD("ann", "pw", "ctx");
        Assert.Equal((int)LoginResult.Succeed, login.Result);
        Assert.Equal(("ann", TowerType.Magic, true), (login.Towers[0].Username, login.Towers[0].TowerType, login.Towers[0].IsEquip));
    });

    /// <summary>IGameService has some sixty methods; the test serves the one it calls.</summary>
    public class GameService : DispatchProxy
    {
        protected override object Invoke(MethodInfo method, object[] args)
        {
            if ((long)args[1] < 0) throw new RpcException(new Status(StatusCode.FailedPrecondition, "GoldNotEnough"));
            return new UnaryResult<OrderResponse>(new OrderResponse { ProductId = (string)args[0], ExtraInfo = args[1].ToString() });
        }
    }

    class Recorder : IClientFilter
    {
        readonly string name; readonly List<string> log;
        public Recorder(string name, List<string> log) { this.name = name; this.log = log; }
        public async ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
        {
            log.Add(name + ">" + context.MethodPath);
            try { var response = await next(context); log.Add(name + "<"); return response; }
            catch (RpcException ex) { log.Add(name + "!" + ex.Status.Detail); throw; }
        }
    }

    [Fact]
    public Task GameServiceClientRunsFiltersInOrder() => Hosted(MagicOnionServer.BindService(DispatchProxy.Create<IGameService, GameService>()), async channel =>
    {
        var log = new List<string>();
        var game = MagicOnionClient.Create<IGameService>(channel, new IClientFilter[] { new Recorder("a", log), new Recorder("b", log) });
        var order = await game.RequestOrder("gift", 1234567890123L);
        Assert.Equal(("gift", "1234567890123"), (order.ProductId, order.ExtraInfo));
        Assert.Equal(new[] { "a>IGameService/RequestOrder", "b>IGameService/RequestOrder", "b<", "a<" }, log);
        log.Clear();
        var error = await Assert.ThrowsAsync<RpcException>(async () => await game.RequestOrder("gift", -1));
        Assert.Equal("GoldNotEnough", error.Status.Detail);
        Assert.Equal(new[] { "a>IGameService/RequestOrder", "b>IGameService/RequestOrder", "b!GoldNotEnough", "a!GoldNotEnough" }, log);
    });

    class GameHub : StreamingHubBase<IGameHub, IGameHubReceiver>, IGameHub
    {
        Group<IGameHubReceiver> world; string name;
        public Task<LoginResponse> LoginAsync(string username, string sdkFlag)
        {
            name = username;
            world = Join("world");
            world.Except(ConnectionId).OnLogin(username + "/" + sdkFlag);
            return Task.FromResult(new LoginResponse { Result = (int)LoginResult.Succeed });
        }
        public Task<int> SendMessageAsync(string message, int type)
        {
            world.All.OnSendMessage(new MessageResponse { Username = name, Message = message, Type = type });
            return Task.FromResult(world.Count);
        }
        public Task LeaveAsync() => throw new NotImplementedException();
        public Task<int> SendMessageShowTr(int type, long TrId) => throw new NotImplementedException();
        public Task SendBroadcast(int type, int sub) => throw new NotImplementedException();
        public Task SendMessageExceptSelfAsync(string message) => throw new NotImplementedException();
        public Task<TradeData[]> TradingBank(int page) => throw new NotImplementedException();
        public Task<PriceModel> TradingBankBuy(int itemId, int itemNum) => throw new NotImplementedException();
        public Task<PriceModel> TradingBankSell(int itemId, int itemNum) => throw new NotImplementedException();
        public Task<TradeData> SinglePrice(int itemId) => throw new NotImplementedException();
    }

    [Fact]
    public Task GameHubClientCallsAndReceivesPushes() => Hosted(MagicOnionServer.BindHub<IGameHub, IGameHubReceiver>(() => new GameHub()), async channel =>
    {
        Play.Receiver ra = new(), rb = new();
        var a = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(channel, ra);
        var b = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(channel, rb);
        Assert.Equal((int)LoginResult.Succeed, (await a.LoginAsync("ann", "sdk")).Result);
        await b.LoginAsync("bob", "sdk");
        Assert.Equal("login bob/sdk", ra.Next());
        Assert.Equal(2, await b.SendMessageAsync("hi", 3));
        Assert.Equal("bob : hi 3", ra.Next());
        Assert.Equal("bob : hi 3", rb.Next());
        await a.DisposeAsync();
        Assert.Same(a.WaitForDisconnect(), await Task.WhenAny(a.WaitForDisconnect(), Task.Delay(5000)));
        Assert.Equal(1, await b.SendMessageAsync("bye", 1));
        await b.DisposeAsync();
    });

    [Fact]
    public void FormatterRoundTripKeepsChargeStateAsInt()
    {
        var options = MessagePackSerializerOptions.Standard.WithResolver(CompositeResolver.Create(
            new IMessagePackFormatter[] { new MessagePack.Formatters.DefendStar.Shared.PayTimeLimitBundleResponseFormatter() },
            new IFormatterResolver[] { StandardResolver.Instance }));
        var sent = new PayTimeLimitBundleResponse { Coin = 5000000000L, ChargeState = ChargeState.ChargeOver, TimeLimitBundleIds = { 9 } };
        sent.DicHandling(500001, 2);
        var bytes = MessagePackSerializer.Serialize(sent, options);
        Assert.Equal(2, Convert.ToInt32(MessagePackSerializer.Deserialize<Dictionary<string, object>>(bytes)["ChargeState"]));
        var back = MessagePackSerializer.Deserialize<PayTimeLimitBundleResponse>(bytes, options);
        Assert.Equal((5000000000L, ChargeState.ChargeOver, 9L, 2), (back.Coin, back.ChargeState, back.TimeLimitBundleIds.Single(), back.ItemDic[500001]));
    }
}
