// Stands in for the game's server, which is not to be had here: IGameService over the in-memory Store.
// The caller is the player named by the "Username" header. Each call changes the stored player as its
// name and the client's handling say and answers with the codes the client handles. Nothing spends
// real money here: orders are created but never paid, so every Verify* call answers unpaid. The
// time-limited bundles hold nothing here; bundles, star bundles, products and gift codes are a small catalogue (Store).
using System;
using System.Collections.Generic;
using System.Linq;
using Grpc.Core;
using MagicOnion;
using MagicOnion.Server;

namespace DefendStar.Server
{
    using DefendStar.Shared; // inside, so that the shared types win over any global type of the same name

    public sealed class GameService : ServiceBase<IGameService>, IGameService
    {
        const int Revive = 500031, Mutation = 500041;
        const int TopBook = -1, TopItem = -2; // a random skill book or other item of the table's top rarity (3): 极品, 史诗 and 传说 alike

        /// <summary>The season pass by floor, as the client lists it (NewMainPanel.AddjjlUpData).</summary>
        static readonly Dictionary<int, (int Item, int Count)> TokenRewards = new Dictionary<int, (int, int)>
        {
            [1] = (TopBook, 1), [2] = (500013, 2), [4] = (500021, 3), [6] = (Mutation, 1), [8] = (TopItem, 99), [10] = (TopItem, 9), [15] = (TopBook, 3), [25] = (600061, 2),
            [20] = (TopBook, 44), [30] = (TopBook, 9), [40] = (TopItem, 99), [50] = (TopBook, 44), [60] = (TopBook, 9), [70] = (TopItem, 99), [80] = (TopBook, 44), [90] = (TopBook, 9),
            [100] = (500003, 15), [110] = (TopItem, 122), [120] = (TopBook, 66), [130] = (TopBook, 15), [140] = (TopItem, 122), [150] = (TopBook, 66), [160] = (TopBook, 15), [170] = (TopItem, 122), [180] = (TopBook, 66), [190] = (TopBook, 15),
            [200] = (500003, 35), [210] = (TopItem, 333), [220] = (TopBook, 111), [230] = (TopBook, 33), [240] = (TopItem, 333), [250] = (TopBook, 111), [260] = (TopBook, 33), [270] = (TopItem, 333), [280] = (TopBook, 111), [290] = (TopBook, 33),
            [300] = (500003, 99), [310] = (TopItem, 555), [320] = (TopBook, 333), [330] = (TopBook, 111), [340] = (TopItem, 555), [350] = (TopBook, 333), [360] = (TopBook, 111), [370] = (TopItem, 555), [380] = (TopBook, 333), [390] = (TopBook, 111),
            [400] = (500003, 222), [410] = (TopItem, 5555), [420] = (TopBook, 3333), [430] = (TopBook, 1111), [440] = (TopItem, 5555), [450] = (TopBook, 3333), [460] = (TopBook, 1111), [470] = (TopItem, 5555), [480] = (TopBook, 3333), [490] = (TopBook, 1111),
            [500] = (500003, 2222),
        };

        /// <summary>The seven-day sign-in's rewards by day, as the main panel names them (NewMainPanel.signStrList), bound where
        /// the table has a bound one: 金66, 分裂箭III (the top split arrow, which scatters), 铁66, 塑66, 资质铜丹, 资质金丹, 变异药水.</summary>
        static readonly (int Item, int Count)[] CuteRewards = { (500008, 1), (101163, 2), (500007, 20), (500006, 999), (500016, 30), (500018, 20), (Mutation, 1) };
        readonly Store s;
        public GameService(Store s) { this.s = s; }

        /// <summary>Runs f on the calling player under the store's lock.</summary>
        UnaryResult<T> R<T>(Func<Player, Extra, T> f)
        {
            var name = Context.RequestHeaders.FirstOrDefault(e => e.Key == "username")?.Value;
            lock (s)
            {
                if (name == null || !s.Players.TryGetValue(name, out var p))
                    throw new RpcException(new Status(StatusCode.Unauthenticated, "PlayerNotExist"));
                return new UnaryResult<T>(f(p, s.Extras[name]));
            }
        }

        TowerEntity Tower(Player p, long id) => s.Towers.TryGetValue(id, out var t) && t.Username == p.Username ? t : null;

        static bool Take(Player p, int itemId, int count = 1)
        {
            if (count <= 0 || p.PlayerData.ItemCount(itemId) < count) return false;
            p.PlayerData.DicHandling(itemId, -count);
            return true;
        }

        /// <summary>A random unbound item of the table of a type (1 skill book, 2 other) and rarity.</summary>
        int RandomItem(int type, int rarity)
        {
            var ids = s.Items.Where(i => i.Value.Type == type && i.Value.Rarity == rarity && i.Value.Bound == 0).Select(i => i.Key).ToList();
            return ids[s.Random.Next(ids.Count)];
        }

        /// <summary>Puts the rewards into the bag and answers them as an ItemDic; TopBook and TopItem draw a random one.</summary>
        Dictionary<int, int> Pay(Player p, params (int Item, int Count)[] rewards)
        {
            var paid = new Dictionary<int, int>();
            foreach (var (item, count) in rewards)
            {
                var id = item == TopBook ? RandomItem(1, 3) : item == TopItem ? RandomItem(2, 3) : item;
                p.PlayerData.DicHandling(id, count);
                paid[id] = paid.GetValueOrDefault(id) + count;
            }
            return paid;
        }

