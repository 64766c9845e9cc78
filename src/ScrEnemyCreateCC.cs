/*
 * Builds enemy waves for mode codes 0, 1 and 2 (and 3 in a few checks). 自动组装生成敌人 runs a progress
 * check, then derives base HP, attack, a spawn-range pair and an enemy count from the level. It
 * then starts one 组装组合生产单个敌人 coroutine per enemy. Each coroutine waits a random delay, then waits
 * again while the live enemy count is over a cap. It then takes an instance from ScrPoolManger,
 * places it, registers it in ScrEnemyManageCC.AllEnemys and initialises it. The counter ls_累计阀 and
 * the array ls_z are fields shared by all running coroutines, and spawning relies on Start having
 * cached enemyManage. The remaining public methods turn level or wave numbers into part-range
 * bounds, troop weights and per-troop counts without touching this state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaNix;

/// <summary>
/// Singleton component: Awake publishes the instance through Instance so other scripts reach it
/// without a reference; a second instance would overwrite it.
/// </summary>
public class ScrEnemyCreateCC : MonoBehaviour
{
    public static ScrEnemyCreateCC Instance;
    /// <summary>
    /// Running counter handed to each spawned enemy as its id; it is incremented once per enemy and
    /// never reset in this class, so ids differ across waves.
    /// </summary>
    int ID_lj = 0;                              //怪物ID     

    public List<GameObject> EnemyObj_high_list; //玩家质量高设备上的怪物列表
    public List<GameObject> EnemyObj_low__list; //玩家质量低设备上的怪物列表

    public List<GameObject> EnemyObj_list;      /// <summary>玩家收取电脑上的怪物列表</summary>
    public List<GameObject> EnemyObj_list_Low;

    /// <summary>
    /// Holds the two spawn coordinates (x then z) last computed; each coroutine overwrites it just
    /// before reading it, with no yield in between.
    /// </summary>
    float[] ls_z;                               //根据策划所给数据 获取怪物在Z轴的随机长度值
    ScrEnemyManageCC enemyManage;
    /// <summary>
    /// Cycles 1, 2, …, 15, 0, 1 … once per wave call; coroutines read its value at spawn time, not
    /// at call time, so a later wave can change the spawn points of enemies still waiting.
    /// </summary>
    int ls_累计阀 = 0;
    protected void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Cached here and used by the spawn coroutines, so spawning must not begin before this
        // Start has run.
        enemyManage = ScrEnemyManageCC.Instance;

    }
    /// <summary>
    /// Calls GameManager.FreezeAC(10) when the requested level disagrees with stored progress. With
    /// b = DataBoNum_yg - 999, a level at least two below b triggers it: b = 50 freezes for 48 but
    /// not for 49 or 50. Any level of 330 or more triggers it independently, so both checks can
    /// fire in one call.
    /// </summary>
    void 判外挂_业务逻辑(int c层数)
    {
        if (DF.playerData.DataBoNum_yg - 999 != c层数)//策划  如果怪物刷出来的时候 玩家的下一层没有增加 该功能 
        {

            if (c层数 <= DF.playerData.DataBoNum_yg - 999 - 2)
            {
                Debug.LogError("外挂处理 = 2");
                GameManager.Instance.FreezeAC(10);       //加速外挂 或者第3个客户端  --数据不同步的外挂
            }

        }
        if (c层数 >= 330)//跳了约层
        {
            Debug.LogError("外挂处理 = 2_1");
            GameManager.Instance.FreezeAC(10);       //加速外挂 或者第3个客户端  --数据不同步的外挂
        }

    }
    /// <summary>
    /// 自动组装生成敌人
    /// </summary>
    /// <param name="cType">0 是闯关 1.是副本 2.是世界boss  .3暂时未定 只能打一次的boss</param>
    public void 自动组装生成敌人(int c层数, int cType, int c当前波次, int c副本当前波次)
    {
        // The coroutine reads 当前刷波类型 back when it starts, so it is stored before any enemy
        // coroutine is started.
        if (ScrEnemyManageCC.Instance)
        {
            ScrEnemyManageCC.Instance.当前刷波类型 = cType;
        }
        // Runs before the level is clamped, so the check sees the level exactly as requested.
        判外挂_业务逻辑(c层数);
        ls_累计阀++;
        if (ls_累计阀 > 15)
        {
            ls_累计阀 = 0;
        }

        // Levels up to 4, including zero or negative values, count as level 1 from here on, for
        // stats, troop choice and spawn delay alike.
        if (c层数 <= 4)
        {
            c层数 = 1;
        }
        // Starting count of level + 30; mode 1 derives its count from it, and only modes outside
        // 0–2 keep it unchanged.
        int ls_敌人总数量 = c层数 + 30;
        int ls_当前层数十位数 = Utils.Get10进制_个位数(c层数);
        int ls_当前层数个位数 = Utils.Get10进制_个位数(c副本当前波次) + 1;

        // Stats grow with the square of the level times d, the value Utils.Get10进制_个位数 returns for
        // the level: at level 20, HP is 400·d + 1 and attack is 20·d / 2 in integer division, held
        // at 1 at least.
        int ls_基础血量 = (int)(c层数 * c层数 * ls_当前层数十位数 + 1);
        int ls_基础攻击 = c层数 * ls_当前层数十位数 / 2;
        if (ls_基础攻击 <= 1)
        {
            ls_基础攻击 = 1;
        }

        // c层数 / 10 is integer division before the float division: level 65 gives 6 / 3.01 ≈ 1.99,
        // so this is (int)4.99 = 4 and the next is (int)3.99 = 3. The pair feeds
        // Utils.GetRoundfunction in every mode except 0.
        int ls_兵种基础随机距 = (int)(3 + c层数 / 10 / 3.01f);
        int ls_兵种基础随机 = (int)(2 + c层数 / 10 / 3.01f);
        //根据副本 调整 
        if (cType == 0)
        {
            // After these additions the pair sums to at least 19 in mode 0, so the clamp below
            // always turns it into 5 and 8; mode 0 also drops the +1 and divides HP by 5.
            ls_兵种基础随机距 += 2 + (c层数) * 2;
            ls_兵种基础随机 += 8 + (c层数) * 2;
            ls_基础血量 = (int)(c层数 * c层数 * ls_当前层数十位数 / 5);
        }
        else if (cType == 1)
        {
            ls_基础血量 *= 4;
            ls_兵种基础随机 += 3;
        }
        else if (cType == 2)
        {
            ls_兵种基础随机距 = 3 + ls_当前层数个位数 / 4;
            ls_兵种基础随机 = 2 + ls_当前层数个位数 / 4;
            // Integer math: HP is scaled by wave / 20, so waves 0 to 19 reduce it and wave 0 makes
            // it 0, which the +1 in the loop turns into 1.
            ls_基础血量 = ls_基础血量 * c副本当前波次 / 20;
        }
        // Caps the spawn spread: any pair summing to 12 or more becomes 5 and 8.
        if (ls_兵种基础随机 + ls_兵种基础随机距 >= 12)
        {
            ls_兵种基础随机 = 5;
            ls_兵种基础随机距 = 8;
        }
        // Mode 0 counts are multiples of DF.Eff_小兵数量 chosen by level band; level 45, for example,
        // spawns 12 times that setting.
        if (cType == 0)
        {  //只有每层中的 小怪 有数量限制
            if (c层数 < 10)
            {
                ls_敌人总数量 = 8 * DF.Eff_小兵数量; //根据不同层数,组装数量最大值
            }
            else if (c层数 < 30)
            {
                ls_敌人总数量 = 10 * DF.Eff_小兵数量; //根据不同层数,组装数量最大值
            }
            else if (c层数 < 90)
            {
                ls_敌人总数量 = 12 * DF.Eff_小兵数量; //根据不同层数,组装数量最大值
            }
            else if (c层数 < 120)//特殊小怪层 少打点怪展示
            {
                ls_敌人总数量 = 10 * DF.Eff_小兵数量; //根据不同层数,组装数量最大值
            }
            else if (c层数 < 150)//大boss层少打点怪多打boss
            {
                ls_敌人总数量 = 9 * DF.Eff_小兵数量; //根据不同层数,组装数量最大值
            }
            else
            {
                ls_敌人总数量 = 7 * DF.Eff_小兵数量; //根据不同层数,组装数量最大值
            }
        }
        else if (cType == 1)
        {//副本
         //泥浆副本钱多，倍数增加导致波次数过大装备爆红
            ls_敌人总数量 = (int)(Mathf.Pow(ls_敌人总数量, 0.8f)) * 10;
            // The count is Pow(level + 30, 0.8) truncated, then times 10: level 50 gives 80^0.8 ≈
            // 33.3, so 330 enemies.
            Debug.Log("ls_敌人总数量 = " + ls_敌人总数量);
        }
        else if (cType == 2)
        {//世界boss
            // Mode 2 uses fixed counts per level band, independent of DF.Eff_小兵数量.
            if (c层数 < 10)
            {
                ls_敌人总数量 = 22;
            }
            else if (c层数 < 30)
            {
                ls_敌人总数量 = 33;
            }
            else if (c层数 < 90)
            {
                ls_敌人总数量 = 44;
            }
            else if (c层数 < 120)//特殊小怪层 少打点怪展示
            {
                ls_敌人总数量 = 55;
            }
            else if (c层数 < 150)//大boss层少打点怪多打boss
            {
                ls_敌人总数量 = 44;
            }
            else
            {
                ls_敌人总数量 = 33;
            }
        }

        // One entry is appended per call, so the list gains one count per wave built.
        ScrEnemyManageCC.Instance.每波敌人数量.Add(ls_敌人总数量);//只会记录一次

        if (cType == 0)
        {  //只有 闯关进度敌人信息是读取的 
            // Mode 0 publishes three times the spawned count as the level maximum; modes 1 and 2
            // publish the count itself, and other modes leave the previous value.
            DF.当前层数怪物最大数量 = ls_敌人总数量 * 3;
        }
        else if (cType == 1)
        {//副本
            DF.当前层数怪物最大数量 = ls_敌人总数量;
        }
        else if (cType == 2)
        {//世界boss
            DF.当前层数怪物最大数量 = ls_敌人总数量;
        }

        float ls_技能降低 = 1;
        // The reduction applies only when Utils.YFHaveSkId finds skill 16021; then the first of
        // 16023, 16022 or 16021 met in list order decides, so a list [16022, 16023] yields 0.3,
        // not 0.2.
        if (Utils.YFHaveSkId(16021, DF.pDt.HjSkList))
        {//怪物攻击降低
            for (int j = 0; j < DF.pDt.HjSkList.Count; j++)
            {
                if (DF.pDt.HjSkList[j] == 16023)
                {
                    ls_技能降低 = 0.2f;
                    break;
                }
                else if (DF.pDt.HjSkList[j] == 16022)
                {
                    ls_技能降低 = 0.3f;
                    break;
                }
                else if (DF.pDt.HjSkList[j] == 16021)
                {
                    ls_技能降低 = 0.4f;
                    break;
                }
            }
        }




        // Each iteration starts its own coroutine, so all enemies of a wave wait out their delays
        // concurrently rather than one after another.
        for (int i = 0; i < ls_敌人总数量; i++)
        {
            ID_lj++;
            int ls_Eff_兵种基础随机距 = ls_基础血量 + 1;//怪物HP数据
            int ls_Eff_兵种基础随机 = ls_基础攻击 + 1;//怪物攻击数值
            float ls_敌人的移动速度 = 1, ls_动作快慢 = 1, ls_怪物模型大小 = 1;


            // The troop list is rebuilt for each enemy, so in levels 100 to 299 its 50% branch is
            // rolled again per enemy; the index comes from Utils.GetR(0, Count). For any level of
            // 1 or more the list is non-empty.
            List<string> ls_兵种名字 = 根据不同层数返回不同兵种(c层数, cType);
            string ls_兵种模型名称 = ls_兵种名字[Utils.GetR(0, ls_兵种名字.Count)];


            //模型大小
            if (ls_兵种模型名称 == "WKz_1民兵")
            {
                ls_Eff_兵种基础随机距 = ls_Eff_兵种基础随机距;
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机;
                ls_怪物模型大小 *= 1f;
                ls_动作快慢 = (int)(ls_动作快慢 * 1.2f);
                ls_敌人的移动速度 *= 1f;
            }
            else if (ls_兵种模型名称 == "WKz_2长枪")
            {
                ls_Eff_兵种基础随机距 = ls_Eff_兵种基础随机距;
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机 * 2;
                ls_怪物模型大小 *= 2f;
                ls_动作快慢 *= 1f;
                ls_敌人的移动速度 *= 1f;
            }
            else if (ls_兵种模型名称 == "WKz_3弓箭")
            {
                ls_Eff_兵种基础随机距 = (int)(ls_Eff_兵种基础随机距 * 0.4f);
                ls_Eff_兵种基础随机 = (int)(ls_Eff_兵种基础随机 * 0.2f);
                ls_怪物模型大小 *= 5f;
                ls_动作快慢 *= 0.35f;
                ls_敌人的移动速度 *= 1.3f;
            }
            else if (ls_兵种模型名称 == "WKz_4剑士")
            {
                ls_Eff_兵种基础随机距 *= 4;
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机;
                ls_怪物模型大小 *= 1f;
                ls_动作快慢 *= 2f;
                ls_敌人的移动速度 *= 1;
            }
            else if (ls_兵种模型名称 == "WKz_5锤兵")
            {
                ls_Eff_兵种基础随机距 = ls_Eff_兵种基础随机距;
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机 * 4;
                ls_怪物模型大小 *= 1.5f;
                ls_动作快慢 *= 0.2f;
                ls_敌人的移动速度 *= 0.8f;
            }
            else if (ls_兵种模型名称 == "WKz_6斧兵")
            {
                ls_Eff_兵种基础随机距 *= 2;
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机 * 3;
                ls_怪物模型大小 *= 1.8f;
                ls_动作快慢 *= 0.4f;
                ls_敌人的移动速度 *= 0.8f;
            }
            else if (ls_兵种模型名称 == "WKz_7小法")
            {
                ls_Eff_兵种基础随机距 = (int)(ls_Eff_兵种基础随机距 * 0.2f);
                ls_Eff_兵种基础随机 = (int)(ls_Eff_兵种基础随机 * 0.4f);
                ls_怪物模型大小 *= 4;
                ls_动作快慢 *= 0.2f;
                ls_敌人的移动速度 *= 1.1f;
            }
            else if (ls_兵种模型名称 == "WKz_8大法")
            {
                ls_Eff_兵种基础随机距 = (int)(ls_Eff_兵种基础随机距 * 0.3f);
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机;
                ls_怪物模型大小 *= 7f;
                ls_动作快慢 *= 0.1f;
                ls_敌人的移动速度 *= 0.5f;
            }
            else if (ls_兵种模型名称 == "WKz_11轻骑兵")
            {
                ls_Eff_兵种基础随机距 = ls_Eff_兵种基础随机距;
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机;
                ls_怪物模型大小 *= 2.5f;
                ls_动作快慢 *= 0.5f;
                ls_敌人的移动速度 *= 2.8f;
            }
            else if (ls_兵种模型名称 == "WKz_12重骑兵")
            {
                ls_Eff_兵种基础随机距 *= 8;
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机;
                ls_怪物模型大小 *= 2.2f;
                ls_动作快慢 *= 0.4f;
                ls_敌人的移动速度 *= 2.1f;
            }
            else if (ls_兵种模型名称 == "WKz_13法骑兵")
            {
                ls_Eff_兵种基础随机距 *= 3;
                ls_Eff_兵种基础随机 = ls_Eff_兵种基础随机;
                ls_怪物模型大小 *= 5f;
                ls_动作快慢 *= 0.3f;
                ls_敌人的移动速度 *= 1.8f;
            }
            else if (ls_兵种模型名称 == "WKz_21战车")
            {
                ls_Eff_兵种基础随机距 *= (int)(ls_Eff_兵种基础随机距 * 0.1f);
                ls_Eff_兵种基础随机 *= 2;
                // The chariot model grows by 2 plus d, the value computed for the level.
                ls_怪物模型大小 *= (2 + ls_当前层数十位数);
                ls_动作快慢 *= 1f;
                ls_敌人的移动速度 *= 0.2f;
            }

            //怪物基础属性
            if (cType == 1 && c层数 >= 150)//副本的怪物属性放大
            {
                ls_Eff_兵种基础随机 *= Utils.Get10进制_个位数(c层数 - 150);//攻击
                ls_敌人的移动速度 += Utils.GetR(0f, (float)Utils.Get10进制_个位数(c层数 - 150)) / 4.1f;//移动速度
                ls_Eff_兵种基础随机距 *= Utils.Get10进制_个位数(c层数 - 150);//hp

            }
            else if (cType == 0)
            {//闯关的怪物血量放大
                // Mode 0 multiplies HP by d once more and sets every enemy's attack to 1.
                ls_Eff_兵种基础随机距 *= Utils.Get10进制_个位数(c层数);
                ls_Eff_兵种基础随机 = 1;
            }
            if (cType != 1 && cType != 2)
            {
                // Every mode but 1 and 2 rescales HP by 20 / n², with n = DF.Eff_小兵数量, then adds
                // 2: HP 1000 with n = 2 becomes 1000·20/4 + 2 = 5002.
                ls_Eff_兵种基础随机距 = (int)(ls_Eff_兵种基础随机距 * 20f / (DF.Eff_小兵数量 * DF.Eff_小兵数量) + 2);
            }
            // From level 338, every mode sets HP and attack to 10,000,000 and doubles size, action
            // speed and movement.
            if (c层数 >= 338)//打世界BOSS
            {
                ls_Eff_兵种基础随机距 = 10000000;          
                 ls_Eff_兵种基础随机 =  10000000;
                ls_怪物模型大小 *= 2f;
                ls_动作快慢 *= 2f;
                ls_敌人的移动速度 *= 2f;
            }
            // 10e7 is 100,000,000; HP at or above it, or below 1, is replaced with 90000900 before
            // the final scaling.
            if (ls_Eff_兵种基础随机距 >= (float)10e7 || ls_Eff_兵种基础随机距 < 1)
                ls_Eff_兵种基础随机距 = 90000900;//filter inf
            //私人闯关变为多个小怪
            if (cType == 2 || cType == 3)
            {
                // Modes 2 and 3 always spawn enemies with attack 1, whatever the earlier
                // multipliers gave.
                ls_Eff_兵种基础随机 = 1;
            }

            // Final HP is (HP + 1) times DF.小兵血量倍数, truncated; attack is multiplied by the skill
            // factor and truncated, so attack 3 with factor 0.3 becomes 0. The spawn-range pair is
            // passed as computed for the wave, and model size plus 1 is passed last.
            StartCoroutine(组装组合生产单个敌人(c层数, ls_兵种模型名称, cType, ID_lj,
                ls_兵种基础随机距, ls_兵种基础随机,
                (int)(ls_Eff_兵种基础随机距 * DF.小兵血量倍数 + DF.小兵血量倍数),//最大多少血
                (int)(ls_Eff_兵种基础随机 * ls_技能降低),//怪物攻击
                ls_敌人的移动速度, ls_动作快慢, ls_怪物模型大小 + 1));//怪物移动速度，动画速度
        }
    }

    /// <summary>
    /// The code before the first yield runs inside StartCoroutine, so the delay and the size and
    /// strength factors are fixed at call time; the enemy itself is created only after the waits,
    /// and the last argument reaches SetEnemyBrith_组合 unchanged.
    /// </summary>
    IEnumerator 组装组合生产单个敌人(int c层数, string c兵种名称, int c副本类型, int cId, int c基础距, int c随机距, int cHP, int cAtk, float cMoveSP, float cAtkSP, float cAtkRG)
    {
        float ls_随机最小值 = 0.001f; float ls_随机值 = 5.01f;
        // Read during the StartCoroutine call, right after 自动组装生成敌人 stored it, so it normally
        // equals c副本类型.
        int ls_当前波次 = ScrEnemyManageCC.Instance.当前刷波类型;
        // Modes 2 and 3 shrink the delay range to 0.001–0.001, so those enemies appear almost at
        // once.
        if (c副本类型 == 2 || c副本类型 == 3 || ls_当前波次 == 2 || ls_当前波次 == 3)
        { //boss关时刷怪间隔短些
            ls_随机值 = 0.001f;   //boss关时刷怪间隔短些
        }

        // The mode 1 check comes last and wins: the upper bound is 3.001 + level/5, capped at
        // 30.001, so level 50 waits up to 13.001 s.
        if (c副本类型 == 1 || ls_当前波次 == 1)
        {
            float ls_固定值 = 3.001f + c层数 / 5f;
            if (ls_固定值 >= 30)
            {
                ls_固定值 = 30.001f;
            }
            ls_随机值 = ls_固定值;
        }

        // Mode 0 and any other mode draw from 0.001 to 5.01 seconds.
        float ls_协程等待时间 = Utils.GetR(ls_随机最小值, ls_随机值);  //boss关时刷怪间隔短些    

        //boss难度递增
        //首先每个环节要保证血量递增,不能血量规律出现重复波动

        //(血量)生成怪物的强度系数 = 大概线性递增(监听时间/13)     最高： 0 ~ 13 秒   最低： 0 ~ 13 时间
        float ls_boss环节根据时间产生的强度 = 1;
        //(大小)生成怪物的模型大小调整 = 大概线性递增((监听时间/2) + 5)
        float ls_boss环节根据时间产生的大小 = 1;
        if (c副本类型 == 1 || ls_当前波次 == 1)
        {
            // Only mode 1 ties strength and size to the drawn delay. A 6.5 s delay halves HP
            // (6.5/13.001 ≈ 0.5), and 26 s doubles it. Size is (delay/2 + 5)/10.001, clamped to
            // 0.8–1.6, so 0 s gives 0.8, 12 s about 1.1, and over 22 s gives 1.6. Other modes keep
            // both at 1.
            ls_boss环节根据时间产生的强度 = ls_协程等待时间 / 13.001f;    //怪物强度（挑战提升难度）    
            ls_boss环节根据时间产生的大小 = (ls_协程等待时间 / 2f + 5) / 10.001f;//怪物体型
            if (ls_boss环节根据时间产生的大小 < 0.8f)
            {
                ls_boss环节根据时间产生的大小 = 0.8f;
            }
            else if (ls_boss环节根据时间产生的大小 > 1.6f)
            {
                ls_boss环节根据时间产生的大小 = 1.6f;
            }
        }

        yield return new WaitForSeconds(ls_协程等待时间);



        //too many enemies,including time/
        for (int i = 0; i < 9999; i++)//why? while手机出错？
        {
            // While mode 0 has at least 60·DF.Eff_小兵数量 live enemies, or mode 1 at least 120, this
            // rechecks every 0.6–0.9 s; after 9999 checks the loop ends and the enemy spawns
            // anyway. Other modes never wait here.
            if (c副本类型 == 0 && enemyManage.AllEnemys.Count >= 60 * DF.Eff_小兵数量)
            {
                yield return new WaitForSeconds(Utils.GetR(0.6f, 0.9f));
                continue;
            }
            else
            if (c副本类型 == 1 && enemyManage.AllEnemys.Count >= 120)
            {
                yield return new WaitForSeconds(Utils.GetR(0.6f, 0.9f));
                continue;
            }
            break;
        }
        //出英雄boss
        if (GameManager.Instance.加载场景中阀
            || (!DF.playerData.Guide)
            || ((DF.GoBoos时期_准备阀 || DF.GoBoos时期阀) && c副本类型 != 1))
        { //出英雄boss
            // This waits one frame only; the coroutine then continues to the spawn code below in
            // every case.
            yield return null;
        }

        //根据不同副本 产生不同随机范围的怪物坐标 
        if (c副本类型 == 0)
        {

            // Mode 0 picks from level spawn points using the shared counter's current value; other
            // modes compute a point from the wave's range pair. ls_z[0] becomes x and ls_z[1]
            // becomes z, with y = 0.
            ls_z = Utils.Get每个关卡刷兵随机坐标点(ls_累计阀, c副本类型);
        }
        else
        {
            ls_z = Utils.GetRoundfunction(c基础距, c随机距);

        }

        //根据层数随机产生怪物名称
        GameObject ls_敌人 = ScrPoolManger.instance.OutPool(c兵种名称, true).gameObject;
        ls_敌人.transform.localPosition = new Vector3(ls_z[0], 0, ls_z[1]);
        // Only mode 1 changes the scale; other modes get scale 1. The model-size value is not
        // applied here but passed to SetEnemyBrith_组合.
        ls_敌人.transform.localScale = new Vector3(ls_boss环节根据时间产生的大小, ls_boss环节根据时间产生的大小, ls_boss环节根据时间产生的大小);

        // The one-argument SetParent keeps the object's world position, rotation and scale while
        // changing its parent.
        ls_敌人.transform.SetParent(GameController.Instance.小兵节点.transform);
        enemyManage.AllEnemys.Add(ls_敌人.GetComponent<ScrEnemy_1CC>());

        // The enemy just added is the last element, so Count − 1 addresses it.
        int ls_加载数量 = enemyManage.AllEnemys.Count;
        enemyManage.AllEnemys[ls_加载数量 - 1].SetEnemyBrith_组合(cId, c副本类型, c兵种名称,
            cHP * ls_boss环节根据时间产生的强度,
            cAtk, cMoveSP, cAtkSP, cAtkRG);       //设置生成初始值

        // With camera view on and no enemy holding the camera, the camera goes to the enemy at
        // Count/2 − 1, or to index 0 when fewer than two exist; with 5 enemies that is index 1.
        // The holder index is set to 0 whichever enemy receives it, and the main camera is
        // switched off.
        if (DF.摄像机是否处于怪物视角 && DF.摄像机处于几号怪物 == -1)//摄像机没有人的时间重装摄像机
        {
            Debug.Log("创建时因为没有摄像机所以创建给小怪");
            DF.摄像机处于几号怪物 = 0;
            int ls_毫无意义 = 1;
            if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 2)
            {
                ls_毫无意义 = 2;
            }
            enemyManage.AllEnemys[enemyManage.AllEnemys.Count / ls_毫无意义 - 1].camera_obj.SetActive(true);
            ScrEnemyManageCC.Instance.AllEnemys[enemyManage.AllEnemys.Count / ls_毫无意义 - 1].摄像机目前是否在我的身上 = true;



            NewMainPanel.instance.小兵头像Group.SetActive(true);
            GameController.Instance.camera_Main.SetActive(false);
        }
    }

    /// <summary>
    /// Levels up to 20 get one fixed name and 21–100 a pair. From 100, a random trio is appended (a
    /// fixed four from 300), so level 100 returns five names. 战车 appears only from level 200.
    /// </summary>
    private List<string> 根据不同层数返回不同兵种(int c层数, int c副本类型)
    {
        List<string> ls_兵种名字 = new List<string>();
        //怪物动画 策划给的 
        if (c层数 <= 4)
        {
            ls_兵种名字.Add("WKz_1民兵");
        }
        else if (c层数 <= 5)
        {
            ls_兵种名字.Add("WKz_2长枪");
        }
        else if (c层数 <= 6)
        {
            ls_兵种名字.Add("WKz_6斧兵");
        }
        else if (c层数 <= 7)
        {
            ls_兵种名字.Add("WKz_4剑士");
        }
        else if (c层数 <= 8)
        {
            ls_兵种名字.Add("WKz_5锤兵");
        }
        else if (c层数 <= 9)
        {
            ls_兵种名字.Add("WKz_6斧兵");
        }
        else if (c层数 <= 11)
        {
            ls_兵种名字.Add("WKz_11轻骑兵");
        }
        else if (c层数 <= 13)
        {
            ls_兵种名字.Add("WKz_12重骑兵");
        }
        else if (c层数 <= 15)
        {
            ls_兵种名字.Add("WKz_11轻骑兵");
        }
        else if (c层数 <= 18)
        {
            ls_兵种名字.Add("WKz_7小法");
        }
        else if (c层数 <= 20)
        {
            ls_兵种名字.Add("WKz_13法骑兵");
        }
        //以及以上组合规律,依次随机
        else if (c层数 <= 30)
        {
            ls_兵种名字.Add("WKz_1民兵");
            ls_兵种名字.Add("WKz_3弓箭");
        }
        else if (c层数 <= 40)
        {
            ls_兵种名字.Add("WKz_2长枪");
            ls_兵种名字.Add("WKz_7小法");
        }
        else if (c层数 <= 50)
        {
            ls_兵种名字.Add("WKz_4剑士");
            ls_兵种名字.Add("WKz_8大法");
        }
        else if (c层数 <= 60)
        {
            ls_兵种名字.Add("WKz_5锤兵");
            ls_兵种名字.Add("WKz_11轻骑兵");
        }
        else if (c层数 <= 70)
        {
            ls_兵种名字.Add("WKz_6斧兵");
            ls_兵种名字.Add("WKz_12重骑兵");
        }
        else if (c层数 <= 80)
        {
            ls_兵种名字.Add("WKz_4剑士");
            ls_兵种名字.Add("WKz_13法骑兵");
        }
        else if (c层数 <= 90)
        {
            ls_兵种名字.Add("WKz_1民兵");
            ls_兵种名字.Add("WKz_8大法");
        }
        else if (c层数 <= 100)
        {
            ls_兵种名字.Add("WKz_11轻骑兵");
            ls_兵种名字.Add("WKz_3弓箭");
        }
        //根据层数返回不同兵种
        if (c层数 >= 300)
        {
            ls_兵种名字.Add("WKz_2长枪");
            ls_兵种名字.Add("WKz_6斧兵");
            ls_兵种名字.Add("WKz_13法骑兵");
            //300 增加战车
            ls_兵种名字.Add("WKz_21战车");
        }
        else if (c层数 >= 200)
        {
            if (Utils.GetYFbyBl(0.5f))
            {
                ls_兵种名字.Add("WKz_4剑士");
                ls_兵种名字.Add("WKz_3弓箭");
                //增加boss的模型
                ls_兵种名字.Add("WKz_12重骑兵");
            }
            else
            {
                ls_兵种名字.Add("WKz_2长枪");
                ls_兵种名字.Add("WKz_6斧兵");
                ls_兵种名字.Add("WKz_21战车");
            }

        }
        else if (c层数 >= 100)
        {
            if (Utils.GetYFbyBl(0.5f))
            {
                ls_兵种名字.Add("WKz_1民兵");
                ls_兵种名字.Add("WKz_3弓箭");
                ls_兵种名字.Add("WKz_11轻骑兵");
            }
            else
            {
                ls_兵种名字.Add("WKz_2长枪");
                ls_兵种名字.Add("WKz_5锤兵");
                ls_兵种名字.Add("WKz_13法骑兵");
            }

        }


        return ls_兵种名字;
    }


    /// <summary>
    /// 根据层数返回不同部件的范围区间（组合算法需要）
    /// return    e左耳 f右耳 g花纹 h角 i嘴
    /// </summary>
    /// <param name="c层数"></param>
    /// <returns></returns>
    public int[] 根据层数返回不同部件的范围区间(int c层数)
    {
        // Only index 1 of each pair is set and returned; index 0 stays 1 and is never read.
        int[] ls_左耳 = new int[2] { 1, 1 };
        int[] ls_右耳 = new int[2] { 1, 1 };
        int[] ls_花纹 = new int[2] { 1, 1 };
        int[] ls_角 = new int[2] { 1, 1 };
        int[] ls_嘴 = new int[2] { 1, 1 };

        // The returned order is left ear, right ear, pattern, horn, mouth. Levels 1–3 give left
        // ear 0, and all levels from 80 up share the same bounds.
        if (c层数 <= 3)
        {
            ls_花纹[1] = 1;
            ls_嘴[1] = 1;
            ls_角[1] = 1;
            ls_左耳[1] = 0;
            ls_右耳[1] = 1;
        }
        else if (c层数 <= 5)
        {
            ls_花纹[1] = 2;
            ls_嘴[1] = 1;
            ls_角[1] = 1;
            ls_左耳[1] = 1;
            ls_右耳[1] = 2;
        }
        else if (c层数 <= 9)
        {
            ls_花纹[1] = 2;
            ls_嘴[1] = 2;
            ls_角[1] = 1;
            ls_左耳[1] = 2;
            ls_右耳[1] = 2;
        }
        else if (c层数 <= 14)
        {
            ls_花纹[1] = 2;
            ls_嘴[1] = 2;
            ls_角[1] = 1;
            ls_左耳[1] = 1;
            ls_右耳[1] = 3;
        }
        else if (c层数 <= 19)
        {
            ls_花纹[1] = 3;
            ls_嘴[1] = 2;
            ls_角[1] = 1;
            ls_左耳[1] = 2;
            ls_右耳[1] = 3;
        }
        else if (c层数 <= 29)
        {
            ls_花纹[1] = 3;
            ls_嘴[1] = 2;
            ls_角[1] = 1;
            ls_左耳[1] = 2;
            ls_右耳[1] = 4;
        }
        else if (c层数 <= 39)
        {
            ls_花纹[1] = 4;
            ls_嘴[1] = 3;
            ls_角[1] = 1;
            ls_左耳[1] = 3;
            ls_右耳[1] = 4;
        }
        else if (c层数 <= 49)
        {
            ls_花纹[1] = 5;
            ls_嘴[1] = 4;
            ls_角[1] = 2;
            ls_左耳[1] = 4;
            ls_右耳[1] = 5;
        }
        else if (c层数 <= 59)
        {
            ls_花纹[1] = 6;
            ls_嘴[1] = 5;
            ls_角[1] = 2;
            ls_左耳[1] = 5;
            ls_右耳[1] = 6;
        }
        else if (c层数 <= 69)
        {
            ls_花纹[1] = 7;
            ls_嘴[1] = 5;
            ls_角[1] = 2;
            ls_左耳[1] = 6;
            ls_右耳[1] = 7;
        }
        else if (c层数 <= 79)
        {
            ls_花纹[1] = 8;
            ls_嘴[1] = 5;
            ls_角[1] = 2;
            ls_左耳[1] = 7;
            ls_右耳[1] = 8;
        }
        else if (c层数 <= 89)
        {
            ls_花纹[1] = 9;
            ls_嘴[1] = 5;
            ls_角[1] = 2;
            ls_左耳[1] = 8;
            ls_右耳[1] = 8;
        }
        else
        {
            ls_花纹[1] = 9;
            ls_嘴[1] = 5;
            ls_角[1] = 2;
            ls_左耳[1] = 8;
            ls_右耳[1] = 8;
        }

        return new int[] { ls_左耳[1], ls_右耳[1], ls_花纹[1], ls_角[1], ls_嘴[1] };
    }
    /// <summary>
    /// 获取各个兵种的占比
    /// </summary>
    /// <returns></returns>
    public float[] GetArmsRatioByWaveNum(int waveNum)
    {
        // Each of the six weights is a base weight times its own random factor from
        // Utils.GetR(0.2f, 1.8f), with no normalisation. A band whose bases sum to 1 can therefore
        // total anywhere from 0.2 to 1.8, and zero bases stay zero.
        float[] sum = new float[6];

        //1 民兵
        if (waveNum <= 5)
        {
            // Waves up to 5 are the only deterministic case: all weight goes to slot 0.
            sum[0] = 1;
            sum[1] = 0;
            sum[2] = 0;
            sum[3] = 0;
            sum[4] = 0;
            sum[5] = 0;
        }
        //2 民兵 长枪
        else if (waveNum <= 10)
        {
            sum[0] = 0.8f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0 * Utils.GetR(0.2f, 1.8f);
        }
        //3 民兵 长枪 斧兵
        else if (waveNum <= 20)
        {
            sum[0] = 0.7f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0 * Utils.GetR(0.2f, 1.8f);
        }
        //4 民兵 长枪 斧兵 弓箭
        else if (waveNum <= 30)
        {
            sum[0] = 0.6f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0 * Utils.GetR(0.2f, 1.8f);
        }
        //5 民兵 长枪 斧兵 弓箭 小法
        else if (waveNum <= 40)
        {
            sum[0] = 0.5f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0 * Utils.GetR(0.2f, 1.8f);
        }
        //6 民兵 长枪 斧兵 弓箭 小法 大法
        else if (waveNum <= 50)
        {
            sum[0] = 0.4f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
        }
        //7 民兵 弓箭 小法 大法 轻骑
        else if (waveNum <= 60)
        {
            sum[0] = 0.3f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
        }
        //8 长枪 斧兵 小法 大法 轻骑 重骑
        else if (waveNum <= 70)
        {
            sum[0] = 0.3f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
        }
        //9 长枪 斧兵 小法 大法 轻骑 重骑 统领
        else if (waveNum <= 80)
        {
            sum[0] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
        }
        //10 斧兵 小法 大法 轻骑 重骑 统领 主帅
        else if (waveNum <= 90)
        {
            sum[0] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
        }
        //11 斧兵 小法 大法 轻骑 重骑 法骑 统领 主帅
        else if (waveNum <= 100)
        {
            sum[0] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.3f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
        }
        //12 小法 大法 轻骑 重骑 法骑 统领 主帅
        else if (waveNum <= 150)
        {
            sum[0] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.3f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0.2f * Utils.GetR(0.2f, 1.8f);
        }
        //13 小法 大法 轻骑 重骑 法骑 统领 主帅
        else
        {
            sum[0] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[1] = 0 * Utils.GetR(0.2f, 1.8f);
            sum[2] = 0.4f * Utils.GetR(0.2f, 1.8f);
            sum[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
            sum[5] = 0.4f * Utils.GetR(0.2f, 1.8f);
        }

        return sum;
    }

    /// <summary>
    /// 获取每一层每个兵种的数量,可与GetArmsRatioByWaveNum 返回结果混搭
    /// </summary>
    /// <param name="waveNum"></param>
    /// <returns></returns>
    public int[] GetArmsListByWaveNumAndArmRatio(int waveNum, float[] ratio)
    {
        // The scene count is 100·log10(wave) + 30, truncated and capped at 150: wave 1 gives 30,
        // wave 10 gives 130, and wave 16 or more gives 150. ratio needs at least six entries.
        int enemyCountScene = (int)(System.Math.Log10(waveNum) * 100) + 30;

        if (enemyCountScene >= 150)
        {
            enemyCountScene = 150;
        }
        // All initial values are overwritten by the loop.
        int[] result = new int[] { 1, 0, 0, 0, 0, 0 };
        for (int i = 0; i < result.Length; i++)
        {
            result[i] = (int)(enemyCountScene * ratio[i]);
        }

        // Slot 0 is recomputed as the remainder, so ratio[0] has no effect. Wave 10 with ratios
        // 0.3, 0.2, 0.1, 0.1 and 0.05 for slots 1–5 gives 39, 26, 13, 13 and 6, leaving 130 − 97 =
        // 33 for slot 0.
        result[0] = enemyCountScene - result[1] - result[2] - result[3] - result[4] - result[5];

        // When slots 1–5 exceed the count, slot 0 is held at 0 and the total then exceeds the
        // scene count.
        if (result[0] < 0)
        {
            result[0] = 0;
        }

        return result;
    }
}
