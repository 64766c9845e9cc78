using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the 技能书仓库 tab in ActivityPanel: the reward text of a sign-in stage and the
/// player's progress towards its day count.
/// </summary>
public class activityADInfo : MonoBehaviour
{
    public Text contentText;
    public Text dayText;

    public void UpdateActivityInfo(string signContent, int signDay)
    {
        contentText.text = signContent;
        dayText.text = DF.SignData + " / " + signDay;
    }
}
