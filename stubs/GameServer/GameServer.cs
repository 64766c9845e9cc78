// Stands in for the game's server, which is not to be had here: a plain program with in-memory state
// that serves IGatewayService, IGameService, IGmService and IGameHub over gRPC on 127.0.0.1 only.
//   dotnet run --project stubs/GameServer -- PORT [VERSION]
// PORT: the gRPC port (default 12345). VERSION: what GetVersion answers (else env GAMESERVER_VERSION,
// else 1); the client compares it with its server entry's version. The operator's setting, in environment
// variables: GAMESERVER_ADMINS, the admin accounts' user IDs ("id1,id2"); GAMESERVER_CDKEYS, the gift
// codes and what each pays ("CODE:GOLD:DIAMOND,..."). Notice.txt, which the client
// downloads at start, is served over plain HTTP at http://127.0.0.1:PORT+1/Notice.txt with every
// feature unlocked from floor 0. Tests host it in-process: new GameServer().Start(port) ... Stop().
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Grpc.Core;
using MagicOnion;
using MagicOnion.Server;

namespace DefendStar.Server
{
    using DefendStar.Shared; // inside, so that the shared types win over any global type of the same name

    public sealed class GameServer
    {
        public readonly Store Store;
        Grpc.Core.Server grpc;
        HttpListener http;
        public int Port { get; private set; }

        public GameServer(int version = 1) { Store = new Store { Version = version }; }

        public void Start(int port)
        {
            MessagePack.Resolvers.GeneratedResolver.Register();   // the same wire format as the client's
            grpc = new Grpc.Core.Server
            {
                Services =
                {
                    MagicOnionServer.BindService<IGatewayService>(new Gateway(Store)),
                    MagicOnionServer.BindService<IGameService>(new GameService(Store)),
                    MagicOnionServer.BindService<IGmService>(new GmService(Store)),
                    MagicOnionServer.BindHub<IGameHub, IGameHubReceiver>(() => new GameHub(Store)),
                },
                Ports = { new ServerPort("127.0.0.1", port, ServerCredentials.Insecure) },
            };
            grpc.Start();
            Port = grpc.Ports.Single().BoundPort;
            http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{Port + 1}/");
            http.Start();
            _ = ServeNotice();
        }

