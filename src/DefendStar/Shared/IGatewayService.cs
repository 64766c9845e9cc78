using MagicOnion;

namespace DefendStar.Shared
{
    /// <summary>
    /// Gateway contract, from GatewayServiceClient; HeartBeat and LeChenVerify from their callers
    /// (ScrEnemyManageCC, GameManager), each awaited as a bool.
    /// </summary>
    public interface IGatewayService : IService<IGatewayService>
    {
        UnaryResult<bool> TalleTiaVerify(string userId, string timestamp, string sign);
        UnaryResult<bool> LeChenVerify(string userId, string timestamp, string sign);
        UnaryResult<bool> HeartBeat();
        UnaryResult<int> GetVersion();
        UnaryResult<string> GetNotice();
        UnaryResult<int> RegisterAsync(string username, string password, string nickname, string platform);
        UnaryResult<LoginResponse> LoginAsync_OLD(string username, string password, string contextId);
    }
}
