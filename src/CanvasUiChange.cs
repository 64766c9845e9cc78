/*
 * Narrows the attached RectTransform on screens wider than 1.8:1 when DF.刘海偏移开关 is set, and
 * otherwise resets its sizeDelta.
 */
using UnityEngine;

public class CanvasUiChange : MonoBehaviour
{
    public static CanvasUiChange instance;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        CheckTransform();
    }

    void Update()
    {

    }
    public void CheckTransform()
    {
        // On a 2400×1080 screen, 1080×1.8 = 1944, and (2400−1944)/4 = 114, giving a sizeDelta of
        // (−114, 0).
        float xxwidth = (Screen.width - Screen.height * 1.8f) / 4f;
        if (((float)Screen.width / Screen.height > 1.8f) && (DF.刘海偏移开关))
        {
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(-xxwidth, 0);
        }
        else
        {
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0); ;
        }
    }
}