        #region Payment

        public UnaryResult<string> VerifyTxn() => R((p, x) => string.Empty); // no order is ever paid here
        public UnaryResult<VerifyRechargeResponse> VerifyRecharge() => R((p, x) => new VerifyRechargeResponse { Result = 0, MagicStone = p.PlayerData.Diamond, ChargeState = ChargeState.NoCharge });
        public UnaryResult<NewBundleResponse> VerifyNewBundle() => InitNewBundles();
        public UnaryResult<MonthlyCardResponse> VerifyMonthlyCard() => InitMonthlyCard();
        public UnaryResult<GeneralTokenResponse> VerifyGeneralToken() => InitGeneralToken();
        public UnaryResult<PayTimeLimitBundleResponse> VerifyTimeLimitBundle() => R((p, x) => new PayTimeLimitBundleResponse { Result = 0, Coin = p.PlayerData.Gold, MagicStone = p.PlayerData.Diamond });
        NewBundleResponse Star(Extra x, int result) => new NewBundleResponse { Result = result, RefreshTime = DateTime.Today.AddDays(1), BundleData = s.StarBundles, BundleLimits = x.StarBought };
        public UnaryResult<NewBundleResponse> InitNewBundles() => R((p, x) => Star(x, 1));
        public UnaryResult<NewBundleResponse> RefreshNewBundles() => R((p, x) => { x.StarBought.Clear(); return Star(x, 2); });

        /// <summary>Buys a star bundle by its Id: -1 no such bundle (or one for money), -2 bought already, -4/-5/-6 too little gold/diamonds/vouchers, 3 bought.</summary>
        public UnaryResult<NewBundleResponse> PayNewBundle(int bundleIndex) => R((p, x) =>
        {
            var b = s.StarBundles.Find(o => o.Id == bundleIndex);
            var d = p.PlayerData;
            if (b == null || b.CurrencyType == BundleCurrencyType.Charge) return Star(x, -1);
            if (x.StarBought.Contains(b.Id)) return Star(x, -2);
            if (b.CurrencyType == BundleCurrencyType.Coin && d.Gold < b.Amount) return Star(x, -4);
            if (b.CurrencyType == BundleCurrencyType.Diamond && d.Diamond < b.Amount) return Star(x, -5);
            if (b.CurrencyType == BundleCurrencyType.Voucher && d.Voucher < b.Amount) return Star(x, -6);
            if (b.CurrencyType == BundleCurrencyType.Coin) d.SetGold(-b.Amount);
            if (b.CurrencyType == BundleCurrencyType.Diamond) d.SetDiamond(-b.Amount);
            if (b.CurrencyType == BundleCurrencyType.Voucher) { d.SetVoucher(-b.Amount); d.AllCostVoucher += b.Amount; }
            foreach (var item in b.ItemDic) d.DicHandling(item.Key, item.Value);
            x.StarBought.Add(b.Id);
            return Star(x, 3);
        });
        public UnaryResult<MonthlyCardResponse> InitMonthlyCard() => R((p, x) => new MonthlyCardResponse { Result = -1, MovieTicket = x.MovieTicket }); // not opened
        public UnaryResult<MonthlyCardResponse> GetMonthlyCardReward() => InitMonthlyCard();
        public UnaryResult<GeneralTokenResponse> InitGeneralToken() => R((p, x) => new GeneralTokenResponse { Result = 1, IsValid = false, OffSteps = x.TokenFree });

        /// <summary>The season pass: a layer reached pays once on the free track (type 1); the golden track needs the pass, never paid here.</summary>
        public UnaryResult<GeneralTokenResponse> GetGeneralTokenReward(int type, int layer) => R((p, x) =>
        {
            var result = layer > p.PlayerData.MaxLayer ? -6 : type != 1 ? -3 : x.TokenFree.Contains(layer) ? -4 : !TokenRewards.ContainsKey(layer) ? -1 : 3;
            if (result != 3) return new GeneralTokenResponse { Result = result, OffSteps = x.TokenFree };
            x.TokenFree.Add(layer);
            return new GeneralTokenResponse { Result = result, OffSteps = x.TokenFree, ItemDic = Pay(p, TokenRewards[layer]) };
        });

        /// <summary>Records the order and answers it for the payment SDK; it stays unpaid.</summary>
        public UnaryResult<OrderResponse> RequestOrder(string customProduct, long limitBundleId) => R((p, x) =>
        {
            var order = new OrderResponse { Result = 1, ProductId = customProduct, ProductName = customProduct, Count = 1, ProductDesc = limitBundleId.ToString(),
                ExtraInfo = $"{p.Username}-{x.Orders.Count + 1}", RoleId = p.Username, RoleName = p.Nickname };
            x.Orders.Add(order);
            return order;
        });

