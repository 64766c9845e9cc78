/*
 * Drives the side modes and chat end to end against the fixture's in-process server. Each test
 * registers a fresh account through the login scenes and sets up its case by editing the server's
 * store under its lock. It then clicks through the UIManager and GameManager panels and checks
 * both the client's state and the stored player. When a store edit must reach the client, the test
 * logs in again after making it. Chat tests add a second account with its own StreamingHub
 * connection, whose Play.Receiver records the server's pushes in order. All tests share one Unity
 * player, so a test that leaves timers, static flags or open panels behind resets them.
 */
using System;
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
    /// <summary>
    /// Prefix under which the panels opened through UIManager are found by GameObject.Find, e.g. UI
    /// + "StagePanel(Clone)/backBtn".
    /// </summary>
    const string UI = "UIManager/";
    public SideModesSocialJobsTests(ServerFixture fixture) : base(fixture) { }

    // A new account at the main panel; ready: the guide is over, as for a player who has played before.
    string LogIn(bool ready = false)
    {
        var id = Play.RegisterAndLogIn(server);
        if (!ready) Player.RunUntil(() => false, 0.5f);   // the main panel's own start calls answer
        else
        {
            // The store is shared with the running server, so every write here takes its lock; the
            // client sees the cleared guide flag only after the fresh login that follows.
            lock (server.Store) Stored(id).PlayerData.IsNeedGuide = false;
            LogInAgain(id);
        }
        return id;
    }

    /// <summary>
    /// Registers n more accounts with random eight-character names, so that panels listing other
    /// players (arena opponents, ranking rows) have enough entries.
    /// </summary>
    void Others(int n) { lock (server.Store) for (int i = 0; i < n; i++) server.Store.Register("o" + Guid.NewGuid().ToString("N")[..8], "pw", "O" + Guid.NewGuid().ToString("N")[..8], "test"); }

    /// <summary>
    /// Opens the stage hub from the main panel, waits until its score line reads 总分, and then
    /// presses the given mode button, which opens that mode's card in FubenPanel.
    /// </summary>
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
        // Only the card of the pressed button is active; the other three must not be found at all.
        var cards = new[] { "cjg", "muo", "xhq", "luMaster" }.Select(c => GameObject.Find(UI + "FubenPanel(Clone)/" + c) != null).ToArray();
        Assert.Equal(new[] { true, false, false, false }, cards);
    }

    [Fact]
    public void The心魔之路CardOpensItsSceneOnlyWithAScore()
    {
        var id = LogIn();
        // With a negative total score the 心魔之路 card's confirm button is not interactive; the test
        // then raises the score to 5 and enters.
        lock (server.Store) Stored(id).PlayerData.SetTotalScore(-1000000);
        OpenCard("moBtn");
        var sure = GameObject.Find(UI + "FubenPanel(Clone)/muo/SureBtn").GetComponent<Button>();
        Assert.False(sure.interactable);
        Click(UI + "FubenPanel(Clone)/quiteBtn");
        // The hub is left altogether, so that reopening it reads the score just set.
        Click(UI + "StagePanel(Clone)/backBtn");
        lock (server.Store) Stored(id).PlayerData.SetTotalScore(5);
        OpenCard("moBtn");
        Click(UI + "FubenPanel(Clone)/muo/SureBtn");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "心魔之路"));
        // The wheel: three taps bet 3 of the 5 (tile i pays i + 1); with the server's score gone the bet is refused.
        var wheel = ScrBigZhuanPan.Instance;
        foreach (var tile in new[] { "tu2", "tu2", "tu6" }) Click("ScrBigZhuanPan/" + tile + "/JiazhuBtn");
        // 5 − 3 = 2 points stay in the pool after the three bets.
        Assert.Equal(2, wheel.总分池);
        // The server's score drops below the stake just before GoBtn, so the spin is refused with
        // the 总分不足 HUD; restoring 5 lets the next press spin.
        lock (server.Store) Stored(id).PlayerData.SetTotalScore(-5);
        Click("ScrBigZhuanPan/GoBtn");
        Assert.True(Until(() => Play.Hud("总分不足")));
        lock (server.Store) Stored(id).PlayerData.SetTotalScore(5);
        Click("ScrBigZhuanPan/GoBtn");
        Assert.True(Until(() => wheel.是否是继续游戏_有继承压住));
        var stop = wheel.yaZhuList.Single(t => t.被选中Image.gameObject.activeSelf);
        // The table agrees with tile i paying i + 1 per bet: two bets on tu2 give 2 × 3 = 6 and
        // one on tu6 gives 1 × 7 = 7, while a stop on an unbet tile gives 0.
        Assert.Equal(new[] { 0, 0, 6, 0, 0, 0, 7, 0 }[stop.index], wheel.得分池);
        // The stored total is the 2 unbet points plus the winnings, e.g. 2 + 7 = 9 for a stop on
        // tu6; the diamonds are read now so that the exchange on leaving can be measured.
        var (won, diamonds) = (2 + wheel.得分池, Stored(id).PlayerData.Diamond);
        Assert.Equal(won, Stored(id).PlayerData.TotalScore);
        Click("ScrBigZhuanPan/backBtn");
        Click("GameManager(Clone)/noticeboard/oKBtn");     // MB 心魔之路特殊兑换退出: the score becomes magic stones
        // Leaving turns the whole score into diamonds on the server, so the stored total falls to
        // 0 and the diamonds rise by exactly won.
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "GameMainPanel" && Stored(id).PlayerData.TotalScore == 0));
        Assert.Equal(diamonds + won, Stored(id).PlayerData.Diamond);
        Click("NewMainPanel/fubenPanelBtn");               // the hub went with the wheel's load: opened again, it shows the new 总分
        Assert.True(Until(() => StagePanel.instance.moNum.text == "总分: 0\n明日 + 0"));
        Click(UI + "StagePanel(Clone)/backBtn");
    }

    [Fact]
    public void ALuMasterRunEndsWithItsSettlement()
    {
        var id = LogIn(ready: true);
        // Baselines taken before the run: the tries left and the gold.
        int times = Stored(id).BattleData.LuMasterTimes;
        long gold = Stored(id).PlayerData.Gold;
        OpenCard("lumasterBtn");
        Click(UI + "FubenPanel(Clone)/luMaster/SureBtn");
        Assert.Equal(2, ScrEyM.Ins.当前刷波类型);
        Player.RunUntil(() => false, 0.3f);   // the run's clock starts
        // 65 s of play lets the timed run end by itself; its settlement spends one try on both the
        // client and the server and pays gold.
        Player.RunFor(65);
        Assert.True(Until(() => DF.LuMasterLeftTimes == times - 1));   // GS.LuMaterEnd
        Assert.Equal(times - 1, Stored(id).BattleData.LuMasterTimes);
        Assert.True(Stored(id).PlayerData.Gold > gold);
    }

    [Fact]
    public void WithNoLuMasterTriesLeftTheCardOffersAnAd()
    {
        var id = LogIn();
        // With zero tries stored and a fresh login so the client sees it, the card's button shows
        // an ad prompt instead of opening FubenPanel.
        lock (server.Store) Stored(id).BattleData.LuMasterTimes = 0;
        LogInAgain(id);
        UIManager.Instance.CloseUIAll();   // what an earlier test left open
        OpenCard("lumasterBtn");
        Assert.False(UIManager.Instance.IsOpen(EnumUIType.FubenPanel));
        Assert.Equal("确认看广告 获得 挑战鹿大师 的机会么 ?", GameManager.Instance.noticeboardText_big.GetComponent<UnityEngine.UI.Text>().text);   // ads are on
    }

    // The player's four towers kill the waves (a banner each) until too many enemies are on the field; the
    // settlement's next sends the waves, and the award of the server's answer shows: its items, and a new tower.
    [Fact]
    public void AGreenCircleRunEndsInTheSettlementAndItsWavesWinTheAward()
    {
        var id = LogIn();
        // Baselines taken before the run: the tries left, the towers owned, and the player's
        // exception count, which must be the same at the end.
        int times = Stored(id).BattleData.GreenCircleTimes, towers = server.Store.TowersOf(Stored(id)).Count, exceptions = Player.Exceptions;
        OpenCard("xhqBtn");
        Click(UI + "FubenPanel(Clone)/xhq/SureBtn");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "FB_xunhuanquancc" && XHQEnemyManage.Instance != null));
        // The second-wave banner shows that waves advance; the 12 s wait covers the whole first
        // wave.
        Assert.True(Until(() => BoInfoPanel.Instance.isActiveAndEnabled && BoInfoPanel.Instance.text.text == "第 2 波", 12));
        Assert.True(Until(() => GameManager.Instance.结算界面.gameObject.activeSelf, 120));
        var waves = XHQEnemyManage.Instance.boNum;
        // At least ten waves were survived with kills recorded, and the settlement text must quote
        // the same wave count.
        Assert.True(waves >= 10 && DF.DataTrDeathEnemy.Sum() > 0);
        Assert.Equal("坚持到第 " + waves + " 波", GameManager.Instance.结算界面_内容.text);
        Click("GameManager(Clone)/结算界面/结算界面_nextBtn");
        Assert.True(Until(() => DF.XHQLeftTimes == times - 1));   // GS.GreenCircleEnd -> GetXHQGift
        Assert.Equal(times - 1, Stored(id).BattleData.GreenCircleTimes);
        AwardIsInTheBag(id);
        // Skipping the towers owned before the run leaves exactly one: the tower the award
        // granted, whose level the new-tower panel must show.
        var won = server.Store.TowersOf(Stored(id)).Skip(towers).Single();   // the answer's tower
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
        // The jump to wave 6 leaves the reported count out of step with what the game counted, so
        // the run's report at the settlement freezes the account.
        XHQEnemyManage.Instance.boNum = 6;    // the wave count moved without its shadow copy
        DF.XHQ加持允许场内最大敌人数 = -30;     // the first wave passes the limit
        Assert.True(Until(() => GameManager.Instance.结算界面.gameObject.activeSelf, 10));
        // Set back as soon as the settlement shows, so that later tests start from the normal
        // limit.
        DF.XHQ加持允许场内最大敌人数 = 0;
        Click("GameManager(Clone)/结算界面/结算界面_nextBtn");
        Assert.True(Until(() => Stored(id).AccountData.PlayerStatus == Shared.PlayerStatus.Freeze && GameManager.Instance.IsInvoking("FreezeBackSTPanel"), 30));   // GS.Freeze (what follows: AccountJobsTests' freeze test)
        GameManager.Instance.CancelInvoke("FreezeBackSTPanel");   // as a new start of the program would have it, for the tests after this one
        // The freeze timer and the 此账号已封号 flag are cleared for the same reason, because the player
        // is shared with later tests.
        TimerManager.Instance.Destroy("FreezeAC");
        DF.此账号已封号 = false;
    }

    [Fact]
    public void The藏经阁ShowsTheDrawTakesAPickAndPaysItsNearMatches()
    {
        // The other player connects before the purchase, so it is listening when the lottery's
        // broadcast goes out.
        var other = Other();
        var id = LogIn();
        // These seven books are both given to the player and written into the store's draw, so six
        // of the player's picks match the draw exactly.
        int[] books = server.Store.Items.Keys.Where(b => GameData.GetIteamType(b) == 1 && GameData.GetIteamRarity(b) == 1).Take(7).ToArray();   // seven slots
        // Looks through slots 1 to 6 for the first book with a catalogue neighbour (id + 1 or id −
        // 1) that is not one of the seven; e.g. if books[1] + 1 exists and is not a pick, then k =
        // 1 and near = books[1] + 1.
        var (k, near) = Enumerable.Range(1, 6).SelectMany(i => new[] { (i, books[i] + 1), (i, books[i] - 1) }).First(t => server.Store.Items.ContainsKey(t.Item2) && !books.Contains(t.Item2));
        lock (server.Store) { books.CopyTo(server.Store.Draw, 0); server.Store.Draw[k] = near; foreach (var b in books) Stored(id).PlayerData.DicHandling(b, 1); }   // one pick is a drawn book's neighbour: a near match the panel counts
        LogInAgain(id);
        var extra = server.Store.Extras[id];
        OpenCard("cjgBtn");
        Click(UI + "FubenPanel(Clone)/cjg/SureBtn");
        Assert.True(Until(() => DF.CJGNetInfos.Select(n => n.iteamID).SequenceEqual(server.Store.Draw) && DF.cjgNum == extra.LibraryTimes, 5));   // GS.InitRecords, GS.InitPurchaseHistory
        Player.RunUntil(() => false, 0.5f);                              // GS.InitPurchaseHistory's answer replaces the picks
        if (!DF.CJGTimeTog) { Assert.False(GameObject.Find(UI + "CjgPanel(Clone)/tjBtn").GetComponent<Button>().interactable); return; }   // 19:50 to 20:10 the panel takes no pick (its own rule)
        // Baselines taken before the purchase: the library tries left and the diamonds.
        int tries = extra.LibraryTimes;
        long stones = Stored(id).PlayerData.Diamond;
        Click(UI + "CjgPanel(Clone)/tjBtn");                             // a new pick
        var card = UI + "CjgPanel(Clone)/playerCPNode/cjgObject(Clone)";
        for (int i = 0; i < 7; i++)                                       // each slot: a book of the bag, then its button
        {
            Click(card + "/SelectNode/bpShowNode/sample_Object(Clone)");
            Click(card + "/SelectNode/bpShowNode/sample_Object(Clone)/btn");
        }
        // With a book from the bag chosen in each slot, the card's seven picks must be the same
        // seven books.
        Assert.Equal(books, DF.myCJGSamples.Single().cjgSamples.Take(7).Select(c => c.iteam).OrderBy(b => b));
        // sure, then the confirm box's ok, buys the picks.
        Click(card + "/sureBtn");
        Click("GameManager(Clone)/noticeboard/oKBtn");
        Assert.True(Until(() => GameObject.Find(card) != null && DF.cjgNum == tries - 1, 5));   // GS.BuyBookLibrary
        Assert.Equal(books, extra.Library.Single().Books.OrderBy(b => b));
        // Buying spends the picked books: each leaves the bag, and the purchase is stored as the
        // account's only library entry.
        Assert.All(books, b => Assert.Equal(0, Stored(id).PlayerData.ItemCount(b)));
        // Pressing sure again on the bought card runs its lottery.
        Click(card + "/sureBtn");
        Assert.True(Until(() => DF.playerData.Diamond == stones + 700, 5));   // GS.RunLottery: six drawn, one near
        Assert.Equal(1, extra.Library.Single().Status);
        Assert.StartsWith("broadcast", other.got.Next());                  // its broadcast
    }

    [Fact]
    public void TheArenaListsFourOpponentsRefreshesAfterItsCooldownAndChallenges()
    {
        // Four other accounts make sure there are four opponents to list.
        Others(4);
        var id = LogIn();
        int tries = Stored(id).BattleData.ArenaTimes;
        long points = Stored(id).RankPoint;
        Click("NewMainPanel/jjcPanelBtn");
        var cards = Enumerable.Range(0, 4).Select(i => UI + "JJCPanel(Clone)/enemyGroup/enemy" + i).ToArray();
        // A card counts as filled once its user name is not empty; each name must belong to a
        // stored player.
        Assert.True(Until(() => cards.All(c => GameObject.Find(c)?.GetComponent<JJCPanel_enemyInfo>().username.text != ""), 5));   // GS.ArenaOpponents
        Assert.All(cards, c => Assert.True(server.Store.Players.Values.Any(p => p.Nickname == GameObject.Find(c).GetComponent<JJCPanel_enemyInfo>().username.text)));
        var change = JJCPanel.Instance.changeBtn;
        // The refresh button starts on a cooldown: it is still locked at 5.5 s and open by 6.5 s.
        Assert.False(change.interactable);
        Player.RunFor(5.5f);
        Assert.False(change.interactable);
        Player.RunFor(1);
        Assert.True(change.interactable);
        Player.RunUntil(() => false, 0.6f);   // the challenge buttons follow the tries left
        var rival = GameObject.Find(cards[0]).GetComponent<JJCPanel_enemyInfo>().username.text;
        Click(cards[0] + "/challenge");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "PVP_Panel_cc"));
        // The battle scene loads the chosen rival as its enemy.
        Assert.Equal(rival, DF.enemyData.Name);
        var sides = new[] { JJCManagerCC.Instance.pTr_z, JJCManagerCC.Instance.eTr_z };
        Assert.True(Until(() => sides.All(side => side.Any(t => t.Trdf.HpCur < t.Trdf.HpMax)), 20));   // the towers' arrows hit both sides
        Assert.True(Until(() => sides.Any(side => side.All(t => t.Trdf.HpCur <= 0)), 120));
        bool won = sides[0].Any(t => t.Trdf.HpCur > 0);   // GS.Battle, then a win's award or a loss's box
        // A win opens the award panel and a loss opens a 挑战失败 box; each is closed by its own
        // button to return to the main panel.
        Assert.True(Until(() => won ? GameManager.Instance.awardIteampanel.gameObject.activeSelf : GameManager.Instance.noticeboardText_big.GetComponent<Text>().text == "挑战失败", 5));
        // The server must agree with the outcome seen here: one try spent, and rank points moved
        // by +10 on a win or −10 on a loss.
        Assert.True(Until(() => (Stored(id).BattleData.ArenaTimes, Stored(id).RankPoint) == (tries - 1, points + (won ? 10 : -10)), 5));
        Click(won ? "GameManager(Clone)/awardIteampanel/okBtn_awardIteampanel" : "GameManager(Clone)/noticeboard/oKBtn");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "GameMainPanel" && NewMainPanel.instance != null));
        Click("NewMainPanel/jjcPanelBtn");
        // Reopened, the arena panel shows the new rank points and the reduced tries.
        Assert.True(Until(() => JJCPanel.Instance.playerInfo.GetComponent<JJCPanel_userfulInfo>().rank.text == (points + (won ? 10 : -10)).ToString(), 5));
        Assert.EndsWith(": " + (tries - 1), JJCPanel.Instance.NumText.text);
    }

    [Fact]
    public void AnArenaResultTheServerRefusesSendsThePlayerBackWithNothingChanged()
    {
        Others(1);
        var id = LogIn();
        lock (server.Store) Stored(id).BattleData.ArenaTimes = 0;   // spent elsewhere since the log-in
        long points = Stored(id).RankPoint;
        Click("NewMainPanel/jjcPanelBtn");
        Assert.True(Until(() => GameObject.Find(UI + "JJCPanel(Clone)/enemyGroup/enemy0") != null, 5));
        // As in the arena test, the challenge buttons are given time to settle before one is
        // pressed.
        Player.RunUntil(() => false, 0.6f);
        Click(UI + "JJCPanel(Clone)/enemyGroup/enemy0/challenge");
        Assert.True(Until(() => GameManager.Instance.noticeboard.gameObject.activeSelf, 60));   // GS.Battle: Result -1
        Assert.Equal("重新加载游戏场景", GameManager.Instance.noticeboardText_big.GetComponent<Text>().text);
        // Nothing stored changed: the tries stay at 0 and the points are as before.
        Assert.Equal((0, points), (Stored(id).BattleData.ArenaTimes, Stored(id).RankPoint));
        Click("GameManager(Clone)/noticeboard/oKBtn");
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "GameMainPanel" && NewMainPanel.instance != null));
    }

    [Fact]
    public void TheRankingShowsFivePlayersAPageAndPagesOn()
    {
        // The six others and the new account make at least seven players, enough for a second page
        // of five.
        Others(6);
        LogIn();
        Click("NewMainPanel/rankPanelBtn");
        var rows = UI + "RankingPanel(Clone)/rankInfo/row";
        // Waits until at least two pages exist and all five rows of page one carry a name.
        Assert.True(Until(() => DF.netLayerMaxPageNum >= 2 && Enumerable.Range(0, 5).All(i => GameObject.Find(rows + i)?.GetComponent<RankingPanel_PlayerInfo>().username.text != ""), 5));
        Assert.True(RankingPanel.instance.over.gameObject.activeSelf);
        // The first page must show the five highest Layer values, in descending order.
        var top = server.Store.Players.Values.OrderByDescending(p => p.Layer).Take(5).Select(p => p.Nickname);
        Assert.Equal(top, Enumerable.Range(0, 5).Select(i => GameObject.Find(rows + i).GetComponent<RankingPanel_PlayerInfo>().username.text));
        // over pages forward; the 0.5 s run lets the page request go out.
        Click(UI + "RankingPanel(Clone)/over", 0.5f);
        Assert.True(Until(() => DF.netLayerPageNum == 2 && RankingPanel.instance.back.gameObject.activeSelf));   // GS.LayerLeaderBoards(2)
        var shown = Enumerable.Range(0, 5).Select(i => GameObject.Find(rows + i)).TakeWhile(r => r != null).Select(r => r.GetComponent<RankingPanel_PlayerInfo>().rank.text);
        Assert.Equal(Enumerable.Range(6, shown.Count()).Select(r => r.ToString()), shown);   // page 2 goes on from rank 6, however few its rows
        Click(UI + "RankingPanel(Clone)/jjc_Tog");                          // the other tab: the layer tab goes off
        Assert.Equal((true, false), (RankingPanel.instance.jjc_Tog.isOn, RankingPanel.instance.layer_Tog.isOn));
        Assert.Equal(RankSelect.JJC, DF.rankSelect);
    }

    // ---- chat ----

    // Another player logged in on their own hub connection.
    (Shared.IGameHub hub, Play.Receiver got, string name) Other()
    {
        // A chat partner for each chat test, given 5 of item 500071 as its horns so that it can
        // send.
        string id = "c" + Guid.NewGuid().ToString("N")[..8], name = "C" + id;
        lock (server.Store) { server.Store.Register(id, "pw", name, "test"); Stored(id).PlayerData.DicHandling(500071, 5); }
        var got = new Play.Receiver();
        // Connecting and logging in run inside Task.Run, and the test blocks on Result, so the hub
        // is logged in before the method returns.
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
        // Three horns are stored before the fresh login; after one message the stored count is 2.
        lock (server.Store) Stored(id).PlayerData.DicHandling(500071, 3);
        return LogInAgain(id);
    }

    const string Chat = "GameManager(Clone)/ChatPanel/chatPanel/";   // the chat window

    // Shown on the screen: active, and neither it nor a parent scaled to zero.
    static bool Seen(Component c) { for (var t = c.transform; t != null; t = t.parent) if (t.localScale == Vector3.zero) return false; return c.gameObject.activeInHierarchy; }

    static void Send(string text = null)
    {
        if (!ChatPanel.Instance.sendBtn.interactable) Player.RunFor(12.5f);   // an earlier message's send cooldown
        if (text != null) Player.Command($"type {Chat}inputField " + text);
        Click(Chat + "sendBtn");
    }

    /// <summary>
    /// The texts of each cell under a list's content, or an empty array when the list is not found,
    /// so that count checks fail instead of throwing.
    /// </summary>
    static string[] Cells(string list) => GameObject.Find("GameManager(Clone)/ChatPanel/" + list + "/content")?.transform.Cast<Transform>()
        .Select(c => c.GetComponentInChildren<Text>().text).ToArray() ?? new string[0];

    [Fact]
    public void AChatMessageReachesAnotherPlayerAndTheirsIsListed()
    {
        var other = Other();
        var id = LogInWithHorns();
        Assert.False(Seen(ChatPanel.Instance.sendBtn));                       // the window opens by its button
        Click("NewMainPanel/chatPanelBtn");
        Send("hello all");
        // The receiver writes the user id, nickname, text and message type, so the trailing 1 is
        // the type this send used.
        Assert.Equal($"{id} {Stored(id).Nickname}: hello all 1", other.got.Next());   // Hub.SendMessageAsync
        Assert.Equal(2, Stored(id).PlayerData.ItemCount(500071));
        Assert.True(Until(() => !ChatPanel.Instance.sendBtn.interactable));   // the send cooldown
        // The other client's send is awaited before polling begins, so the message is already on
        // its way.
        Task.Run(() => other.hub.SendMessageAsync("hi back", 1)).Wait();
        Assert.True(Until(() => ChatPanel.Instance.InterMessageList.Any(x => x.Message == "hi back")));   // OnSendMessage
        Assert.Contains(Cells("outerLoopScrollRect"), t => t.Contains(other.name) && t.Contains("hi back"));
        Player.Command($"toggle {Chat}labelBtn1 on");                         // the system tab shows its page, not the chat list
        Assert.Equal((false, true), (Seen(ChatPanel.Instance.loopScrollRect), Seen(ChatPanel.Instance.systemLoopScrollRect)));
        Player.Command($"toggle {Chat}labelBtn0 on");
        Assert.True(Seen(ChatPanel.Instance.loopScrollRect) && Seen(ChatPanel.Instance.inputField));
        Click(Chat + "closeBtn");
        Assert.False(Seen(ChatPanel.Instance.sendBtn));
    }

    [Fact]
    public void AShownTowerReachesAnotherPlayer()
    {
        var other = Other();
        var id = LogInWithHorns();
        Click("NewMainPanel/chatPanelBtn");
        // Clearing first leaves this tower message as the only cell in the sender's list, so it
        // sits at index 0.
        Click(Chat + "clearBtn");
        Click(Chat + "showTowerPanel/showTowerBtn1");
        Send();
        Assert.Equal($"{id} {Stored(id).Nickname}: 魔法塔 4", other.got.Next());   // Hub.SendMessageShowTr: the tower type's name
        Assert.True(Until(() => Cells("chatPanel/panel0/loopScrollRect").Length == 1));   // the sender's own list shows it too, by its type
        Assert.Contains("魔法塔", Cells("chatPanel/panel0/loopScrollRect")[0]);
        Assert.Contains(Cells("outerLoopScrollRect"), t => t.Contains("魔法塔"));
        Click(Chat + "panel0/loopScrollRect/content/ScrollIndexCallback(Clone)/BG");
        Assert.True(ChatPanel.Instance.towerMiniInfo.gameObject.activeInHierarchy);   // its cell opens TowerMiniInfo
        Assert.NotEqual("", ChatPanel.Instance.towerMiniInfo.hpAp.text);
        Click(Chat + "towerMiniInfo/closeBtn");
        Assert.False(ChatPanel.Instance.towerMiniInfo.gameObject.activeInHierarchy);
        Click(Chat + "upDownBtn/Down");                        // the send closed the tower row; down opens it again
        Click(Chat + "showTowerPanel/showTowerBtn2");
        Send();
        Assert.Equal($"{id} {Stored(id).Nickname}: 半藏塔 4", other.got.Next());
    }

    [Fact]
    public void WithoutAHornNothingIsSent()
    {
        var other = Other();
        LogIn();
        Click("NewMainPanel/chatPanelBtn");
        Send("hello");
        Task.Run(() => other.hub.SendMessageAsync("mine", 1)).Wait();
        Assert.EndsWith(": mine 1", other.got.Next());   // the first message it gets is its own
        // The text stays in the input field, showing that the send did not go through on the
        // client either.
        Assert.Equal("hello", ChatPanel.Instance.inputField.text);
    }

    [Fact]
    public void AnAdminMutesAPlayerFromTheirChatCell()
    {
        var other = Other();
        var id = LogIn();
        lock (server.Store) server.Store.Admins.Add(id);   // the operator's setting (GAMESERVER_ADMINS)
        LogInAgain(id);
        Click("NewMainPanel/chatPanelBtn");
        Click(Chat + "clearBtn");
        // One message into a cleared list, so its cell is the only ScrollIndexCallback clone to
        // click.
        Task.Run(() => other.hub.SendMessageAsync("spam", 1)).Wait();
        Assert.True(Until(() => Cells("chatPanel/panel0/loopScrollRect").Length == 1));
        Click(Chat + "panel0/loopScrollRect/content/ScrollIndexCallback(Clone)/BG");
        Assert.True(GameManager.Instance.noticeboard.gameObject.activeSelf);   // MB 禁言面板
        Click("GameManager(Clone)/noticeboard/oKBtn");
        var muted = server.Store.Players.Values.First(p => p.Nickname == other.name);
        // Checked on the stored player, where the mute is held.
        Assert.True(Until(() => muted.IsForbiddenChat));   // GS.ChatForbidden
        Assert.Equal(ErrorCode.ChatSystemCD, Task.Run(() => other.hub.SendMessageAsync("more", 1)).Result);
    }

    [Fact]
    public void TheGlobalNoticeReachesEveryoneElseAsAWorldMessage()
    {
        var other = Other();
        var id = LogIn();
        GameManager.Instance.全服广播公告Text.text = "maintenance";
        Click("GameManager(Clone)/全服广播公告Btn");
        Assert.Matches($"^{id} {Stored(id).Nickname}: _+maintenance.* 3$", other.got.Next());   // Hub.SendMessageExceptSelfAsync: a world message (type 3)
        Task.Run(() => other.hub.SendMessageExceptSelfAsync("back soon")).Wait();
        // The other player's world message arrives both in the outer chat list and in the world
        // banner.
        Assert.True(Until(() => Cells("outerLoopScrollRect").Any(t => t.Contains(other.name) && t.Contains("back soon"))));
        var banner = ChatPanel.Instance.txtRectTransform.GetComponent<Text>();
        Assert.True(Until(() => banner.text.Contains("back soon")));                 // the world banner, gone after its 30 s
        Player.RunFor(30);
        Assert.True(Until(() => !Seen(banner)));
        Assert.DoesNotContain(Cells("chatPanel/panel1/systemLoopScrollRect"), t => t.Contains("back soon"));   // not framed as a floor-20 first
    }
}
