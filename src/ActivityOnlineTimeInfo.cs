using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the 在线奖励 tab in ActivityPanel: an online-time reward and the minutes it needs.
/// </summary>
public class ActivityOnlineTimeInfo : MonoBehaviour
{
    public Text nameText;
    public Text timeText;

    public void UpdateActivityInfo(ActivityOnlineTime info)
    {
        nameText.text = info.name;
        timeText.text = info.targetTime / 60 + "min";
    }
}
