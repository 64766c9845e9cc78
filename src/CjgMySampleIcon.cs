/*
 * Shows one item icon whose toggle reveals a button. Pressing the button shows a HUD message
 * naming the item and resets the toggle. No sample data is written here. UpdateIconInfo sets the
 * item a press refers to.
 */
using UnityEngine;
using UnityEngine.UI;

public class CjgMySampleIcon : MonoBehaviour {

    public Image icon;
    public Toggle toggle;
    public Button btn;
    private int iteamID;

    // Use this for initialization
    void Start ()
    {
        toggle.onValueChanged.AddListener((bool value) =>
        {
            btn.gameObject.SetActive(value);
        });

        btn.onClick.AddListener(() =>
        {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(433) + " << " + GameData.GetIteamName(iteamID) + " >> ");
            btn.gameObject.SetActive(false);
            toggle.isOn = false;
        });
    }

    public void UpdateIconInfo(int iteam)
    {
        iteamID = iteam;
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam));
        toggle.isOn = false;
    }
}
