// The start: does what the Unity player does at launch. Scene files are not here, so for each scene
// name that the game loads this registers the root objects that scene holds, with the game's own
// scripts on them, and the prefabs those scripts' fields need; the engine stand-in gives blank
// placeholders for the rest (Runtime.cs), and only what the scripts read from a placeholder is
// wired here. Then it loads the first scene and runs the stand-in player on standard input.
//   dotnet run --project host          (settings: host/settings.json, or the file named by env HOST_SETTINGS)
//   dotnet run --project host -- gm    the operator's GM tools (SpecialGMTool and GM) instead of the game
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// What the scenes set in Unity's Inspector and this machine changes: the server list, the notice
// address and the GM tools' addresses (all at 127.0.0.1 here).
public class Settings
{
    public List<NetInfo> types = new List<NetInfo>();
    public string noticeUrl;
    public string gmIp;                   // GM's channel
    public int gmPort;
    public string[] gmToolIps;            // SpecialGMTool's two dropdown entries
    public int[] gmToolPorts;
    public bool adsTog;                   // NetPanelLocal's ads switch (DF.adsTog): the ad offers show

    public static Settings Load(string path = null) => JsonSerializer.Deserialize<Settings>(
        File.ReadAllText(path ?? Environment.GetEnvironmentVariable("HOST_SETTINGS") ?? Path.Combine(AppContext.BaseDirectory, "settings.json")),
        new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } });
}

// On the archer's model 半藏女CC, beside its Animator: hands its clips' event on to the tower's ScrTr.
public class BanZangEvents : MonoBehaviour
{
    void EventBanZang(string clip) => transform.parent.parent.GetComponent<ScrTr>().EventBanZang(clip);
}

public static class Host
{
    public const string FirstScene = "Start_LORRADEX_local";
    public const string GmScene = "GMTools";
    static readonly string[] TowerNames = { "SunTower_", "MagicTower_", "ArrowTower_", "CannonTower_" };   // by tower type; the scripts know a tower by its name

    public static void Main(string[] args)
    {
        Register(Settings.Load());
        SceneManager.LoadScene(args.FirstOrDefault() == "gm" ? GmScene : FirstScene);
        Player.Run(Console.In);
    }

    // Prefabs: kept outside the scenes (under an inactive holder that loads keep), copied by Instantiate.
    static Transform shelf;
    static GameObject gameManager;
    static UIManager uiManager;

