/*
 * Opens a charge confirmation showing the price and stone count at index in
 * NewShopPanel.Instance's tables, and passes Code through with the box.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaySample : MonoBehaviour
{
    public int index;
    public string Code;
    public Button btn;
    void Start()
    {
        btn.onClick.AddListener(() =>
        {
            // While DF.scAward is NoCharge the shown count is doubled, e.g. 60 is shown as 120.
            if (DF.scAward == DefendStar.Shared.ChargeState.NoCharge)
            {
                GameManager.Instance.OpenMessageBox("确认充值" + NewShopPanel.Instance.价格[index] + "你将获得" + NewShopPanel.Instance.魔石数量[index]*2+ " 魔石", "充值", Code);
            }
            else
            {
                GameManager.Instance.OpenMessageBox("确认充值" + NewShopPanel.Instance.价格[index] + "你将获得" + NewShopPanel.Instance.魔石数量[index] + " 魔石", "充值", Code);
            }
          
    
        });
    }

  
}
