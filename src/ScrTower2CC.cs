using System.Collections.Generic;
using System.Linq;
using DefendStar.Shared;
using ZendaNix;
using UnityEngine;

/// <summary>
/// A tower in the arena (PVP) battle: its attributes, its shots at the other side and what a hit
/// from an enemy tower does to it.
/// </summary>
public class ScrTower2CC : MonoBehaviour
{
    public TrAttr Trdf = new TrAttr();

    public int TrID;                        //0日,1魔法,2弓箭,3大炮

    /// <summary>
    /// 箭生成点
    /// </summary>
    public GameObject eff_jian_res_;

    /// <summary>
    /// Takes tower cTrID's stats from cDt at full HP; cFamily 0 is the player's side, 1 the opponent's.
    /// </summary>
    public void SetTrdf(DefaultPlayerData cDt, int cTrID, int cFamily)
    {
        TrID = cTrID;
        Trdf = new TrAttr
        {
            Type = (TowerType) (cTrID + 1), Family = cFamily, HpMax = (float) cDt.DataTrHpMax[cTrID], HpCur = (float) cDt.DataTrHpMax[cTrID],
            AtkAA = (int) cDt.DataTrAtt[cTrID], AtkSP = (float) cDt.DataTrAttSP[cTrID], AtkRG = (float) cDt.DataTrAttRG[cTrID], SkIds = cDt.Sklist[cTrID],
        };
    }

    /// <summary>
    /// A living tower shoots an arrow at the nearest living enemy tower once per 1 / AtkSP seconds.
    /// The cooldown key is the one a counter (GetTr反噬效果的Bl_BySkJJC) cuts short.
    /// </summary>
    private void Update()
    {
        if (DF.PVPOver || Trdf.HpCur <= 0 || Trdf.AtkSP <= 0.1f) return;

        string cns_Cd = "TowerCC_CD" + gameObject.name + Trdf.Family;
        if (Utils.GetTimeDicByKey(cns_Cd, 0.999f / Trdf.AtkSP, "剩余时间百分比") > 0) return;
        Utils.TimeDic.Remove(cns_Cd);

        List<ScrTower2CC> eyTrList = (Trdf.Family == 0 ? JJCManagerCC.Instance.eTr_z : JJCManagerCC.Instance.pTr_z).ToList();
        ScrTower2CC target = eyTrList.Where(t => t.Trdf.HpCur > 0)
            .OrderBy(t => Vector3.Distance(t.transform.position, transform.position)).FirstOrDefault();
        if (target == null) return;

        GameData.JCZX_辐照_业务逻辑JJC(TrID, Trdf.Family);

        GameObject go = ScrPoolManger.instance.OutPool(JJCManagerCC.箭名, false);
        go.transform.position = eff_jian_res_.transform.position;
        go.GetComponent<ScrEffjianCC_2>().SetJian所有属性_新建(target.transform, eyTrList, this);
    }

    /// <summary>
    /// A hit from cAttacker: its attack with skill bonuses comes off this tower's HP, then the
    /// attacker's lifesteal and this tower's backlash/counter apply; at 0 HP revive or grace may save it.
    /// </summary>
    public void OOSetHpCur(ScrTower2CC cAttacker)
    {
        if (Trdf.HpCur <= 0) return;
        int atk = GameData.计算伤害加持BySkJJC(cAttacker.Trdf.SkIds, cAttacker.Trdf.AtkAA, (int)Trdf.HpCur);
        Trdf.HpCur -= atk;
        GameData.返回给释放者的效果BySkJJC(cAttacker);
        GameData.GetTr反噬效果的Bl_BySkJJC(this, cAttacker);
        if (Trdf.HpCur <= 0 && !GameData.复活执着业务逻辑(this))
        {
            Trdf.HpCur = 0;
        }
    }
}