    public static void Register(Settings s)
    {
        (GM.IP, GM.端口) = (s.gmIp, s.gmPort);
        (SpecialGMTool.ip1, SpecialGMTool.ip2, SpecialGMTool.port1, SpecialGMTool.port2) = (s.gmToolIps[0], s.gmToolIps[1], s.gmToolPorts[0], s.gmToolPorts[1]);
        Scene(FirstScene, () =>
        {
            var net = Make<NetPanelLocal>();
            net.types = s.types;
            net.noticeUrl = s.noticeUrl;
            net.adsTog = s.adsTog;
            net.GameManger = gameManager ??= GameManagerPrefab();
            net.togSNode.gameObject.AddComponent<ToggleGroup>();
            Under(net.xyNode, net.okXY);                    // the terms box, that okXY closes
            Add<Text>(Child(Shelve(net.netTog, typeof(Toggle)), "Label"));
            net.LoginPanel.SetParent(null);                 // its own root: NetPanelLocal hides itself by scale
            var login = net.LoginPanel.gameObject.AddComponent<LoginUI>();
            var texts = Make<LoginUIText>();                // active from the start (LanguageSelect calls it), its texts in LoginPanel
            Under(net.LoginPanel, texts.transform.Cast<Transform>().ToArray());
            Under(login.registerPanel, login.register_userID, login.register_password, login.register_userName, login.okNameBtn, login.quiteBtn,
                texts.IDTitleText_register, texts.IDText_register, texts.PasswordTitleText_register, texts.passwordText_register, texts.nameTitle_register, texts.name_register, texts.tip1_IDText_register, texts.tip2_IDText_register);
            Under(login.nodeXY, login.xyOkBtn);
            Hide(login.registerPanel, login.nodeXY);
            net.LoginPanel.gameObject.SetActive(false);     // CheckVersion shows it
            Make<LanguageSelect>().language.options.AddRange(new[] { new Dropdown.OptionData { text = "中文" }, new Dropdown.OptionData { text = "English" } });
        });
        Scene("GameMainPanel", () =>
        {
            Make<ScrPoolManger>();
            Make<ScrEyM>().Textures = Enumerable.Range(0, 8).Select(_ => new Texture2D()).ToArray();   // a skin per ten floors
            Make<ScrEyCreate>();
            var towers = Make<ScrTrM>();
            for (int i = 0; i < 4; i++) towers.Tr_z[i] = Make<ScrTr>(TowerNames[i], towers.transform);
            foreach (var tower in towers.Tr_z) { tower.gameObject.tag = "Tower"; tower.gameObject.AddComponent<BoxCollider>(); }   // what a tap's ray hits
            foreach (var tower in towers.Tr_z) tower.Eff_出生shader = Add<QFX.MFX.MfxController>(tower.身体.gameObject);   // the body's damage shader (Awake ran before it was added)
            Add<Animator>(towers.Tr_z[0].gameObject)       // the sun tower's attack loop (its start state), one second at speed 1
                .Clip("", "SunAttack", 1, 0.1f, "Event太阳塔攻击前检测是否有敌人打断动画").Clip("", "SunAttack", 1, 0.5f, "UpdateTrAtt");
            Child(towers.Tr_z[1].头部, "Tow_Crystal3/Base/Crystal", typeof(Renderer));
            towers.Tr_z[2].eff_jian_res_.localPosition = new Vector3(0, 2, 0);   // the archer's arrows leave from its top
            var archer = Child(towers.Tr_z[2].头部, "半藏女CC", typeof(Animator), typeof(BanZangEvents)).GetComponent<Animator>();
            foreach (var (trigger, clip) in new[] { ("Attack1", "Attack1"), ("Attack2", "Attack2"), ("Attack3", "Attack3"), ("Skill1", "skill1"), ("Skill2", "skill2"), ("Skill3", "Skill3"), ("Skill5", "Skill5") })
                archer.Clip(trigger, clip, 1, 0.1f, "EventBanZang", clip);   // the archer's shots (ScrTr's triggers), one second each, the arrows early enough for the fastest triggers
            var game = Make<GameController>();
            game.地面list.Add(Child(game, "地面"));
            game.fPS = Make<FPS>("FPS", game.transform);
            Child(game.加载播报层数UI, "Ant/Text", typeof(Text));
            var cc = Make<UIManageCC>();
            (towers.ui_GameOver, towers.ui_GameOver_SP) = (cc.ui_GameOver, cc.ui_GameOver_SP);   // the game-over screens, shared, shown by CommonGameOver, each with its restart
            Under(cc.ui_GameOver, cc.游戏重开按钮); Under(cc.ui_GameOver_SP, cc.游戏重开按钮SP);
            Hide(cc.ui_GameOver, cc.ui_GameOver_SP);
            var right = Make<ScrUIRightPanle>();
            var skills = right.TownSkillShowPanel.gameObject.AddComponent<TownSkillShowPanel>();
            foreach (var slot in Kids<PanelSkill>(skills.skillNode, "skill", 12).Concat(Kids<PanelSkill>(skills.skillSPNode, "skill", 12)))
            {                                                                   // the skill slots (SkMaxNum at most)
                Child(slot, "Image");
                Add<Image>(Child(slot.skillTgl, "Background"));
                Child(slot.skillTgl, "Background/Image", typeof(Image));
            }
            var aptitude = right.AptitudePanel.gameObject.AddComponent<AptitudePanel>();
            right.AptitudePanelBtn.onClick.AddPersistentListener(right.ShowAptitudePanel, true);   // Inspector calls: open, and the panel's close
            Make<Button>("closeBtn", aptitude.transform).onClick.AddPersistentListener(aptitude.CloseAptitudePanel);
            Hide(aptitude);                                                     // shown by its button or after a wash
            foreach (var tip in new[] { right.baoTip, right.moTip, right.sheTip, right.cannonTip }) tip.AddComponent<Toggle>();
            foreach (var (button, type) in new[] { (right.HpAddPoint_Button, 0), (right.AtkAddPoint_Button, 1), (right.AtkSpAddPoint_Button, 2), (right.AtkRgAddPoint_Button, 3) })
            {                                                                   // the stat buttons: pointer down holds, up sends
                var trigger = button.gameObject.AddComponent<EventTrigger>();
                trigger.down.AddListener(() => right.按下_加点press阀(type));
                trigger.up.AddListener(() => right.松手_加点press阀());
            }
            Make<RedPotManger>();
            var main = Make<NewMainPanel>();
            main.towerInfoPanelAnimator = Add<Animator>(right.gameObject);   // the tower panel's own ("Tog": it slides in)
            main.signPanel.gameObject.AddComponent<Button>();
            Under(main.signPanel, main.date, main.content, main.leftTime);   // what the sign-in entry, the unlock tip and the diamonds (shown with the shop) hold
            Under(main.layerTipNode, main.Layertip, main.layerTipBtn);
            Under(main.gemNode, main.gemNum, main.addGemNumBtn);
            Dots(main);
            var harms = Child(main.towerTog, "HarmList", typeof(HarmDateManger)).GetComponent<HarmDateManger>();   // the damage list (from floor 5): tower i's label shows its damage
            harms.HarmDate = Kids<HarmSample>(harms, "HarmSample", 4);
            for (int i = 0; i < 4; i++) harms.HarmDate[i].index = i;
            Make<RayManager>().gameObject.AddComponent<GraphicRaycaster>();
            Make<JBCheck>();                           // the repeated-tap check
            Make<LightManger>();
            Make<AutoStudySkill>();                    // runs the study panel's auto-study (DF.isAutoStudy)
            var skillBtn = Resources.Load<GameObject>("Skills/skill");  // the active-skill button NewMainPanel copies
            Add<Button>(skillBtn);
            Child(skillBtn, "Image", typeof(Image));
            Child(skillBtn, "skill_kuang", typeof(Image));
            var attacks = new (string kinds, string clips, float at, string method, string arg)[]   // the enemies' attack clips (ScrEy plays them by name, its bosses' too), one second each, and their events
            {
                ("民兵 剑士", "WK_infantry_07_attack_A WK_infantry_08_attack_B standing_melee_attack_360_high standing_melee_attack_horizontal standing_melee_attack_downward", 0.5f, "步兵Event", null),
                ("锤兵", "WK_infantry_07_attack_A standing_melee_combo_attack_ver_1 standing_melee_combo_attack_ver_2", 0.5f, "步兵Event", null),
                ("斧兵", "standing_melee_attack_360_high standing_melee_run_jump_attack", 0.5f, "步兵Event", null),
                ("长枪", "WK_spearman_07_attack 跳起猛戳 猛戳4连", 0.5f, "长枪Event", null),
                ("弓箭", "WK_archer_07_attack Attack1", 0.5f, "弓箭Event", null),
                ("骑射", "WK_cavalry_archer_07_attack", 0.5f, "弓箭Event", null),
                ("法师", "WK_mage_11_cast_A Standing_2H_Magic_Attack_01", 0.2f, "法师AtkEvent", "冰球"),
                ("法师", "WK_mage_11_cast_A Standing_2H_Magic_Attack_01", 0.5f, "法师Event", "冰球"),
                ("骑兵", "WK_cavalry_spear_07_attack WK_cavalry_07_attack_A WK_cavalry_08_attack_B", 0.5f, "骑兵Event", null),
                ("法骑", "WK_cavalry_mage_11_cast_A", 0.5f, "法师闪电链", null),
            };
            foreach (var enemy in "001民兵 002民兵 011长枪 012长枪 041剑士 042剑士 051锤兵 052锤兵 061斧兵 062斧兵 101弓箭 102弓箭 201法师 202法师 21战车 301骑兵 302骑兵 311骑射 312骑射 321法骑 322法骑".Split(' '))
            {
                var animator = Add<Animator>(Resources.Load<GameObject>("Prefabs/WKz_" + enemy));   // the enemy prefabs ScrEyCreate takes from the pool
                Add<BoxCollider>(Add<ScrEy>(animator.gameObject).gameObject);
                foreach (var a in attacks.Where(a => a.kinds.Split(' ').Contains(enemy.TrimStart("0123456789".ToCharArray()))))
                    foreach (var clip in a.clips.Split(' ')) animator.Clip(clip, clip, 1, a.at, a.method, a.arg);
            }
            foreach (var shot in new[] { "eff_jian_TY_1", "Eff_FaShi_Bullet" }) Add<ScrEff_jian_TongYong>(Resources.Load<GameObject>("Prefabs/" + shot));   // the arrow and the ice ball
            Add<ScrPaoWuXian_TY>(Resources.Load<GameObject>("Prefabs/eff_jian_re_TY")).collisionMask = -1;   // the archer tower's arrow, whose ray meets any collider (an enemy's does harm)
            Add<LineRenderer>(Resources.Load<GameObject>("Prefabs/eff_mofa_Line_1"));   // the chain lightning
            foreach (var text in new[] { "FloatingText", "FloatingText_加血", "FloatingText_塔被扣血", "FloatingText_技能展示", "ChatBoxText", "ThinkBoxText" })   // UIManageCC's hit numbers and speech bubbles
                Child(Resources.Load<GameObject>("Prefabs/" + text), "Text_", typeof(Text)).transform.parent.gameObject.AddComponent<FloatingText>();
            Make<Camera>("Main Camera").gameObject.tag = "MainCamera";
        });
        Scene("FB_xunhuanquancc", () =>
        {
            Circle(Make<XHQEnemyManage>());
            Make<BoInfoPanel>();
            for (int i = 0; i < 4; i++) Make<XHQTower>(TowerNames[i]).TrType = i;   // the player's four towers in play, at the circle's centre
        });
        Scene("FB_xunhuanquanLocal", () =>
        {
            foreach (var t in new[] { typeof(XHQDataInfoManger), typeof(XHQManage),
                typeof(BoInfoPanel), typeof(XHQBackPanel), typeof(SettlementPanelLocal) })
                new GameObject(t.Name).AddComponent(t);
            var props = Make<PropertiesPanele>();                                        // a clicked tower's panel, with its skill slots' script (its Start sets instance at load)
            var slots = props.gameObject.AddComponent<TownSkillShowPanelXHQ>();
            Under(props.panel, slots.skillNode, slots.SkillNodeSP, slots.Info);
            foreach (var slot in Kids<PanelSkillXHQ>(slots.skillNode, "skill", 12).Concat(Kids<PanelSkillXHQ>(slots.SkillNodeSP, "skill", 12)))
                Add<Image>(Child(slot.skillTgl, "Background/Image", typeof(Image)).transform.parent.gameObject);   // the slots (SkMaxNum at most)
            Hide(props.panel);                                                           // ShowTower shows it
            Circle(Make<XHQEnemyManage>());
            foreach (var team in Kids<DropSelectTeam>(Make<DropSelectPanel>().selectTeamNode, "team", 6))
                Kids<DropItem>(team, "item", 3);                                             // six groups of three drops at most
            var shop = Make<LocalScenceShopController>();
            shop.ShopPanel.gameObject.AddComponent<ShopPanelLocal>();
            var commodity = Make<LocalCommodity>("commodity", shop.ShopPanel);
            (commodity.info, commodity.price) = ("100 钻石", "6 元");    // its Inspector strings
            var build = Make<TownerSelectBuildPanel>();
            build.toggle_爆.isOn = true;   // on in the scene: its Start sets it again
            Group(build.panel, build.toggle_爆, build.toggle_魔, build.toggle_藏, build.toggle_炮);   // one tower type
            var boss = Make<BossListPanel>();
            Shelve(boss.bossInfo, typeof(BossInfoGroup));
            Hide(boss);                                  // shown by a scene button: its Start reads DF.playerData, set by a log-in
            Make<Button>("bossListBtn").onClick.AddListener(() => boss.gameObject.SetActive(true));
            for (int i = 0; i < 4; i++) Make<XHXCubeClickEvent>("Cube" + i);                 // build spots on the map
            Make<Camera>("Main Camera").gameObject.tag = "MainCamera";
            foreach (var tower in new[] { "XHQSunTr1", "XHQMageTr1", "XHQArrowTr1", "XHQCannonTr1" })   // the Resources prefabs it builds
                Add<XHQTower>(Resources.Load<GameObject>("Towers/" + tower));
        });
        Scene("心魔之路", () =>
        {
            var wheel = Make<ScrBigZhuanPan>();                 // its GoBtn, the way out (backBtn) and the pool's texts
            for (int i = 0; i < 8; i++)                          // eight tiles: tile i (note i) pays i + 1 times its bet
            {
                var tu = Make<ScrTu>("tu" + i, wheel.transform);
                (tu.压住时的ID, tu.index, tu.jiaZhiText.text, tu.购买数量Text.text) = (i, i, "" + (i + 1), "00");
                Child(tu.被选中Image, "Text", typeof(Text)).GetComponent<Text>().text = "选中";   // the light, as screen shows it
                Hide(tu.被选中Image);
                wheel.yaZhuList.Add(tu);
            }
        });
        Scene("PVP_Panel_cc", () =>
        {
            Make<ScrPoolManger>();
            var jjc = Make<JJCManagerCC>();
            Transform pl = Child(jjc, "TrPl").transform, ey = Child(jjc, "TrEy").transform;   // the two sides, 10 apart
            (pl.localPosition, ey.localPosition) = (new Vector3(-5, 0, 0), new Vector3(5, 0, 0));
            for (int i = 0; i < 4; i++) (jjc.pTr_z[i], jjc.eTr_z[i]) = (Make<ScrTower2CC>(TowerNames[i], pl), Make<ScrTower2CC>(TowerNames[i], ey));   // alike on both sides: a tower's keys add its side
            foreach (var tower in jjc.pTr_z.Concat(jjc.eTr_z))
            {
                tower.transform.localPosition = new Vector3(0, 0, 3 - 2 * Array.IndexOf(TowerNames, tower.name));   // a row of four
                tower.eff_jian_res_.transform.localPosition = new Vector3(0, 2, 0);                              // the arrows leave from its top
            }
            Add<ScrEffjianCC_2>(Child(Resources.Load<GameObject>("Prefabs/" + JJCManagerCC.箭名), "eff_jian", typeof(Animator)).transform.parent.gameObject);   // the arrow the pool copies
            Make<JJCUIManagerCC>().gameObject.AddComponent<PvpText>();   // the arena's UI: its three text switches, the title and their captions
            var camera = Make<JJCCameraAnimaCC>("Main Camera");
            camera.gameObject.AddComponent<Camera>().gameObject.tag = "MainCamera";
            (camera.TrPl, camera.TrEy) = (pl, ey);
        });
        Scene(GmScene, () =>                     // the operator's GM tools
        {
            Make<NetManager>();                                    // SpecialGMTool connects through it
            var tool = Make<SpecialGMTool>();
            for (int i = 0; i < 2; i++) tool.dropdown.options.Add(new Dropdown.OptionData { text = s.gmToolIps[i] + ":" + s.gmToolPorts[i] });
            var gm = Make<GM>();
            foreach (var call in new UnityEngine.Events.UnityAction[] { gm.SaveAllPlayers, gm.SaveAllTrades, gm.SaveServerData, gm.GetNationalConsumptionValue, gm.OpenRedemptionCode, gm.CloseRedemptionCode })
                Make<Button>(call.Method.Name, gm.transform).onClick.AddListener(call);   // its buttons, one per public method
        });
    }

