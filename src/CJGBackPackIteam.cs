/*
 * Displays one item row as its name and "X count".
 */
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class CJGBackPackIteam : MonoBehaviour
{
    public Toggle iteamIson;
    public Text iteamName;
    public Text iteamNum;
    Iteam info;

    private void Start()
    {
        // Selecting the row opens a message box with a localized prompt plus the item name. This
        // relies on info having been set by UpdateIteamInfo first.
        iteamIson.onValueChanged.AddListener((value)=> {
            if (value) {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(254)+ GameData.GetIteamName(info.iteamID)+ " ? ", 80, 1f, "普通弹窗", null, false);
            }
        });
    }

    public void UpdateIteamInfo(Iteam iteam) {
        info = iteam;
        iteamName.text = GameData.GetIteamName(info.iteamID);
        iteamNum.text = "X "+iteam.count;
    }
}
