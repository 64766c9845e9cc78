using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the 萌新大放送 tab in ActivityPanel: the new-player gift of a day.
/// </summary>
public class activityNPInfo : MonoBehaviour
{
    public Text giftText;
    public Text dayText;

    public void UpdateNPInfo(string gift, int day)
    {
        giftText.text = gift;
        dayText.text = day.ToString();
    }
}