        public UnaryResult<RechargeResponse> InitRecharge() => R((p, x) => new RechargeResponse { Result = 1, Steps = x.RechargeSteps });
        public UnaryResult<RechargeResponse> ConvertRecharge(int index) => R((p, x) => new RechargeResponse { Result = -3, Steps = x.RechargeSteps }); // nothing recharged
        public UnaryResult<int[]> InitRecords() => R((p, x) => s.Draw);
        public UnaryResult<LibraryResponse> InitPurchaseHistory() => R((p, x) => new LibraryResponse { LibraryTimes = x.LibraryTimes, PurchaseHistoryList = x.Library });

        /// <summary>Spends the books (the client pads its 13 slots with 0) and a library try on an entry;
        /// answers its index. The draw is out at once here, so the entry is drawn (Status 2) until claimed (1).</summary>
        public UnaryResult<long> BuyBookLibrary(int[] books) => R((p, x) =>
        {
            books = books?.Where(b => b > 0).ToArray();
            if (books == null || books.Length == 0 || books.Length > 13) return -1L;
            if (x.LibraryTimes <= 0) return -2L;
            if (books.GroupBy(b => b).Any(g => p.PlayerData.ItemCount(g.Key) < g.Count())) return -3L;
            foreach (var b in books) Take(p, b);
            x.LibraryTimes--;
            x.Library.Add(new PurchaseHistory { Index = x.Library.Count + 1, Books = books.ToList(), Status = 2 });
            return (long)x.Library.Count;
        });

        /// <summary>A pick wins against a drawn book at these id offsets, as the client's panel shows it (CJGPanel).</summary>
        static bool Near(int pick, int drawn) => drawn > 0 && new[] { 0, 1, 2, -1, -2, 5, 6, 7, -6, -7 }.Contains(pick - drawn);

        /// <summary>Pays 100 magic stones per book of the entry that wins by the client's rule: the first against the first
        /// drawn, each other against any other drawn; Type 1 is the best.</summary>
        public UnaryResult<LotteryResponse> RunLottery(long id) => R((p, x) =>
        {
            var entry = x.Library.Find(h => h.Index == id && h.Status == 2);
            if (entry == null) return new LotteryResponse { Result = -1, MagicStone = p.PlayerData.Diamond };
            var hits = (Near(entry.Books[0], s.Draw[0]) ? 1 : 0) + entry.Books.Skip(1).Count(b => s.Draw.Skip(1).Any(d => Near(b, d)));
            entry.Status = 1;
            p.PlayerData.SetDiamond(hits * 100);
            return new LotteryResponse { Result = 1, Type = Math.Clamp(11 - hits, 1, 10), GetMagicStone = hits * 100, MagicStone = p.PlayerData.Diamond };
        });

        public UnaryResult<int[]> GetIntegralArray() => R((p, x) => new[] { p.PlayerData.Integral, p.PlayerData.TotalScore });

        public UnaryResult<long> ConvertDiamond(int score, int type) => R((p, x) =>
        {
            var n = Math.Clamp(score, 0, p.PlayerData.TotalScore);
            p.PlayerData.SetTotalScore(-n);
            p.PlayerData.SetDiamond(n);
            return p.PlayerData.Diamond;
        });

        public UnaryResult<int> TurntableInit() => R((p, x) => p.PlayerData.TotalScore);

        // 心魔之路: the bet comes off the score, the stop is drawn from all the tiles (index into betArray); the
        // reported win is added back once, at most the bet times the highest tile value (8, as host/ places them).
        public UnaryResult<BetResponse> TurntableBet(int[] betArray) => R((p, x) =>
        {
            var bet = betArray?.Sum() ?? 0;
            if (bet <= 0 || bet > p.PlayerData.TotalScore) return new BetResponse { Result = -1, TotalScore = p.PlayerData.TotalScore };
            p.PlayerData.SetTotalScore(-bet);
            x.Staked = bet;
            return new BetResponse { Result = 1, SelectIdList = new List<int> { s.Random.Next(betArray.Length) }, TotalScore = p.PlayerData.TotalScore };
        });

        public UnaryResult<bool> TurntableResult(int score) => R((p, x) =>
        {
            if (x.Staked == 0 || score < 0 || score > x.Staked * 8) return false;
            x.Staked = 0;
            p.PlayerData.SetTotalScore(score);
            return true;
        });

        /// <summary>Asked when the guide has played: marks it shown and answers that it is no longer needed.</summary>
        public UnaryResult<bool> GetGuide() => R((p, x) => p.PlayerData.IsNeedGuide = false);

        public UnaryResult<bool> ChangeNickname(string nickname) => R((p, x) =>
        {
            if (string.IsNullOrEmpty(nickname) || s.Players.Values.Any(o => o != p && o.Nickname == nickname)) return false;
            p.Nickname = nickname;
            return true;
        });

        /// <summary>The daily refresh: tries and claims back to their maximum.</summary>
        public UnaryResult<UpdateResponse> Update() => R((p, x) =>
        {
            var b = p.BattleData;
            b.GreenCircleTimes = b.MaxGreenCircleTimes; b.LuMasterTimes = b.MaxLuMasterTimes; b.ArenaTimes = b.MaxArenaTimes; b.TicketLimitTimes = 0;
            p.PlayerData.IsPullDownLayerDiamond = p.PlayerData.IsPullDownRankGold = false;
            x.LibraryTimes = 3; x.AdViews = new[] { 3, 3, 3 }; x.Views = Extra.AdsPerDay;
            return new UpdateResponse { GreenCircleTimes = b.GreenCircleTimes, LuMasterTimes = b.LuMasterTimes, ArenaTimes = b.ArenaTimes, IsPullDownLayerDiamond = false,
                IsPullDownRankGold = false, LibraryTimes = x.LibraryTimes, KaiFuHourValue = (int)(DateTime.Now - s.Opened).TotalHours };
        });

