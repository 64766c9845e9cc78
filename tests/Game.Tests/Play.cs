using System;
using System.IO;
using DefendStar.Server;
using UnityEngine;
using UnityEngine.SceneManagement;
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

// What a user does through host/'s scenes: start, choose the online entry, register, log in.
public static class Play
{
    static int accounts;

    // host/'s settings with the online entry at the test's server; loads the first scene, agrees, presses ok.
    public static void Start(GameServer server, int clientVersion)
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
    }

    // Registers a new account through LoginUI's register panel and logs in; returns its user ID.
    public static string RegisterAndLogIn(GameServer server, string name = null)
    {
        Start(server, server.Store.Version);
        string id = "user" + (++accounts) + Environment.TickCount % 10000;
        name ??= "N" + id;
        foreach (var line in new[] { "click LoginPanel/RegisterBtn", "type LoginPanel/registerPanel/register_userID " + id,
            "type LoginPanel/registerPanel/register_password pass01", "type LoginPanel/registerPanel/register_userName " + name, "click LoginPanel/registerPanel/okNameBtn" })
            Player.Command(line);
        Assert.True(Player.RunUntil(() => LoginUI.Instance.login_userID.text == id, 10));
        Player.Command("click LoginPanel/SignInBtn");
        Assert.True(Player.RunUntil(() => NewMainPanel.instance != null && NewMainPanel.instance.nickName.text == name, 20));
        Assert.Equal("GameMainPanel", SceneManager.GetActiveScene().name);
        return id;
    }
}
