using System;
using LORRADEX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The local single-player mode: host/'s start scene, its second server entry (no connect,
// no log-in), then the local scene's panels.
public class LocalModeJobsTests : PlayerTests
{
    public LocalModeJobsTests(ServerFixture fixture) : base(fixture) { }

    // Start scene → the 精英服 entry (the second "netTog(Clone)") → ok: the local scene, with a fresh run's gold and no towers.
    void EnterLocal()
    {
        Play.ToStartScene(server);
        foreach (var line in new[] { "toggle NetPanelLocal/togSNode/netTog(Clone)#2 on", "toggle NetPanelLocal/agreeXY on", "click NetPanelLocal/okBtn" })
        { Player.Command(line); Player.Step(); }
        Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "FB_xunhuanquanLocal" && TownerSelectBuildPanel.Instance != null
            && !TownerSelectBuildPanel.Instance.gameObject.activeSelf, 10));
        Player.RunFor(0.5f);
    }

    [Fact]
    public void TheLocalEntryLoadsTheLocalSceneWithoutLogIn()
    {
        int exceptions = Player.Exceptions;
        EnterLocal();
        Assert.Equal(2, DF.XHQ_1网络_2单机);
        Assert.Equal(channel.精英服, DF.channelSelect);
        Assert.Equal(exceptions, Player.Exceptions);
    }

    [Fact]
    public void ABuildSpotBuildsTheChosenTowerForGold()
    {
        EnterLocal();
        Click("Cube0");
        var panel = TownerSelectBuildPanel.Instance;
        Assert.True(panel.isActiveAndEnabled);
        Assert.Equal("100", panel.label_魔.text);
        Player.Command("toggle TownerSelectBuildPanel/toggle_魔 on");
        Click("TownerSelectBuildPanel/okBtn");
        Assert.Equal(0, DF.goldXhq);
        Assert.Equal(new[] { 0, 1, 0, 0 }, DF.已建造塔x的数量Xhq);
        var tower = Assert.Single(XHQManage.Instance.towers);
        Assert.Equal(("XHQMageTr1(Clone)", 1), (tower.name, tower.TrType));
        Assert.Same(XHQManage.Instance.Tr__, tower.transform.parent);
        Assert.Equal("0", XHQDataInfoManger.Instance.goldText.text);
        Assert.False(panel.gameObject.activeSelf);
        Assert.True(GameObject.Find("Cube0").GetComponent<XHXCubeClickEvent>().已建造);
    }

    [Fact]
    public void ThePriceTriplesWithEachTowerAndShortGoldDisablesBuilding()
    {
        EnterLocal();
        DF.已建造塔x的数量Xhq = new[] { 1, 0, 1, 0 };
        DF.goldXhq = 899;
        Click("Cube1");
        var panel = TownerSelectBuildPanel.Instance;
        Assert.Equal("900", panel.label_爆.text);
        Assert.False(panel.okBtn.interactable);
        Assert.False(panel.toggle_炮.interactable);
        Click("TownerSelectBuildPanel/okBtn");
        Assert.Equal(899, DF.goldXhq);
        Assert.Empty(XHQManage.Instance.towers);
        Click("TownerSelectBuildPanel/quiteBtn");
        DF.goldXhq = 900;
        Click("Cube1");
        Assert.True(panel.okBtn.interactable);
        Click("TownerSelectBuildPanel/quiteBtn");       // the spot's click paused the game; leaving resumes it
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ASeventhDropGroupFirstTakesOneItemOfTheOldest()
    {
        EnterLocal();
        DF.bpItemDataDicXHQ.Clear();
        for (int i = 0; i < 7; i++) DropSelectPanel.Instance.AddNewDropGroup(i == 0 ? new[] { 500001, 500002, 500003 } : new[] { 500006, 500007, 500006 });
        Assert.Equal(6, DF.dropGroupList.Count);
        Assert.Contains(Assert.Single(DF.bpItemDataDicXHQ).Key, new[] { 500001, 500002, 500003 });
        DropSelectPanel.Instance.AddNewDropGroup(new[] { 500001, 500002 });     // not three: ignored
        Assert.Equal(6, DF.dropGroupList.Count);
    }

    // A green-circle run: a tower built, waves come every 5 s (the banner for 3 s) and die for gold, every fifth a
    // drop group whose pick lands in the XHQ bag; too many enemies on the field end it; next starts a new run.
    [Fact]
    public void ALocalRunBuildsATowerKillsWavesForGoldOffersDropsAndEndsInTheSettlement()
    {
        EnterLocal();
        DF.bpItemDataDicXHQ.Clear();
        int exceptions = Player.Exceptions;
        Click("Cube0");
        Click("TownerSelectBuildPanel/okBtn");                    // the sun tower, for the 100 gold
        Assert.True(Player.RunUntil(() => BoInfoPanel.Instance.gameObject.activeSelf, 6));
        Assert.Equal("第 1 波", BoInfoPanel.Instance.text.text);
        Player.RunFor(3.1f);
        Assert.False(BoInfoPanel.Instance.gameObject.activeSelf);
        Assert.True(Player.RunUntil(() => DF.goldXhq > 0, 10));
        Assert.True(DF.DataTrDeathEnemy[0] > 0);                  // the sun tower's kills
        Assert.Equal(DF.goldXhq.ToString(), XHQDataInfoManger.Instance.goldText.text);
        Assert.True(Player.RunUntil(() => DF.dropGroupList.Count == 1, 20));
        Assert.Equal(5, XHQEnemyManage.Instance.boNum);
        var pick = DF.dropGroupList[0][1];
        Player.Step(2);
        Click("DropSelectPanel/selectTeamNode/team0/item1/item");
        Assert.Equal(1, DF.bpItemDataDicXHQ[pick].count);
        Assert.Empty(DF.dropGroupList);
        Assert.True(Player.RunUntil(() => SettlementPanelLocal.Instance.gameObject.activeSelf, 120));
        Assert.True(XHQEnemyManage.Instance.enemys.Count > 30);
        Assert.Equal("坚持到第 " + XHQEnemyManage.Instance.boNum + " 波", SettlementPanelLocal.Instance.Str.text);
        var build = TownerSelectBuildPanel.Instance;
        Click("SettlementPanelLocal/nextBtn");
        Assert.True(Player.RunUntil(() => TownerSelectBuildPanel.Instance != null && TownerSelectBuildPanel.Instance != build, 10));
        Assert.Equal("FB_xunhuanquanLocal", SceneManager.GetActiveScene().name);
        Assert.Equal(0, XHQEnemyManage.Instance.boNum);
        Assert.Equal((100, "100"), (DF.goldXhq, XHQDataInfoManger.Instance.goldText.text));   // a new run: the start gold, shown, and no tower built
        Player.RunFor(0.5f);
        Click("Cube0");
        Click("TownerSelectBuildPanel/okBtn");
        Assert.Single(XHQManage.Instance.towers);
        Assert.Equal(exceptions, Player.Exceptions);
        Assert.False(DF.此账号已封号);                            // a built tower's shadow copies pass LoadingPDtXhq_ByTCP's checks
    }

    // The way on for a picked book: the tower's slots (the first click), an empty slot opens the XHQ bag (through
    // UIManager), the book opens the study panel, ok teaches the tower; quiteAllBtn closes all; an empty bag warns.
    [Fact]
    public void APickedBookIsLearnedThroughTheTowersSlotsAndTheXHQBag()
    {
        EnterLocal();
        DF.bpItemDataDicXHQ.Clear();
        int exceptions = Player.Exceptions;
        Click("Cube0");
        Click("TownerSelectBuildPanel/okBtn");
        Assert.True(Player.RunUntil(() => DF.dropGroupList.Count == 1, 60));
        int book = DF.dropGroupList[0][1], skill = GameData.iteamDataManager.GetData(book).SkillID;
        Click("DropSelectPanel/selectTeamNode/team0/item1/item");
        var tower = Assert.Single(XHQManage.Instance.towers);
        string slot = "PropertiesPanele/panel/skillNode/skill", ui = "UIManager/";   // the scene's UIManager
        string bag = ui + "BackPackSysXHQ(Clone)", cell = bag + "/objpanel/cell0";
        Click("XHQManage/Tr__/XHQSunTr1(Clone)");
        Assert.NotNull(GameObject.Find(slot + "2/skillTgl"));                     // its three empty slots show
        Player.Command("toggle " + slot + "0/skillTgl on");
        Player.Step(2);
        Assert.Equal(book, GameObject.Find(cell).GetComponent<SkillBookXHQ>().skillID);
        Player.Command("toggle " + cell + "/IsSelect on");
        Player.Step(2);
        var study = GameObject.Find(ui + "StudySkillPanelXHQ(Clone)").GetComponent<StudySkillPanelXHQ>();
        Assert.Equal((GameData.GetIteamName(book), GameData.GetIteamDesc(book)), (study.nameText.text, study.infoText.text));
        Click(cell + "/okBtn");
        Assert.False(DF.bpItemDataDicXHQ.ContainsKey(book));
        Assert.Null(GameObject.Find(cell));                           // gone from the bag
        Assert.Equal(skill, GameObject.Find(slot + "0").GetComponent<PanelSkillXHQ>().id);
        Assert.NotNull(GameObject.Find(slot + "0/skillTgl/Background"));         // the slot shows it
        Click(bag + "/quiteAllBtn");
        Assert.Null(GameObject.Find(bag));
        Assert.False(PropertiesPanele.Instance.panel.gameObject.activeSelf);
        Click("XHQManage/Tr__/XHQSunTr1(Clone)");
        Player.Command("toggle " + slot + "1/skillTgl on");
        Player.Step(2);
        Assert.NotNull(GameObject.Find(bag + "/warn/bpwarn"));                     // the empty bag's warning
        Assert.Equal(exceptions, Player.Exceptions);
        Assert.Equal(new[] { skill }, GameData.LoadingPDtXhq_ByTCP(tower.data, tower.TrType).Sklist);   // the tower's attack takes it
    }

    [Fact]
    public void TheLocalShopOpensAndItsGoodsOnlyAskInAMessageBox()
    {
        EnterLocal();
        Click("LocalScenceShopController/ShopBtn");
        Click("LocalScenceShopController/ShopPanel/commodity/select");
        Assert.True(GameManager.Instance.noticeboard.gameObject.activeSelf);
        Assert.Equal(TextDataManger.Instance.LocalLanguageDesc(330) + "100 钻石 ? ", GameManager.Instance.noticeboardText_big.GetComponent<Text>().text);
        Assert.Contains("<b>6 元</b>", GameObject.Find("LocalScenceShopController/ShopPanel/commodity").GetComponent<LocalCommodity>().priceText.text);
        Click("LocalScenceShopController/ShopPanel/quiteBtn");
        Assert.False(GameObject.Find("LocalScenceShopController").GetComponent<LocalScenceShopController>().ShopPanel.gameObject.activeSelf);
    }

    // A player logged in online keeps DF.playerData, which the boss list reads (a fresh local run has none).
    [Fact]
    public void TheBossListShowsSixEnemyTypesOfThePlayersLayer()
    {
        Play.RegisterAndLogIn(server);
        EnterLocal();
        Click("bossListBtn");
        var rows = BossListPanel.Instance.infoNode;
        Assert.Equal(6, rows.childCount);
        var first = LORRADEXTools.计算兵的属性(DF.playerData.layer)[0];
        var shown = rows.GetChild(0).GetComponent<BossInfoGroup>();
        Assert.Equal((first.typeName, (first.hp * 88).ToString()), (shown.type.text, shown.hp.text));
    }

    [Fact]
    public void TheBackButtonReturnsALoggedInPlayerToTheMainPanel()
    {
        var name = "B" + Environment.TickCount % 100000;
        Play.RegisterAndLogIn(server, name);
        EnterLocal();
        Click("Cube0");
        Player.Command("toggle TownerSelectBuildPanel/toggle_魔 on");
        Click("TownerSelectBuildPanel/okBtn");
        DF.bpItemDataDicXHQ.Clear();
        GameData.IteamDataAnalysisXHQ(101161, false);   // a book the bag marks for the mage tower
        Click("XHQManage/Tr__/XHQMageTr1(Clone)");
        Player.Command("toggle PropertiesPanele/panel/skillNode/skill0/skillTgl on");
        Player.Step(2);
        Assert.True(GameObject.Find("UIManager/BackPackSysXHQ(Clone)/objpanel/cell0").GetComponent<SkillBookXHQ>().effect.gameObject.activeSelf);
        Click("XHQBackPanel/backBtn");
        Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "GameMainPanel" && NewMainPanel.instance != null
            && NewMainPanel.instance.nickName.text == name, 20));
    }
}
