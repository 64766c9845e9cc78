/*
 * The arena panel's own-player card. The rank shown comes from the global arena score, not from
 * the PlayerData passed in. The name and the first four Lever entries come from that PlayerData.
 */
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class JJCPanel_userfulInfo : MonoBehaviour
{
    public Text rank;
    public Text username;
    public Text icon_bao;
    public Text icon_mo;
    public Text icon_she;
    public Text icon_pao;
    public void UpdateInfo(PlayerData info)
    {

        rank.text = DF.jjcScore.ToString();
        username.text = info.Name;
        // Lever must hold at least four entries, shown in order in the bao, mo, she and pao
        // labels.
        var lever = info.Lever;
        icon_bao.text = lever[0].ToString();
        icon_mo.text = lever[1].ToString();
        icon_she.text = lever[2].ToString();
        icon_pao.text = lever[3].ToString();

    }


}
