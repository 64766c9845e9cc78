/*
 * Holds client-side player state and several plain tower data classes, none of which carry
 * MessagePack or Mongo attributes. Per-tower values sit in parallel arrays indexed by tower slot.
 * Many of these pools and lists also come as an _yg copy kept beside the plain one. The
 * four-element arrays and the purchase dictionary get values from their initializers, and the
 * constructor creates the skill and ZzTr lists; the other arrays stay null until they are
 * assigned.
 */
using System.Collections.Generic;
namespace LORRADEX
{

public class PlayerData
{
    public int KaiFuHourValue;
    public List<int> TrKuMaxNum;

    //锦标赛分数
    public long JJCScore;
    public int TotalScore;
    public string UserID;
    public string Name;

    //是否为新手引导 
    public bool Guide;
    public int layer;

    //通关最大轮数
    public int DataBoMaxNum;

    //当前轮数, the layer being played
    public int DataBoNum => layer;

    public int DataBoNum_yg;

    public long DataGold;

    //等级
    public int[] Lever;

    //塔名称
    public string[] trName;

    //剩余潜力点 0生命池 1攻击力池 2攻速池 3范围池
    public int[] SpotSurplus;

    //剩余潜力点 0生命池 1攻击力池 2攻速池 3范围池
    public int[] SpotSurplus_yg;

    //分配潜力 0生命池 1攻击力池 2攻速池 3范围池
    public int[] HpSpot;
    public int[] AttSpot;
    public int[] AttSPSpot;
    public int[] AttRGSpot;   

    //分配潜力 0生命池 1攻击力池 2攻速池 3范围池
    public int[] HpSpot_yg;
    public int[] AttSpot_yg;
    public int[] AttSPSpot_yg;
    public int[] AttRGSpot_yg;

    //服务器塔ID
    public long[] ObjectIds;

    //现有生命
    public double[] HpCur;

    public int JJCRankNum;

    public int[] SkMaxNum;

    //塔的技能
    public List<TowerSkills> skills;

    //实力塔id
    public int[] isvariation = new int[4] { 2, 2, 2, 2 };

    //桃心 0
    public float[] PH = new float[4] { 0.8f, 0.8f, 0.8f, 0.8f };

    //桃心 0
    public float[] PH_yg = new float[4] { 0.8f, 0.8f, 0.8f, 0.8f };

    //桃心 1
    public float[] PH1 = new float[4] { 1f, 1f, 1f, 1f };

    //桃心 1
    public float[] PH1_yg = new float[4] { 1f, 1f, 1f, 1f };

    //缝缝乐数据
    public liuliuNum[] liuliuNumData = new liuliuNum[4];

    public int DieNum;
    public long Diamond;
    public int AdsTimes;
    /// <summary>
    /// Maps an int id to a count; it starts empty.
    /// </summary>
    public Dictionary<int, int> hasBuyACIteam = new Dictionary<int, int>();

    //自我修复数据
    public List<ZzTr> ZzTrList;

    public List<ZzTr> ZzTrList_yg;

    /// <summary>
    /// Creates the three lists so callers can add to them directly.
    /// </summary>
    public PlayerData()
    {
        skills = new List<TowerSkills>();
        ZzTrList = new List<ZzTr>();
        ZzTrList_yg = new List<ZzTr>();
    }
}
public class Iteam
{
    public int iteamID;
    public int count;
}
//塔的技能
public class TowerSkills
{
    public int towerID;
    public List<int> skills;
}

/// <summary>
/// Holds a current value and a maximum, as doubles, for each of hp, attack, attack speed and attack
/// range.
/// </summary>
public class ZzTr
{
    public double Hp;
    public double HpMax;
    public double Atk;
    public double AtkMax;
    public double AtkSP;
    public double AtkSPMax;
    public double AtkRG;
    public double AtkRGMax;
}
/// <summary>
/// A full tower stat snapshot: level, unspent points, the four pots, hp, each talent with its
/// maximum, the slot count and the skill ids.
/// </summary>
public class TowerNetInfo
{
    public int lever, unUserPoint;
    //plant pot
    public int hpPot, attackPot, speedPot, rangePot;
    public int hp; //生命
    public double hpApt;//生命成长值
    public double hpAptMax;//生命成长值
    public double attackApt;//攻击力成长值
    public double attackAptMax;//攻击力成长值
    public double attackSpeedApt;//攻击速度成长值,会影响子弹发射间隔
    public double attackSpeedAptMax;//攻击速度成长值,会影响子弹发射间隔
    public double rangeApt;//射程成长值
    public double rangeAptMax;//射程成长值
    public int SlotNum;//卡槽数量
    public List<int> skillIds;
}
/// <summary>
/// A reduced snapshot without level, hp, talent maxima or slot count; skillIds starts empty rather
/// than null.
/// </summary>
public class SmallTowerNetInfo
{
    //plant pot
    public int hpPot, attackPot, speedPot, rangePot;
    public double hpApt;//生命成长值
    public double attackApt;//攻击力成长值
    public double attackSpeedApt;//攻击速度成长值,会影响子弹发射间隔
    public double rangeApt;//射程成长值
    public List<int> skillIds;
    public SmallTowerNetInfo()
    {
        skillIds = new List<int>();
    }
}
}
