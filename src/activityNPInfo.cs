/// <summary>
/// One row of the 萌新大放送 tab in ActivityPanel: the new-player gift of a day.
/// </summary>
public class activityNPInfo : activityADInfo
{
    public void UpdateNPInfo(string gift, int day)
    {
        contentText.text = gift;
        dayText.text = day.ToString();
    }
}