    // The green circle: eight points on a ring of radius 3 round the build spots (at the centre), and the enemy prefab.
    static void Circle(XHQEnemyManage waves)
    {
        for (int i = 0; i < 8; i++) Child(waves.路径, "p" + i).transform.position = new Vector3(3 * MathF.Cos(i * MathF.PI / 4), 0, 3 * MathF.Sin(i * MathF.PI / 4));
        Shelve(waves.敌人预制件, typeof(XHQEnemy));
    }

    // A scene's root objects and its own UIManager, a copy of the prefab: the panels it opens go with the scene.
    static void Scene(string name, Action build) => SceneManager.Register(name, () =>
    {
        gameManager ??= GameManagerPrefab();                 // the prefabs, built once (the GM tools too: NetManager opens the disconnect panel)
        Object.Instantiate(uiManager).name = "UIManager";
        build();
    });

    // The GameManager prefab: the singletons every scene uses (GameManager keeps it across loads); and the UIManager prefab.
    static GameObject GameManagerPrefab()
    {
        var go = Shelve(new GameObject("GameManager"), typeof(GameManager), typeof(NetManager), typeof(AudioManager), typeof(AdsManager),
            typeof(ResManger), typeof(QualityAndChartletManger), typeof(GameMangerText));
        var gm = go.GetComponent<GameManager>();
        go.AddComponent<GraphicRaycaster>().gameObject.AddComponent<GameMangerRayController>();   // RayManager asks it whether a tap is on the UI
        Add<Text>(gm.noticeboardText_big);
        Add<Text>(gm.noticeboardText_smo);
        Add<Button>(Child(gm.victoryPanel, "button"));
        Add<HudComponent>(Child(Shelve(gm.hud), "Text"));                // HudComponent destroys its parent
        var book = Shelve(gm.skillBook, typeof(SkillBookForAwardPanel)).GetComponent<SkillBookForAwardPanel>();
        book.select.name = "IsSelect";
        Child(book.select, "Background", typeof(Image));
        Under(gm.noticeboard, gm.noticeboardText_big, gm.noticeboardText_smo, gm.msgTogNode, gm.closeBtn, gm.oKBtn, gm.noBtn);
        Under(gm.victoryPanel.transform, gm.victoryText);
        Under(gm.awardIteampanel, gm.okBtn_awardIteampanel, gm.adsX2Btn, gm.showViewPoint, gm.coinsNum, gm.diamondsNum);
        Under(gm.结算界面, gm.结算界面_retryBtn, gm.结算界面_nextBtn, gm.结算界面_内容);
        Under(gm.黑屏文字Obj.transform, gm.黑屏TextTotle, gm.黑屏Text, gm.黑屏文字Btn);
        Under(gm.netTip, gm.textTip);
        Under(gm.msgTogNode, gm.msgTog);                                 // the box's check, shown only with a box that asks it
        Under(gm.waitingPanel, gm.openmessageTip);
        Hide(Add<NewTowerAwardPanel>(Go(gm.NewTowerAwardPanelNode)));    // a green-circle award's new tower, shown by GetXHQGift
        Hide(gm.noticeboard, gm.victoryPanel, gm.awardIteampanel, gm.waitingPanel, gm.netTip, gm.黑屏文字Obj, gm.hudNode, gm.whiteCloudsAnimator,
            gm.BY_Animation, gm.百里挑一_Animation, gm.千载难逢_Animation, gm.万目众寡_Animation, gm.全球唯一_Animation);

        var ui = uiManager = Make<UIManager>("UIManager", shelf);
        foreach (var f in typeof(UIManager).GetFields())                // each panel field: a prefab with the panel's script
            if (f.FieldType == typeof(GameObject))
            {
                var panel = Shelve((GameObject)f.GetValue(ui));
                panel.name = f.Name.TrimStart('_');
                if (Panels.TryGetValue(panel.name, out var script)) Dots(panel.AddComponent(script));
            }
        var ranking = ui._RankingPanel.GetComponent<RankingPanel>();
        Kids<RankingPanel_PlayerInfo>(ranking.rankInfo, "row", 5);       // five rows a page
        ranking.userInfo.gameObject.AddComponent<RankingPanel_userfulInfo>();
        Group(ranking, ranking.jjc_Tog, ranking.layer_Tog);              // its two tabs
        var jjc = ui._JJCPanel.GetComponent<JJCPanel>();
        Add<Text>(Child(jjc.changeBtn, "Text"));
        jjc.playerInfo.gameObject.AddComponent<JJCPanel_userfulInfo>();
        foreach (var card in Kids<JJCPanel_enemyInfo>(jjc.enemyGroup, "enemy", 4)) Add<Text>(Child(card.challenge, "Text"));
        var fuben = ui._FubenPanel.GetComponent<FubenPanel>();          // its four cards, one mode each
        foreach (var (card, type) in new[] { (fuben.cjg, FubenIcon.藏经阁), (fuben.muo, FubenIcon.心魔之路), (fuben.xhq, FubenIcon.绿圈), (fuben.luMaster, FubenIcon.鹿大师) })
        {
            var info = card.AddComponent<FuBenIconInfo>();
            info._type = type;
            Add<Text>(Child(info.watchADS, "Text"));
        }
        var stage = ui._StagePanel.GetComponent<StagePanel>();         // each mode's button, shown from its floor, holds its count, red dot and ad mark
        Under(stage.cjgBtn, stage.cjgNum, stage.cjgredpot, stage.video_cjg); Under(stage.lumasterBtn, stage.lumasterNum, stage.lumasterredpot, stage.video_lumaster);
        Under(stage.moBtn, stage.moNum, stage.moredpot); Under(stage.xhqBtn, stage.xhqNum, stage.xhqredpot, stage.video_xhq);
        var library = ui._CjgPanel.GetComponent<CJGPanel>();
        Kids<NetCJGSample>(library.netCPNode, "draw", 7);                // the draw's slots (the server's draw holds seven)
        var pick = Shelve(library.cjgObject, typeof(MyCJGSample)).GetComponent<MyCJGSample>();   // the template of the player's picks
        Add<Text>(Child(pick.sureBtn, "Text"));
        pick.bpNode.name = "SelectNode";                                 // the book picker, that a slot opens by this name
        Under(pick.bpNode, pick.bpShowNode);
        pick.bpShowNode.gameObject.AddComponent<ToggleGroup>();
        Under(Child(pick, "books"), pick.node);                          // a slot's third parent is the pick
        Kids<MyCJGSampleIteam>(pick.node, "book", 13);                    // the thirteen book slots
        var icon = Shelve(pick.sample_Object, typeof(Toggle), typeof(CjgMySampleBPIcon)).GetComponent<CjgMySampleBPIcon>();   // a book of the bag in the picker
        Object.Destroy(icon.toggle.gameObject);
        icon.toggle = icon.GetComponent<Toggle>();
        Hide(icon.btn);
        var goBoss = ui._GoBossPanel.GetComponent<ScrUITanChuangPanle>();
        Add<Animator>(goBoss.YesNoPanle);   // the yes/no box's closing animation
        Group(goBoss.FHBSelect, goBoss.IsUseFHB0Tgl, goBoss.IsUseFHB1Tgl, goBoss.IsUseFHB2Tgl);   // the revive items used: one choice
        var study = ui._StudySkillPanel.GetComponent<StudySkillPanel>();
        Group(study, study.hpTgl, study.atkTgl, study.atkSPTgl, study.atkRGTgl);   // the aptitude it raises: one choice
        var bag = ui._BackPackSys.GetComponent<BackpackSysteam>();                          // a page of 21 item cells, 4 tier tabs
        foreach (var cell in Kids<SkillBook>(bag.objpanel, "cell", 21)) Child(cell.select, "Background", typeof(Image));
        Under(bag.tipNode, bag.iteam, bag.common, bag.advanced, bag.top);
        Group(bag.tipNode, bag.iteam, bag.common, bag.advanced, bag.top);
        Under(bag.warn, bag.bpwarn);                                                        // the empty bag's note
        var bagXHQ = ui._BackPackSysXHQ.GetComponent<BackpackSysteamXHQ>();                 // the green circle's bag: the same cells (their toggle found as IsSelect) and tabs
        foreach (var cell in Kids<SkillBookXHQ>(bagXHQ.objpanel, "cell", 21)) Child(cell.select, "Background", typeof(Image)).transform.parent.name = "IsSelect";
        Under(bagXHQ.tipNode, bagXHQ.iteam, bagXHQ.common, bagXHQ.advanced, bagXHQ.top);
        Group(bagXHQ.tipNode, bagXHQ.iteam, bagXHQ.common, bagXHQ.advanced, bagXHQ.top);
        Under(bagXHQ.warn, bagXHQ.bpwarn);                                                  // the empty bag's note
        var towerBag = ui._TowerBackPackSysPanel.GetComponent<TowerBackPackSysPanel>();     // type tabs (one choice) and the row prefabs it copies
        Group(towerBag, towerBag.sunTog, towerBag.magicTog, towerBag.sheTog, towerBag.paoTog);
        foreach (var tab in new[] { towerBag.sunTog, towerBag.magicTog, towerBag.sheTog, towerBag.paoTog, bag.iteam, bag.common, bag.advanced, bag.top }) { Child(tab, "Name", typeof(Text)); Child(tab, "CheckmarkDown"); }
        var towerCard = Shelve(towerBag.towerSample, typeof(TpsTowerSample)).GetComponent<TpsTowerSample>();
        Child(towerCard.played, "Text", typeof(Text));
        foreach (var slot in Kids<Transform>(towerCard.skillsNode, "skill", 12)) { Child(slot, "bg", typeof(Image)); Child(slot, "icon", typeof(Image)); }   // its skill slots (12, as the skill panel)
        Shelve(towerBag.emptySample, typeof(Button));
        Child(Shelve(towerBag.addSample, typeof(Button)), "Text", typeof(Text));
        var enemy = ui._EnemyPanel.GetComponent<EnemyPanel>();           // its two pages: the stats, and the story (shown by storeBtn)
        Under(enemy.characterPanel, enemy.harmNum, enemy.destroyTowersNum, enemy.hpNum, enemy.hpSlider, enemy.attackNum, enemy.attackSpeedNum, enemy.attackRangeNum, enemy.defenseNum, enemy.unHarm, enemy.moveSpeedNum);
        Under(enemy.storePanel, enemy.storeText);
        Hide(enemy.storePanel);
        var layerUp = ui._layerPanel.GetComponent<LayerUpPanel>();                        // its reward row template
        Child(layerUp.sample, "bg/Icon", typeof(Image));
        Add<Image>(Child(layerUp.sample, "bg"));
        Child(layerUp.sample, "Text_Value", typeof(Text));
        Child(layerUp.sample, "Bonus");
        var set = ui._SetPanel.GetComponent<SetPanel>();
        foreach (var (node, names) in new[] { (set.enemyNumLv, "low center hight top"), (set.qualityImages, "lowQuality centerQuality hightQuality"), (set.chartlet, "lowchartlet centerchartlet hightchartlet") })
            foreach (var name in names.Split(' ')) Child(node, name, typeof(Toggle));
        foreach (var row in new[] { set.enemyNumLv, set.qualityImages, set.chartlet }) Group(row, row.GetComponentsInChildren<Toggle>(true));   // each row one choice
        Under(set.basePanel, set.newPlayerIntroduceBtn, set.contactmeBtn, set.cashgiftBtn, set.progressofthedevelopmentBtn, set.gsBtn, set.clearBtn,
            set.musicBtn, set.soundBtn, set.liuhaiBtn, set.volume, set.qualityImages, set.chartlet, set.enemyNumLv);   // the three tabs' pages
        Under(set.lightPanel, set.lightRatio, set.sunRatio, set.R_Ratio, set.G_Ratio, set.B_Ratio, set.r_text, set.g_text, set.b_text, set.lzImage);
        Under(set.effectPanel, typeof(SetPanel).GetFields().Where(f => f.Name.StartsWith("help_") || f.FieldType == typeof(Toggle) && !f.Name.EndsWith("Tog")).Select(f => (Object)f.GetValue(set)).ToArray());
        set.baseTog.isOn = true;                                         // the first tab on, its page shown
        Group(set, set.baseTog, set.lightTog, set.effectTog);
        Hide(set.lightPanel, set.effectPanel);
        var market = ui._MarketPanel.GetComponent<MarketPanelPageVersion>();
        Kids<MarketIteam>(market.markertNode_ShowPanel, "item", 7, typeof(Toggle));   // a page of the trade list
        Add<Image>(market.buyOrSaleBtn.gameObject);
        Under(market.NumNode, market.countNum, market.addCount, market.reduceCount, market.add10, market.reduce10);   // the count row, shown with a chosen item
        Under(market.maxNumPanel, market.maxPanelInfo, market.okBtn_maxNumPanel, market.quiteBtn_maxNumPanel);       // the sell-all box
        Under(market.SaleGroupTip, market.BreakSaleGroup);                                                            // shown during a bulk sale
        Hide(market.maxNumPanel, market.SaleGroupTip);
        Under(market.tipNodes, market.iteam, market.common, market.advanced, market.top);   // the bag's tier tabs; the market's in a group
        Group(market.marketPanelNode, market.iteam_jyh, market.common_jyh, market.advanced_jyh, market.top_jyh);
        foreach (var tab in new[] { market.iteam, market.common, market.advanced, market.top, market.iteam_jyh, market.common_jyh, market.advanced_jyh, market.top_jyh }) { Child(tab, "line"); Child(tab, "Label", typeof(Text)); }
        foreach (var row in Kids<SkillbookForMarketBackPack>(market.backpackNode_ShowPanel, "bag", 21)) Child(row.select, "Background", typeof(Image));   // a bag page
        var sign = ui._RewardWeekSignPanel.GetComponent<RewardWeekSignPanel>();
        foreach (var day in Kids<Button>(sign.oneToSixNode, "day", 6).Append(Add<Button>(Go(sign.seven))))
            foreach (var mark in new[] { "lock", "Focus", "Clear" }) Child(day, mark);
        var season = ui._SeasonCardPanel.GetComponent<SeasonCardPanel>();          // one slot per DF.jjlUpData entry on each track
        foreach (var slot in Kids<Button>(season.goldenPassNode, "slot", 57).Concat(Kids<Button>(season.freeNode, "slot", 57)))
        {
            Child(slot, "Icon_Lock"); Child(slot, "Icon_Check"); Child(slot, "Image_Item", typeof(Image)); Child(slot, "bd", typeof(Text));
        }
        Kids<Image>(season.layerNode, "mark", 57);
        foreach (var (node, n) in new[] { (ui._AdsSkillBookActivityPanel.GetComponent<AdsSkillBookActivityPanel>().node, 6), (ui._TotalPayActivityPanel.GetComponent<TotalPayActivityPanel>().node, 19) })
            for (int i = 0; i < n; i++)                                    // claim rows: DF.SignDays, DF.CZTotal
            {
                Child(node, $"row{i}/GetPanel/getBtn", typeof(Button)); Child(node, $"row{i}/GetPanel/getBtn/Text", typeof(Text));
                Child(node, $"row{i}/GetPanel/Silder", typeof(Slider)); Child(node, $"row{i}/GetPanel/Silder/ratio", typeof(TMPro.TextMeshProUGUI));
            }
        var shop = ui._ChangeUiShopPanel.GetComponent<NewShopPanel>();
        Group(shop, shop.linkTgl, shop.payTgl, shop.changeTgl, shop.giftTgl, shop.vipTgl, shop.cardTgl, shop.startTgl);   // its tabs, one on; each page (CheckPanel shows one) holds its own parts
        Under(shop.linkPanel, shop.BXQT, shop.WDTF, shop.HSZ, shop.ADSCM, shop.ADSYQ, shop.ADSJQ, shop.DHXJ, shop.XMD, shop.ZHCQ, shop.linkTitle, shop.linkInfo, shop.linkInfoETC,
            shop.linkBtnIMG, shop.linkBtn, shop.linBtnText, shop.xqBtn, shop.commonADSText, shop.luckyADSText, shop.sexADSText, shop.bxqtADSText, shop.wdtfADSText, shop.hszADSText,
            shop.dhxjADSText, shop.xmdADSText, shop.zhcqADSText);
        Group(shop.linkPanel, shop.BXQT, shop.WDTF, shop.HSZ, shop.ADSCM, shop.ADSYQ, shop.ADSJQ, shop.DHXJ, shop.XMD, shop.ZHCQ);   // the games and ads, one at a time
        Under(shop.giftPanel, shop.giftNode);
        foreach (var gift in new[] { shop.dayGift, shop.layerGift, shop.suijiGift, shop.lockGift }) Shelve(gift, typeof(GiftSample));   // the gift rows' templates
        Under(shop.vipPanel, shop.CurLv, shop.LvNumText, shop.originalLvText, shop.nextLvText, shop.lvNumFillAmount, shop.numRate, shop.node, shop.nextVIP, shop.backVIP);
        Shelve(shop.infoObj, typeof(VipSampleInfo));                     // a perk row's template
        Under(shop.cardPanel, shop.monthCardBtn, shop.cardDateTime, shop.monthCardBuyText, shop.monthCardGetBtn, shop.monthCardGetText);
        Under(shop.startPanel, shop.starPanelhelpBtn, shop.refuseStartGiftBtn, shop.refuseStartGiftBtnText, shop.rmbGift, shop.freeGift, shop.goldenGift, shop.dimondGift, shop.dhqGift);
        var stars = new[] { shop.freeGift, shop.goldenGift, shop.dimondGift, shop.dhqGift }.Select(star => star.gameObject.AddComponent<StarGiftSample>().node);
        foreach (var cell in stars.Append(shop.rmbGift.gameObject.AddComponent<StarGift>().paopaoNode).SelectMany(node => Kids<Button>(node, "cell", 4)))
        { Child(cell, "Image", typeof(Image)); Child(cell, "num", typeof(Text)); Child(cell, "tip"); }   // star bundle cards (the money one a StarGift), four item cells each
        var box = shop.ConformStarGiftPanel.gameObject.AddComponent<ConformItemListPanel>();
        Add<MiniItemInfoSample>(box.itemInfoSample);
        foreach (var button in new[] { box.cancelBtn, box.ok }) button.onClick.AddPersistentListener(box.gameObject.SetActive, false);   // Inspector calls: each also hides the box
        Hide(box);
        for (int i = 0; i < DF.Pay_Shop.Count; i++)                        // the top-up tiers and the voucher exchange tiers
        {
            var pay = Make<PaySample>("pay" + i, shop.payPanel);
            (pay.index, pay.Code) = (i, DF.Pay_Shop[i].ToString());
            Make<DHSample>("dh" + i, shop.changePanel).code = i + 1;
        }
        var activity = ui._NewActivityPanel.GetComponent<ActivityPanel>();
        Add<ActivityIteam>(Shelve(activity.actInfo_iteam));                 // the products' row template
        Make<ActivityTipIteamInfo>("tipInfo", activity.npTimeACNode);        // the chosen product's box, on the products' page
        Under(activity.skillsACNode, activity.skillsACSP, activity.titleTip, activity.tipText, activity.timeText);   // each page's list (and texts) in its page node
        Under(activity.npTimeACNode, activity.npTimeACSP);
        Under(activity.npDataACNode, activity.npDataACSP);
        Under(activity.onlineACNode, activity.onlineACSP);
        Under(activity.JJLGiftACNode, activity.jjlUpNode, activity.jjlUpTextNode, activity.jjlDownNode, activity.jjlDownTextNode, activity.jjlTimeText, activity.buyJJLBtn, activity.buyJJLBtnText, activity.jjlHelpBtn, activity.layerSlider);
        Under(activity.CZGiftACNode, activity.CzACSP);
        Hide(activity.npTimeACNode, activity.npDataACNode, activity.onlineACNode, activity.JJLGiftACNode, activity.CZGiftACNode);   // Start opens 技能书仓库 (ads on)
        Under(activity.skillBookDepositoryBtn, activity.skillGroupToggle);   // the skill tab, shown with ads on
        foreach (var (tab, label, type) in new[] { (activity.skillGroupToggle, activity.技能书仓库TipText, ActivityTipName.技能书仓库), (activity.cuteNewToggle, activity.新人嘉年华TipText, ActivityTipName.新人嘉年华),
            (activity.newPlayerToggle, activity.萌新大放送TipText, ActivityTipName.萌新大放送), (activity.grownToggle, null, ActivityTipName.成长礼包), (activity.lcToggle, null, ActivityTipName.累充奖励) })
        {                                                                    // the tabs' handlers, each with its label (the panel's text where Start fills one)
            var tip = tab.gameObject.AddComponent<ActivityTipInfo>();
            Object.Destroy(tip.toggle.gameObject);
            (tip.toggle, tip.type) = (tab, type);
            if (label == null) tip.toggleText.text = type.ToString();
            else { Object.Destroy(tip.toggleText.gameObject); Under(tab, tip.toggleText = label); }
        }
        var chat = Make<ChatPanel>("ChatPanel", go.transform);
        var texts = chat.gameObject.AddComponent<ChatText>();
        var window = chat.chatPanel;                                         // the window that ChatPanel scales; chatPanelBtn, the outer list, outerHorn and the banner stay outside
        chat.hornBtns = Kids<Button>(window, "hornBtn", 3, typeof(CanvasGroup));
        chat.labelBtns = Kids<Toggle>(window, "labelBtn", 4);
        Group(window, chat.labelBtns.ToArray());                             // the tabs, and their pages: the chat list, the system list, two empty
        foreach (var (tab, label) in chat.labelBtns.Zip(new[] { texts.zongheBtnText, texts.systemBtnText, texts.playerBtnText, texts.teamBtnText })) Under(tab, label);
        chat.panels = Enumerable.Range(0, 4).Select(i => Child(window, "panel" + i)).ToList();
        Under(chat.panels[0], chat.loopScrollRect);
        Under(chat.panels[1], chat.systemLoopScrollRect);
        Under(window, chat.inputField, chat.sendBtn, chat.refreshBtn, chat.clearBtn, chat.interHorn, chat.showTowerPanel, chat.upDownBtn, chat.closeBtn);
        Under(chat.inputField, texts.inputFiledText);
        Under(chat.showTowerPanel, chat.quiteshowTowerPanelBtn);
        Under(chat.broadcastPanel, chat.txtRectTransform);                  // the world banner's text
        Hide(chat.broadcastPanel);
        chat.showTowerBtns = Kids<Button>(chat.showTowerPanel, "showTowerBtn", 4);
        Add<Button>(Child(chat.upDownBtn, "Up")).onClick.AddPersistentListener(chat.CloseShowPanel);   // its two faces (Inspector calls, kept on the copy):
        Add<Button>(Child(chat.upDownBtn, "Down")).onClick.AddPersistentListener(chat.ShowPanel);      // the one shown with the tower row closes it, the other opens it
        Hide(Child(chat.upDownBtn, "Down"));                                                           // the row starts open
        Add<Text>(Child(chat.interHorn, "HornText"));
        Add<Text>(Child(chat.outerHorn, "Text"));
        Under(chat.sendBtn, texts.sendBtnText);                            // its label, where the send cooldown counts down
        texts.sendBtnText.name = "Text";
        Add<Text>(chat.txtRectTransform.gameObject);
        chat.towerMiniInfo = Make<TowerMiniInfo>("towerMiniInfo", window);
        Make<Button>("closeBtn", chat.towerMiniInfo.transform).onClick.AddPersistentListener(chat.towerMiniInfo.Hide);
        foreach (var (list, cell) in new[] { (chat.loopScrollRect, typeof(ScrollIndexCallback)), (chat.outerLoopScrollRect, typeof(ScrollIndexCallback2)), (chat.systemLoopScrollRect, typeof(ScrollIndexCallback3)) })
            list.prefabSource = Shelve(new GameObject(cell.Name), typeof(VerticalLayoutGroup), cell);   // the lists' cell templates
        Child(chat.loopScrollRect.prefabSource, "BG", typeof(Button));
        Hide(chat.towerMiniInfo);                                        // opened by a cell that shows a tower
        return go;
    }

