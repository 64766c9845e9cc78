/*
 * Updates a link indicator on a timer: localized text with a white image while NetManager reports
 * a connection, and other text with a red image otherwise.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class NetLinkLogoController : MonoBehaviour
{
    public Text str;
    public Image image;

    //刷新时间
    private int nextSendTickCount = Environment.TickCount;
    private const int timeSpanMs = 500; // 刷新的间隔

    void Update()
    {
        if (Environment.TickCount > this.nextSendTickCount)
        {
            if (NetManager.Instance.IsConnected)
            {
                str.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(498);
                image.color = Color.white;
            }
            else
            {
                str.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(499);
                image.color = Color.red;
            }

            // The next check time is set from the current tick count after the update, so checks
            // run at least 500 ms apart.
            this.nextSendTickCount = Environment.TickCount + timeSpanMs;
        }
    }
}
