using System;
using System.IO;
using DefendStar.Server;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The start job through host/'s own scenes, against the server stand-in hosted here on a free port.
[Collection("Player")]
public class HostTests : IClassFixture<ServerFixture>
{
    readonly GameServer server;
    public HostTests(ServerFixture fixture) => server = fixture.Game;

    void Start(int clientVersion)
    {
        Play.Start(server, clientVersion);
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
        Play.RegisterAndLogIn(server, "Ann");
    }
}
