/*
 * Unary GM calls on one MagicOnion service: three saves of server data, adding a sale product,
 * reading a consumption total, and switching redemption codes for a platform.
 */
using System;
using MagicOnion;

namespace DefendStar.Shared
{
    /// <summary>
    /// GM contract, from GmServiceClient.
    /// </summary>
    public interface IGmService : IService<IGmService>
    {
        UnaryResult<int> SaveAllPlayers();
        UnaryResult<int> SaveAllTrades();
        UnaryResult<int> SaveServerData();
        UnaryResult<int> AddProductAsync(int itemId, int saleNum, int oriPrice, int curPrice, int limitTimes, DateTime dateTime);
        UnaryResult<int> GetNationalConsumptionValue();
        UnaryResult<bool> SetRedemptionCode(string platform, bool isActive);
    }
}
