using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The start job through host/'s own scenes, against the server stand-in hosted here on a free port.
public class HostTests : PlayerTests
{
    public HostTests(ServerFixture fixture) : base(fixture) { }

    void Start(int? clientVersion = null)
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
        Start();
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
