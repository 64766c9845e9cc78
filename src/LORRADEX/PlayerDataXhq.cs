using System.Collections.Generic;

namespace LORRADEX
{
/// <summary>
/// Single-tower counterpart of PlayerData, with scalar fields instead of per-tower arrays.
/// </summary>
public class PlayerDataXhq
{
    //塔的技能
    public List<int> skills;

    //英雄塔
    public ZzTr ZzTr;

    //桃心 0
    public float PH;

    //等级
    public int Lever;

    //剩余潜力点 0生命池 1攻击力池 2攻速池 3范围池
    public int SpotSurplus;

    //分配潜力 0生命池 1攻击力池 2攻速池 3范围池
    public int HpSpot;
    public int AttSpot;
    public int AttSPSpot;
    public int AttRGSpot;

    //英雄塔
    public ZzTr ZzTr_yg;

    //桃心 0
    public float PH_yg;

    //分配潜力 0生命池 1攻击力池 2攻速池 3范围池
    public int HpSpot_yg;
    public int AttSpot_yg;
    public int AttSPSpot_yg;
    public int AttRGSpot_yg;

    //现有生命
    public double HpCur;

    //芳华技能最大数量
    public int SkMaxNum;

    //实力塔id
    public int variation;

    /// <summary>
    /// Both ZzTr sets start non-null with zero values.
    /// </summary>
    public PlayerDataXhq()
    {
        skills = new List<int>();
        ZzTr = new ZzTr();
        ZzTr_yg = new ZzTr();
    }
}
}
