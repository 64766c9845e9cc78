using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using MagicOnion.Client;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Shared = DefendStar.Shared;

// The side modes (stage hub, LuMaster, green circle, 心魔之路, 藏经阁, arena, ranking) and chat, through
// host/'s scenes; the other chat side is a second hub client made here with the game's generated client.
public class SideModesSocialJobsTests : PlayerTests
{
    const string UI = "GameManager(Clone)/UIManager/";
    public SideModesSocialJobsTests(ServerFixture fixture) : base(fixture) { }

    static GameObject Shown(string path) => GameObject.Find(path);
    static void Click(string path, float seconds = 0.2f)
    {
        Player.Step(2);   // what has just appeared starts
        Assert.True(Shown(path) != null, path + " is not shown");
        Player.Command("click " + path);
        Player.RunFor(seconds);
    }

    // A new account at the main panel; ready: the guide is over, as for a player who has played before.
    string LogIn(bool ready = false)
    {
        var id = Play.RegisterAndLogIn(server);
        if (!ready) Player.RunUntil(() => false, 0.5f);   // the main panel's own start calls answer
        else
        {
            lock (server.Store) Stored(id).PlayerData.IsNeedGuide = false;
            LogInAgain(id);
        }
        return id;
    }

    // Back to the start and in again, with what the server now holds for the account.
    string LogInAgain(string id)
    {
        Play.LogIn(server, id);
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "GameMainPanel" && NewMainPanel.instance != null && NewMainPanel.instance.nickName.text == Stored(id).Nickname, 20));
        Player.RunUntil(() => false, 0.5f);
        return id;
    }

    void Others(int n) { lock (server.Store) for (int i = 0; i < n; i++) server.Store.Register("o" + Guid.NewGuid().ToString("N")[..8], "pw", "O" + Guid.NewGuid().ToString("N")[..8], "test"); }

    void OpenCard(string stageButton)
    {
        Click("NewMainPanel/fubenPanelBtn");
        Assert.True(Until(() => StagePanel.instance != null && StagePanel.instance.moNum.text.StartsWith("总分")));
        Click(UI + "StagePanel(Clone)/" + stageButton);
    }

    [Fact]
    public void TheStageHubShowsTheScoreAndOpensTheCardOfAMode()
    {
        var id = LogIn();
        OpenCard("cjgBtn");
        Assert.Equal("总分: " + Stored(id).PlayerData.TotalScore + "\n明日 + 0", StagePanel.instance.moNum.text);   // GS.GetIntegralArray
        var cards = new[] { "cjg", "muo", "xhq", "luMaster" }.Select(c => Shown(UI + "FubenPanel(Clone)/" + c) != null).ToArray();
        Assert.Equal(new[] { true, false, false, false }, cards);
    }

    [Fact]
    public void The心魔之路CardOpensItsSceneOnlyWithAScore()
    {
        var id = LogIn();
        lock (server.Store) Stored(id).PlayerData.SetTotalScore(-1000000);
        OpenCard("moBtn");
        var sure = Shown(UI + "FubenPanel(Clone)/muo/SureBtn").GetComponent<Button>();
        Assert.False(sure.interactable);
        Click(UI + "FubenPanel(Clone)/quiteBtn");
        Click(UI + "StagePanel(Clone)/backBtn");
        lock (server.Store) Stored(id).PlayerData.SetTotalScore(5);
        OpenCard("moBtn");
        Click(UI + "FubenPanel(Clone)/muo/SureBtn");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "心魔之路"));
    }

    [Fact]
    public void ALuMasterRunEndsWithItsSettlement()
    {
        var id = LogIn(ready: true);
        int times = Stored(id).BattleData.LuMasterTimes;
        long gold = Stored(id).PlayerData.Gold;
        OpenCard("lumasterBtn");
        Click(UI + "FubenPanel(Clone)/luMaster/SureBtn");
        Assert.Equal(2, ScrEyM.Ins.当前刷波类型);
        Player.RunUntil(() => false, 0.3f);   // the run's clock starts
        Player.RunFor(65);
        Assert.True(Until(() => DF.LuMasterLeftTimes == times - 1));   // GS.LuMaterEnd
        Assert.Equal(times - 1, Stored(id).BattleData.LuMasterTimes);
        Assert.True(Stored(id).PlayerData.Gold > gold);
    }

    [Fact]
    public void WithNoLuMasterTriesLeftTheCardDoesNotOpen()
    {
        var id = LogIn();
        lock (server.Store) Stored(id).BattleData.LuMasterTimes = 0;
        LogInAgain(id);
        OpenCard("lumasterBtn");
        Assert.False(UIManager.Instance.IsOpen(EnumUIType.FubenPanel));
        Assert.True(Play.Hud("暂无挑战机会"));   // ads are off
    }

    // The player's four towers kill the waves (a banner each) until too many enemies are on the field; the
    // settlement's next sends the waves: items for every 5, and from 10 on a new tower.
    [Fact]
    public void AGreenCircleRunEndsInTheSettlementAndItsWavesWinTheAward()
    {
        var id = LogIn();
        int times = Stored(id).BattleData.GreenCircleTimes, towers = server.Store.TowersOf(Stored(id)).Count, exceptions = Player.Exceptions;
        OpenCard("xhqBtn");
        Click(UI + "FubenPanel(Clone)/xhq/SureBtn");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "FB_xunhuanquancc" && XHQEnemyManage.Instance != null));
        Assert.True(Until(() => BoInfoPanel.Instance.isActiveAndEnabled && BoInfoPanel.Instance.text.text == "第 2 波", 12));
        Assert.True(Until(() => GameManager.Instance.结算界面.gameObject.activeSelf, 120));
        var waves = XHQEnemyManage.Instance.boNum;
        Assert.True(waves >= 10 && DF.DataTrDeathEnemy.Sum() > 0);
        Assert.Equal("坚持到第 " + waves + " 波", GameManager.Instance.结算界面_内容.text);
        Click("GameManager(Clone)/结算界面/结算界面_nextBtn");
        Assert.True(Until(() => DF.XHQLeftTimes == times - 1));   // GS.GreenCircleEnd -> GetXHQGift
        Assert.Equal(times - 1, Stored(id).BattleData.GreenCircleTimes);
        Assert.True(GameManager.Instance.awardIteampanel.gameObject.activeSelf);
        Assert.Equal(waves / 5 + 1, Stored(id).PlayerData.ItemDic.Values.Sum());
        var won = server.Store.TowersOf(Stored(id)).Last();
        Assert.Equal((towers + 1, false), (server.Store.TowersOf(Stored(id)).Count, won.IsEquip));
        Assert.True(GameManager.Instance.NewTowerAwardPanelNode.gameObject.activeSelf);
        Assert.Equal("Lv." + won.Level, NewTowerAwardPanel.instance.levelText.text);
        Assert.Equal(exceptions, Player.Exceptions);
    }

    [Fact]
    public void MoreGreenCircleWavesThanCountedFreezeTheAccount()
    {
        var id = LogIn();
        OpenCard("xhqBtn");
        Click(UI + "FubenPanel(Clone)/xhq/SureBtn");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "FB_xunhuanquancc" && XHQEnemyManage.Instance != null));
        XHQEnemyManage.Instance.boNum = 6;    // the wave count moved without its shadow copy
        DF.XHQ加持允许场内最大敌人数 = -30;     // the first wave passes the limit
        Assert.True(Until(() => GameManager.Instance.结算界面.gameObject.activeSelf, 10));
        DF.XHQ加持允许场内最大敌人数 = 0;
        Click("GameManager(Clone)/结算界面/结算界面_nextBtn");
        Player.RunFor(10.5f);
        Assert.True(Until(() => Stored(id).AccountData.PlayerStatus == Shared.PlayerStatus.Freeze));   // GS.Freeze
        Player.RunFor(61);
        Assert.True(Until(() => SceneManager.GetActiveScene().name == Host.FirstScene));   // sent back to the start
        DF.此账号已封号 = false;   // as a new start of the program would have it, for the tests after this one
    }

    [Fact]
    public void The藏经阁ShowsTheDrawTakesAPickAndPaysIt()
    {
        var id = LogIn();
        int[] picks = server.Store.Draw.Take(2).ToArray();
        lock (server.Store) foreach (var b in picks) Stored(id).PlayerData.DicHandling(b, 1);
        LogInAgain(id);
        var extra = server.Store.Extras[id];
        OpenCard("cjgBtn");
        Click(UI + "FubenPanel(Clone)/cjg/SureBtn");
        Assert.True(Until(() => DF.CJGNetInfos.Select(n => n.iteamID).SequenceEqual(server.Store.Draw) && DF.cjgNum == extra.LibraryTimes, 5));   // GS.InitRecords, GS.InitPurchaseHistory
        int tries = extra.LibraryTimes;
        long stones = Stored(id).PlayerData.Diamond;
        GameManager.Instance.OpenMessageBox("?", 80, 1, "藏经阁", new[] { 0 }.Concat(picks).ToArray());   // what a pick's sure button opens
        Click("GameManager(Clone)/noticeboard/oKBtn");
        var card = UI + "CjgPanel(Clone)/playerCPNode/cjgObject(Clone)";
        Assert.True(Until(() => Shown(card) != null && DF.cjgNum == tries - 1, 5));   // GS.BuyBookLibrary
        Assert.Equal(picks, extra.Library.Single().Books);
        Assert.All(picks, b => Assert.Equal(0, Stored(id).PlayerData.ItemCount(b)));
        Click(card + "/sureBtn");
        Assert.True(Until(() => DF.playerData.Diamond == stones + 200, 5));   // GS.RunLottery: both picks drawn
        Assert.Equal(1, extra.Library.Single().Status);
    }

    [Fact]
    public void TheArenaListsFourOpponentsRefreshesAfterItsCooldownAndChallenges()
    {
        Others(4);
        LogIn();
        Click("NewMainPanel/jjcPanelBtn");
        var cards = Enumerable.Range(0, 4).Select(i => UI + "JJCPanel(Clone)/enemyGroup/enemy" + i).ToArray();
        Assert.True(Until(() => cards.All(c => Shown(c)?.GetComponent<JJCPanel_enemyInfo>().username.text != ""), 5));   // GS.ArenaOpponents
        Assert.All(cards, c => Assert.True(server.Store.Players.Values.Any(p => p.Nickname == Shown(c).GetComponent<JJCPanel_enemyInfo>().username.text)));
        var change = JJCPanel.Instance.changeBtn;
        Assert.False(change.interactable);
        Player.RunFor(5.5f);
        Assert.False(change.interactable);
        Player.RunFor(1);
        Assert.True(change.interactable);
        Player.RunUntil(() => false, 0.6f);   // the challenge buttons follow the tries left
        var rival = Shown(cards[0]).GetComponent<JJCPanel_enemyInfo>().username.text;
        Click(cards[0] + "/challenge");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "PVP_Panel_cc"));
        Assert.Equal(rival, DF.enemyData.Name);
    }

    [Fact]
    public void TheRankingShowsFivePlayersAPageAndPagesOn()
    {
        Others(6);
        LogIn();
        Click("NewMainPanel/rankPanelBtn");
        var rows = UI + "RankingPanel(Clone)/rankInfo/row";
        Assert.True(Until(() => DF.netLayerMaxPageNum >= 2 && Enumerable.Range(0, 5).All(i => Shown(rows + i)?.GetComponent<RankingPanel_PlayerInfo>().username.text != ""), 5));
        Assert.True(RankingPanel.instance.over.gameObject.activeSelf);
        var top = server.Store.Players.Values.OrderByDescending(p => p.Layer).Take(5).Select(p => p.Nickname);
        Assert.Equal(top, Enumerable.Range(0, 5).Select(i => Shown(rows + i).GetComponent<RankingPanel_PlayerInfo>().username.text));
        Click(UI + "RankingPanel(Clone)/over", 0.5f);
        Assert.True(Until(() => DF.netLayerPageNum == 2 && RankingPanel.instance.back.gameObject.activeSelf));   // GS.LayerLeaderBoards(2)
    }

    // ---- chat ----

    sealed class Receiver : Shared.IGameHubReceiver
    {
        public readonly BlockingCollection<Shared.MessageResponse> Messages = new BlockingCollection<Shared.MessageResponse>();
        public readonly BlockingCollection<Shared.BroadcastResponse> Broadcasts = new BlockingCollection<Shared.BroadcastResponse>();
        public void OnBroadcast(Shared.BroadcastResponse response) => Broadcasts.Add(response);
        public void OnBroadcastPrice(int type, int itemId, string nickname) { }
        public void OnSendMessage(Shared.MessageResponse messageResponse) => Messages.Add(messageResponse);
        public void OnLeave(string userName) { }
        public void OnLogin(string message) { }
    }

    // Another player logged in on their own hub connection.
    (Shared.IGameHub hub, Receiver got, string name) Other()
    {
        string id = "c" + Guid.NewGuid().ToString("N")[..8], name = "C" + id;
        lock (server.Store) { server.Store.Register(id, "pw", name, "test"); Stored(id).PlayerData.DicHandling(500071, 5); }
        var got = new Receiver();
        var hub = Task.Run(async () =>
        {
            var h = StreamingHubClient.Connect<Shared.IGameHub, Shared.IGameHubReceiver>(new Channel("127.0.0.1", server.Port, ChannelCredentials.Insecure), got);
            await h.LoginAsync(id, "test");
            return h;
        }).Result;
        return (hub, got, name);
    }

    string LogInWithHorns()
    {
        var id = LogIn();
        lock (server.Store) Stored(id).PlayerData.DicHandling(500071, 3);
        return LogInAgain(id);
    }

    static void Send(string text = null)
    {
        if (!ChatPanel.Instance.sendBtn.interactable) Player.RunFor(12.5f);   // an earlier message's send cooldown
        if (text != null) Player.Command("type GameManager(Clone)/ChatPanel/inputField " + text);
        Click("GameManager(Clone)/ChatPanel/sendBtn");
    }

    static string[] Cells(string list) => GameObject.Find("GameManager(Clone)/ChatPanel/" + list + "/content")?.transform.Cast<Transform>()
        .Select(c => c.GetComponentInChildren<Text>().text).ToArray() ?? new string[0];

    [Fact]
    public void AChatMessageReachesAnotherPlayerAndTheirsIsListed()
    {
        var other = Other();
        var id = LogInWithHorns();
        Click("NewMainPanel/chatPanelBtn");
        Send("hello all");
        Assert.True(other.got.Messages.TryTake(out var m, 5000));   // Hub.SendMessageAsync
        Assert.Equal(("hello all", Stored(id).Nickname, 1), (m.Message, m.Nickname, m.Type));
        Assert.Equal(2, Stored(id).PlayerData.ItemCount(500071));
        Assert.True(Until(() => !ChatPanel.Instance.sendBtn.interactable));   // the send cooldown
        Task.Run(() => other.hub.SendMessageAsync("hi back", 1)).Wait();
        Assert.True(Until(() => ChatPanel.Instance.InterMessageList.Any(x => x.Message == "hi back")));   // OnSendMessage
        Assert.Contains(Cells("outerLoopScrollRect"), t => t.Contains(other.name) && t.Contains("hi back"));
    }

    [Fact]
    public void AShownTowerReachesAnotherPlayer()
    {
        var other = Other();
        var id = LogInWithHorns();
        Click("NewMainPanel/chatPanelBtn");
        Click("GameManager(Clone)/ChatPanel/clearBtn");
        Click("GameManager(Clone)/ChatPanel/showTowerPanel/showTowerBtn1");
        Send();
        Assert.True(other.got.Messages.TryTake(out var m, 5000));   // Hub.SendMessageShowTr
        Assert.Equal((4, server.Store.Towers[DF.playerData.ObjectIds[1]].Name), (m.Type, m.Message));
        Assert.True(Until(() => Cells("loopScrollRect").Length == 1));   // the sender's own list shows it too
        Click("GameManager(Clone)/ChatPanel/loopScrollRect/content/ScrollIndexCallback(Clone)/BG");
        Assert.True(ChatPanel.Instance.towerMiniInfo.gameObject.activeInHierarchy);   // its cell opens TowerMiniInfo
        Assert.NotEqual("", ChatPanel.Instance.towerMiniInfo.hpAp.text);
    }

    [Fact]
    public void WithoutAHornNothingIsSent()
    {
        var other = Other();
        LogIn();
        Click("NewMainPanel/chatPanelBtn");
        Send("hello");
        Player.RunFor(1);
        Assert.False(other.got.Messages.TryTake(out _, 300));
        Assert.Equal("hello", ChatPanel.Instance.inputField.text);
    }

    [Fact]
    public void AnAdminMutesAPlayerFromTheirChatCell()
    {
        var other = Other();
        var id = LogIn();
        lock (server.Store) Stored(id).IsAdmin = true;
        LogInAgain(id);
        Click("NewMainPanel/chatPanelBtn");
        Click("GameManager(Clone)/ChatPanel/clearBtn");
        Task.Run(() => other.hub.SendMessageAsync("spam", 1)).Wait();
        Assert.True(Until(() => Cells("loopScrollRect").Length == 1));
        Click("GameManager(Clone)/ChatPanel/loopScrollRect/content/ScrollIndexCallback(Clone)/BG");
        Assert.True(GameManager.Instance.noticeboard.gameObject.activeSelf);   // MB 禁言面板
        Click("GameManager(Clone)/noticeboard/oKBtn");
        var muted = server.Store.Players.Values.First(p => p.Nickname == other.name);
        Assert.True(Until(() => muted.IsForbiddenChat));   // GS.ChatForbidden
        Assert.Equal(ErrorCode.ChatSystemCD, Task.Run(() => other.hub.SendMessageAsync("more", 1)).Result);
    }

    [Fact]
    public void TheGlobalNoticeReachesEveryoneElseAndBroadcastsAreListed()
    {
        var other = Other();
        LogIn();
        GameManager.Instance.全服广播公告Text.text = "maintenance";
        Click("GameManager(Clone)/全服广播公告Btn");
        Assert.True(other.got.Broadcasts.TryTake(out var b, 5000));   // Hub.SendMessageExceptSelfAsync
        Assert.Contains("maintenance", b.Nickname);
        Task.Run(() => other.hub.SendBroadcast(9, 30)).Wait();
        Assert.True(Until(() => Cells("systemLoopScrollRect").Any(t => t.Contains(other.name))));   // OnBroadcast
    }
}
