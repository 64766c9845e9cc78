/*
 * Month-card confirmation popup: ok closes the popup and then sends a "YK" order through
 * GameManager.RequestOrder; cancel only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopMonthCardPopupSubscribe : MonoBehaviour
{

    public Button cancelPanel;
    public Button ok;

    // Start is called before the first frame update
    void Start()
    {
        cancelPanel.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.ShopMonthCardPopupSubscribe);
        });

        ok.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.ShopMonthCardPopupSubscribe);
            //办卡购买操作
            Debug.Log("办卡");
            QuestionMonthlyCardPanel();
        });
    }

    public void QuestionMonthlyCardPanel()
    {
        // DF.payID is set to 1 before the order request is made.
        DF.payID = 1;
        GameManager.Instance.RequestOrder("YK", 0);
    }



}