    static readonly Dictionary<string, Type> Panels = new Dictionary<string, Type>
    {
        ["AptitudePanel"] = typeof(AptitudePanel), ["AptitudePanelXHQ"] = typeof(AptitudePanelXHQ), ["BackPackSys"] = typeof(BackpackSysteam),
        ["BackPackSysXHQ"] = typeof(BackpackSysteamXHQ), ["GoBossPanel"] = typeof(ScrUITanChuangPanle), ["InputMessageBox"] = typeof(InputMessageBox),
        ["JJCPanel"] = typeof(JJCPanel), ["MarketPanel"] = typeof(MarketPanelPageVersion), ["RankingPanel"] = typeof(RankingPanel),
        ["SetPanel"] = typeof(SetPanel), ["ShopPanel"] = typeof(ShopPanel), ["ShopPanel_english"] = typeof(ShopPanel),
        ["StudySkillPanel"] = typeof(StudySkillPanel), ["StudySkillPanelXHQ"] = typeof(StudySkillPanelXHQ), ["ActivityPanel"] = typeof(ActivityPanel),
        ["FubenPanel"] = typeof(FubenPanel), ["NickNamePanel"] = typeof(NickNamePanel), ["MiniItemInfoPanel"] = typeof(MiniItemInfoPanel),
        ["ChangeUiShopPanel"] = typeof(NewShopPanel), ["shopGiftPackPanel"] = typeof(ConformItemListPanel),
        ["ShopMonthCardPopupSubscribe"] = typeof(ShopMonthCardPopupSubscribe), ["SeasonCardPanel"] = typeof(SeasonCardPanel),
        ["SeasonCardPopupSubscribePanel"] = typeof(SeasonCardPopupSubscribePanel), ["SeasonCardPackPanel"] = typeof(SeasonCardPackPanel),
        ["RewardWeekSignPanel"] = typeof(RewardWeekSignPanel), ["AdsSkillBookActivityPanel"] = typeof(AdsSkillBookActivityPanel),
        ["TotalPayActivityPanel"] = typeof(TotalPayActivityPanel), ["NewActivityPanel"] = typeof(ActivityPanel), ["StagePanel"] = typeof(StagePanel),
        ["CjgPanel"] = typeof(CJGPanel), ["layerPanel"] = typeof(LayerUpPanel), ["ScAward"] = typeof(SCawardPanel),
        ["DropNetLinePanel"] = typeof(ErrorNetworkPanel), ["AccountOutPanel"] = typeof(ErrorNetworkPanel), ["EnemyPanel"] = typeof(EnemyPanel),
        ["ReNamePanel"] = typeof(ReNamePanel), ["TowerBackPackSysPanel"] = typeof(TowerBackPackSysPanel), ["NewTowerAwardPanel"] = typeof(NewTowerAwardPanel),
    };

