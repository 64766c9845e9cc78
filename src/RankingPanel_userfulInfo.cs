/*
 * Fills the local player's summary row from PlayerData: rank stays blank, score is DF.jjcScore
 * unless the layer tab is selected, in which case it becomes info.layer, and the four tower fields
 * read Lever[0] to Lever[3].
 */
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class RankingPanel_userfulInfo : MonoBehaviour
{
    public Text rank;
    public Text username;
    public Text score;

    public Text icon_bao;
    public Text icon_mo;
    public Text icon_she;
    public Text icon_pao;

    public void UpdateInfo(PlayerData info)
    {
        username.text = info.Name;
        score.text = DF.jjcScore.ToString();
        rank.text = string.Empty;
        if (DF.rankSelect == RankSelect.Layer)
        {
            score.text = info.layer.ToString();
        }
        icon_bao.text = info.Lever[0].ToString();
        icon_mo.text = info.Lever[1].ToString();
        icon_she.text = info.Lever[2].ToString();
        icon_pao.text = info.Lever[3].ToString();
    }
}
