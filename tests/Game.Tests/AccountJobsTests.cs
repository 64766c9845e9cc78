using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DefendStar.Server;
using DefendStar.Shared;
using Grpc.Core;
using MagicOnion.Client;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Player = UnityEngine.Player;

// The account and session jobs, the settings and the operator's GM tools through host/'s scenes and the server stand-in.
public class AccountJobsTests : PlayerTests
{
    public AccountJobsTests(ServerFixture fixture) : base(fixture) { }

    /// <summary>
    /// Path prefixes for player commands: the notice board's message box under the cloned
    /// GameManager, and the UIManager root, where opened panels appear as "(Clone)" children.
    /// </summary>
    const string Box = "GameManager(Clone)/noticeboard/", Ui = "UIManager/";

    /// <summary>
    /// Closes every panel so the main panel's settings button can be clicked, then steps frames so
    /// the click and the opening take effect. Returns null if no SetPanel clone is found.
    /// </summary>
    SetPanel OpenSettings()
    {
        UIManager.Instance.CloseUIAll();
        Player.Step();
        Player.Command("click NewMainPanel/setPanelBtn");
        Player.Step(2);
        return GameObject.Find(Ui + "SetPanel(Clone)")?.GetComponent<SetPanel>();
    }

    [Fact]
    public void RegisterRefusesAnIllFormedIdLocallyAndAnIdThatExists()
    {
        // Registered straight into the store before the game starts, so the second attempt below
        // meets an ID that already exists.
        lock (server.Store) server.Store.Register("taken01", "pass01", "Taken", "PC");
        Play.Start(server);
        Play.Register("9bad", "Other");                               // an ID must start with a letter
        Assert.True(Shows(t => t.Contains(TextDataManger.Instance.LocalLanguageDesc(96))));
        Assert.False(server.Store.Players.ContainsKey("9bad"));
        // Closes the first error box so the next check can only match the message from the second
        // attempt.
        GameManager.Instance.CloseMessageBoxPanel();
        Play.Register("taken01", "Other");
        Assert.True(Player.RunUntil(() => Shows(t => t == TextDataManger.Instance.LocalLanguageDesc(319)), 10));   // the ID exists
        // On refusal the register panel closes, the login field does not take the refused ID, and
        // the stored account keeps its nickname.
        Assert.False(LoginUI.Instance.registerPanel.gameObject.activeSelf);
        Assert.NotEqual("taken01", LoginUI.Instance.login_userID.text);
        Assert.Equal("Taken", Stored("taken01").Nickname);
    }

    [Fact]
    public void LogInWithAnUnknownIdShowsItsMessageAndStaysOnTheStartScene()
    {
        Play.Start(server);
        Player.Command("type LoginPanel/login_userID nobody77");
        Player.Command("click LoginPanel/SignInBtn");
        // Waits up to 10 s of play for the text with index 293, then checks that the scene never
        // left the first one.
        Assert.True(Player.RunUntil(() => Shows(t => t == TextDataManger.Instance.LocalLanguageDesc(293)), 10));
        Assert.Equal(Host.FirstScene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LanguageChosenOnTheFirstScreenSwitchesTheLoginMessageBoxAndChatTexts()
    {
        // Recorded so the test can check that switching language raised no exception in the frame
        // loop.
        int exceptions = Player.Exceptions;
        Play.ToStartScene(server);
        // The Chinese texts, compared against after switching to English and again after switching
        // back.
        var chinese = (LoginUIText.instance.logunBtn.text, GameMangerText.instance.messageBoxTip.text);
        try
        {
            Player.Command("choose LanguageSelect/language English");      // before ok: the login panel not shown yet
            // The choice is kept both in PlayerPrefs and in DF.language, as 1 for English.
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("language"), DF.language));
            Assert.Equal(TextDataManger.Instance.LocalLanguageDesc(128), LoginUIText.instance.logunBtn.text);
            Assert.NotEqual(chinese.Item1, LoginUIText.instance.logunBtn.text);
            Play.RegisterAndLogIn(server);
            Assert.Equal((TextDataManger.Instance.LocalLanguageDesc(881), TextDataManger.Instance.LocalLanguageDesc(493)), (GameMangerText.instance.messageBoxTip.text, ChatText.instance.systemBtnText.text));
            Assert.NotEqual(chinese.Item2, GameMangerText.instance.messageBoxTip.text);
            Assert.Equal(exceptions, Player.Exceptions);
        }
        finally { Play.ToStartScene(server); Player.Command("choose LanguageSelect/language 中文"); }
        // Switching back through the same dropdown restores both texts, so later tests run in the
        // default language.
        Assert.Equal(chinese, (LoginUIText.instance.logunBtn.text, GameMangerText.instance.messageBoxTip.text));
    }

