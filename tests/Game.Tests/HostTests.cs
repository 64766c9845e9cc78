using System;
using System.IO;
using DefendStar.Server;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[CollectionDefinition("Player", DisableParallelization = true)]
public class PlayerCollection { }

// The start job through host/'s own scenes, against the server stand-in hosted here on a free port.
[Collection("Player")]
public class HostTests : IClassFixture<HostTests.Server>
{
    public sealed class Server : IDisposable
    {
        public readonly GameServer Game = new GameServer(1);
        public Server() { Game.Start(0); PlayerPrefs.FilePath = Path.GetTempFileName(); }
        public void Dispose() => Game.Stop();
    }

    readonly GameServer server;
    public HostTests(Server fixture) => server = fixture.Game;

    // host/'s settings with the online entry at the test's server; loads the first scene, agrees, presses ok.
    void Start(int clientVersion)
    {
        var settings = Settings.Load();
        (settings.types[0].port, settings.types[0].versions) = (server.Port, clientVersion);
        settings.noticeUrl = $"http://127.0.0.1:{server.Port + 1}/Notice.txt";
        Host.Register(settings);
        GameManager.Instance?.CloseMessageBoxPanel();
        SceneManager.LoadScene(Host.FirstScene);
        Player.Step(2);
        Assert.True(Player.RunUntil(() => NetPanelLocal.instance.contentText.text == server.Store.Notice, 10));
        Player.Command("toggle NetPanelLocal/agreeXY on");
        Player.Step();
        Player.Command("click NetPanelLocal/okBtn");
        Assert.True(Player.RunUntil(() => LoginUI.Instance != null && LoginUI.Instance.isActiveAndEnabled && NetPanelLocal.instance.LoginPanel.localScale == Vector3.one, 10));
        Player.RunFor(2.5f);   // NetPanelLocal's own connection check runs 2 s after ok
        Assert.NotNull(GameObject.Find("GameManager(Clone)"));
        Assert.Equal(channel.公测服, DF.channelSelect);
        Assert.Equal(server.Store.Version, DF.NetVersoin);
    }

    static Transform MessageBox => GameManager.Instance.noticeboard;

    [Fact]
    public void TheOnlineEntryChecksTheVersionAndShowsTheLoginPanel()
    {
        Start(server.Store.Version);
        Assert.False(MessageBox.gameObject.activeInHierarchy);
    }

    [Fact]
    public void AnotherVersionShowsTheVersionMessageBox()
    {
        Start(server.Store.Version + 1);
        Assert.True(MessageBox.gameObject.activeInHierarchy);
        Assert.StartsWith("游戏更新了", GameManager.Instance.noticeboardText_big.GetComponent<Text>().text);
    }

    [Fact]
    public void RegisterAndLogInReachTheMainPanel()
    {
        Start(server.Store.Version);
        foreach (var line in new[] { "click LoginPanel/RegisterBtn", "type LoginPanel/registerPanel/register_userID ann01",
            "type LoginPanel/registerPanel/register_password pass01", "type LoginPanel/registerPanel/register_userName Ann", "click LoginPanel/registerPanel/okNameBtn" })
            Player.Command(line);
        Assert.True(Player.RunUntil(() => LoginUI.Instance.login_userID.text == "ann01", 10));
        Player.Command("click LoginPanel/SignInBtn");
        Assert.True(Player.RunUntil(() => NewMainPanel.instance != null && NewMainPanel.instance.nickName.text == "Ann", 20));
        Assert.Equal("GameMainPanel", SceneManager.GetActiveScene().name);
    }
}
