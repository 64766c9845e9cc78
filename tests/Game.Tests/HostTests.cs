using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start job through host/'s own scenes, against the server stand-in hosted here on a free port.
public class HostTests : PlayerTests
{
    public HostTests(ServerFixture fixture) : base(fixture) { }

    [Fact]
    public void AnotherVersionShowsTheVersionMessageBox()
    {
        Play.Start(server, server.Store.Version + 1);
        Assert.NotNull(GameObject.Find("GameManager(Clone)"));
        Assert.Equal(channel.公测服, DF.channelSelect);
        Assert.True(GameManager.Instance.noticeboard.gameObject.activeInHierarchy);
        Assert.StartsWith("游戏更新了", GameManager.Instance.noticeboardText_big.GetComponent<Text>().text);
    }
}
