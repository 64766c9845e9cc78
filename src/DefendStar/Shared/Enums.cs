// Enums of the shared protocol that no file declared; members and values taken from their users.
global using TowerType = DefendStar.Shared.TowerType;

namespace DefendStar.Shared
{
    /// <summary>
    /// 1-based: TowerType - 1 indexes the four tower slots (sun, magic, arrow, cannon, as in
    /// TowerBackPackSysPanel, ScrUIRightPanle and NewTowerAwardPanel).
    /// </summary>
    public enum TowerType
    {
        None = 0,
        Sun = 1,
        Magic = 2,
        Arrow = 3,
        Cannon = 4,
        太阳塔 = Sun,
        魔法塔 = Magic,
        弓箭塔 = Arrow,
        大炮塔 = Cannon,
    }

    /// <summary>
    /// Sent as an int.
    /// </summary>
    public enum ChargeState
    {
        NoCharge = 0,
        ChargeSuccess = 1,
        ChargeOver = 2,
    }

    public enum BundleCurrencyType
    {
        None = 0,
        Charge = 1,
        Coin = 2,
        Diamond = 3,
        Voucher = 4,
    }

    /// <summary>
    /// 账号状态 0.正常 1.黑名单 2.封停 3.永久 (Account.PlayerStatus).
    /// </summary>
    public enum PlayerStatus
    {
        Normal = 0,
        Freeze = 2,
    }

    /// <summary>
    /// Wash item ids, as TowerAttr names them in numbers.
    /// </summary>
    public enum ItemIdEnum
    {
        WashPoint1 = 500001,
        WashPoint2 = 500002,
        WashPoint3 = 500003,
        WashPointBd1 = 500006,
        WashPointBd2 = 500007,
        WashPointBd3 = 500008,
        WashPointDu1 = 500051,
        WashPointDu2 = 500052,
        WashPointDu3 = 500053,
        WashPointDuBd1 = 500056,
        WashPointDu2Bd = 500057,
        WashPointDu3Bd = 500058,
    }
}

namespace ChatApp.Shared
{
    /// <summary>
    /// The same two enums under the names the ChatApp formatters write.
    /// </summary>
    public enum ChargeState
    {
        NoCharge = 0,
        ChargeSuccess = 1,
        ChargeOver = 2,
    }

    public enum BundleCurrencyType
    {
        None = 0,
        Charge = 1,
        Coin = 2,
        Diamond = 3,
        Voucher = 4,
    }
}
