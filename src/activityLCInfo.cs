using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One step of the 累充奖励 tab in ActivityPanel: the recharge total it needs, its reward, and a
/// claim button (GameManager.GetLCGift) once the total is reached and the step is not yet claimed.
/// </summary>
public class activityLCInfo : MonoBehaviour
{
    public Text keyText;
    public Text valueText;
    public Button getBtn;
    public Text getBtnText;

    public void UpdateActivityInfo(int key, string value, RechargeResponse lcData, int index)
    {
        keyText.text = key.ToString();
        valueText.text = value;
        bool got = lcData.Steps.Contains(index);
        getBtn.interactable = !got && key <= lcData.Total;
        getBtnText.text = got ? "已领取" : "领取";
        getBtn.onClick.RemoveAllListeners();
        getBtn.onClick.AddListener(() => GameManager.Instance.GetLCGift(index.ToString()));
    }
}