    [Fact]
    public void AnotherLoginOnTheAccountOpensTheAccountOutPanel()
    {
        var id = Play.RegisterAndLogIn(server);
        UIManager.Instance.CloseUIAll();
        var channel = new Channel("127.0.0.1", server.Port, ChannelCredentials.Insecure);
        // A second client on its own gRPC channel to the same server; it logs in with the game's
        // ID below.
        var other = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(channel, new Play.Receiver());
        try
        {
            // The call's result is discarded; only the game's reaction is checked.
            _ = other.LoginAsync(id, "text");
            Assert.True(Player.RunUntil(() => UIManager.Instance.IsOpen(EnumUIType.AccountOutPanel), 10));
            Assert.True(Play.Hud("当前账号已在别处登陆"));
        }
        finally
        {
            // Disposal runs on the thread pool while the player keeps running frames until it
            // completes or 5 s pass.
            var done = System.Threading.Tasks.Task.Run(async () => { await other.DisposeAsync(); await channel.ShutdownAsync(); });
            Player.RunUntil(() => done.IsCompleted, 5);
            UIManager.Instance.CloseUIAll();
        }
    }

    [Fact]
    public void AServerConflictShowsTheBackToLoginBoxWhoseOkLoadsTheStartScene()
    {
        Play.RegisterAndLogIn(server);
        Player.RunFor(2);                                         // the clouds open
        // The filter is called directly, with a next step that throws an Aborted RpcException
        // carrying "Conflict".
        var call = new ExceptionFilter().SendAsync(null, _ => throw new RpcException(new Status(StatusCode.Aborted, "Conflict")));
        Assert.True(call.IsFaulted);                              // the filter shows, then rethrows
        Assert.True(Shows(t => t == TextDataManger.Instance.LocalLanguageDesc(351)));
        Player.Command("click " + Box + "oKBtn");
        // OK on that box loads the first scene within 10 s.
        Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == Host.FirstScene, 10));
    }

    [Fact]
    public void FreezeAcFreezesTheAccountSendsItToTheStartSceneAndItsLoginIsRefused()
    {
        var id = Play.RegisterAndLogIn(server);
        try { Frozen(id); }
        finally { DF.此账号已封号 = false; }                     // FreezeAC's flag would freeze later tests' accounts
    }

    /// <summary>
    /// FreezeAC marks the account frozen on the server. After more than 60 s the game is back on
    /// the first scene, showing a message that contains the ID. The test then passes the agreement
    /// and login panels again and expects the login to be refused with the ID shown.
    /// </summary>
    void Frozen(string id)
    {
        GameManager.Instance.FreezeAC(0);
        Assert.True(Player.RunUntil(() => Stored(id).AccountData.PlayerStatus == PlayerStatus.Freeze, 10));
        Player.RunFor(61);                                        // code 2: back after 10 to 60 s
        Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == Host.FirstScene && Shows(t => t.Contains(id)), 10));
        GameManager.Instance.CloseMessageBoxPanel();
        // The agreement is ticked before OK is clicked on the local net panel.
        Player.Command("toggle NetPanelLocal/agreeXY on");
        Player.Step();
        Player.Command("click NetPanelLocal/okBtn");
        Assert.True(Player.RunUntil(() => LoginUI.Instance != null && LoginUI.Instance.isActiveAndEnabled && LoginUI.Instance.login_userID.text == id, 10));
        Player.Command("click LoginPanel/SignInBtn");
        Assert.True(Player.RunUntil(() => Shows(t => t.Contains(id)), 10));
        Assert.Equal(Host.FirstScene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SettingsControlsWriteTheirPlayerPrefs()
    {
        Play.RegisterAndLogIn(server);
        var set = OpenSettings();
        Assert.NotNull(set);
        var music = AudioManager.Instance.bgToggle;
        // Starting values, put back at the end so later tests see the same settings.
        var (words, sun, volume) = (set.detail_harmWord.isOn, set.sunEffect.isOn, set.volume.value);
        Player.Command($"click {Ui}SetPanel(Clone)/effectTog");                // the performance tab: one tab on, only its page shows
        // After the click the base tab is off, so the base page's music button is hidden and the
        // performance page's sun effect is shown.
        Assert.Equal((false, false, true), (set.baseTog.isOn, set.musicBtn.gameObject.activeInHierarchy, set.sunEffect.gameObject.activeInHierarchy));
        // Each toggle is flipped from its current state, so the test works whichever way an
        // earlier run left it.
        Player.Command($"toggle {Ui}SetPanel(Clone)/effectPanel/detail_harmWord " + (words ? "off" : "on"));
        Player.Command($"toggle {Ui}SetPanel(Clone)/effectPanel/sunEffect " + (sun ? "off" : "on"));
        Player.Command($"click {Ui}SetPanel(Clone)/baseTog");
        Player.Command($"click {Ui}SetPanel(Clone)/basePanel/musicBtn");
        Player.Command($"slide {Ui}SetPanel(Clone)/basePanel/volume 1.5");               // past the slider's end: it holds 1
        Player.Command($"toggle {Ui}SetPanel(Clone)/basePanel/enemyNumLv/top on");      // the enemy-count row: one on at a time, each asks first
        Assert.Equal("top", set.enemyNumLv.GetComponentsInChildren<Toggle>().Single(t => t.isOn).name);
        // The enemy-count choice opens a question whose text ends with " ? ".
        Assert.True(Shows(t => t.EndsWith(" ? ")));
        Player.Command("click " + Box + "noBtn");
        // Music was clicked once, so bgToggle is 1 minus the value read before; for example, 1
        // becomes 0. Volume is stored as 1 after the 1.5 was clamped.
        Assert.Equal((1 - music, words ? 0 : 1, 1f), (PlayerPrefs.GetInt("bgToggle"), PlayerPrefs.GetInt("detail_harmWord"), PlayerPrefs.GetFloat("volume")));
        // The game's own flags follow the flipped toggles, and BaosheEffect stores the new
        // sun-effect state as 0 or 1.
        Assert.Equal((!words, !sun, sun ? 0 : 1), (DF.Eff_伤害文字_阀, QualityAndChartletManger.Instance.爆射特效, PlayerPrefs.GetInt("BaosheEffect")));
        // A second click flips music back.
        Player.Command($"click {Ui}SetPanel(Clone)/basePanel/musicBtn");       // back as they were, for later tests
        (set.detail_harmWord.isOn, set.sunEffect.isOn, set.volume.value) = (words, sun, volume);
        UIManager.Instance.CloseUIAll();
    }

    [Fact]
    public void RebirthIsOfferedFromFloorTwentyAndClearsTheRun()
    {
        var id = Play.RegisterAndLogIn(server);
        // A new account is on floor 1, so the rebirth button is hidden.
        Assert.False(OpenSettings().clearBtn.gameObject.activeSelf);      // floor 1
        // The floor is set both on the server's record and in the client's data, and the panel is
        // opened again to read it.
        lock (server.Store) Stored(id).Layer = 30;
        DF.playerData.layer = 30;
        Assert.True(OpenSettings().clearBtn.gameObject.activeSelf);
        Player.Command($"click {Ui}SetPanel(Clone)/basePanel/clearBtn");
        Assert.True(Shows(t => t.StartsWith("重生")));
        Player.Command("click " + Box + "oKBtn");
        // From floor 30 a rebirth lands on 20, and the death count becomes 1 both in the client
        // and on the server.
        Assert.True(Player.RunUntil(() => DF.playerData.layer == 20, 10));    // above 20 the floor falls back
        Assert.Equal((20, 1), (Stored(id).Layer, Stored(id).PlayerData.Death));
        UIManager.Instance.CloseUIAll();
    }

    [Fact]
    public void GiftCodeIsShownOnlyWhenTheServerOpensItAndOpensTheCodeBox()
    {
        Play.RegisterAndLogIn(server);
        // The code's server flag is switched off and then on, and each state is checked on a newly
        // opened panel.
        lock (server.Store) server.Store.RedemptionCodes["LeCheniOS"] = false;
        var set = OpenSettings();
        Assert.True(Player.RunUntil(() => !set.cashgiftBtn.gameObject.activeSelf, 5));
        lock (server.Store) server.Store.RedemptionCodes["LeCheniOS"] = true;
        set = OpenSettings();
        Assert.True(Player.RunUntil(() => set.cashgiftBtn.gameObject.activeSelf, 5));
        Player.Command($"click {Ui}SetPanel(Clone)/basePanel/cashgiftBtn");
        Player.Step(2);
        Assert.True(UIManager.Instance.IsOpen(EnumUIType.InputMessageBox));
        Player.Command($"type {Ui}InputMessageBox(Clone)/InputField abc");
        Player.Command($"click {Ui}InputMessageBox(Clone)/okBtn");
        Player.RunFor(0.5f);
        Assert.Equal("abc", InputMessageBox.instance.InputField.text);   // under six characters: not sent (a sent code clears it)
        UIManager.Instance.CloseUIAll();
    }

    [Fact]
    public void TheGmToolsStartConnectsShowsTheVersionSavesAndOpensRedemption()
    {
        // A temporary copy of host/'s settings with the port 12345 replaced by this server's port,
        // and a fresh PlayerPrefs file, so the child host shares neither with the tests.
        var settings = Path.GetTempFileName();   // host/'s settings, the server's port made this one's
        File.WriteAllText(settings, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")).Replace("12345", server.Port.ToString()));
        var start = new ProcessStartInfo("dotnet", "host.dll gm") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true };
        (start.Environment["HOST_SETTINGS"], start.Environment["UNITY_PLAYERPREFS"]) = (settings, Path.GetTempFileName());
        using var host = Process.Start(start);
        // The whole command script is written and stdin closed, so the host reads it to the end
        // and quits. Output is read to the end before waiting, so the child never blocks on a full
        // pipe.
        host.StandardInput.Write("wait 1\nclick SpecialGMTool/connectBtn\nwait 2\nclick GM/SaveAllPlayers\nclick GM/OpenRedemptionCode\nwait 1\nscreen\nquit\n");
        host.StandardInput.Close();
        var output = host.StandardOutput.ReadToEnd();
        Assert.True(host.WaitForExit(30000));
        // The \\n here is a backslash and an n, as the line appears in the host's output.
        Assert.Contains($"SpecialGMTool/hudText: 当前的游戏版本号：{server.Store.Version}\\n连接服务器成功", output);
        Assert.Contains($"SaveAllPlayers : {server.Store.Players.Count}", output);
        lock (server.Store) Assert.True(server.Store.RedemptionCodes["LeCheniOS"]);
    }
}

// A lost connection: its own server, stopped under the logged-in game (a class of its own, so that the
// game's channel is not still held by another test's live server).
[Collection("Player")]
public class DropLineJobTests
{
    [Fact]
    public void LosingTheServerOpensTheDropNetLinePanel()
    {
        // A PlayerPrefs file and a server of the test's own; both go when the test ends.
        PlayerPrefs.FilePath = Path.GetTempFileName();
        var own = new GameServer();
        own.Start(0);
        try
        {
            Play.RegisterAndLogIn(own);
            // Runs a full second of frames while the server is still up.
            Player.RunUntil(() => false, 1);                      // the main panel's own start calls answer
            UIManager.Instance.CloseUIAll();
            Player.Step();
            Assert.False(UIManager.Instance.IsOpen(EnumUIType.DropNetLinePanel));
        }
        finally { own.Stop(); }
        // After the server stops, the game opens the drop-line panel within 10 s.
        Assert.True(Player.RunUntil(() => UIManager.Instance.IsOpen(EnumUIType.DropNetLinePanel), 10));
        Player.RunUntil(() => false, 1);                          // the game's failing calls settle here, not in a later test
        UIManager.Instance.CloseUIAll();
    }
}
