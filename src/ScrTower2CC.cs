using UnityEngine;

/// <summary>
/// A tower in the arena (PVP) battle: its attributes and what a hit from an enemy tower does to it.
/// </summary>
public class ScrTower2CC : MonoBehaviour
{
    public TrAttr Trdf = new TrAttr();

    /// <summary>
    /// A hit from cAttacker: its attack with skill bonuses comes off this tower's HP, then the
    /// attacker's lifesteal and this tower's backlash/counter apply; at 0 HP revive or grace may save it.
    /// </summary>
    public void OOSetHpCur(ScrTower2CC cAttacker)
    {
        if (Trdf.HpCur <= 0) return;
        Trdf.HpCur -= GameData.计算伤害加持BySkJJC(cAttacker.Trdf.SkIds, cAttacker.Trdf.AtkAA, (int)Trdf.HpCur);
        GameData.返回给释放者的效果BySkJJC(cAttacker);
        GameData.GetTr反噬效果的Bl_BySkJJC(this, cAttacker);
        if (Trdf.HpCur <= 0 && !GameData.复活执着业务逻辑(this))
        {
            Trdf.HpCur = 0;
        }
    }
}
