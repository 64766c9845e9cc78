// Stands in for the game's server, which is not to be had here: the IGameHub streaming hub over the
// in-memory Store. One instance per connection; a login joins the "world" group that chat and
// broadcasts go to, and tells an earlier session of the same ID that it was logged in elsewhere.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using MagicOnion.Server;

namespace DefendStar.Server
{
    using DefendStar.Shared; // inside, so that the shared types win over any global type of the same name

    public sealed class GameHub : StreamingHubBase<IGameHub, IGameHubReceiver>, IGameHub
    {
        readonly Store s;
        Group<IGameHubReceiver> world;
        Player me;
        public GameHub(Store s) { this.s = s; }

        public Task<LoginResponse> LoginAsync(string username, string sdkFlag)
        {
            lock (s)
            {
                if (username == null || !s.Players.TryGetValue(username, out var p)) return Task.FromResult(new LoginResponse { Result = (int)LoginResult.PlayerNotExist });
                var response = s.Login(p);
                if (response.Result != (int)LoginResult.Succeed) return Task.FromResult(response);
                if (s.Sessions.TryGetValue(username, out var earlier) && earlier != this) earlier.Client.OnLogin("当前账号已在别处登陆");
                s.Sessions[username] = this;
                me = p;
                world = Join("world");
                s.World = world.All;
                return Task.FromResult(response);
            }
        }

        public Task LeaveAsync()
        {
            Leave();
            return Task.CompletedTask;
        }

        protected override Task OnDisconnected()
        {
            Leave();
            return Task.CompletedTask;
        }

        void Leave()
        {
            lock (s)
            {
                world?.Remove(ConnectionId);
                if (me != null && s.Sessions.GetValueOrDefault(me.Username) == this) s.Sessions.Remove(me.Username);
                world = null;
                me = null;
            }
        }

        /// <summary>Takes the horn the client spends for the type (1 and 4: 500076, else 500071; 2: 500077/500072;
        /// 3: 500078/500073; other types none); without one, the type's limit code (-2, -3, -4).</summary>
        int Horn(int type)
        {
            if (type < 1 || type > 4) return 1;
            int n = type == 4 ? 1 : type;
            foreach (var id in new[] { 500075 + n, 500070 + n })
                if (me.PlayerData.ItemCount(id) > 0) { me.PlayerData.DicHandling(id, -1); return 1; }
            return -1 - n;
        }

        /// <summary>The tower types' names as the chat cell matches them; the client reads a type as TowerType - 1.</summary>
        static readonly string[] TowerNames = { "爆射塔", "魔法塔", "半藏塔", "排炮塔" };

        /// <summary>To every joined receiver, for a horn of hornType; a muted player gets ChatSystemCD (-1), one not logged in -6.
        /// With trId, shows that tower of the sender's (-1 when it is not one).</summary>
        Task<int> Say(int hornType, int type, string text, long? trId = null)
        {
            lock (s)
            {
                if (me == null) return Task.FromResult(-6);
                if (me.IsForbiddenChat) return Task.FromResult(ErrorCode.ChatSystemCD);
                TowerEntity t = null;
                if (trId != null && (!s.Towers.TryGetValue(trId.Value, out t) || t.Username != me.Username)) return Task.FromResult(-1);
                var horn = Horn(hornType);
                if (horn > 0) world.All.OnSendMessage(new MessageResponse { Username = me.Username, Nickname = me.Nickname, VipLevel = me.VipLevel, Message = t == null ? text : TowerNames[(int)t.TowerType - 1], Type = type,
                    TowerCase = t == null ? null : new TowerCase(t, (int)t.TowerType - 1) });
                return Task.FromResult(horn);
            }
        }

        public Task<int> SendMessageAsync(string message, int type) => Say(type, type, message);
        public Task<int> SendMessageShowTr(int type, long TrId) => Say(4, type, null, TrId);

        public Task SendBroadcast(int type, int sub)
        {
            lock (s) world?.All.OnBroadcast(new BroadcastResponse { Nickname = me.Nickname, Type = type, Sub = sub });
            return Task.CompletedTask;
        }

        /// <summary>The global notice to everyone else: a world message (type 3, the world banner and the lists) from the sender.</summary>
        public Task SendMessageExceptSelfAsync(string message)
        {
            lock (s) world?.Except(ConnectionId).OnSendMessage(new MessageResponse { Username = me.Username, Nickname = me.Nickname, VipLevel = me.VipLevel, Message = message, Type = 3 });
            return Task.CompletedTask;
        }

        /// <summary>The trade list, seven items a page (page 1 first).</summary>
        public Task<TradeData[]> TradingBank(int page)
        {
            lock (s) return Task.FromResult(s.Trades.Values.Skip((page - 1) * 7).Take(7).ToArray());
        }

        public Task<PriceModel> TradingBankBuy(int itemId, int itemNum) => throw new RpcException(new Status(StatusCode.Unimplemented, "no client calls the hub's TradingBankBuy"));
        public Task<PriceModel> TradingBankSell(int itemId, int itemNum) => throw new RpcException(new Status(StatusCode.Unimplemented, "no client calls the hub's TradingBankSell"));

        public Task<TradeData> SinglePrice(int itemId)
        {
            lock (s) return Task.FromResult(s.Trades.GetValueOrDefault(itemId));
        }
    }
}