        async Task ServeNotice()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = await http.GetContextAsync(); } catch (Exception) { return; }
                var found = c.Request.Url.AbsolutePath == "/Notice.txt";
                var body = Encoding.UTF8.GetBytes(found ? Store.NoticeFile() : "");
                c.Response.StatusCode = found ? 200 : 404;
                c.Response.ContentType = "text/plain; charset=utf-8";
                await c.Response.OutputStream.WriteAsync(body);
                c.Response.Close();
            }
        }

        public void Stop()
        {
            http?.Close();
            grpc?.KillAsync().Wait();
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 12345;
            var version = int.Parse(args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("GAMESERVER_VERSION") ?? "1");
            var server = new GameServer(version);
            foreach (var id in (Environment.GetEnvironmentVariable("GAMESERVER_ADMINS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)) server.Store.Admins.Add(id.Trim());
            foreach (var code in (Environment.GetEnvironmentVariable("GAMESERVER_CDKEYS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim().Split(':')))
                server.Store.CdKeys[code[0]] = (long.Parse(code[1]), long.Parse(code[2]));
            server.Start(port);
            Console.WriteLine($"Game server stand-in: gRPC 127.0.0.1:{server.Port}, http://127.0.0.1:{server.Port + 1}/Notice.txt, version {version}. Ctrl+C stops.");
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
            done.Wait();
            server.Stop();
        }
    }

    /// <summary>What one account has beyond the Player record.</summary>
    public sealed class Extra
    {
        public const int AdsPerDay = 10;
        public int LibraryTimes = 3, Views = AdsPerDay, ViewDays, MovieTicket; // Views: ads left today, as the client reads it
        public DateTime LastView;
        public int[] AdViews = { 3, 3, 3 }; // green circle, LuMaster, library
        public readonly List<PurchaseHistory> Library = new List<PurchaseHistory>();
        public readonly List<int> CuteRewarded = new List<int>(), SignRewarded = new List<int>(), RechargeSteps = new List<int>();
        public readonly List<OrderResponse> Orders = new List<OrderResponse>(); // created, never paid here
        public readonly Dictionary<int, int> ProductLimit = new Dictionary<int, int>();
        public readonly List<int> TokenFree = new List<int>(), Bundles = new List<int>(), StarBought = new List<int>(); // free season-pass layers claimed; bundles and star bundles bought
        public readonly List<string> CdKeys = new List<string>(); // gift codes used
        public int Waves, Staked; // normal waves cleared; the 心魔之路 bet not yet reported
    }

    /// <summary>The server's whole state; every call locks it.</summary>
    public sealed class Store
    {
        public int Version = 1;
        public string Notice = "Local server";
        public readonly DateTime Opened = DateTime.Now;
        public readonly Dictionary<string, Player> Players = new Dictionary<string, Player>();
        public readonly Dictionary<string, Extra> Extras = new Dictionary<string, Extra>();
        public readonly Dictionary<long, TowerEntity> Towers = new Dictionary<long, TowerEntity>();
        public readonly Dictionary<string, bool> RedemptionCodes = new Dictionary<string, bool>();
        public readonly HashSet<string> Admins = new HashSet<string>(); // the operator's admin accounts, by user ID
        public readonly Dictionary<string, GameHub> Sessions = new Dictionary<string, GameHub>();
        public readonly Dictionary<int, TradeData> Trades = new Dictionary<int, TradeData>();
        public readonly Dictionary<int, int> Stock = new Dictionary<int, int>();
        public readonly List<Product> Products = new List<Product> // a plain catalogue; Amount is the id
        {
            new Product { Amount = 1, ItemId = 500031, LeftNum = 50, OriginalPrice = 100, CurrentPrice = 50, LimitTimes = 2, ExpireDate = DateTime.Today.AddYears(1), IsShow = true },
        };
        /// <summary>The shop's bundles (reward type 4 = gold); a player buys each once.</summary>
        public readonly List<BundleResponse> Bundles = new List<BundleResponse>
        {
            new BundleResponse { Id = 1, BundleType = 1, RewardTypes = new[] { 4 }, RewardNums = new[] { 5000 }, DiamondCost = 100, Desc = "gold" },
        };
        /// <summary>The star bundles (星辰礼包): a free one and one for diamonds, each bought once until a refresh, and one for money (¥6, bought through an order).</summary>
        public readonly List<NewBundleData> StarBundles = new List<NewBundleData>
        {
            new NewBundleData { Id = 1, Name = "free", CurrencyType = BundleCurrencyType.Coin, Amount = 0, ItemDic = new Dictionary<int, int> { [500031] = 1 } },
            new NewBundleData { Id = 2, Name = "diamond", CurrencyType = BundleCurrencyType.Diamond, Amount = 100, ItemDic = new Dictionary<int, int> { [500003] = 1 } },
            new NewBundleData { Id = 3, Name = "money", CurrencyType = BundleCurrencyType.Charge, Amount = 6, Multiple = 3, ItemDic = new Dictionary<int, int> { [500031] = 2, [500003] = 1, [500002] = 3 } },
        };
        /// <summary>Gift codes: each pays its gold and diamonds once to a player.</summary>
        public readonly Dictionary<string, (long Gold, long Diamond)> CdKeys = new Dictionary<string, (long, long)>(); // gift codes the operator issues (none built in)
        /// <summary>PropID -> (SkillID, Type, Rarity, BangD) from the client's own item table.</summary>
        public readonly Dictionary<int, (int Skill, int Type, int Rarity, int Bound)> Items = new Dictionary<int, (int, int, int, int)>();
        /// <summary>The library (藏经阁) draw that InitRecords shows and RunLottery pays against.</summary>
        public readonly int[] Draw;
        public IGameHubReceiver World; // every joined hub receiver
        public readonly Random Random = new Random();
        long nextId = 1000;

        public Store()
        {
            using var xml = Assembly.GetExecutingAssembly().GetManifestResourceStream("IteamData.xml");
            foreach (var e in XDocument.Load(xml).Root.Elements())
                Items.TryAdd((int)e.Attribute("PropID"), ((int)e.Attribute("SkillID"), (int)e.Attribute("Type"), (int)e.Attribute("Rarity"), (int)e.Attribute("BangD")));
            foreach (var (id, item) in Items.Where(i => i.Value.Bound == 0))
            {
                Trades[id] = new TradeData { ItemId = id, OriPrice = 10 * item.Rarity, TodayPrice = 10 * item.Rarity, CurPrice = 10 * item.Rarity };
                Stock[id] = 100;
            }
            Draw = Items.Where(i => i.Value.Type == 1).Select(i => i.Key).OrderBy(_ => Random.Next()).Take(7).ToArray();
        }

        /// <summary>Notice, then the unlock floors of both channels (indexes 1..23; 0 = open).</summary>
        public string NoticeFile()
        {
            var floors = string.Join(",", new int[24]);
            return $"{Notice}!!#{floors}#{floors}";
        }

        /// <summary>1 stored; -1 the ID exists; -2 the nickname is taken.</summary>
        public int Register(string username, string password, string nickname, string platform)
        {
            if (Players.ContainsKey(username)) return -1;
            if (Players.Values.Any(p => p.Nickname == nickname)) return -2;
            Players[username] = new Player(username, password, nickname, platform);
            Extras[username] = new Extra();
            for (var type = TowerType.Sun; type <= TowerType.Cannon; type++) AddTower(username, type, true);
            return 1;
        }

        public TowerEntity AddTower(string username, TowerType type, bool equip)
        {
            var t = new TowerEntity(++nextId, username, type, equip);
            Towers[t.Id] = t;
            return t;
        }

        public List<TowerEntity> TowersOf(Player p) => Towers.Values.Where(t => t.Username == p.Username).ToList();

        public LoginResponse Login(Player p)
        {
            p.IsAdmin = Admins.Contains(p.Username);
            return p.AccountData.PlayerStatus == PlayerStatus.Freeze
                ? new LoginResponse { Result = (int)LoginResult.Freeze }
                : new LoginResponse { Result = (int)LoginResult.Succeed, Player = p, Towers = TowersOf(p) };
        }

        /// <summary>A buy or sell of the trade list at its current price; stock and price move with it.</summary>
        public PriceModel Trade(Player p, int itemId, int count, bool buy)
        {
            if (count <= 0 || !Trades.TryGetValue(itemId, out var t)) return null;
            var price = buy ? t.CurPrice * count : (int)(t.CurPrice * count * 0.85f); // a sale pays the seller 85%, as the client shows it (a 15% fee)
            if (buy ? Stock[itemId] < count || p.PlayerData.Diamond < price : p.PlayerData.ItemCount(itemId) < count) return null;
            p.PlayerData.SetDiamond(buy ? -(long)price : (long)price);
            p.PlayerData.DicHandling(itemId, buy ? count : -count);
            Stock[itemId] += buy ? -count : count;
            var reset = t.SetCurPriceCC(MathF.Max(1, MathF.Round(t.CurPrice * (buy ? 1 + 0.05f * count : 1 - 0.05f * count))));
            if (reset != 0) World?.OnBroadcastPrice(reset, itemId, p.Nickname);
            return new PriceModel { Price = price, CurPrice = t.CurPrice, TodayPrice = t.TodayPrice };
        }

        public PageModel Page(IEnumerable<Player> ordered, int page)
        {
            var all = ordered.ToList();
            var pages = Math.Max(1, (all.Count + 4) / 5);
            page = Math.Clamp(page, 1, pages);
            return new PageModel
            {
                Total = all.Count, PageIndex = page, PageSize = 5, TotalPage = pages, HasPrev = page > 1, HasNext = page < pages,
                Opponents = all.Skip((page - 1) * 5).Take(5).Select(Opponent).ToList(),
            };
        }

        public OpponentsResponse Opponent(Player p) => new OpponentsResponse { Player = p, Towers = TowersOf(p).Where(t => t.IsEquip).ToList() };
    }

    public sealed class Gateway : ServiceBase<IGatewayService>, IGatewayService
    {
        readonly Store s;
        public Gateway(Store s) { this.s = s; }
        public UnaryResult<bool> HeartBeat() => new UnaryResult<bool>(true);
        public UnaryResult<int> GetVersion() => new UnaryResult<int>(s.Version);
        public UnaryResult<string> GetNotice() => throw new RpcException(new Status(StatusCode.Unimplemented, "no client calls GetNotice"));
        public UnaryResult<bool> TalleTiaVerify(string userId, string timestamp, string sign) => throw new RpcException(new Status(StatusCode.Unimplemented, "no client calls TalleTiaVerify"));
        // Nothing here can check the sign-in SDK's signature.
        public UnaryResult<bool> LeChenVerify(string userId, string timestamp, string sign) => new UnaryResult<bool>(false);

        public UnaryResult<int> RegisterAsync(string username, string password, string nickname, string platform)
        {
            lock (s) return new UnaryResult<int>(s.Register(username, password, nickname, platform));
        }

        public UnaryResult<LoginResponse> LoginAsync_OLD(string username, string password, string contextId) => throw new RpcException(new Status(StatusCode.Unimplemented, "no client calls LoginAsync_OLD"));
    }

    public sealed class GmService : ServiceBase<IGmService>, IGmService
    {
        readonly Store s;
        public GmService(Store s) { this.s = s; }
        int Locked(Func<int> f) { lock (s) return f(); }
        // Nothing is written anywhere: the save calls count what is held in memory.
        public UnaryResult<int> SaveAllPlayers() => new UnaryResult<int>(Locked(() => s.Players.Count));
        public UnaryResult<int> SaveAllTrades() => new UnaryResult<int>(Locked(() => s.Trades.Count));
        public UnaryResult<int> SaveServerData() => new UnaryResult<int>(Locked(() => s.RedemptionCodes.Count));
        public UnaryResult<int> AddProductAsync(int itemId, int saleNum, int oriPrice, int curPrice, int limitTimes, DateTime dateTime) => throw new RpcException(new Status(StatusCode.Unimplemented, "no client calls AddProductAsync"));
        public UnaryResult<int> GetNationalConsumptionValue() => new UnaryResult<int>(Locked(() => s.Players.Values.Sum(p => p.PlayerData.AllCostVoucher)));

        public UnaryResult<bool> SetRedemptionCode(string platform, bool isActive)
        {
            lock (s) s.RedemptionCodes[platform] = isActive;
            return new UnaryResult<bool>(true);
        }
    }
}