    // ---- helpers: a root (or child) object with a script; a prefab on the shelf; a named child ----
    static T Make<T>(string name = null, Transform parent = null) where T : Component
    {
        var go = new GameObject(name ?? typeof(T).Name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }
    static GameObject Shelve(GameObject go, params Type[] scripts)
    {
        if (shelf == null)
        {
            shelf = new GameObject("Prefabs").transform;
            shelf.gameObject.SetActive(false);
            Object.DontDestroyOnLoad(shelf.gameObject);
        }
        go.transform.SetParent(shelf, false);
        foreach (var t in scripts) go.AddComponent(t);
        return go;
    }
    // A child by a path of names ("a/b/c"), made where missing; the scripts go on the last one.
    static GameObject Child(Object parent, string path, params Type[] scripts)
    {
        var t = Go(parent).transform;
        foreach (var name in path.Split('/'))
        {
            var next = t.Find(name);
            if (next == null) (next = new GameObject(name).transform).SetParent(t, false);
            t = next;
        }
        foreach (var s in scripts) t.gameObject.AddComponent(s);
        return t.gameObject;
    }
    static List<T> Kids<T>(Object parent, string name, int n, params Type[] more) where T : Component
    {
        var list = new List<T>();
        for (int i = 0; i < n; i++) list.Add(Add<T>(Child(Go(parent), n == 1 ? name : name + i, more)));
        return list;
    }
    static void Under(Object parent, params Object[] children) { foreach (var c in children) Go(c).transform.SetParent(Go(parent).transform, false); }
    static void Group(Object holder, params Toggle[] toggles) { var g = Add<ToggleGroup>(Go(holder)); foreach (var t in toggles) t.group = g; }
    // A red dot's count goes inside the dot, which src/ shows only with a count.
    static void Dots(Component c)
    {
        static string Key(string n) => System.Text.RegularExpressions.Regex.Replace(n.ToLower(), "(s?(text|node)|s)$", "");
        var fields = c.GetType().GetFields().Where(f => f.Name.ToLower().Contains("redpot")).ToList();
        foreach (var dot in fields.Where(f => f.FieldType == typeof(Transform)))
            foreach (var text in fields.Where(f => f != dot && Key(f.Name) == Key(dot.Name))) Under((Object)dot.GetValue(c), (Object)text.GetValue(c));
    }
    static void Hide(params Object[] objects) { foreach (var o in objects) Go(o).SetActive(false); }
    static GameObject Go(Object o) => o as GameObject ?? ((Component)o).gameObject;
    static T Add<T>(GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();
}
