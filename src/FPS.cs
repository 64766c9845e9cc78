/*
 * Counts frames in 0.1-second windows of real time and turns each window into a frame rate. It
 * keeps a rolling list of recent rates, and their mean decides whether DF.Eff_阀 and
 * DF.Eff_飙血特效_fps are on and whether 低性能Text is shown. Start must run first so the first window
 * begins at the current real time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
    const float m_UpdateInterval = 0.1f;

    double m_LastUpdateTime;

    int m_Frame = 0;
    float m_Fps;
    /// <summary>
    /// Recent per-window rates; the removal after each add caps the list at 29 entries.
    /// </summary>
    readonly List<float> fps_pinjun=new List<float>();
    public Text fpsText;
    public Text fpsText_pj;
    public Text 低性能Text;
    // 在游戏开始之前进行一些初始化
    void Start()
    {
        Application.targetFrameRate = 100;
        m_LastUpdateTime = Time.realtimeSinceStartup;
        m_Frame = 0;
    }

    void Update()
    {
        ++m_Frame;

        if (Time.realtimeSinceStartup > m_LastUpdateTime + m_UpdateInterval)
        {
            // Example: 12 frames over 0.12 s gives 100 fps. Real time is used, so Time.timeScale
            // does not change the reading.
            m_Fps = m_Frame / (float)(Time.realtimeSinceStartup - m_LastUpdateTime);
            m_Frame = 0;
            m_LastUpdateTime = Time.realtimeSinceStartup;
            fps_pinjun.Add(m_Fps);
            // Adding the 30th value drops the oldest, so the mean covers the last 29 windows at
            // most, about 2.9 s.
            if (fps_pinjun.Count >= 30)
            {
                fps_pinjun.RemoveAt(0);
            }
            float AVG = fps_pinjun.Sum() / fps_pinjun.Count;
            // A mean at or below 28 turns both flags off. The choice is made again every window,
            // so they come back on once the mean rises above 28.
            if (AVG <= 28)
            {
                DF.Eff_阀 = false;
                DF.Eff_飙血特效_fps = false;
                低性能Text.transform.gameObject.SetActive(true);
            }
            else
            {
                DF.Eff_阀 = true;
                DF.Eff_飙血特效_fps = true;
                低性能Text.transform.gameObject.SetActive(false);
            }

            if (fpsText == null)
            {
                return;
            }
            else
            {
                fpsText.text = "BC_Fps: " + m_Fps.ToString("F2");
                fpsText_pj.text = "PC_Fps: " + AVG.ToString("F2");
            }

        }
    }
}
