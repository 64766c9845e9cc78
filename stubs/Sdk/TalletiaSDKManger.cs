// Stand-in for the Talletia SDK bridge: the outside sign-in, rewarded-ad and exit services, which
// are not to be had here. Sign-in hands on to the game's own login panel; an ad plays at once and
// reports that it finished, so the game's own reward flow (AdsManager) runs.
using UnityEngine;

public class TalletiaSDKManger
{
    public static TalletiaSDKManger instance = new TalletiaSDKManger();

    /// <summary>Shows the game's own login panel, which NetPanelLocal.CheckVersion left at scale zero for the SDK.</summary>
    public void LoginIn()
    {
        NetPanelLocal.instance.LoginPanel.localScale = Vector3.one;
    }

    /// <summary>Player reports (create role, enter server, level up) go to no outside service here.</summary>
    public void LoadInfo(LoadType type)
    {
    }

    public bool HasAds()
    {
        return true;
    }

    /// <summary>The ad ends at once, not skipped; AdsManager.Update picks IsOver up and settles the reward.</summary>
    public void ShowAds()
    {
        AdsManager.Instance.IsOver = true;
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
