 /// <summary>
 /// Holds fixed tuning tables and two default player-data shapes. DataConfig has four-entry tables,
 /// one entry per tower index 0–3, plus matching "_yg" tables. DefaultPlayerData's constructor
 /// gives every per-tower array four slots to match. DefaultPlayerDataXhq keeps one skill list and
 /// single float stats instead of per-tower arrays. Its constructor only creates the two lists, so
 /// its four stat fields start at 0.
 /// </summary>
 public class DataConfig
 {
    //塔升级增加的属性值
    public static double[] TrUpHpAddNum   = { 20, 10, 3, 9}; 
    /// <summary>
    /// Each _yg entry equals the plain table's entry at the same index plus 999, e.g. tower 0 HP 20
    /// + 999 = 1019 and attack speed 0.005 + 999 = 999.005, so editing one table without the other
    /// breaks that offset.
    /// </summary>
    public static double[] TrUpHpAddNum_yg   = { 1019, 1009, 1002, 1008};
    public static double[] TrUpAtkAddNum  = { 10, 17, 3, 1};
    public static double[] TrUpAtkAddNum_yg  = { 1009, 1016, 1002, 1000};
    public static double[] TrUpAtkSPAddNum = { 0.005, 0.012, 0.03, 0.01};
    public static double[] TrUpAtkSPAddNum_yg = { 999.005, 999.012, 999.03, 999.01};
    public static double[] TrUpAtkRGAddNum = { 0.07, 0.12, 0.16, 0.1 };
    public static double[] TrUpAtkRGAddNum_yg = { 999.07, 999.12, 999.16 , 999.1 };

    /// <summary>
    /// Both XHQ HP tables currently hold the same four values, e.g. 300 for tower 0 in each.
    /// </summary>
    public static double[] XHQTrHP_BaseNum  = { 300, 150, 80, 100 };
    public static double[] XHQTrUpHpAddNum  = { 300, 150, 80, 100 };
 }

//玩家数据
public class DefaultPlayerData
{
    public DefaultPlayerData()
    {
        HjSkList = new System.Collections.Generic.List<int>();


        DataTrAtt = new double[] { 1, 1, 1, 1 };      //塔的攻击伤害
        DataTrAttSP = new double[] { 1, 1, 1, 1 }; //塔的攻速
        DataTrAttRG = new double[] { 1, 1, 1, 1 }; //塔的攻击距离
        // HP starts at 999 for every tower while attack, speed and range start at 1; the _yg and
        // increment arrays below follow the same pattern.
        DataTrHpMax = new double[] { 999, 999, 999, 999 };  //塔的生命值

        DataTrAtt_yg = new double[] { 1, 1, 1, 1 };      //塔的攻击伤害伪值
        DataTrAttSP_yg = new double[] { 1, 1, 1, 1 }; //塔的攻速伪值
        DataTrAttRG_yg = new double[] { 1, 1, 1, 1 }; //塔的攻击距离伪值
        DataTrHpMax_yg = new double[] { 999, 999, 999, 999 };  //塔的生命值伪值

        Att_ygPwNum = new int[] { 1, 1, 1, 1 };          //伪随机数增量-攻击
        AttSP_ygPwNum = new int[] { 1, 1, 1, 1 };       //伪随机数增量-攻速
        AttRG_ygPwNum = new int[] { 1, 1, 1, 1 };       //伪随机数增量-距离
        HpMax_ygPwNum = new int[] { 999, 999, 999, 999 };       //伪随机数增量-生命值

        //所有塔的技能选择
        Sklist = new System.Collections.Generic.List<int>[]{
                 new System.Collections.Generic.List<int>(),
                 new System.Collections.Generic.List<int>(),
                 new System.Collections.Generic.List<int>(),
                 new System.Collections.Generic.List<int>()};
    }
    /// <summary>
    /// Indexed by tower 0–3; the constructor creates four separate empty lists so adding a skill to
    /// one tower leaves the others untouched.
    /// </summary>
    public System.Collections.Generic.List<int>[] Sklist;  //塔的被动技能编号

    public System.Collections.Generic.List<int> HjSkList;//全局的技能列表集合

    public double[] DataTrHpMax;  //塔的生命值,和升级函数有关

    public double[] DataTrAtt;      //塔的攻击力

    public double[] DataTrAttSP; //塔的攻速

    public double[] DataTrAttRG; //塔的攻击距离


    //伪随机数则需要从服务器获取生成后，再反推攻击等属性

    public int[] HpMax_ygPwNum;  //塔的生命值,功能伪随机数增量

    public int[] Att_ygPwNum;      //塔的攻击力,功能伪随机数增量

    public int[] AttSP_ygPwNum; //塔的攻速,功能伪随机数增量

    public int[] AttRG_ygPwNum; //塔的攻击距离,功能伪随机数增量


    //伪随机数则需要从服务器获取生成后，再反推攻击等属性

    public double[] DataTrHpMax_yg;  //塔的生命值,和升级函数有关–随机数相关

    public double[] DataTrAtt_yg;      //塔的攻击力–随机数相关

    public double[] DataTrAttSP_yg; //塔的攻速–随机数相关

    public double[] DataTrAttRG_yg; //塔的攻击距离–随机数相关
}

//玩家数据//系花区
public class DefaultPlayerDataXhq
{
    public DefaultPlayerDataXhq()
    {
        HjSkList = new System.Collections.Generic.List<int>();
         
        //所有塔的技能选择
        Sklist = new System.Collections.Generic.List<int>();
    }
    public System.Collections.Generic.List<int> Sklist;  //塔的被动技能编号

    public System.Collections.Generic.List<int> HjSkList;//全局的技能列表集合

    public float DataTrHpMax;  //塔的生命值,和升级函数有关

    public float DataTrAtt;      //塔的攻击力

    public float DataTrAttSP; //塔的攻速

    public float DataTrAttRG; //塔的攻击距离
}
