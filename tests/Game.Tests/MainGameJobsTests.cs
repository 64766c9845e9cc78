using System;
using System.Linq;
using DefendStar.Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main game (GameMainPanel): waves, game over, tower upgrade, boss, items, towers, rewards.
[Collection("Player")]
public class MainGameJobsTests : IClassFixture<ServerFixture>
{
    readonly GameServer server;
    public MainGameJobsTests(ServerFixture fixture) => server = fixture.Game;

    // A scene load still running from the test before (its cloud animation) would land on the start scene.
    DefendStar.Shared.Player LogIn()
    {
        if (GameManager.Instance != null) RunGame(() => !GameManager.Instance.加载场景中阀, 10);
        return server.Store.Players[Play.RegisterAndLogIn(server)];
    }

    // The new player's guide plays for 20 s, then the scene reloads and the waves start.
    static void PastTheGuide() => Assert.True(RunGame(() => ScrEyM.Ins != null && ScrEyM.Ins.AllEnemys.Count > 0, 90));

    // Runs game time (not paced to the clock) until done or the game seconds are over.
    static bool RunGame(Func<bool> done, float seconds, Action each = null)
    {
        for (float t = 0; t < seconds && !done(); t += 0.5f) { Player.RunFor(0.5f); each?.Invoke(); }
        return done();
    }

    // The sun tower hits through its attack clip's animation event (UpdateTrAtt); the Animator
    // stand-in plays no clips, so this fires that event as the clip would, about once a second.
    static bool FightUntil(Func<bool> done, float seconds) =>
        RunGame(done, seconds, () => { if (ScrTrM.Ins.Tr_z[0].能力激活阀) ScrTrM.Ins.Tr_z[0].SendMessage("UpdateTrAtt"); });

