/*
 * Handles the end of a rewarded ad. Setting IsOver makes the next Update call AdOver with
 * DF.isSkip. AdOver branches on DF.AdsType: six types are settled locally through GameManager, and
 * the rest are sent to the server's PangolinEnd, whose reply picks between granting the reward and
 * showing an error HUD.
 */
using UnityEngine;
using DefendStar.Shared;
using MagicOnion;
using MagicOnion.Client;
using Grpc.Core;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{
    public bool IsOver;
    public static AdsManager Instance;    //静态引用
    void Awake()
    {
        Instance = this;
    }
    private void Update()
    {
        // IsOver is cleared before AdOver starts, so one setting of the flag leads to exactly one
        // AdOver call on the next frame.
        if (IsOver != false)
        {
            IsOver = false;
            AdOver(DF.isSkip);
        }
    }
    /// <summary>
    /// Because this is async void, callers cannot await it, and anything thrown by the service call
    /// does not reach them.
    /// </summary>
    public async void AdOver(bool isSkip)
    {
        if (DF.AdsType == AdDirectEnum.塔折扣)
        {
            LoadRewardAd();
            return;
        }
        if (DF.AdsType == AdDirectEnum.塔大懒人)
        {
            GameManager.Instance.DoubleAwardAds(1);
            LoadRewardAd();
            return;
        }
        // When NewShopPanel.Instance is null this branch does not return, so the type also goes on
        // to the server request below and LoadRewardAd runs twice.
        if (DF.AdsType == AdDirectEnum.最终界面批发)
        {
            LoadRewardAd();
            if (NewShopPanel.Instance != null)
            {
                NewShopPanel.Instance.RefuseStarPanel();
                return;
            }
        }
        if (DF.AdsType == AdDirectEnum.抽卡券)
        {
            LoadRewardAd();
            GameManager.Instance.WatchADSXhqNum();
            return;
        }
        if (DF.AdsType == AdDirectEnum.抽卡券合成)
        {
            LoadRewardAd();
            GameManager.Instance.WatchADSCJGNum();
            return;
        }
        if (DF.AdsType == AdDirectEnum.Lu大师随机获取)
        {
            LoadRewardAd();
            GameManager.Instance.WatchADSLuMasterNum();
            return;
        }
        // This is reached only by types not matched above.
        var response = await NetManager.Instance.GameService.PangolinEnd(DF.AdsType, isSkip);
        if (response != null)
        {
            if (DF.AdsType == AdDirectEnum.塔XXX || DF.AdsType == AdDirectEnum.皮肤XXX)
            {
                TimerManager.Instance.AddTimer("ADSBtnFA", 30, () => { });
            }
            // A Result of 1 grants the reward. Any other Result shows text 370, and a null
            // response shows text 371.
            if (response.Result == 1)
            {
                GameManager.Instance.OnAdsOver(response);
            }
            else
            {
                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(370));
            }
        }
        else
        {
            AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(371));

        }
        LoadRewardAd();
    }

    public bool IsInitSuccess()
    {
        return false;
    }
    public void LoadRewardAd()
    {
        // This only logs when the SDK reports an ad is available. It issues no load request
        // itself.
        if (TalletiaSDKManger.instance.HasAds())
        {
            Debug.Log("广告加载完毕");
        }
    }
    public void ShowRewardAd(bool isSkip)
    {
        if (TalletiaSDKManger.instance.HasAds())
        {
            TalletiaSDKManger.instance.ShowAds();
        }
        else
        {
            GameManager.Instance.ShowHUD("广告还未准备好 , 请稍等 !! ");
        }
    }
}