        /// <summary>The idle reward: the floor's worth of gold per minute since the last claim.</summary>
        public UnaryResult<RewardResponse> GetRewardAsync() => R((p, x) =>
        {
            var gold = (int)(DateTime.Now - p.PlayerData.LastRewardTime).TotalMinutes * p.Layer;
            p.PlayerData.SetGold(gold);
            p.PlayerData.LastRewardTime = DateTime.Now;
            return new RewardResponse { GetGold = gold, Gold = p.PlayerData.Gold };
        });

        /// <summary>Starts the floor's boss; type 1 revives with item 500031. Answers that item's count.</summary>
        public UnaryResult<int> BossStart(int resurrectionType) => R((p, x) =>
        {
            if (p.Layer >= 330) return -3;
            if (resurrectionType == 1 && p.PlayerData.ItemCount(Revive) == 0) return -2;
            p.BattleData.ResurrectionType = resurrectionType;
            p.IgnoreData.IsGoingBoss = true;
            return p.PlayerData.ItemCount(Revive);
        });

        /// <summary>Pays gold and diamonds and answers the player's state after it.</summary>
        BossEndResponse BossState(Player p, int result, int gold = 0, int diamond = 0)
        {
            p.PlayerData.SetGold(gold);
            p.PlayerData.SetDiamond(diamond);
            return new BossEndResponse { Result = result, Layer = p.Layer, CodeStr = string.Empty, Gold = p.PlayerData.Gold, Diamond = p.PlayerData.Diamond,
                FhbAmount = p.PlayerData.ItemCount(Revive), GetGold = gold, GetDiamond = diamond };
        }

        /// <summary>The boss is beaten: one floor up, paid in gold (and diamonds every fifth floor).</summary>
        public UnaryResult<BossEndResponse> BossEnd() => R((p, x) =>
        {
            if (!p.IgnoreData.IsGoingBoss) return BossState(p, -1);
            p.IgnoreData.IsGoingBoss = false;
            p.SetLayer(p);
            int gold = 50 * p.Layer, diamond = p.Layer % 5 == 0 ? 20 : 0;
            p.IgnoreData.BossEndReward = new BossEndResponse { GetGold = gold, GetDiamond = diamond };
            return BossState(p, 1, gold, diamond);
        });

        /// <summary>Pays the last boss reward once more (after the ad).</summary>
        public UnaryResult<BossEndResponse> BossEndAgain(bool isSkip) => R((p, x) =>
        {
            var reward = p.IgnoreData.BossEndReward;
            if (reward == null) return BossState(p, -1);
            p.IgnoreData.BossEndReward = null;
            return BossState(p, 1, reward.GetGold, reward.GetDiamond);
        });

        /// <summary>The run is over (all towers down, or rebirth): in a boss fight started with the revive item (BossStart(1 or 2))
        /// one 500031 held is used and the floor stays (2, with the count left); else above floor 20 the floor falls back.</summary>
        public UnaryResult<ClearResponse> Clear() => R((p, x) =>
        {
            var revived = p.IgnoreData.IsGoingBoss && p.BattleData.ResurrectionType > 0 && Take(p, Revive);
            if (!revived && p.Layer > 20) p.DeclineLayer();
            p.IgnoreData.IsGoingBoss = false;
            p.BattleData.IsDirectBoss = false;
            p.PlayerData.SetDeathNum(1);
            return new ClearResponse { Result = revived ? 2 : 0, ResurrectionCount = p.PlayerData.ItemCount(Revive), Player = p, Towers = s.TowersOf(p) };
        });

        /// <summary>A normal wave cleared: ten gold per floor, and every third wave a random skill book of the table.</summary>
        public UnaryResult<WaveResponse> WaveEnd() => R((p, x) =>
        {
            p.PlayerData.SetGold(10 * p.Layer);
            var item = ++x.Waves % 3 == 0 ? RandomItem(1, 1 + s.Random.Next(3)) : 0;
            if (item > 0) p.PlayerData.DicHandling(item, 1);
            return new WaveResponse { Result = 1, GetGold = 10 * p.Layer, Gold = p.PlayerData.Gold, ItemId = item };
        });

        public UnaryResult<LuMasterResponse> LuMaterEnd(int waveNum) => R((p, x) =>
        {
            if (p.BattleData.LuMasterTimes <= 0) return new LuMasterResponse { Result = -2 };
            p.BattleData.LuMasterTimes--;
            long gold = Math.Max(0, waveNum) * 10L * p.Layer;
            p.PlayerData.SetGold(gold);
            return new LuMasterResponse { Result = 1, GetGold = gold, Gold = p.PlayerData.Gold, Diamond = p.PlayerData.Diamond, LuMasterTimes = p.BattleData.LuMasterTimes };
        });

