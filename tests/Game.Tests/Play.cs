using System;
using System.IO;
using System.Linq;
using DefendStar.Server;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[CollectionDefinition("Player", DisableParallelization = true)]
public class PlayerCollection { }

// The server stand-in on a free port for one test class, with PlayerPrefs in a temp file.
public sealed class ServerFixture : IDisposable
{
    public readonly GameServer Game = new GameServer(1);
    public ServerFixture() { Game.Start(0); PlayerPrefs.FilePath = Path.GetTempFileName(); }
    public void Dispose() => Game.Stop();
}

// A test class that drives the game (one at a time, in the "Player" collection) against its own server stand-in.
[Collection("Player")]
public abstract class PlayerTests : IClassFixture<ServerFixture>
{
    protected readonly GameServer server;
    protected PlayerTests(ServerFixture fixture) => server = fixture.Game;
    protected DefendStar.Shared.Player Stored(string id) { lock (server.Store) return server.Store.Players[id]; }
    protected static bool Until(Func<bool> done, float seconds = 10) => Player.RunUntil(done, seconds);

    // Clicks what is shown at the path, as a user does, then lets the game run a little.
    protected static void Click(string path, float seconds = 0.2f)
    {
        Player.Step(2);   // what has just appeared starts
        Assert.True(path.Contains('#') || GameObject.Find(path.Trim('"')) != null, path + " is not shown");
        Player.Command("click " + path);
        Player.RunFor(seconds);
    }

    // A message box is open (showing a text that passes: the big text, or the small one for a long text).
    protected static bool Shows(Func<string, bool> text = null) => GameManager.Instance.noticeboard.gameObject.activeInHierarchy
        && (text == null || text((GameManager.Instance.noticeboardText_big.activeSelf ? GameManager.Instance.noticeboardText_big : GameManager.Instance.noticeboardText_smo).GetComponent<Text>().text));

    // Back to the start and in again, with what the server now holds for the account.
    protected string LogInAgain(string id)
    {
        Play.LogIn(server, id);
        Assert.True(Until(() => SceneManager.GetActiveScene().name == "GameMainPanel" && NewMainPanel.instance != null && NewMainPanel.instance.nickName.text == Stored(id).Nickname, 20));
        Player.RunUntil(() => false, 0.5f);   // the main panel's own start calls answer
        return id;
    }

    // The award panel shows cards, and each card's item has come into the bag by the count shown, on the server and in the game.
    protected void AwardIsInTheBag(string id)
    {
        var cards = GameManager.Instance.showViewPoint.GetComponentsInChildren<SkillBookForAwardPanel>();
        Assert.True(GameManager.Instance.awardIteampanel.gameObject.activeSelf && cards.Length > 0);
        Assert.All(cards, c => Assert.Equal((c.count, c.count), (Stored(id).PlayerData.ItemCount(c.skillID), DF.bpItemDataDic[c.skillID].count)));
    }
}

// What a user does through host/'s scenes: start, choose the online entry, register, log in.
public static class Play
{
    static int accounts;

    // host/'s settings (as set here) with the notice at the test's server; loads the first scene and waits for the notice.
    public static void ToStartScene(GameServer server, Action<Settings> set = null)
    {
        var settings = Settings.Load();
        set?.Invoke(settings);
        settings.noticeUrl = $"http://127.0.0.1:{server.Port + 1}/Notice.txt";
        Host.Register(settings);
        GameManager.Instance?.CloseMessageBoxPanel();
        SceneManager.LoadScene(Host.FirstScene);
        Player.Step(2);
        Assert.True(Player.RunUntil(() => NetPanelLocal.instance.contentText.text == server.Store.Notice, 10));
    }

    // The online entry at the test's server (its version unless given): the first scene, agree, ok.
    public static void Start(GameServer server, int? clientVersion = null)
    {
        ToStartScene(server, s => (s.types[0].port, s.types[0].versions) = (server.Port, clientVersion ?? server.Store.Version));
        Player.Command("toggle NetPanelLocal/agreeXY on");
        Player.Step();
        Player.Command("click NetPanelLocal/okBtn");
        Assert.True(Player.RunUntil(() => LoginUI.Instance != null && LoginUI.Instance.isActiveAndEnabled && NetPanelLocal.instance.LoginPanel.localScale == Vector3.one, 10));
        Player.RunFor(2.5f);   // NetPanelLocal's own connection check runs 2 s after ok
    }

    // Back to the start and signs the account in (what the server holds for it now).
    public static void LogIn(GameServer server, string id)
    {
        Start(server);
        Player.Command("type LoginPanel/login_userID " + id);
        Player.Command("click LoginPanel/SignInBtn");
    }

    // Fills LoginUI's register panel and presses ok.
    public static void Register(string id, string name)
    {
        foreach (var line in new[] { "click LoginPanel/RegisterBtn", "type LoginPanel/registerPanel/register_userID " + id,
            "type LoginPanel/registerPanel/register_password pass01", "type LoginPanel/registerPanel/register_userName " + name, "click LoginPanel/registerPanel/okNameBtn" })
            Player.Command(line);
    }

    // Registers a new account through LoginUI's register panel and logs in; returns its user ID.
    public static string RegisterAndLogIn(GameServer server, string name = null)
    {
        Start(server);
        string id = "user" + (++accounts) + Environment.TickCount % 10000;
        Register(id, name ??= "N" + id);
        Assert.True(Player.RunUntil(() => LoginUI.Instance.login_userID.text == id, 10));
        Player.Command("click GameManager(Clone)/noticeboard/oKBtn");   // the register success box
        Player.Command("click LoginPanel/SignInBtn");
        Assert.True(Player.RunUntil(() => NewMainPanel.instance != null && NewMainPanel.instance.nickName.text == name, 20));
        Assert.Equal("GameMainPanel", SceneManager.GetActiveScene().name);
        return id;
    }

    // A HUD message with this text is shown (or was, and has faded).
    public static bool Hud(string text) => GameManager.Instance.hudNode.GetComponentsInChildren<HudComponent>(true).Any(h => h.Str == text);

    // A second player's hub client receiver: what the server pushes, in order, as text.
    public class Receiver : DefendStar.Shared.IGameHubReceiver
    {
        readonly System.Collections.Concurrent.BlockingCollection<string> events = new();
        public string Next() => events.TryTake(out var e, 5000) ? e : "nothing";
        public void OnLogin(string message) => events.Add("login " + message);
        public void OnSendMessage(DefendStar.Shared.MessageResponse m) => events.Add($"{m.Username} {m.Nickname}: {m.Message} {m.Type}");
        public void OnBroadcast(DefendStar.Shared.BroadcastResponse response) => events.Add($"broadcast {response.Type}: {response.Nickname}");
        public void OnBroadcastPrice(int type, int itemId, string nickname) => events.Add("price");
        public void OnLeave(string userName) => events.Add("leave");
    }
}
