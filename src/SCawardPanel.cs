/*
 * The quit button closes the panel, getBDX3 only shows a HUD message, and getFBD calls
 * GameManager.GetLCGift with "0" and then closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SCawardPanel : MonoBehaviour 
{
    public Button getFBD;
    public Button getBDX3;
    public Button quiteBtn;

    // Use this for initialization
    void Start()
    {
        quiteBtn.onClick.AddListener(delegate
        {
            UIManager.Instance.CloseUI(EnumUIType.scawardPanel);
        });
        getBDX3.onClick.AddListener(delegate
        {
            GameManager.Instance.ShowHUD("暂不支持");
        });

        getFBD.onClick.AddListener(delegate
        {
            GameManager.Instance.GetLCGift("0");
            UIManager.Instance.CloseUI(EnumUIType.scawardPanel);
        });

    }

    // Update is called once per frame
    void Update()
    {

    }
}
