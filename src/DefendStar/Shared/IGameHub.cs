/*
 * Declares both sides of one MagicOnion streaming hub connection: IGameHub lists the calls the
 * client makes (login, chat, broadcasts, trading bank prices), and IGameHubReceiver lists the
 * pushes the server sends back on the same stream.
 */
using MagicOnion;
using System.Threading.Tasks;

namespace DefendStar.Shared
{
    /// <summary>
    /// Hub contract, from GameHubClient. Each method's id is the one the generated client sends.
    /// </summary>
    public interface IGameHub : IStreamingHub<IGameHub, IGameHubReceiver>
    {
        /// <summary>
        /// Each MethodId fixes the id sent on the wire, so a method can be renamed freely, but its
        /// number must keep matching the other end's.
        /// </summary>
        [MethodId(-1228616698)] Task<LoginResponse> LoginAsync(string username, string sdkFlag);
        [MethodId(1368362116)] Task LeaveAsync();
        [MethodId(-601690414)] Task<int> SendMessageAsync(string message, int type);
        [MethodId(-1563151147)] Task<int> SendMessageShowTr(int type, long TrId);
        [MethodId(832734606)] Task SendBroadcast(int type, int sub);
        [MethodId(1298707479)] Task SendMessageExceptSelfAsync(string message);
        [MethodId(-1847159732)] Task<TradeData[]> TradingBank(int page);
        [MethodId(1724420092)] Task<PriceModel> TradingBankBuy(int itemId, int itemNum);
        [MethodId(935793200)] Task<PriceModel> TradingBankSell(int itemId, int itemNum);
        [MethodId(-1903153170)] Task<TradeData> SinglePrice(int itemId);
    }

    /// <summary>
    /// Server pushes, implemented by NetManager.
    /// </summary>
    public interface IGameHubReceiver
    {
        /// <summary>
        /// Pushes are matched by these ids too, not by method name.
        /// </summary>
        [MethodId(-926003973)] void OnBroadcast(BroadcastResponse response);
        [MethodId(499690532)] void OnBroadcastPrice(int type, int itemId, string nickname);
        [MethodId(-552695459)] void OnSendMessage(MessageResponse messageResponse);
        [MethodId(532410095)] void OnLeave(string userName);
        [MethodId(1362507613)] void OnLogin(string message);
    }
}
