using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One product cell of the 新人嘉年华 list in ActivityPanel; selecting it shows the product in the
/// purchase box (ActivityTipIteamInfo).
/// </summary>
public class ActivityIteam : MonoBehaviour
{
    public Image icon;
    public Text nameText;
    public Text priceText;
    public Toggle Select;
    Product _info;

    void Start()
    {
        Select.onValueChanged.AddListener((bool value) =>
        {
            if (value && ActivityTipIteamInfo.Instance != null)
            {
                ActivityTipIteamInfo.Instance.UpdateTipInfo(_info);
            }
        });
    }

    public void UpdateActivityInfo(Product info)
    {
        _info = info;
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(info.ItemId));
        nameText.text = GameData.GetIteamName(info.ItemId);
        priceText.text = ZendaNix.Utils.将数字转化kmb进(info.CurrentPrice);
    }
}
