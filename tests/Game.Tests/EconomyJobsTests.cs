/*
 * Drives the client's economy screens end to end: each test logs a new account in against the
 * shared server, works the UI by clicking and toggling object paths through Player commands, and
 * then compares the server's Store records with the client's DF copy. On and Ok wrap the toggle
 * and confirm-box steps that most purchases share. LogIn returns only after the main panel's
 * start-up sign-in reply has arrived, so that reply cannot land partway through a test. State that
 * changes with a reply is checked inside Until(...). Refused requests are checked by running
 * frames and then asserting that nothing moved on either side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefendStar.Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The economy jobs through host/'s main scene against the server stand-in: market, shop,
// payment, season pass, recharge, activities, seven-day sign-in, ad rewards, gift code.
public class EconomyJobsTests : PlayerTests
{
    public EconomyJobsTests(ServerFixture fixture) : base(fixture) { }

    /// <summary>
    /// Shortcut to the server's store. The asserts read it directly so they can check server state
    /// against what the client shows.
    /// </summary>
    Store S => server.Store;
    /// <summary>
    /// Prefix of the UI root's path. Panels opened from the main scene are clones under it, as in
    /// Ui + "MarketPanel(Clone)/buyOrSaleBtn".
    /// </summary>
    const string Ui = "UIManager/";
    /// <summary>
    /// One frame is stepped before the toggle so that the target exists after an earlier click.
    /// Another is stepped after it so the toggle's handlers have run before the caller asserts.
    /// </summary>
    static void On(string path) { Player.Step(); Player.Command($"toggle {path} on"); Player.Step(); }
    /// <summary>
    /// Confirms the shared notice box that the purchase and exchange buttons open. That box must
    /// already be showing.
    /// </summary>
    static void Ok() => Click("GameManager(Clone)/noticeboard/oKBtn");

    // Logs a new account in and waits for the main panel's own start-up calls (sign-in days) to answer.
    (DefendStar.Shared.Player p, Extra x) LogIn()
    {
        var id = Play.RegisterAndLogIn(server);
        // _MoeSinIndex turns positive once the sign-in days have answered.
        Assert.True(Until(() => DF._MoeSinIndex > 0));
        return (S.Players[id], S.Extras[id]);
    }

    [Fact]
    public void MarketBuyTakesStockAndDiamondsAndFillsTheBagAndASalePaysTheShownPrice()
    {
        var (p, _) = LogIn();
        Click("NewMainPanel/marketPanelBtn");
        var market = MarketPanelPageVersion.Instance;
        // The market fills its list from a reply. Seven entries must be present before row 0 can
        // be selected.
        Assert.True(Until(() => market.marketPanelShowIteams.Count == 7));
        Assert.False(market.okBtn_maxNumPanel.gameObject.activeInHierarchy || market.BreakSaleGroup.gameObject.activeInHierarchy || market.addCount.gameObject.activeInHierarchy);   // no sell-all box, bulk sale or count row yet
        // Stock and price are read from the server before buying, so the expected diamonds can be
        // derived. For example, 1000 diamonds and a CurPrice of 120 should leave 880.
        int item = market.marketPanelShowIteams[0], stock = S.Stock[item];
        long price = (long)S.Trades[item].CurPrice, diamonds = p.PlayerData.Diamond;
        On($"{Ui}MarketPanel(Clone)/markertNode_ShowPanel/item0");
        Assert.Equal(item, market.selectIteamID);
        Click(Ui + "MarketPanel(Clone)/buyOrSaleBtn");
        // The buy button only opens the confirm box. Nothing is sent to the server until Ok.
        Assert.True(GameManager.Instance.noticeboard.gameObject.activeSelf);
        Ok();
        Assert.True(Until(() => S.Stock[item] == stock - 1));
        Assert.Equal(diamonds - price, p.PlayerData.Diamond);
        Assert.Equal(1, p.PlayerData.ItemCount(item));
        // The client's bag updates from the reply on its own, so it is checked apart from the
        // server's count.
        Assert.True(Until(() => DF.bpItemDataDic.TryGetValue(item, out var i) && i.count == 1));

        Player.RunFor(0.5f);                             // the trade box takes one tap in 0.3 s
        On($"{Ui}MarketPanel(Clone)/backpackNode_ShowPanel/bag0/select");   // sold back: the panel shows 85% of the price
        // The sale price is read from the panel's text rather than computed. With 880 left and a
        // shown price of 102, both sides should end at 982.
        var shown = long.Parse(market.price.text);
        Click(Ui + "MarketPanel(Clone)/buyOrSaleBtn");
        Ok();
        Assert.True(Until(() => DF.playerData.Diamond == diamonds - price + shown));
        // Server diamonds match the client's, and the item count drops back to zero.
        Assert.Equal((diamonds - price + shown, 0), (p.PlayerData.Diamond, p.PlayerData.ItemCount(item)));
    }

    [Fact]
    public void TheMarketsTierTabsSwitchTheListAndTheBagTogether()
    {
        LogIn();
        Click("NewMainPanel/marketPanelBtn");
        var market = MarketPanelPageVersion.Instance;
        Assert.True(Until(() => market.marketPanelShowIteams.Count == 7));
        On(Ui + "MarketPanel(Clone)/advanced_jyh");                        // the list's tier 3: its first page, and the bag's tab
        // One tuple assert checks the page number and three toggle states together.
        Assert.Equal((8, true, false, true), (DF.marketPanelIteamPage, market.advanced.isOn, market.iteam_jyh.isOn, market.advanced_jyh.transform.Find("line").gameObject.activeSelf));
        On(Ui + "MarketPanel(Clone)/tipNodes/common");                     // the bag's tier 2
        Assert.Equal((3, 1, true, false), (DF.marketPanelIteamPage, market.packBackTipSelectNum_Market, market.common_jyh.isOn, market.advanced_jyh.isOn));
    }

    [Fact]
    public void ShopBundleIsBoughtOnceForDiamondsAndPaysGold()
    {
        var (p, x) = LogIn();
        long diamonds = p.PlayerData.Diamond, gold = p.PlayerData.Gold;
        Click("NewMainPanel/shopPanelBtn");
        On($"{Ui}ChangeUiShopPanel(Clone)/giftTgl");
        Assert.True(GameObject.Find(Ui + "ChangeUiShopPanel(Clone)/startPanel/freeGift") == null && !NewShopPanel.Instance.startTgl.isOn);   // the star page and its tab are off
        var row = Ui + "ChangeUiShopPanel(Clone)/giftPanel/giftNode/dayGift(Clone)";
        Assert.True(Until(() => GameObject.Find(row) != null));
        Click(row + "/getBtn");
        Ok();
        Assert.True(Until(() => DF.playerData.Diamond == diamonds - 100 && DF.ACGifts.Count == 0));   // the list is fetched again without it
        // Single() also shows the bundle was recorded exactly once. It costs 100 diamonds and pays
        // 5000 gold.
        Assert.Equal((diamonds - 100, gold + 5000, 1), (p.PlayerData.Diamond, p.PlayerData.Gold, x.Bundles.Single()));
    }

    [Fact]
    public void StarBundleForDiamondsIsBoughtOnceAndAddsItsItems()
    {
        var (p, x) = LogIn();
        long diamonds = p.PlayerData.Diamond;
        Click("NewMainPanel/shopPanelBtn");
        var shop = Ui + "ChangeUiShopPanel(Clone)/";
        On(shop + "startTgl");
        // Waits for the star page to bind bundle Id 2. The purchase, the record in StarBought and
        // the refusal below all concern that id.
        Assert.True(Until(() => NewShopPanel.Instance.dimondGift.GetComponent<StarGiftSample>().data?.Id == 2));
        Click(shop + "startPanel/dimondGift");
        Click(shop + "ConformStarGiftPanel/ok");
        Assert.True(Until(() => DF.playerData.Diamond == diamonds - 100 && !NewShopPanel.Instance.dimondGift.interactable));
        Assert.False(NewShopPanel.Instance.ConformStarGiftPanel.gameObject.activeSelf);   // the box closed
        Assert.Equal((diamonds - 100, 1, 2), (p.PlayerData.Diamond, p.PlayerData.ItemCount(500003), x.StarBought.Single()));
        Assert.Equal(1, DF.bpItemDataDic[500003].count);
        NewShopPanel.Instance.PayGift(2);                // once more: refused
        Assert.True(Until(() => Play.Hud("礼包已被领取")));
        // The refused second call leaves diamonds at the value after the first purchase.
        Assert.Equal(diamonds - 100, p.PlayerData.Diamond);
    }

    [Fact]
    public void MoneyStarBundleMakesAnOrderThatStaysUnpaidAndGrantsNothing()
    {
        var (p, x) = LogIn();
        Click("NewMainPanel/shopPanelBtn");
        var shop = Ui + "ChangeUiShopPanel(Clone)/";
        // The price label fills only after the star bundles arrive, so the box opened next already
        // has its items.
        Assert.True(Until(() => GameObject.Find(shop + "startPanel/rmbGift/price")?.GetComponent<Text>().text == "￥ 6"));
        Click(shop + "startPanel/rmbGift");
        var box = NewShopPanel.Instance.ConformStarGiftPanel;
        Assert.Equal(3, box.Find("itemListNode").childCount);   // its items
        Click(shop + "ConformStarGiftPanel/ok");
        // Ok creates exactly one order, and the HUD then shows the failure text.
        Assert.True(Until(() => x.Orders.Count == 1 && Play.Hud("交易失败")));
        Assert.Equal("LB", x.Orders[0].ProductId);
        Assert.False(box.gameObject.activeSelf);
        Click(shop + "startPanel/rmbGift");
        Click(shop + "ConformStarGiftPanel/cancelBtn");
        Assert.False(box.gameObject.activeSelf);
        // Frames run after the cancel so that any late grant would have time to show. The counts
        // stay at one order, no item and no star purchase.
        Player.RunFor(1.5f);
        Assert.Equal((1, 0, 0), (x.Orders.Count, p.PlayerData.ItemCount(500002), x.StarBought.Count));
    }

    [Fact]
    public void TheVipTabShowsTheLevelOfTheServersVoucherSpend()
    {
        var (p, _) = LogIn();
        p.PlayerData.AllCostVoucher = 10;                // as if vouchers were topped up and spent; nothing pays here
        // The spend was changed on the server only, so logging in again is what loads it into the
        // client.
        LogInAgain(p.Username);
        Click("NewMainPanel/shopPanelBtn");
        On(Ui + "ChangeUiShopPanel(Clone)/vipTgl");
        var vip = Ui + "ChangeUiShopPanel(Clone)/vipPanel/";
        // A spend of 10 against 100 shows as level 1 with its progress text.
        Assert.Equal(("VIP1", "10/100"), (GameObject.Find(vip + "LvNumText").GetComponent<Text>().text, GameObject.Find(vip + "numRate").GetComponent<Text>().text));
        Assert.Equal(2, GameObject.Find(vip + "node").transform.childCount);   // VIP1's two perks
        Click(vip + "nextVIP");                          // VIP2's page; then away and back: the tab opens on VIP1 again
        On(Ui + "ChangeUiShopPanel(Clone)/changeTgl");
        On(Ui + "ChangeUiShopPanel(Clone)/vipTgl");
        Click(vip + "nextVIP");
        // Had the tab kept VIP2's page, this second nextVIP would not land on VIP2's details.
        Assert.Equal("VIP2 Details", GameObject.Find(vip + "originalLvText").GetComponent<Text>().text);
    }

    [Fact]
    public void VoucherExchangeTurnsVouchersIntoTheTiersDiamonds()
    {
        var (p, _) = LogIn();
        p.PlayerData.SetVoucher(6);                      // as if topped up; nothing pays here
        long diamonds = p.PlayerData.Diamond;
        Click("NewMainPanel/shopPanelBtn");
        On($"{Ui}ChangeUiShopPanel(Clone)/changeTgl");
        Click(Ui + "ChangeUiShopPanel(Clone)/changePanel/dh1/btn");   // tier 2: 6000 stones
        Ok();
        Assert.True(Until(() => DF.playerData.Diamond == diamonds + 6000));
        // All 6 vouchers are spent: Voucher drops to 0 and AllCostVoucher rises to 6.
        // AllCostVoucher is the value the VIP tab's level is built from.
        Assert.Equal((0, 6, diamonds + 6000), (p.PlayerData.Voucher, p.PlayerData.AllCostVoucher, p.PlayerData.Diamond));
        // The client's own count, dhqNum, also ends at zero.
        Assert.Equal(0, DF.dhqNum);
    }

    [Fact]
    public void TopUpMakesAnOrderThatStaysUnpaidAndGrantsNothing()
    {
        var (p, x) = LogIn();
        long diamonds = p.PlayerData.Diamond;
        Click("NewMainPanel/shopPanelBtn");
        On($"{Ui}ChangeUiShopPanel(Clone)/payTgl");
        Click(Ui + "ChangeUiShopPanel(Clone)/payPanel/pay0/btn");
        Ok();
        Assert.True(Until(() => x.Orders.Count == 1 && Play.Hud("交易失败")));
        // The order carries the first top-up row's product id.
        Assert.Equal("60", x.Orders[0].ProductId);
        // InvokeVerify is not pending on GameManager after the failure.
        Assert.False(GameManager.Instance.IsInvoking("InvokeVerify"));
        Player.RunFor(1.5f);
        // After 1.5 s of frames, neither the server's diamonds nor the client's have moved.
        Assert.Equal((diamonds, diamonds), (p.PlayerData.Diamond, DF.playerData.Diamond));
    }

    [Fact]
    public void WithoutAMonthlyCardTheShopOffersTheBuyAndPaysNoDailyReward()
    {
        var (p, _) = LogIn();
        long diamonds = p.PlayerData.Diamond;
        Click("NewMainPanel/shopPanelBtn");
        var shop = NewShopPanel.Instance;
        On(Ui + "ChangeUiShopPanel(Clone)/cardTgl");
        Assert.True(Until(() => shop.monthCardBuyText.text == "购买"));
        Assert.False(shop.monthCardGetBtn.gameObject.activeSelf);
        // The method is called directly because the claim button stays hidden without a card.
        shop.GetMonthlyCardReward();                     // what the claim button sends
        Player.RunFor(1);
        Assert.Equal((diamonds, diamonds), (p.PlayerData.Diamond, DF.playerData.Diamond));
        Assert.False(shop.monthCardGetBtn.gameObject.activeSelf);
    }

    [Fact]
    public void SeasonPassFreeRewardIsClaimedOnceAndTheGoldenTrackNeedsThePass()
    {
        var (p, x) = LogIn();
        Click("NewMainPanel/jjlPanelBtn");
        var card = SeasonCardPanel.instance;
        Assert.True(Until(() => !card.goldenPassNode.GetChild(0).GetComponent<Button>().interactable));   // no pass bought
        Assert.True(card.freeNode.GetChild(0).GetComponent<Button>().interactable);
        Assert.False(card.freeNode.GetChild(1).GetComponent<Button>().interactable);         // layer 2 not reached
        Click(Ui + "SeasonCardPanel(Clone)/freeNode/slot0");
        Click(Ui + "SeasonCardPackPanel(Clone)/getBtn");
        // Claiming level 1 records 1 in TokenFree, and the slot then shows its check mark.
        Assert.True(Until(() => x.TokenFree.Contains(1) && card.freeNode.GetChild(0).Find("Icon_Check").gameObject.activeSelf));
        // A claimed slot's button turns off.
        Assert.False(card.freeNode.GetChild(0).GetComponent<Button>().interactable);
        // The reward is checked by the shared helper for this username.
        AwardIsInTheBag(p.Username);

        SeasonCardPackPanel.instance.GetJJL(2, "1");     // what the golden slot's pop-up sends
        Assert.True(Until(() => Play.Hud("将军令已经到期")));
        // The free reward of level 1 was already claimed, so asking again is refused and TokenFree
        // stays [1].
        SeasonCardPackPanel.instance.GetJJL(1, "1");
        Assert.True(Until(() => Play.Hud("此档位的普通奖励已被领取")));
        Assert.Equal(new[] { 1 }, x.TokenFree);
    }

    [Fact]
    public void RechargeRewardsStayLockedWithoutAPaidTopUp()
    {
        LogIn();
        Click("NewMainPanel/SCJLAward");
        var panel = TotalPayActivityPanel.instance;
        // The first row's progress starts at zero paid.
        Assert.True(Until(() => panel.node.GetChild(0).Find("GetPanel/Silder/ratio").GetComponent<TMPro.TextMeshProUGUI>().text.StartsWith("0 /")));
        Assert.False(panel.node.GetChild(0).Find("GetPanel/getBtn").gameObject.activeSelf);
        Assert.False(panel.scgiftBtn.interactable);
        GameManager.Instance.GetLCGift("1");             // what a row's claim button sends
        Player.RunFor(1);
        // No step is granted, so lcData.Steps stays empty.
        Assert.Empty(DF.lcData.Steps);
        Assert.False(panel.node.GetChild(0).Find("GetPanel/getBtn").gameObject.activeSelf);
    }

    [Fact]
    public void ActivityProductIsBoughtForDiamondsUpToItsLimit()
    {
        var (p, x) = LogIn();
        long diamonds = p.PlayerData.Diamond;
        Click("NewMainPanel/ActivityPanel");
        var page = Ui + "NewActivityPanel(Clone)/npTimeACNode/";             // the products' page, not the one it opens on (ads on)
        var row = page + "npTimeACSP/actInfo_iteam(Clone)";
        Assert.True(Until(() => ActivityPanel.Instance.npTimeACSP.childCount > 0));
        // The products' row is not found until cuteNewToggle switches to that page.
        Assert.Null(GameObject.Find(row));
        On(Ui + "NewActivityPanel(Clone)/cuteNewToggle");
        Assert.True(Until(() => GameObject.Find(row) != null));
        On($"{row}/Select");
        var tip = page + "tipInfo/";
        Click(tip + "addBtn");
        Click(tip + "buyBtn");
        Ok();
        Assert.True(Until(() => x.ProductLimit.GetValueOrDefault(1) == 1));
        // One item costs 50 diamonds, and the product's LeftNum falls by one to 49.
        Assert.Equal((diamonds - 50, 1, 49), (p.PlayerData.Diamond, p.PlayerData.ItemCount(500031), S.Products[0].LeftNum));

        GameManager.Instance.OpenMessageBox("?", 80, 1, "活动商品", new[] { 1, 2 });   // two more pass the limit of two
        Ok();
        Player.RunFor(1);
        // ProductLimit stays at 1 and diamonds are unchanged, so the over-limit request was
        // refused as a whole.
        Assert.Equal((1, diamonds - 50), (x.ProductLimit[1], p.PlayerData.Diamond));
    }

    [Fact]
    public void WeekSignInClaimsTodayOnlyAndOncePayingItsReward()
    {
        var (p, x) = LogIn();
        Click("NewMainPanel/dailylPanelBtnl");
        var days = Ui + "RewardWeekSignPanel(Clone)/oneToSixNode/";
        // Child names are zero-based: day1 is the second day's tile and day0 the first.
        var day2 = GameObject.Find(days + "day1").transform;
        Assert.True(day2.Find("lock").gameObject.activeSelf);
        Assert.False(day2.GetComponent<Button>().interactable);
        // On a new account only day0, today's tile, can be claimed.
        Click(days + "day0");
        Assert.True(Until(() => x.CuteRewarded.Contains(1) && DF._MoeSinRewardedList.Contains(1)));
        AwardIsInTheBag(p.Username);
        var day1 = GameObject.Find(days + "day0").transform;
        // A claimed tile shows Clear and cannot be pressed again.
        Assert.True(day1.Find("Clear").gameObject.activeSelf);
        Assert.False(day1.GetComponent<Button>().interactable);
    }

    [Fact]
    public void WatchingAnAdPaysStonesAndCountsTheDayTowardTheStageReward()
    {
        var (p, x) = LogIn();
        (x.ViewDays, x.LastView) = (2, DateTime.Today.AddDays(-1));   // two earlier days of watching
        long diamonds = p.PlayerData.Diamond;
        Click("NewMainPanel/rewardBtn");
        Click(Ui + "AdsSkillBookActivityPanel(Clone)/watchAds");
        var shop = Ui + "ChangeUiShopPanel(Clone)/";
        On($"{shop}linkTgl");                           // the shop opens on its star page (its Start runs after watchAds' CheckTog)
        On($"{shop}linkPanel/ADSCM");
        Click(shop + "linkPanel/linkBtn");
        // ViewDays moves from 2 to 3 because LastView was yesterday. DF.SignData follows the same
        // count on the client.
        Assert.True(Until(() => x.ViewDays == 3 && DF.SignData == 3));
        // One view pays 10 diamonds and leaves AdsPerDay - 1 views for today.
        Assert.Equal((diamonds + 10, Extra.AdsPerDay - 1), (p.PlayerData.Diamond, x.Views));

        Click("NewMainPanel/rewardBtn");
        var row = Ui + "AdsSkillBookActivityPanel(Clone)/node/row0/GetPanel/getBtn";
        Assert.True(Until(() => GameObject.Find(row) != null));
        Click(row);
        // Claiming stage 3 records it on both sides, and its button then turns off.
        Assert.True(Until(() => x.SignRewarded.Contains(3) && DF.SignStage.Contains(3)));
        Assert.False(GameObject.Find(row).GetComponent<Button>().interactable);
    }

    [Fact]
    public void GiftCodePaysOnceAndAnUnknownCodeIsRefused()
    {
        var (p, x) = LogIn();
        // Both code tables are filled before the set panel opens. The CdKeys entry pairs the code
        // with 1000, the gold the final assert expects.
        S.RedemptionCodes["LeCheniOS"] = true;
        S.CdKeys["WELCOME2026"] = (1000, 100);
        long gold = p.PlayerData.Gold;
        Click("NewMainPanel/setPanelBtn");
        var cash = Ui + "SetPanel(Clone)/basePanel/cashgiftBtn";
        Assert.True(Until(() => GameObject.Find(cash) != null));
        Click(cash);
        var box = Ui + "InputMessageBox(Clone)/";
        // The same code is entered twice, then an unknown one. Only the first attempt pays.
        foreach (var code in new[] { "WELCOME2026", "WELCOME2026", "NOSUCHCODE" })
        {
            Player.Command($"type {box}InputField {code}");
            Click(box + "okBtn");
            Player.RunFor(0.5f);
            // The field clears after each attempt, which keeps the three attempts from
            // overlapping.
            Assert.True(Until(() => InputMessageBox.instance.InputField.text == ""));
        }
        // The account's CdKeys list holds the code once, even though it was sent twice.
        Assert.Equal(new[] { "WELCOME2026" }, x.CdKeys);
        Assert.Equal(gold + 1000, p.PlayerData.Gold);
        // Diamonds do not move, and client and server still match.
        Assert.Equal(p.PlayerData.Diamond, DF.playerData.Diamond);
    }

    [Fact]
    public void RefusedTradeAndExchangesChangeNothing()
    {
        var (p, _) = LogIn();
        long diamonds = p.PlayerData.Diamond;
        Click("NewMainPanel/marketPanelBtn");
        Assert.True(Until(() => MarketPanelPageVersion.Instance.marketPanelShowIteams.Count == 7));
        // The last listed item is used for the sale.
        int item = MarketPanelPageVersion.Instance.marketPanelShowIteams[6], stock = S.Stock[item];
        GameManager.Instance.SendTrade(item, 2, 1);      // a sale with none in the bag, as the 交易行 box sends it
        Assert.True(Until(() => DF.BlackIteamList.Contains(item)));   // the client then blocks trading it
        // Server stock is unchanged by the refused sale.
        Assert.Equal(stock, S.Stock[item]);
        // DF is static and outlives this test, so the item is unblocked again to keep later tests
        // able to trade it.
        DF.BlackIteamList.Remove(item);

        GameManager.Instance.SendNetDHPanel(1);          // a voucher tier with no vouchers
        Player.RunFor(1);
        // Diamonds on both sides and the server's vouchers are all unchanged.
        Assert.Equal((diamonds, diamonds, 0), (p.PlayerData.Diamond, DF.playerData.Diamond, p.PlayerData.Voucher));
    }
}