        /// <summary>The award grows with the waves: an item of the item table for every 5 waves (one at least), and from
        /// 10 waves on a new tower of a random type, not in play.</summary>
        public UnaryResult<GreenCircleResponse> GreenCircleEnd(int waveNum) => R((p, x) =>
        {
            if (waveNum < 0 || waveNum > 800) return new GreenCircleResponse { Result = -1 };
            if (p.BattleData.GreenCircleTimes <= 0) return new GreenCircleResponse { Result = -2 };
            p.BattleData.GreenCircleTimes--;
            var award = new GreenCircleResponse { Result = 1, GreenCircleTimes = p.BattleData.GreenCircleTimes };
            var ids = s.Items.Keys.ToList();
            for (int i = 0; i <= waveNum / 5; i++)
            {
                var id = ids[s.Random.Next(ids.Count)];
                p.PlayerData.DicHandling(id, 1);
                award.ItemDic[id] = award.ItemDic.GetValueOrDefault(id) + 1;
            }
            if (waveNum >= 10) award.TowerEntity = s.AddTower(p.Username, (TowerType)s.Random.Next(1, 5), false);
            return award;
        });

        #endregion
        #region Game

        /// <summary>Item 600101 + 10 * type opens one more tower slot of that type for (all types' slots - 3) items: one pool.</summary>
        public UnaryResult<int> TakeKuoRong(int id) => R((p, x) =>
        {
            int type = (id - 600101) / 10, slots = p.PlayerData.TrKuMaxNum.Count;
            if (id < 600101 || (id - 600101) % 10 != 0 || type >= slots) return -1;
            if (p.PlayerData.ItemCount(id) == 0) return -2;
            if (!Take(p, id, p.PlayerData.TrKuMaxNum.Sum() - 3)) return -3;
            p.PlayerData.TrKuMaxNum[type]++;
            return 1;
        });

