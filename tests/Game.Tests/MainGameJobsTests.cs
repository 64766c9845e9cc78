using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main game (GameMainPanel): waves, game over, tower upgrade, boss, items, towers, rewards.
public class MainGameJobsTests : PlayerTests
{
    public MainGameJobsTests(ServerFixture fixture) : base(fixture) { }

    // A scene load still running from the test before (its cloud animation) would land on the start scene.
    DefendStar.Shared.Player LogIn()
    {
        if (GameManager.Instance != null) RunGame(() => !GameManager.Instance.加载场景中阀, 10);
        return server.Store.Players[Play.RegisterAndLogIn(server)];
    }

    // The new player's guide plays for 20 s, then the scene reloads and the waves start.
    static void PastTheGuide() => Assert.True(RunGame(() => ScrEyM.Ins != null && ScrEyM.Ins.AllEnemys.Count > 0, 90));

    // Runs game time (faster than the clock, with a little real time for the server's answers) until done or the game seconds are over.
    // The towers and the enemies hit through their clips' animation events, as host/ declares them.
    static bool RunGame(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.5f) { Player.RunFor(0.5f); System.Threading.Thread.Sleep(20); }
        return done();
    }

    // An object's path from the root, as the player's commands name it.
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
        LogInAgain(p.Username);
        return p;
    }

    DefendStar.Shared.TowerEntity Tower(DefendStar.Shared.Player p, int i) => server.Store.Towers[DF.playerData.ObjectIds[i]];

    // Opens the bag (as itemBag does), shows the item in the study panel as a bag cell's toggle does, and presses study.
    static void Use(int item)
    {
        if (!UIManager.Instance.IsOpen(EnumUIType.BackPackSys)) { UIManager.Instance.OpenUICloseOthers(EnumUIType.BackPackSys); Player.Step(2); }
        if (!UIManager.Instance.IsOpen(EnumUIType.StudySkillPanel)) { UIManager.Instance.OpenUI(EnumUIType.StudySkillPanel); Player.Step(2); }
        StudySkillPanel.instance.UpdateStudyPanelShowInfo(item);
        Click(Path(StudySkillPanel.instance.studyBtn));
    }

    DefendStar.Shared.TowerEntity Sun(DefendStar.Shared.Player q) =>
        server.Store.TowersOf(q).First(t => t.IsEquip && t.TowerType == DefendStar.Shared.TowerType.Sun);

    [Fact]
    public void AClearedWaveIsSettledAndPaysGold()
    {
        var p = LogIn();
        PastTheGuide();
        Assert.True(RunGame(() => p.PlayerData.Gold > 0, 60));
        Assert.True(Player.RunUntil(() => DF.playerData.DataGold == p.PlayerData.Gold, 30));   // the answer's gold
        Assert.True(RunGame(() => DF.bpItemDataDic.Count > 0, 180));   // a wave's drop comes into the bag
        var (item, held) = DF.bpItemDataDic.Single();
        Assert.Equal(p.PlayerData.ItemCount(item), held.count);
    }

    [Fact]
    public void OnFloorThreeTheArchersArrowsClearAWave()
    {
        var p = LogInWith(new[] { (500001, 1) }, q => (q.Layer, q.PlayerData.IsNeedGuide) = (3, false));   // floor 3 fields the archer alone
        Assert.True(RunGame(() => p.PlayerData.Gold > 0, 600));   // its shots come from its model's clip events
        Assert.True(Player.RunUntil(() => DF.playerData.DataGold == p.PlayerData.Gold, 30));   // the answer's gold
    }

    [Fact]
    public void AllTowersDownClearsTheRun()
    {
        var p = LogInWith(new[] { (500001, 1) }, q => (q.Layer, q.PlayerData.IsNeedGuide) = (5, false));   // on floors 1-4 no hit takes a tower's last tenth (next test)
        Assert.True(RunGame(() => p.PlayerData.Death == 1, 120));   // the enemies' hits take all four; ScrTrM's once-a-second check sends Clear
        Assert.True(ScrTrM.Ins.ui_GameOver.activeSelf);
    }

    [Fact]
    public void FromFloorFiveTheDamageListShowsEachTowersDamage()
    {
        LogInWith(new (int, int)[0], q => (q.Layer, q.PlayerData.MaxLayer, q.PlayerData.IsNeedGuide) = (5, 5, false));
        var labels = GameObject.Find("NewMainPanel/towerTog/HarmList").GetComponent<HarmDateManger>().HarmDate;   // shown from floor 5
        Assert.True(RunGame(() => labels.Any(l => l.harm > 0), 300));   // a tower that fought
        Assert.Equal(new[] { 0, 1, 2, 3 }, labels.Select(l => l.index));
        Assert.All(labels, l => Assert.True(l.num.text == ZendaNix.Utils.将数字转化kmb进(l.harm) && l.harm <= DF.DataTrAttValue[l.index]));   // its tower's damage in this scene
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
        Assert.True(RunGame(() => p.PlayerData.Gold >= cost && ScrUIRightPanle.Instance.Group_2_UpLv_Button.interactable, 120));   // the button follows the settled gold, not a kill's
        var gold = p.PlayerData.Gold;
        Click(Path(ScrUIRightPanle.Instance.Group_2_UpLv_Button));
        Assert.True(Player.RunUntil(() => DF.playerData.Lever[0] == 2, 5));
        Assert.Equal(2, Tower(p, 0).Level);
        Assert.Equal(gold - cost, p.PlayerData.Gold);
    }

    [Fact]
    public void WithoutTheGoldTheServerRefusesTheLevel()
    {
        var p = LogIn();
        ScrUIRightPanle.Instance.SendLevelUpMessage(0);   // what the upgrade button sends (the client disables it without the gold)
        Assert.True(Player.RunUntil(() => Play.Hud(TextDataManger.Instance.LocalLanguageDesc(113)), 5));   // the -2 answer: not enough gold
        Assert.Equal(1, Tower(p, 0).Level);
        Assert.Equal(1, DF.playerData.Lever[0]);
    }

    [Fact]
    public void AStatPointButtonPutsAFreePointIntoTheAttribute()
    {
        var p = LogIn();
        var (hp, shown) = (Tower(p, 0).HpPoints, ScrUIRightPanle.Instance.HpPoint_Text.text);
        Assert.Equal("待分配属性点: 1", ScrUIRightPanle.Instance.Group_3_NotUsePoint_Text.text);
        Player.Command("press ScrUIRightPanle/HpAddPoint_Button");
        Player.RunFor(0.5f);
        Player.Command("release ScrUIRightPanle/HpAddPoint_Button");
        Assert.True(Player.RunUntil(() => Play.Hud("加点成功"), 5));
        Assert.Equal("待分配属性点: 0", ScrUIRightPanle.Instance.Group_3_NotUsePoint_Text.text);
        Assert.True(int.Parse(ScrUIRightPanle.Instance.HpPoint_Text.text) > int.Parse(shown));
        Assert.Equal(hp + 1, Tower(p, 0).HpPoints);
        Assert.Equal(0, Tower(p, 0).Points);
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
        Click(Path(NewMainPanel.instance.awardLayerAward));
        Click(Path(NewMainPanel.instance.awardJJCAward));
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
        long gold = p.PlayerData.Gold;
        Click(Path(NewMainPanel.instance.awardTimerAward));
        Assert.True(Player.RunUntil(() => p.PlayerData.Gold > gold && Shows(t => t == TextDataManger.Instance.LocalLanguageDesc(5) + (p.PlayerData.Gold - gold)), 30));   // the box with the answer's gold
        Assert.Equal(p.PlayerData.Gold, DF.playerData.DataGold);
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
        Click(Path(StudySkillPanel.instance.studyBtn));
        Assert.True(Player.RunUntil(() => !DF.bpItemDataDic.ContainsKey(book.Key), 5));
        Assert.Contains(book.Value.Skill, Tower(p, GameData.tid).SkillList);
        Assert.Equal(0, p.PlayerData.ItemCount(book.Key));
    }

    [Fact]
    public void TheBagsTierTabsSwitch()
    {
        LogInWith(new[] { (100011, 1), (100012, 1) });                  // a book of tier 1 and one of tier 2
        Player.Command("click ScrUIRightPanle/TownSkillShowPanel/背包Btn");
        Player.Step(2);
        var tabs = "UIManager/BackPackSys(Clone)/tipNode/";
        Player.Command($"toggle {tabs}common on");
        Player.Step();
        Assert.Equal(1, DF.packBackSelectNum);
        Assert.Equal(100011, UIManager.Instance.GetComponentsInChildren<SkillBook>().First().skillID);
        Player.Command($"toggle {tabs}advanced on");
        Player.Step();
        var bag = BackpackSysteam.instance;
        Assert.Equal((2, false, true), (DF.packBackSelectNum, bag.common.isOn, bag.advanced.transform.Find("CheckmarkDown").gameObject.activeSelf));
        Assert.Equal(100012, UIManager.Instance.GetComponentsInChildren<SkillBook>().First().skillID);
    }

    [Fact]
    public void TheTowerInventoryPutsATowerIntoPlayAndOpensASlot()
    {
        const int slotItem = 600101;   // a sun tower slot
        DefendStar.Shared.TowerEntity spare = null;
        var p = LogInWith(new[] { (slotItem, 2) }, q => (spare = server.Store.AddTower(q.Username, DefendStar.Shared.TowerType.Sun, false)).SkillList.Add(10071));
        Click(Path(NewMainPanel.instance.opTrBpsBtn));
        Assert.True(Player.RunUntil(() => TowerBackPackSysPanel.instance != null && TowerBackPackSysPanel.instance.node.GetComponentsInChildren<TpsTowerSample>().Length == 2, 5));
        var row = TowerBackPackSysPanel.instance.node.GetComponentsInChildren<TpsTowerSample>().Single(r => r.played.interactable);   // the tower not in play
        Assert.Equal(GameData.GetSkillIcon(10071), row.skillsNode.GetChild(0).Find("icon").GetComponent<Image>().sprite.name);   // its skill, on its card
        row.played.onClick.Invoke();   // its row: the rows share one name, so no path tells them apart
        Click(Path(GameManager.Instance.oKBtn));   // MB 塔出战
        Assert.True(Player.RunUntil(() => DF.playerData.ObjectIds[0] == spare.Id, 5));
        Assert.True(spare.IsEquip);
        Click(Path(TowerBackPackSysPanel.instance.node.GetChild(TowerBackPackSysPanel.instance.node.childCount - 1).GetComponent<Button>()));
        Click(Path(GameManager.Instance.oKBtn));   // MB 增加塔库槽位
        Assert.True(Player.RunUntil(() => DF.playerData.TrKuMaxNum[0] == 2, 5));
        Assert.Equal(2, p.PlayerData.TrKuMaxNum[0]);
        Assert.Equal(1, p.PlayerData.ItemCount(slotItem));   // the first slot opened costs one
        Assert.Equal(1, DF.bpItemDataDic[slotItem].count);   // and the bag shows what the server holds
    }

    [Fact]
    public void RenamingATowerStoresItsFilteredName()
    {
        var p = LogIn();
        UIManager.Instance.OpenUI(EnumUIType.TowerBackPackSysPanel);   // what opTrBpsBtn opens
        Assert.True(Player.RunUntil(() => TowerBackPackSysPanel.instance != null && TowerBackPackSysPanel.instance.node.GetComponentInChildren<TpsTowerSample>() != null, 5));
        Click(Path(TowerBackPackSysPanel.instance.node.GetComponentInChildren<TpsTowerSample>().reName));
        Assert.True(Player.RunUntil(() => ReNamePanel.instance != null && ReNamePanel.instance.isActiveAndEnabled, 5));
        Player.Step(2);
        Player.Command("type " + Path(ReNamePanel.instance.inputField) + " Sun fuck");
        Click(Path(ReNamePanel.instance.ok));
        Assert.True(Player.RunUntil(() => Play.Hud("改名成功"), 5));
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
        Click(Path(panel.ok));
        Assert.True(Player.RunUntil(() => Play.Hud("昵称中含有敏感词汇，请重新输入！"), 5));
        Assert.Equal(old, p.Nickname);
        Player.Command("type " + Path(panel.field) + " Ranger7");
        Click(Path(panel.ok));
        Assert.True(Player.RunUntil(() => DF.playerData.Name == "Ranger7", 5));
        Assert.Equal("Ranger7", p.Nickname);
    }

    [Fact]
    public void TappingAnEnemyShowsItsInfo()
    {
        LogIn();
        PastTheGuide();
        Player.Command("tap " + Path(ScrEyM.Ins.AllEnemys[0]));   // RayManager's ray from the tap hits it
        Player.Step(3);
        Assert.True(EnemyPanel.instance.isActiveAndEnabled);
        Assert.Equal("民兵", EnemyPanel.instance.enemyName.text);
        Assert.Equal(0, Time.timeScale);   // play waits while the panel is open
        Click(Path(EnemyPanel.instance.backBtn));
        Player.Step(2);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TenTapsOnOneSpotAreFlaggedAndSendThePlayerBackToTheStart()
    {
        LogIn();
        RunGame(() => !GameManager.Instance.加载场景中阀, 10);   // the scene's opening clouds
        for (int i = 0; i < 9; i++) { Player.Command("tap ScrTrM/SunTower_"); Player.Step(2); }
        Assert.Equal("GameMainPanel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Player.Command("tap ScrTrM/SunTower_");   // the tenth: JBCheck's message (text 882) and BackStartPanel
        Assert.True(Player.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == Host.FirstScene, 10));
    }

    [Fact]
    public void StudySendsEachItemKindToItsOwnServerCall()
    {
        DefendStar.Shared.TowerEntity t = null;
        var items = new[] { 500011, 500001, 500053, 600021, 500021, 500041 };
        var p = LogInWith(items.Select(i => (i, 1)).ToArray(), q => (t = Sun(q)).HpPoints = 3);
        double hp = t.HpTalent;
        int arena = p.BattleData.ArenaTimes;
        var done = new Func<bool>[] {
            () => t.HpTalent > hp,                                  // aptitude pill: TakeMedicine (the panel's hp aptitude)
            () => t.WashTime[0] == 1,                               // plastic 66: Take66Async (a level-1 tower of 6000 asks nothing)
            () => t.HpPoints == 0 && t.Points == 4,                 // top point wash: TaskWashDan
            () => t.SkillList.Contains(11162),                      // potion: TakePowerGrid
            () => p.BattleData.ArenaTimes == arena + 1,             // arena ticket: TakeTicket
            () => t.Variation == 1 && DF.playerData.isvariation[0] == 1 };   // mutation: Variation
        for (int i = 0; i < items.Length; i++)
        {
            Use(items[i]);
            Assert.True(Player.RunUntil(() => !DF.bpItemDataDic.ContainsKey(items[i]), 5), "item " + items[i]);
            Assert.True(done[i](), "item " + items[i]);
            Assert.Equal(0, p.PlayerData.ItemCount(items[i]));
        }
    }

    [Fact]
    public void ARareTowersWashAsksFirstAndItsTickIsSaved()
    {
        DefendStar.Shared.TowerEntity t = null;
        var p = LogInWith(new[] { (500001, 1), (500021, 1) }, q =>
        {
            t = Sun(q);
            t.MaxHpTalent = t.MaxAtkTalent = t.MaxAtkSpTalent = t.MaxAtkRgTalent = 2.5;   // 10000 x PH: above 8000
        });
        (DF.CanUse66ToHightAp, DF.ArenaItemLimit) = (false, 3);
        Use(500021);   // three tickets used already: refused on the client
        Assert.True(Player.RunUntil(() => Play.Hud(TextDataManger.Instance.LocalLanguageDesc(336)), 5));
        Assert.Equal(1, p.PlayerData.ItemCount(500021));
        Use(500001);   // MB 66确认, with the don't-ask-again tick
        Assert.True(Player.RunUntil(() => Shows(), 5));
        Assert.Equal(1, p.PlayerData.ItemCount(500001));
        Player.Command("toggle " + Path(GameManager.Instance.msgTog) + " on");
        Click(Path(GameManager.Instance.oKBtn));
        Assert.True(Player.RunUntil(() => !DF.bpItemDataDic.ContainsKey(500001), 5));
        Assert.Equal(1, t.WashTime[0]);
        Assert.True(DF.CanUse66ToHightAp);
        Assert.Equal(1, PlayerPrefs.GetInt("HightApUse66"));
        PlayerPrefs.SetInt("HightApUse66", 0);
        DF.CanUse66ToHightAp = false;
    }

    [Fact]
    public void AnEmptySkillSlotPointsToTheBagUntilItsTickIsSaved()
    {
        LogInWith(new[] { (500001, 1) }, q => { var t = Sun(q); t.SlotNum = 3; t.SkillList.Add(11162); q.PlayerData.MaxLayer = 3; });   // one slot of three taken; the slots show from floor 3
        Assert.Equal(3, DF.playerData.DataBoMaxNum);   // the best floor comes over the wire through the generated formatters
        ScrUIRightPanle.Instance.刷新塔的各项属性();
        Player.Step(2);
        DF.CloseEmptySkillMsg = false;
        var empty = TownSkillShowPanel.instance.skillNode.GetComponentsInChildren<PanelSkill>().First(s => s.id == 0);
        Player.Command("click " + Path(empty.transform.Find("Image")));   // MB 空白技能
        Assert.True(Player.RunUntil(() => Shows(), 2));
        Assert.Equal("请到背包内学习技能!", GameManager.Instance.noticeboardText_big.GetComponent<Text>().text);
        Click(Path(GameManager.Instance.oKBtn));
        TownSkillShowPanel.instance.UpdateTextAndShowBackPacPanel(0, true);   // a selected empty slot: the box with its tick
        Player.Command("toggle " + Path(GameManager.Instance.msgTog) + " on");
        Click(Path(GameManager.Instance.oKBtn));
        Assert.True(DF.CloseEmptySkillMsg);
        Assert.Equal(1, PlayerPrefs.GetInt("CloseEmptySkillMsg"));
        Player.Command("click " + Path(empty.transform.Find("Image")));
        Player.Step(2);
        Assert.False(Shows());
        PlayerPrefs.SetInt("CloseEmptySkillMsg", 0);
        DF.CloseEmptySkillMsg = false;
    }

    [Fact]
    public void AutoStudyLearnsTheCommonBooksUntilNoneIsLeft()
    {
        var books = server.Store.Items.Where(i => i.Value.Type == 1 && i.Value.Skill > 0 && i.Value.Rarity == 1).Take(2).ToArray();
        DefendStar.Shared.TowerEntity t = null;
        var p = LogInWith(books.Select(b => (b.Key, 1)).ToArray(), q => (t = Sun(q)).SkillList.AddRange(new[] { 11162, 11162, 11162 }));   // slots full: a book replaces
        UIManager.Instance.OpenUI(EnumUIType.StudySkillPanel);
        Player.Step(2);
        Click(Path(StudySkillPanel.instance.autoBtn));
        Assert.True(DF.isAutoStudy);
        Assert.True(Player.RunUntil(() => !DF.isAutoStudy, 5));   // off once no common book is left
        Assert.All(books, b => Assert.Equal(0, p.PlayerData.ItemCount(b.Key)));
        Assert.Contains(t.SkillList, s => books.Any(b => b.Value.Skill == s));
        Assert.Equal(3, t.SkillList.Count);
    }

    // Goes to the boss (what goBossBtn opens, then yes) and lets the sun tower beat its wave: the floor rises, and the
    // reward is paid once more after the ad; continue reloads the scene without the layer panel.
    [Fact]
    public void TheBossRaisesTheFloorAndItsRewardIsPaidTwiceAfterTheAdButOnce()
    {
        var p = LogInWith(new[] { (500001, 1) }, q => q.PlayerData.IsNeedGuide = false);
        Assert.True(RunGame(() => p.PlayerData.Gold > 0, 90));   // a wave first, as a player does: a body taken back from the pool within a second of its death still sinks (ScrEy.火化流程's Invoke)
        UIManager.Instance.OpenUI(EnumUIType.GoBossPanel);   // what goBossBtn opens (from tower level 5)
        Click(Path(ScrUITanChuangPanle.Instance.YesBtn));
        Assert.True(Player.RunUntil(() => p.IgnoreData.IsGoingBoss && DF.GoBoos时期阀, 30));
        Assert.True(RunGame(() => DF.playerData.layer == 2 && LayerUpPanel.instance != null && LayerUpPanel.instance.isActiveAndEnabled, 180));   // ScrEyM sends BossEnd once the boss field is empty
        Assert.Equal(2, p.Layer);
        Assert.True(UIManager.Instance.IsOpen(EnumUIType.layerPanel));
        Assert.True(Player.RunUntil(() => LayerUpPanel.instance.x2Btn.gameObject.activeInHierarchy, 30));   // ads on (host/settings.json)
        var (gold, reward) = (p.PlayerData.Gold, p.IgnoreData.BossEndReward.GetGold);
        Click(Path(LayerUpPanel.instance.x2Btn));   // no skip ticket: the ad, then DoubleAwardAds
        Assert.True(reward > 0);
        Assert.True(Player.RunUntil(() => p.PlayerData.Gold == gold + reward && DF.playerData.DataGold == p.PlayerData.Gold, 30));   // the answer's gold
        Assert.True(GameManager.Instance.awardIteampanel.gameObject.activeSelf);
        Assert.Equal((2 * reward).ToString(), GameManager.Instance.coinsNum.text);   // the panel shows the reward doubled
        GameManager.Instance.DoubleAwardAds(1);   // a second time: the server has no reward left
        Assert.True(Player.RunUntil(() => Play.Hud("客户端数据异常, 奖励不存在"), 30));
        Assert.Equal(gold + reward, p.PlayerData.Gold);
        Click(Path(GameManager.Instance.okBtn_awardIteampanel));
        Assert.False(GameManager.Instance.coinsNum.gameObject.activeInHierarchy || GameManager.Instance.diamondsNum.gameObject.activeInHierarchy);   // they go with the panel
        Click(Path(LayerUpPanel.instance.continueBtn));   // the main scene loads again, on floor 2
        Assert.True(RunGame(() => !GameManager.Instance.加载场景中阀 && LayerUpPanel.instance == null, 60));   // the layer panel went with the old scene
    }

    [Fact]
    public void TheBossButtonsSendTheNextWaveAndGiveUpSpendingAReviveItem()
    {
        var p = LogInWith(new[] { (500031, 2) }, q => q.PlayerData.IsNeedGuide = false);   // the buttons work once the guide is over; the boss panel picks the revive
        UIManager.Instance.OpenUI(EnumUIType.GoBossPanel);
        Player.Step(2);
        Click(Path(ScrUITanChuangPanle.Instance.IsUseFHB1Tgl));   // 1个, of the 2个 chosen: one choice
        Assert.False(ScrUITanChuangPanle.Instance.IsUseFHB2Tgl.isOn);
        Click(Path(ScrUITanChuangPanle.Instance.YesBtn));
        Assert.True(Player.RunUntil(() => DF.GoBoos时期阀 && !ScrEyCreate.Ins.正在生产中, 10));
        int enemies = ScrEyM.Ins.AllEnemys.Count;
        Click(Path(GameController.Instance.boss下一波Btn));   // MB boss下一波Btn
        Click(Path(GameManager.Instance.oKBtn));
        Assert.True(Player.RunUntil(() => ScrEyM.Ins.AllEnemys.Count > enemies, 5));
        Click(Path(GameController.Instance.boss退出Btn));     // MB boss退出Btn
        Click(Path(GameManager.Instance.oKBtn));
        Assert.True(Player.RunUntil(() => p.PlayerData.Death == 1, 5));
        Assert.False(p.IgnoreData.IsGoingBoss);
        Assert.True(Player.RunUntil(() => Play.Hud("本次消耗 1个符火笔"), 5));   // texts 378 and 248, the number used, the item's name
        Assert.Equal((1, 1), (p.PlayerData.ItemCount(500031), DF.bpItemDataDic[500031].count));
    }

    [Fact]
    public void TheRestartButtonReloadsTheGameScene()
    {
        var p = LogIn();
        PastTheGuide();
        Assert.False(UIManageCC.Instance.游戏重开按钮.gameObject.activeInHierarchy);   // shown with the game-over screen only
        DF.playerData.HpCur[0] = 0;
        Assert.True(Player.RunUntil(() => p.PlayerData.Death == 1 && UIManageCC.Instance.游戏重开按钮.enabled, 10));   // enabled once the Clear answer is in
        var old = ScrTrM.Ins;
        Click(Path(UIManageCC.Instance.游戏重开按钮));
        Assert.True(Player.RunUntil(() => ScrTrM.Ins != old && !GameManager.Instance.加载场景中阀 && NewMainPanel.instance != null, 20));
        Assert.False(ScrTrM.Ins.ui_GameOver.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheActiveSkillButtonsHitEveryEnemyAndFreeze()
    {
        LogInWith(new[] { (500001, 1) }, q =>
        {
            var t = Sun(q);
            t.SkillList.AddRange(new[] { 16001, 12001, 10071, 11041, 11121, 12021, 12041 });   // the sets of 20000 and 20020
            (t.SlotNum, t.HpPoints) = (7, 1000);   // a hit is a hundredth of the hit points / 8.3: a new tower's does nothing
            q.PlayerData.IsNeedGuide = false;
        });
        Assert.True(RunGame(() => ScrEyM.Ins.AllEnemys.Count > 0, 30));
        Assert.True(Player.RunUntil(() => NewMainPanel.instance.skillsBtnGroup_.childCount == 2, 5));
        var sun = NewMainPanel.instance.skillsBtnGroup_.GetComponentInChildren<Skills20000>();
        var frost = NewMainPanel.instance.skillsBtnGroup_.GetComponentInChildren<Skills20020>();
        Assert.Equal((20001, 20021), (sun.skillId, frost.skillId));
        long hits = DF.DataTrAttValue[0];
        Click(Path(sun.btnSkill));
        Assert.True(RunGame(() => !sun.技能可使用, 5));   // ten hits 0.2 s apart, then the cooldown
        Assert.True(DF.DataTrAttValue[0] > hits);
        Assert.False(sun.btnSkill.interactable);
        frost.btnSkill.onClick.Invoke();   // both buttons are "skill(Clone)": no path tells them apart
        Assert.Equal(1 - 0.1511f, DF.零度防御倒计时, 3);   // zero defence: 0.85 s from the next hit on a tower
        Assert.False(frost.btnSkill.interactable);
        var hp = DF.playerData.HpCur[0];
        GameData.AddHpCur(0, -1f);
        Assert.Equal(hp, DF.playerData.HpCur[0]);
        DF.零度防御倒计时 = 0;   // static: the next test's first hit would be absorbed too
        Assert.Equal((-100 * Mathf.Pow(0.872f, 1.2f) + 6) * Mathf.Pow(0.89821f, 1.2f), GameData.计算Tr受伤效果(0, -100), 3);   // one tier-1 book of each: the tiers it lacks take nothing off
    }

    [Fact]
    public void TheAptitudeViewShowsTheSelectedTowersTalents()
    {
        LogInWith(new (int, int)[0], q => Sun(q).PeachHeart = 5);   // the server's tower: talents of 1.5, potential 1.2
        Player.Step(2);
        var view = ScrUIRightPanle.Instance.AptitudePanel.GetComponent<AptitudePanel>();
        Assert.Equal("1200 / 1800", view.hp_text.text);   // talent 1 of 1.5: the flat scale of 1200
        Assert.Equal(1 / 1.5f, view.hp.fillAmount, 3);
        Assert.StartsWith("战斗力: ", view.battleNum.text);
        Assert.Equal(TextDataManger.Instance.LocalLanguageDesc(474), view.apTitleText.text);   // 6 x 1000 x 1.2: from 6000 to 8000
    }
}
