/*
 * Shifts this RectTransform left on screens wider than 1.8:1 when DF.刘海偏移开关 is set and passes the
 * same offset to MaskController; otherwise it resets both to zero.
 */
using UnityEngine;

public class RightController : MonoBehaviour
{
    public static RightController instance;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        CheckTransform();
    }

    public void CheckTransform()
    {
        // The offset is a quarter of the width beyond a 1.8 ratio. Example: 2400x1080 gives (2400
        // - 1944) / 4 = 114, so anchoredPosition becomes (-114, 0).
        float count = (float)(Screen.width - Screen.height * 1.8) / 4f;
        if (Screen.width/((float)Screen.height) > 1.8f && DF.刘海偏移开关)
        {
            Debug.LogWarning(transform.GetComponent<RectTransform>().anchoredPosition);
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-count, 0);
            Debug.LogWarning(transform.GetComponent<RectTransform>().anchoredPosition);
            MaskController.instance.UpdateWight(count);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            MaskController.instance.UpdateWight(0);
        }
    }
}
