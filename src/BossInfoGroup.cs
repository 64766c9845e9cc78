/*
 * Fills one row of six text fields from a BossInfo.
 */
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class BossInfoGroup : MonoBehaviour
{
    #region parameter
    public Text type;
    public Text attack;
    public Text moveSpeed;
    public Text hp;
    public Text attackSpeed;
    public Text attackDistance;
    #endregion

    #region Unity Event Function
    public void UpdateBossInfoData(BossInfo info) {
        type.text = info.typeName;
        attack.text = info.atk.ToString();
        moveSpeed.text = info.moveSP.ToString();
        // The hp is displayed multiplied by 88, so an hp of 10 shows as 880.
        hp.text = (info.hp*88).ToString();
        attackSpeed.text = info.atksp.ToString();
        attackDistance.text = info.atkRG.ToString();
    }
    #endregion
} 

/// <summary>
/// Plain data for one row, filled by LORRADEXTools and read by BossInfoGroup.
/// </summary>
public class BossInfo
{
    public string typeName;
    public int atk;
    public float moveSP;
    public int hp;
    public float atksp;
    public float atkRG;
}
