/*
 * Writes the diamond and coin reward ranges as "min ~ max" text, in Start and on any later
 * UpdateDiamondAndCoinNum call.
 */
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class AdsDiamondPanel : MonoBehaviour
{
    public int num;
    public Text diamondNumtext;
    public Text coinNumText;

    private void Start()
    {
        UpdateDiamondAndCoinNum();
    }

    public void UpdateDiamondAndCoinNum()
    {
        // Both range lookups get 1, or DF.playerData.AdsTimes when DF.XHQ_1网络_2单机 is 1.
        var a = 1;
        if (DF.XHQ_1网络_2单机 == 1) a = DF.playerData.AdsTimes;
        var Diamoda = LORRADEXTools.DiamondNumRangADS(a);
        var Coinpada = LORRADEXTools.CoinNumRangeADS(a);
        diamondNumtext.text = Diamoda[0] + " ~ " + Diamoda[1];
        coinNumText.text = Coinpada[0] + " ~ " + Coinpada[1];
    }
}