        /// <summary>The potion teaches skill 11162 (1), or opens a skill slot when known (2).</summary>
        public UnaryResult<int> TakePowerGrid(long id, int itemId) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null) return -1;
            if (!Take(p, itemId)) return -2;
            if (t.SkillList.Contains(11162)) { t.SlotNum++; return 2; }
            t.SkillList.Add(11162);
            return 1;
        });

        /// <summary>Item 500041 mutates the tower (1), or opens a skill slot when it is mutated (2).</summary>
        public UnaryResult<int> Variation(long id) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null) return -1;
            if (!Take(p, Mutation)) return -2;
            if (t.Variation == 1) { t.SlotNum++; return 2; }
            t.Variation = 1;
            return 1;
        });

        /// <summary>A 66 item re-rolls the tower's talent ceilings (higher tiers roll higher) and counts the wash.</summary>
        public UnaryResult<Take66Response> Take66Async(int itemId, long id) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null) return new Take66Response { Result = -1 };
            if (!s.Items.TryGetValue(itemId, out var item) || !Take(p, itemId)) return new Take66Response { Result = -2 };
            double Roll() => Math.Round(1 + s.Random.NextDouble() * item.Rarity, 3);
            t.MaxHpTalent = Roll(); t.MaxAtkTalent = Roll(); t.MaxAtkSpTalent = Roll(); t.MaxAtkRgTalent = Roll();
            t.HpTalent = Math.Min(t.HpTalent, t.MaxHpTalent); t.AtkTalent = Math.Min(t.AtkTalent, t.MaxAtkTalent);
            t.AtkSpTalent = Math.Min(t.AtkSpTalent, t.MaxAtkSpTalent); t.AtkRgTalent = Math.Min(t.AtkRgTalent, t.MaxAtkRgTalent);
            t.SetWashTime(itemId, t.WashTime);
            return new Take66Response { Result = 1, TowerAttr = t };
        });

        /// <summary>An arena ticket adds one try, at most ten a day; answers the tries.</summary>
        public UnaryResult<int> TakeTicket(int itemId) => R((p, x) =>
        {
            if (p.BattleData.TicketLimitTimes >= 10) return -3;
            if (!Take(p, itemId)) return -2;
            p.BattleData.TicketLimitTimes++;
            return ++p.BattleData.ArenaTimes;
        });

        /// <summary>The book's skill fills a free slot, or replaces a random one when all are full.</summary>
        public UnaryResult<TakeSkillBookResponse> TakeSkillBook(int itemId, long id) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null || !s.Items.TryGetValue(itemId, out var item) || item.Skill <= 0) return new TakeSkillBookResponse { Result = -1 };
            if (!Take(p, itemId)) return new TakeSkillBookResponse { Result = -2 };
            if (t.SkillList.Count < t.SlotNum) t.SkillList.Add(item.Skill);
            else t.SkillList[s.Random.Next(t.SkillList.Count)] = item.Skill;
            return new TakeSkillBookResponse { Result = 1, SkillIds = t.SkillList.ToArray() };
        });

        /// <summary>A medicine raises one talent (1 hp, 2 attack, 3 speed, 4 range) a tenth of the way to its ceiling.</summary>
        public UnaryResult<TakeMedicineResponse> TakeMedicine(int itemId, long id, int attrType) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null || attrType < 1 || attrType > 4) return new TakeMedicineResponse { Result = -1 };
            if (!Take(p, itemId)) return new TakeMedicineResponse { Result = -2 };
            var value = attrType switch { 1 => t.AddHpTalent(0.1f), 2 => t.AddAtkTalent(0.1f), 3 => t.AddSpeedTalent(0.1f), _ => t.AddRoundTalent(0.1f) };
            return new TakeMedicineResponse { Result = 1, Double = value };
        });

        /// <summary>A wash pill moves points of one attribute back to the free points.</summary>
        public UnaryResult<WashDanResponse> TaskWashDan(int itemId, long id, int attrType) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null || attrType < 1 || attrType > 4) return new WashDanResponse { Result = -1 };
            if (!Take(p, itemId)) return new WashDanResponse { Result = -2 };
            var a = attrType switch { 1 => t.WashHpPoints(itemId), 2 => t.WashAtkPoints(itemId), 3 => t.WashSpeedPoints(itemId), _ => t.WashRoundPoints(itemId) };
            return new WashDanResponse { Result = 1, AttrType = attrType, Points = a[0], AttrPoints = a[1] };
        });

        public UnaryResult<List<TowerEntity>> GetTypeTrList(int type) => throw new RpcException(new Status(StatusCode.Unimplemented, "no client calls GetTypeTrList"));

        public UnaryResult<int> Rename(long id, string newName) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null || string.IsNullOrEmpty(newName)) return -1;
            if (t.Name == newName) return -2;
            t.Name = newName;
            return 1;
        });

        /// <summary>Puts reId into play in place of the equipped tower of its type.</summary>
        public UnaryResult<int> ReTr(long id, long reId) => R((p, x) =>
        {
            TowerEntity a = Tower(p, id), b = Tower(p, reId);
            if (a == null || b == null || a.TowerType != b.TowerType) return -1;
            foreach (var t in s.TowersOf(p).Where(t => t.TowerType == b.TowerType)) t.IsEquip = false;
            b.IsEquip = true;
            return 1;
        });

        /// <summary>Spends the tower's level-up cost in gold and raises its level.</summary>
        public UnaryResult<LevelUpResponse> LevelUp(long id) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null) return new LevelUpResponse { Result = -1, Gold = p.PlayerData.Gold };
            var spend = t.LevelUpSpend();
            if (p.PlayerData.Gold < spend) return new LevelUpResponse { Result = -2, Gold = p.PlayerData.Gold };
            p.PlayerData.SetGold(-spend);
            t.LevelUp(1);
            return new LevelUpResponse { Result = 1, Gold = p.PlayerData.Gold, LevelUpArray = t.ToLevelUpArray() };
        });

        /// <summary>Moves free points to an attribute (1..4); -2 when there are not so many.</summary>
        public UnaryResult<AddPointResponse> AddPoints(long id, int opCode, int opPoints) => R((p, x) =>
        {
            var t = Tower(p, id);
            if (t == null) return new AddPointResponse { Result = -1 };
            if (opCode < 1 || opCode > 4 || opPoints <= 0 || opPoints > t.Points) return new AddPointResponse { Result = -2, Points = t.PointsArray(), GameobjectId = id };
            return new AddPointResponse { Result = 1, Points = t.AddPoints(opCode, opPoints), GameobjectId = id };
        });

        /// <summary>A gift code of the catalogue pays once: 1 paid, -1 no such code, -2 used already.</summary>
        public UnaryResult<CodeResponse> CdKey(string codeStr) => R((p, x) =>
        {
            if (!s.CdKeys.TryGetValue(codeStr ?? "", out var pay)) return new CodeResponse { Result = -1 };
            if (x.CdKeys.Contains(codeStr)) return new CodeResponse { Result = -2 };
            x.CdKeys.Add(codeStr);
            p.PlayerData.SetGold(pay.Gold);
            p.PlayerData.SetDiamond(pay.Diamond);
            return new CodeResponse { Result = 1, Gold = pay.Gold, Diamond = pay.Diamond };
        });

        /// <summary>The sign-in stage reward, once per stage reached by days of watching.</summary>
        public UnaryResult<PangolinResponse> PangolinReward(int stage) => R((p, x) =>
        {
            if (x.SignRewarded.Contains(stage) || x.ViewDays < stage) return null;
            x.SignRewarded.Add(stage);
            return new PangolinResponse { Result = 1, Rewarded = x.SignRewarded };
        });

        public UnaryResult<InitPangolinResponse> InitPangolin() => R((p, x) => new InitPangolinResponse { Views = x.Views, ViewDays = x.ViewDays, Rewarded = x.SignRewarded, UpdateTime = x.LastView, MovieTicket = x.MovieTicket });
        public UnaryResult<int> CheckMovieTicket() => R((p, x) => x.MovieTicket > 0 ? --x.MovieTicket : -1);

        /// <summary>An ad was watched: ten magic stones, one of the day's ads used, and a day of watching counted once a day.</summary>
        public UnaryResult<PangolinEndResponse> PangolinEnd(int type, bool isSkip) => R((p, x) =>
        {
            if (x.Views <= 0) return new PangolinEndResponse { Result = -1, MagicStone = p.PlayerData.Diamond };
            if (x.LastView.Date != DateTime.Today) x.ViewDays++;
            x.LastView = DateTime.Now;
            x.Views--;
            p.PlayerData.SetDiamond(10);
            return new PangolinEndResponse { Result = 1, Views = x.Views, ViewDays = x.ViewDays, GetMagicStone = 10, MagicStone = p.PlayerData.Diamond, MovieTicket = x.MovieTicket };
        });

        public UnaryResult<int[]> PangolinTime() => R((p, x) => x.AdViews);

        /// <summary>An ad for one more try: answers {ad views left before this one, tries}.</summary>
        int[] AdTry(Extra x, int i, Func<int> tries, Func<int> add) => x.AdViews[i] <= 0 ? new[] { 0, tries() } : new[] { x.AdViews[i]--, add() };
        public UnaryResult<int[]> PangolinGreenCircle(bool isSkip) => R((p, x) => AdTry(x, 0, () => p.BattleData.GreenCircleTimes, () => ++p.BattleData.GreenCircleTimes));
        public UnaryResult<int[]> PangolinLuMaster(bool isSkip) => R((p, x) => AdTry(x, 1, () => p.BattleData.LuMasterTimes, () => ++p.BattleData.LuMasterTimes));
        public UnaryResult<int[]> PangolinLibrary(bool isSkip) => R((p, x) => AdTry(x, 2, () => x.LibraryTimes, () => ++x.LibraryTimes));

        /// <summary>The arena rank's daily gold: {rank, gold}; null once claimed (IsPullDown* is "claimed", as the client reads it).</summary>
        public UnaryResult<long[]> RankGold() => R((p, x) =>
        {
            if (p.PlayerData.IsPullDownRankGold) return null;
            p.PlayerData.IsPullDownRankGold = true;
            var rank = 1 + s.Players.Values.Count(o => o.RankPoint > p.RankPoint);
            p.PlayerData.SetGold(10000 / rank);
            return new long[] { rank, p.PlayerData.Gold };
        });

        /// <summary>The floor's daily diamonds: {floor rank, diamonds}; null once claimed.</summary>
        public UnaryResult<long[]> LayerDiamond() => R((p, x) =>
        {
            if (p.PlayerData.IsPullDownLayerDiamond) return null;
            p.PlayerData.IsPullDownLayerDiamond = true;
            p.PlayerData.SetDiamond(10 * p.Layer);
            return new long[] { 1 + s.Players.Values.Count(o => o.Layer > p.Layer), p.PlayerData.Diamond };
        });

        public UnaryResult<PageModel> ArenaLeaderBoards(int page) => R((p, x) => s.Page(s.Players.Values.OrderByDescending(o => o.RankPoint), page));
        public UnaryResult<PageModel> LayerLeaderBoards(int page) => R((p, x) => s.Page(s.Players.Values.OrderByDescending(o => o.Layer), page));
        public UnaryResult<List<OpponentsResponse>> ArenaOpponents() => R((p, x) =>
            s.Players.Values.Where(o => o != p).OrderBy(o => Math.Abs(o.RankPoint - p.RankPoint)).Take(4).Select(s.Opponent).ToList());

        public UnaryResult<BattleResponse> Battle(string evilAccount, bool isWin) => R((p, x) =>
        {
            if (p.BattleData.ArenaTimes <= 0 || !s.Players.ContainsKey(evilAccount ?? "")) return new BattleResponse { Result = -1 };
            p.BattleData.ArenaTimes--;
            p.SetRankPoint(isWin ? 10 : -10);
            var gold = isWin ? 100 * p.Layer : 0;
            p.PlayerData.SetGold(gold);
            return new BattleResponse { Result = 1, RankPoints = p.RankPoint, ArenaTimes = p.BattleData.ArenaTimes, GetGold = gold, Gold = p.PlayerData.Gold };
        });

        public UnaryResult<TradeData> SinglePrice(int itemId) => R((p, x) => s.Trades.GetValueOrDefault(itemId));
        public UnaryResult<PriceModel> TradingBankBuy(int itemId, int itemNum) => R((p, x) => s.Trade(p, itemId, itemNum, true));
        public UnaryResult<PriceModel> TradingBankSell(int itemId, int itemNum) => R((p, x) => s.Trade(p, itemId, itemNum, false));

        #endregion

        /// <summary>The seven-day sign-in: day n is open n - 1 days after registering.</summary>
        public UnaryResult<InitCuteNewResponse> InitCuteNew() => R((p, x) => new InitCuteNewResponse { Days = CuteDays(p), RewardList = x.CuteRewarded });
        static int CuteDays(Player p) => Math.Min(7, (DateTime.Now - p.AccountData.RegisterTime).Days + 1);

        public UnaryResult<CuteNewResponse> CuteNewRewards(int index) => R((p, x) =>
        {
            if (index < 1 || index > CuteDays(p)) return new CuteNewResponse { Result = -1 };
            if (x.CuteRewarded.Contains(index)) return new CuteNewResponse { Result = -2 };
            x.CuteRewarded.Add(index);
            return new CuteNewResponse { Result = 1, ItemDic = Pay(p, CuteRewards[index - 1]) };
        });

        /// <summary>Buys from the GM tool's products for diamonds.</summary>
        public UnaryResult<ProductResponse> Product(int id, int count) => R((p, x) =>
        {
            var product = s.Products.Find(o => o.Amount == id);
            if (product == null || product.ExpireDate < DateTime.Now || count <= 0) return new ProductResponse { Result = -1, Diamond = p.PlayerData.Diamond };
            if (product.LeftNum < count) return new ProductResponse { Result = -3, Diamond = p.PlayerData.Diamond };
            if (product.LimitTimes > 0 && x.ProductLimit.GetValueOrDefault(id) + count > product.LimitTimes) return new ProductResponse { Result = -4, Diamond = p.PlayerData.Diamond };
            if (p.PlayerData.Diamond < (long)product.CurrentPrice * count) return new ProductResponse { Result = -2, Diamond = p.PlayerData.Diamond };
            p.PlayerData.SetDiamond(-(long)product.CurrentPrice * count);
            p.PlayerData.DicHandling(product.ItemId, count);
            product.LeftNum -= count; product.SaleNum += count;
            x.ProductLimit[id] = x.ProductLimit.GetValueOrDefault(id) + count;
            return new ProductResponse { Result = 1, Diamond = p.PlayerData.Diamond };
        });

        public UnaryResult<Product[]> ProductList() => R((p, x) => s.Products.Where(o => o.IsShow).ToArray());
        public UnaryResult<Dictionary<int, int>> LoadProductLimit() => R((p, x) => x.ProductLimit);
        public UnaryResult<GameConfig> DefaultConfig() => R((p, x) => new GameConfig()); // every feature open from floor 0
        public UnaryResult<bool> GetRedemptionCode(string platform) => R((p, x) => s.RedemptionCodes.GetValueOrDefault(platform));

        /// <summary>The client's anti-cheat freezes its own account; 2 sends it back to the start.</summary>
        public UnaryResult<int> Freeze() => R((p, x) => { p.AccountData.PlayerStatus = PlayerStatus.Freeze; return 2; });

        /// <summary>An admin mutes (type 1) or unmutes a player by the user ID a chat cell holds (MessageResponse.Username).</summary>
        public UnaryResult<int> ChatForbidden(string evilName, int type) => R((p, x) =>
        {
            if (!p.IsAdmin) return -1;
            var evil = s.Players.GetValueOrDefault(evilName ?? "");
            if (evil == null) return -2;
            evil.IsForbiddenChat = type == 1;
            return 1;
        });

        /// <summary>Magic stones to gold: 10 * type stones for 1000 * type gold.</summary>
        public UnaryResult<M2CResponse> M2CAsync(int type) => R((p, x) =>
        {
            if (type <= 0) return new M2CResponse { Result = -1 };
            if (p.PlayerData.Diamond < 10L * type) return new M2CResponse { Result = -2 };
            p.PlayerData.SetDiamond(-10L * type);
            p.PlayerData.SetGold(1000L * type);
            return new M2CResponse { Result = 1, MagicStone = p.PlayerData.Diamond, Coin = p.PlayerData.Gold };
        });

        /// <summary>The shop's exchange tiers 1..6 (DHSample.code): 1000 magic stones a voucher, as the client shows; spent vouchers count toward VIP.</summary>
        static readonly int[] Tiers = { 1000, 6000, 30000, 98000, 320000, 648000 };
        public UnaryResult<ConvertResponse> VoucherConvert(int stage) => R((p, x) =>
        {
            if (stage <= 0 || stage > Tiers.Length) return new ConvertResponse { Result = -1 };
            var cost = Tiers[stage - 1] / 1000;
            if (p.PlayerData.Voucher < cost) return new ConvertResponse { Result = -2 };
            p.PlayerData.SetVoucher(-cost);
            p.PlayerData.AllCostVoucher += cost;
            p.PlayerData.SetDiamond(Tiers[stage - 1]);
            return new ConvertResponse { Result = 1, Voucher = p.PlayerData.Voucher, Diamond = p.PlayerData.Diamond, AllCostVoucher = p.PlayerData.AllCostVoucher };
        });

        public UnaryResult<BundleResponse[]> InitBundles() => R((p, x) => s.Bundles.Where(b => !x.Bundles.Contains(b.Id)).ToArray());

        /// <summary>Buys a bundle of the catalogue once: -1 no such bundle (or bought), -2 too few vouchers or diamonds.</summary>
        public UnaryResult<ExchangeResponse> ExchangeBundles(int bundleId) => R((p, x) =>
        {
            var b = s.Bundles.Find(o => o.Id == bundleId);
            if (b == null || x.Bundles.Contains(bundleId)) return new ExchangeResponse { Result = -1 };
            if (p.PlayerData.Voucher < b.VoucherCost || p.PlayerData.Diamond < b.DiamondCost) return new ExchangeResponse { Result = -2 };
            x.Bundles.Add(bundleId);
            p.PlayerData.SetVoucher(-b.VoucherCost);
            p.PlayerData.SetDiamond(-b.DiamondCost);
            var gold = b.RewardTypes.Select((t, i) => t == 4 ? b.RewardNums[i] : 0).Sum();
            p.PlayerData.SetGold(gold);
            return new ExchangeResponse { Result = 1, Gold = gold, Voucher = p.PlayerData.Voucher, Diamond = p.PlayerData.Diamond, AllCostVoucher = p.PlayerData.AllCostVoucher };
        });
    }
}