    // Clicks an object by its path from the root, as a user does.
    static void Click(Component c) => Player.Command("click " + Path(c));
    static string Path(Component c)
    {
        var path = c.name;
        for (var t = c.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return "\"" + path + "\"";
    }

    // Logs in once more (after the server gave the items), so the client's backpack holds them.
    DefendStar.Shared.Player LogInWith((int item, int count)[] items, Action<DefendStar.Shared.Player> more = null)
    {
        var p = LogIn();
        lock (server.Store) { foreach (var (item, count) in items) p.PlayerData.DicHandling(item, count); more?.Invoke(p); }
        Play.Start(server, server.Store.Version);
        Player.Command("type LoginPanel/login_userID " + p.Username);
        Player.Command("click LoginPanel/SignInBtn");
        Assert.True(Player.RunUntil(() => NewMainPanel.instance != null && DF.bpItemDataDic.ContainsKey(items[0].item), 20));
        return p;
    }

    DefendStar.Shared.TowerEntity Tower(DefendStar.Shared.Player p, int i) => server.Store.Towers[DF.playerData.ObjectIds[i]];

    static bool Shown(string hud) => GameManager.Instance.hudNode.GetComponentsInChildren<HudComponent>(true).Any(h => h.Str == hud);

    [Fact]
    public void AClearedWaveIsSettledAndPaysGold()
    {
        var p = LogIn();
        PastTheGuide();
        Assert.True(FightUntil(() => p.PlayerData.Gold > 0, 60));
        Assert.Equal(10 * p.Layer, p.PlayerData.Gold);
        Assert.True(Player.RunUntil(() => DF.playerData.DataGold == p.PlayerData.Gold, 5));
    }

    [Fact]
    public void AllTowersDownClearsTheRun()
    {
        var p = LogIn();
        PastTheGuide();
        DF.playerData.HpCur[0] = 0;   // floor 1 shows only the sun tower; no hit can take its last tenth (next test), so it is down as above floor 4
        Assert.True(Player.RunUntil(() => p.PlayerData.Death == 1, 10));   // ScrTrM's once-a-second check sends Clear
        Assert.True(ScrTrM.Ins.ui_GameOver.activeSelf);
    }

    [Fact]
    public void OnFloorsOneToFourAHitOfATenthOfTheTowersHitPointsIsCancelled()
    {
        LogIn();
        var hp = DF.playerData.HpCur[0];
        GameData.AddHpCur(0, (float)(-hp / 5));   // what an enemy's attack event calls
        Assert.Equal(hp, DF.playerData.HpCur[0]);
        GameData.AddHpCur(0, (float)(-hp / 20));
        Assert.True(DF.playerData.HpCur[0] < hp);
    }

    [Fact]
    public void TheUpgradeButtonLevelsTheTowerUpForGold()
    {
        var p = LogIn();
        PastTheGuide();
        var cost = Tower(p, 0).LevelUpSpend();
        Assert.True(FightUntil(() => p.PlayerData.Gold >= cost && DF.playerData.DataGold >= cost, 120));
        var gold = p.PlayerData.Gold;
        Click(ScrUIRightPanle.Instance.Group_2_UpLv_Button);
        Assert.True(Player.RunUntil(() => DF.playerData.Lever[0] == 2, 5));
        Assert.Equal(2, Tower(p, 0).Level);
        Assert.Equal(gold - cost, p.PlayerData.Gold);
    }

    [Fact]
    public void WithoutTheGoldTheServerRefusesTheLevel()
    {
        var p = LogIn();
        ScrUIRightPanle.Instance.SendLevelUpMessage(0);   // what the upgrade button sends (the client disables it without the gold)
        Player.RunUntil(() => false, 0.5f);                // the -2 answer shows text 113, which the text table lacks
        Assert.Equal(1, Tower(p, 0).Level);
        Assert.Equal(1, DF.playerData.Lever[0]);
    }

    [Fact]
    public void AStatPointButtonPutsAFreePointIntoTheAttribute()
    {
        var p = LogIn();
        var hp = Tower(p, 0).HpPoints;
        ScrUIRightPanle.Instance.按下_加点press阀(0);   // the hp button's pointer down and up
        ScrUIRightPanle.Instance.松手_加点press阀();
        Assert.True(Player.RunUntil(() => Shown("加点成功"), 5));
        Assert.Equal(hp + 1, Tower(p, 0).HpPoints);
        Assert.Equal(0, Tower(p, 0).Points);
    }

    [Fact]
    public void GoBossStartsTheBossAndItsEndRaisesTheFloor()
    {
        var p = LogIn();
        UIManager.Instance.OpenUI(EnumUIType.GoBossPanel);   // what goBossBtn opens
        Player.Step(2);
        Click(ScrUITanChuangPanle.Instance.YesBtn);
        Assert.True(Player.RunUntil(() => p.IgnoreData.IsGoingBoss && DF.GoBoos时期阀, 5));
        UIManageCC.Instance.SendBossOverMessage();   // what ScrEyM sends once the boss field is empty
        Assert.True(Player.RunUntil(() => DF.playerData.layer == 2, 5));
        Assert.Equal(2, p.Layer);
        Assert.Equal(100, p.PlayerData.Gold);
        Assert.True(UIManager.Instance.IsOpen(EnumUIType.layerPanel));
    }

    [Fact]
    public void TheFloorAndRankRewardsArePaidOnceADay()
    {
        var p = LogIn();
        Player.RunFor(2);
        Assert.False(NewMainPanel.instance.awardLayerAward.gameObject.activeSelf);   // a new player has them from the next day
        GameManager.Instance.UpdateGameData();   // the daily refresh at 04:59:59
        Assert.True(Player.RunUntil(() => NewMainPanel.instance.awardLayerAward.gameObject.activeInHierarchy && NewMainPanel.instance.awardJJCAward.gameObject.activeInHierarchy, 10));
        long diamond = p.PlayerData.Diamond, gold = p.PlayerData.Gold;
        Click(NewMainPanel.instance.awardLayerAward);
        Click(NewMainPanel.instance.awardJJCAward);
        Assert.True(Player.RunUntil(() => DF.playerData.Diamond == p.PlayerData.Diamond && p.PlayerData.Gold > gold && DF.playerData.DataGold == p.PlayerData.Gold, 5));
        Assert.Equal(diamond + 10 * p.Layer, p.PlayerData.Diamond);
        Assert.False(NewMainPanel.instance.awardLayerAward.gameObject.activeSelf);
        NewMainPanel.instance.TakeLayerGift();   // a second claim the same day is refused
        Assert.True(Player.RunUntil(() => GameManager.Instance.noticeboard.gameObject.activeSelf, 5));
        Assert.Equal(diamond + 10 * p.Layer, p.PlayerData.Diamond);
    }

    [Fact]
    public void TheTimedRewardPaysTheIdleGold()
    {
        var p = LogIn();
        lock (server.Store) p.PlayerData.LastRewardTime = DateTime.Now.AddMinutes(-10);   // ten minutes of play
        DF.totalTime = 600;
        Assert.True(Player.RunUntil(() => NewMainPanel.instance.awardTimerAward.gameObject.activeInHierarchy, 5));
        Click(NewMainPanel.instance.awardTimerAward);
        Assert.True(Player.RunUntil(() => DF.playerData.DataGold == 10 * p.Layer, 5));
        Assert.Equal(10 * p.Layer, p.PlayerData.Gold);
        Assert.True(DF.totalTime < 600);
    }

    [Fact]
    public void LearningASkillBookTeachesTheTowerItsSkill()
    {
        var book = server.Store.Items.First(i => i.Value.Type == 1 && i.Value.Skill > 0);
        var p = LogInWith(new[] { (book.Key, 1) });
        UIManager.Instance.OpenUICloseOthers(EnumUIType.BackPackSys);   // what itemBag opens
        Player.Step(2);
        var cell = UIManager.Instance.GetComponentsInChildren<SkillBook>(true).First(c => c.skillID == book.Key);
        Player.Command("toggle " + Path(cell.select) + " on");
        Assert.True(Player.RunUntil(() => StudySkillPanel.instance != null && StudySkillPanel.instance.trID == book.Key, 5));
        Player.Step(2);
        Click(StudySkillPanel.instance.studyBtn);
        Assert.True(Player.RunUntil(() => !DF.bpItemDataDic.ContainsKey(book.Key), 5));
        Assert.Contains(book.Value.Skill, Tower(p, GameData.tid).SkillList);
        Assert.Equal(0, p.PlayerData.ItemCount(book.Key));
    }

    [Fact]
    public void TheTowerInventoryPutsATowerIntoPlayAndOpensASlot()
    {
        const int slotItem = 600101;   // a sun tower slot
        DefendStar.Shared.TowerEntity spare = null;
        var p = LogInWith(new[] { (slotItem, 2) }, q => spare = server.Store.AddTower(q.Username, DefendStar.Shared.TowerType.Sun, false));
        Click(NewMainPanel.instance.opTrBpsBtn);
        Assert.True(Player.RunUntil(() => TowerBackPackSysPanel.instance != null && TowerBackPackSysPanel.instance.node.GetComponentsInChildren<TpsTowerSample>().Length == 2, 5));
        var row = TowerBackPackSysPanel.instance.node.GetComponentsInChildren<TpsTowerSample>().Single(r => r.played.interactable);   // the tower not in play
        row.played.onClick.Invoke();   // its row: the rows share one name, so no path tells them apart
        Click(GameManager.Instance.oKBtn);   // MB 塔出战
        Assert.True(Player.RunUntil(() => DF.playerData.ObjectIds[0] == spare.Id, 5));
        Assert.True(spare.IsEquip);
        Click(TowerBackPackSysPanel.instance.node.GetChild(TowerBackPackSysPanel.instance.node.childCount - 1).GetComponent<Button>());
        Click(GameManager.Instance.oKBtn);   // MB 增加塔库槽位
        Assert.True(Player.RunUntil(() => DF.playerData.TrKuMaxNum[0] == 2, 5));
        Assert.Equal(2, p.PlayerData.TrKuMaxNum[0]);
        Assert.Equal(0, p.PlayerData.ItemCount(slotItem));
    }

    [Fact]
    public void RenamingATowerStoresItsFilteredName()
    {
        var p = LogIn();
        UIManager.Instance.OpenUI(EnumUIType.TowerBackPackSysPanel);   // what opTrBpsBtn opens
        Assert.True(Player.RunUntil(() => TowerBackPackSysPanel.instance != null && TowerBackPackSysPanel.instance.node.GetComponentInChildren<TpsTowerSample>() != null, 5));
        Click(TowerBackPackSysPanel.instance.node.GetComponentInChildren<TpsTowerSample>().reName);
        Assert.True(Player.RunUntil(() => ReNamePanel.instance != null && ReNamePanel.instance.isActiveAndEnabled, 5));
        Player.Step(2);
        Player.Command("type " + Path(ReNamePanel.instance.inputField) + " Sun fuck");
        Click(ReNamePanel.instance.ok);
        Assert.True(Player.RunUntil(() => Shown("改名成功"), 5));
        Assert.Equal("Sun ****", Tower(p, 0).Name);
    }

    [Fact]
    public void TheNicknamePanelRefusesASensitiveNameAndStoresAClearOne()
    {
        var p = LogIn();
        UIManager.Instance.OpenUI(EnumUIType.NickNamePanel);   // what a settled wave opens for a player without a name
        Assert.True(Player.RunUntil(() => UIManager.Instance.GetComponentInChildren<NickNamePanel>() != null, 5));
        Player.Step(2);
        var panel = UIManager.Instance.GetComponentInChildren<NickNamePanel>();
        var old = p.Nickname;
        Player.Command("type " + Path(panel.field) + " shitking");
        Click(panel.ok);
        Assert.True(Player.RunUntil(() => Shown("昵称中含有敏感词汇，请重新输入！"), 5));
        Assert.Equal(old, p.Nickname);
        Player.Command("type " + Path(panel.field) + " Ranger7");
        Click(panel.ok);
        Assert.True(Player.RunUntil(() => DF.playerData.Name == "Ranger7", 5));
        Assert.Equal("Ranger7", p.Nickname);
    }

    [Fact]
    public void TappingAnEnemyShowsItsInfo()
    {
        LogIn();
        PastTheGuide();
        var enemy = ScrEyM.Ins.AllEnemys[0];
        UIManager.Instance.OpenUI(EnumUIType.EnemyPanel);   // what RayManager does when a tap's ray hits an enemy
        EnemyPanel.instance.UpdateEnemyInfo(enemy.gameObject);
        Player.Step(2);
        Assert.True(EnemyPanel.instance.isActiveAndEnabled);
        Assert.Equal("民兵", EnemyPanel.instance.enemyName.text);
        Assert.Equal(0, Time.timeScale);   // play waits while the panel is open
        Click(EnemyPanel.instance.backBtn);
        Player.Step(2);
        Assert.Equal(1, Time.timeScale);
    }
}
