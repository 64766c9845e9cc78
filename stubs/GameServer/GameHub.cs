// Stands in for the game's server, which is not to be had here: the IGameHub streaming hub over the
// in-memory Store. One instance per connection; a login joins the "world" group that chat and
// broadcasts go to, and tells an earlier session of the same ID that it was logged in elsewhere.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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

        MessageResponse Message(string text, int type) => new MessageResponse { Username = me.Username, Nickname = me.Nickname, VipLevel = me.VipLevel, Message = text, Type = type };

        /// <summary>To every joined receiver; a muted player gets ChatSystemCD (-1), one not logged in -6.</summary>
        public Task<int> SendMessageAsync(string message, int type)
        {
            lock (s)
            {
                if (me == null) return Task.FromResult(-6);
                if (me.IsForbiddenChat) return Task.FromResult(ErrorCode.ChatSystemCD);
                world.All.OnSendMessage(Message(message, type));
                return Task.FromResult(1);
            }
        }

        /// <summary>Shows one of the sender's towers to every joined receiver.</summary>
        public Task<int> SendMessageShowTr(int type, long TrId)
        {
            lock (s)
            {
                if (me == null) return Task.FromResult(-6);
                if (me.IsForbiddenChat) return Task.FromResult(ErrorCode.ChatSystemCD);
                if (!s.Towers.TryGetValue(TrId, out var t) || t.Username != me.Username) return Task.FromResult(-1);
                var m = Message(t.Name, type);
                m.TowerCase = new TowerCase(t, (int)t.TowerType);
                world.All.OnSendMessage(m);
                return Task.FromResult(1);
            }
        }

        public Task SendBroadcast(int type, int sub)
        {
            lock (s) world?.All.OnBroadcast(new BroadcastResponse { Nickname = me.Nickname, Type = type, Sub = sub });
            return Task.CompletedTask;
        }

        /// <summary>The global notice to everyone else; the only text a BroadcastResponse carries is Nickname.</summary>
        public Task SendMessageExceptSelfAsync(string message)
        {
            lock (s) world?.Except(ConnectionId).OnBroadcast(new BroadcastResponse { Nickname = message });
            return Task.CompletedTask;
        }

        /// <summary>The trade list, seven items a page (page 1 first).</summary>
        public Task<TradeData[]> TradingBank(int page)
        {
            lock (s) return Task.FromResult(s.Trades.Values.Skip((page - 1) * 7).Take(7).ToArray());
        }

        public Task<PriceModel> TradingBankBuy(int itemId, int itemNum)
        {
            lock (s) return Task.FromResult(me == null ? null : s.Trade(me, itemId, itemNum, true));
        }

        public Task<PriceModel> TradingBankSell(int itemId, int itemNum)
        {
            lock (s) return Task.FromResult(me == null ? null : s.Trade(me, itemId, itemNum, false));
        }

        public Task<TradeData> SinglePrice(int itemId)
        {
            lock (s) return Task.FromResult(s.Trades.GetValueOrDefault(itemId));
        }
    }
}
