/*
 * A fixed shop entry whose type, info and price are set in the inspector. Awake writes the price
 * label as rich text. A click opens a localized confirmation message box built from the info text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalCommodity : MonoBehaviour
{
    public CommodityType type;
    public string info;
    public string price;
    public Button select;
    public Text priceText;

    private void Awake()
    {
        priceText.text ="定价: <size=25><color=#90EE90><b>"+ price + "</b></color></size>";
    }
    private void Start()
    {
        select.onClick.AddListener(() =>
        {
            Debug.Log("type:" + type + "info:" + info);
            // The prompt is localized entry 330, followed by info and a question mark. The
            // remaining arguments are passed through unchanged.
            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(330) + info + " ? ",80, 1, "普通弹窗");
        });
    }

}
