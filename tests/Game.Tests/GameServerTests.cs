using System;
using System.Linq;
using System.Threading.Tasks;
using DefendStar.Server;
using DefendStar.Shared;
using Grpc.Core;
using MagicOnion.Client;
using Xunit;

// The game's own generated clients against the server stand-in, hosted here on a free port of 127.0.0.1.
public class GameServerTests
{
    static async Task Hosted(Func<Channel, Task> body)
    {
        var server = new GameServer();
        server.Start(0);
        var channel = new Channel("127.0.0.1", server.Port, ChannelCredentials.Insecure);
        try { await body(channel).WaitAsync(TimeSpan.FromSeconds(30)); }
        finally { await channel.ShutdownAsync(); server.Stop(); }
    }

    static IGameService Game(Channel channel, string user) => MagicOnionClient.Create<IGameService>(channel).WithHeaders(new Metadata { { "Username", user } });

    [Fact]
    public Task RegisterRefusesATakenIdAndLoginGivesTheStoredPlayer() => Hosted(async channel =>
    {
        var gateway = MagicOnionClient.Create<IGatewayService>(channel);
        Assert.Equal(1, await gateway.RegisterAsync("ann01", "pass01", "Ann", "PC"));
        Assert.Equal(-1, await gateway.RegisterAsync("ann01", "other1", "Anna", "PC"));
        var hub = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(channel, new Play.Receiver());
        Assert.Equal((int)LoginResult.PlayerNotExist, (await hub.LoginAsync("nobody", "text")).Result);
        var login = await hub.LoginAsync("ann01", "text");
        Assert.Equal(((int)LoginResult.Succeed, "Ann", 1), (login.Result, login.Player.Nickname, login.Player.Layer));
        Assert.Equal(new[] { TowerType.Sun, TowerType.Magic, TowerType.Arrow, TowerType.Cannon }, login.Towers.Where(t => t.IsEquip).Select(t => t.TowerType));
        await hub.DisposeAsync();
    });

    [Fact]
    public Task ChatReachesAnotherJoinedClient() => Hosted(async channel =>
    {
        var gateway = MagicOnionClient.Create<IGatewayService>(channel);
        await gateway.RegisterAsync("ann01", "pass01", "Ann", "PC");
        await gateway.RegisterAsync("bob01", "pass01", "Bob", "PC");
        Play.Receiver ra = new(), rb = new();
        var a = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(channel, ra);
        var b = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(channel, rb);
        await a.LoginAsync("ann01", "text");
        await b.LoginAsync("bob01", "text");
        Assert.Equal(1, await a.SendMessageAsync("hello", 0));
        Assert.Equal("ann01 Ann: hello 0", rb.Next());
        await a.DisposeAsync();
        await b.DisposeAsync();
    });

    [Fact]
    public Task LevelUpSpendsGoldAndIsRefusedWithoutIt() => Hosted(async channel =>
    {
        await MagicOnionClient.Create<IGatewayService>(channel).RegisterAsync("ann01", "pass01", "Ann", "PC");
        var hub = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(channel, new Play.Receiver());
        var tower = (await hub.LoginAsync("ann01", "text")).Towers[0];
        var game = Game(channel, "ann01");
        Assert.Equal(-2, (await game.LevelUp(tower.Id)).Result);
        long gold = 0;
        while (gold < tower.LevelUpSpend()) gold = (await game.WaveEnd()).Gold; // waves pay gold
        var up = await game.LevelUp(tower.Id);
        Assert.Equal((1, 2), (up.Result, up.LevelUpArray[0]));
        Assert.Equal(gold - tower.LevelUpSpend(), up.Gold);
        await hub.DisposeAsync();
    });

    [Fact]
    public Task OrdersStayUnpaid() => Hosted(async channel =>
    {
        await MagicOnionClient.Create<IGatewayService>(channel).RegisterAsync("ann01", "pass01", "Ann", "PC");
        var game = Game(channel, "ann01");
        var order = await game.RequestOrder("YK", 0);
        Assert.Equal((1, "YK", "ann01"), (order.Result, order.ProductId, order.RoleId));
        Assert.Equal(string.Empty, await game.VerifyTxn());
        Assert.Equal(-1, (await game.VerifyMonthlyCard()).Result);
    });
}
