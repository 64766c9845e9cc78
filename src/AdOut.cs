/*
 * Starts an "OwnAD" timer of length 15, then polls it every frame. Once it has run out, it sets
 * GameManager.Instance.加载场景中阀 and loads one of two scenes, picked by DF.XHQ_1网络_2单机. Either load
 * callback hides the chat panel, calls 白云开幕式(1f) and starts a DF.adControlName timer of 7 * 60 =
 * 420.
 */
using ZendaNix;
using UnityEngine;

public class AdOut : MonoBehaviour
{
    /// <summary>
    /// Cleared at the first expiry, so the scene load is requested once, even though later frames
    /// still see a finished timer.
    /// </summary>
    private bool _canChangeScene = true;

    private void Start()
    {
        TimerManager.Instance.AddTimer("OwnAD", 15, () => { });
    }

    private void Update()
    {
        if (TimerManager.Instance.GetTimerLeft("OwnAD") <= 0 && _canChangeScene)
        {
            GameManager.Instance.加载场景中阀 = true;
            _canChangeScene = false;
            if (DF.XHQ_1网络_2单机 == 1)
            {
                LoadSceneEvent evt = () =>
                {
                    Debug.Log("成功切换场景");
                    GameManager.Instance.白云开幕式(1f);
                    ChatPanel.Instance.HideInterChatPanel();
                    TimerManager.Instance.AddTimer(DF.adControlName, 7 * 60, args => { });
                };
                GameManager.Instance.LoadScene("GameMainPanel", evt);
            }
            else
            {
                LoadSceneEvent evt = () =>
                {
                    ChatPanel.Instance.HideInterChatPanel();
                    Debug.LogWarning("成功切换场景 获得看广告奖励");
                    GameManager.Instance.白云开幕式(1f);

                    TimerManager.Instance.AddTimer(DF.adControlName, 7 * 60, args => { });
                };
                GameManager.Instance.LoadScene("FB_xunhuanquanLocal", evt);
            }
        }
    }
}
