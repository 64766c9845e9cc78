using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in has one frame loop and the game keeps static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Rules the jobs rest on: the named cooldown timers, the banned-word filter and the text table.
public class GameRulesTests
{
    [Fact]
    public void TimerCountsDownInFramesAndCallsBackOnce()
    {
        int calls = 0;
        TimerManager.Instance.AddTimer("RuleTest", 1f, () => calls++);
        Player.RunFor(0.5f);
        Assert.Equal(0, calls);
        Assert.InRange(TimerManager.Instance.GetTimerLeft("RuleTest"), 0.4f, 0.6f);
        Player.RunFor(0.6f);
        Player.RunFor(1f);
        Assert.Equal(1, calls);
        Assert.Equal(0f, TimerManager.Instance.GetTimerLeft("RuleTest"));
    }

    [Fact]
    public void WordFilterMasksListedWords()
    {
        WordDetection.Init("坏蛋|bad|\r\n".Split('|'));
        Assert.Equal("你是**和***人", WordDetection.Filter("你是坏蛋和BAD人", "*"));
        Assert.Equal(new List<string> { "坏蛋" }, WordDetection.DetectIllegalWords("大坏蛋"));
        Assert.Empty(WordDetection.DetectIllegalWords("好人"));
    }

    [Fact]
    public void TextTableFollowsLanguage()
    {
        DF.language = 0;
        Assert.Equal("千", TextDataManger.Instance.LocalLanguageDesc(187));
        DF.language = 1;
        Assert.Equal("k", Singleton<TextDataManger>.Instance.LocalLanguageDesc(187));
        Assert.Equal("", TextDataManger.Instance.LocalLanguageDesc(-1));
        DF.language = 0;
    }
}
