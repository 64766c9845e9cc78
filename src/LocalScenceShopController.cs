/*
 * A local scene shop toggle: the panel is hidden on start and shown when the button is clicked.
 * Nothing here hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalScenceShopController : MonoBehaviour
{
    public Button ShopBtn;
    public Transform ShopPanel;
    private void Start()
    {
        ShopPanel.gameObject.SetActive(false);
        ShopBtn.onClick.AddListener(() =>
        {
            ShopPanel.gameObject.SetActive(true);
        });
    }
}
