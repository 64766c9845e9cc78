/*
 * Fills one leaderboard row from an OpponentsResponse: the score column shows the layer or the
 * rank points depending on DF.rankSelect, the row turns red when the nickname equals the local
 * player's name, and four fields show the levels of the first four towers.
 */
using LORRADEX;
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class RankingPanel_PlayerInfo : MonoBehaviour
{
    public Text rank;
    public Text score;
    public Text username;
    public Text icon_bao;
    public Text icon_mo;
    public Text icon_she;
    public Text icon_pao;


    public void UpdateInfo(OpponentsResponse info)
    {
        username.text = info.Player.Nickname;
        if (DF.rankSelect == RankSelect.Layer)
            score.text = info.Player.Layer.ToString();
        else
            score.text = info.Player.RankPoint.ToString();


        if (info.Player.Nickname==DF.playerData.Name)
        {
            rank.color = Color.red;
            score.color = Color.red;
            username.color = Color.red;
        }
        else
        {
            rank.color = Color.white;
            score.color = Color.white;
            username.color = Color.white;
        }
        // Indexes 0 to 3 are read, so Towers must hold at least four entries.
        var towerList = info.Towers;
        icon_bao.text = towerList[0].Level.ToString();
        icon_mo.text = towerList[1].Level.ToString();
        icon_she.text = towerList[2].Level.ToString();
        icon_pao.text = towerList[3].Level.ToString();
    }
}
