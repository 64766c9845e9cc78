// Stand-in for the LeChen SDK bridge: the outside payment and player-report services, which are
// not to be had here. Payment answers unpaid: no order is ever paid here, and the answer reaches
// the game through GameManager.LeChenPay as the SDK's own callback would.
public class LechenSDKManger
{
    public static LechenSDKManger instance = new LechenSDKManger();

    /// <summary>The SDK's save on exit: nothing is kept outside the game here.</summary>
    public void Save()
    {
    }

    /// <summary>Player reports go to no outside service here.</summary>
    public void LoadInfo(LoadType type)
    {
    }

    /// <summary>Answers 0 (not paid), which LeChenPay shows as a failed trade and does not verify.</summary>
    public void Pay(string productId, string productName, int count, int amount, string productDesc, string extraInfo)
    {
        GameManager.Instance.LeChenPay(0);
    }
}
