/*
 * Shifts this RectTransform left on screens wider than 1.8:1 when DF.刘海偏移开关 is set, and otherwise
 * puts it back at the origin.
 */
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class BtnGroupTransformContoller : MonoBehaviour
{
    public static BtnGroupTransformContoller instance;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        CheckTransform();
    }
    /// <summary>检查位移</summary>
    public void CheckTransform() {
        // The shift is a quarter of the width beyond 1.8:1. At 2340×1080: (2340 − 1944) / 4 = 99,
        // so x becomes −99.
        float ratio = (Screen.width - Screen.height * 1.8f) / 4;
        if (((float)Screen.width / (float)Screen.height > 1.8f) && DF.刘海偏移开关)
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-ratio, 0);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }
    }
}
