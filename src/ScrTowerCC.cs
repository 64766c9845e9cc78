/*
 * Runs one tower of four kinds, chosen by TrID (0 sun, 1 magic, 2 arrow, 3 cannon), using
 * per-tower arrays in DF.pDt and DF.playerData. Update handles downed and revived health,
 * self-healing, once-a-second skill effects and an attack cooldown kept under a per-object key in
 * ZendaNix.Utils.TimeDic. When the cooldown runs out it calls UpdateTrAtt, which damages enemies
 * from ScrEnemyManageCC according to the tower kind. The arrow tower only plays a trigger there;
 * its shots come through EventBanZang, which launches pooled arrows or schedules delayed 补丁半藏_隐形箭
 * hits. After each attack Update waits 30 ms before running again.
 */
using Grpc.Core;
using MagicOnion;
using MagicOnion.Client;
using MessagePack;
using MessagePack.Formatters.ChatApp.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNix;
using UnityEngine;
using Random = UnityEngine.Random;

public class ScrTowerCC : MonoBehaviour
{
    /// <summary>
    /// Holds HpCur, HpMax and Type for this tower. SetAttr assigns it, and LoadHpCur and the
    /// once-a-second skill checks read and change it.
    /// </summary>
    public TempTowerAttr attr;

    /// <summary>
    /// Indexes every per-tower array. SetAttr sets it from attr.Type. Update stops after the sun
    /// spin handling unless this is 1 to 3.
    /// </summary>
    public int TrID;                        //0日,1魔法,2弓箭,3大炮

    public Transform 血条, 血条_Cur, 头部, 大炮头部_eff;



    public ParticleSystem eff_头部, eff_1;

    public List<GameObject> 待机特效List;




    Animator animator_;

    public int 半藏的弓箭类型 = 0;//0普通 1岳山   2精准射击

    ScrEnemyManageCC enemyManager;
    int ls_累计太阳塔update次数;
    Animator animator_eff_sun;

    float ls_记录sun塔的播放速度;

    int 半藏id_Lj;

    /// <summary> 每帧攻速的乘数 </summary>
    float 激怒百分比 = 1;
    /// <summary>
    /// Multiplier on this tower's attack speed. Skill 11081 in UpdateTrAtt writes it on the tower
    /// at ScrTrManageCC.Instance.Tr_z[TrID].
    /// </summary>
    public float 前戏加成Sp = 1;

    public ParticleSystem eff_升级特效;
    public List<GameObject> Tr底座List;
    /// <summary>
    /// Self-heal level set through Set自愈阀. While it is non-zero and the tower is alive, Update
    /// heals 6.8% of max HP times this level on a 3-second timer.
    /// </summary>
    public int 自愈阀;
    /// <summary>
    /// Set to 1 when the tower's HP reaches zero. It lets Update rebuild DF.pDt only once, on the
    /// first frame the HP is positive again.
    /// </summary>
    int 能力被限制阀;

    /// <summary>
    /// 箭生成点
    /// </summary>  
    public GameObject eff_jian_res_;



    /// <summary>
    /// Renderer of the Crystal child under 头部. Start only finds it when TrID is 1, and only the
    /// magic-tower glow in Update uses it.
    /// </summary>
    Renderer 魔法塔材质球;
    public Light 魔法塔Light;

    /// <summary>
    /// Counts attacks that got past the target check in UpdateTrAtt. Skill 17161 turns this count
    /// into DF.Spot_领袖.
    /// </summary>
    public int 攻击次数;


    /// <summary>
    /// Only towers named SunTower_ or ArrowTower_ get an Animator here. Every other name leaves
    /// animator_ null, and the sun and arrow paths rely on it being set.
    /// </summary>
    private void Start()
    {
        enemyManager = ScrEnemyManageCC.Instance;
        if (gameObject.name == "SunTower_")
        {
            animator_eff_sun = transform.Find("Scale").Find("SunTower_Level2_F").GetComponent<Animator>();
            animator_ = transform.GetComponent<Animator>();
        }
        else if (gameObject.name == "ArrowTower_")
        {
            animator_ = transform.Find("Scale").Find("半藏女CC").GetComponent<Animator>();
            Debug.Log("animator_ = " + animator_);
        }

        // A tower holding skill 15001 sets the global auto-heal flag for its index.
        List<int> skillList = DF.pDt.Sklist[TrID];
        if (ZendaNix.Utils.YFHaveSkId(15001, skillList))
        {
            GameData.Tr自动回血阀[TrID] = 1;
        }

        if (TrID == 1)
        {
            魔法塔材质球 = 头部.Find("Crystal").GetComponent<Renderer>();
        }
        else if (TrID == 2)
        {
            if (ZendaNix.Utils.YFHaveSkId(16001, skillList))
            {
                半藏的弓箭类型 = 1;
            }
            else if (ZendaNix.Utils.YFHaveSkId(17101, skillList))
            {
                半藏的弓箭类型 = 2;
            }
            else
            {
                半藏的弓箭类型 = 0;
            }
        }

        // Runs on every Start, so each started tower adds one more 17123 entry to the shared list
        // for its index.
        DF.pDt.Sklist[TrID].Add(17123);
        SetSunAnimatorSpeed();
    }


    /// <summary>
    /// Called with an animation clip name. It fires arrows at enemies in range, or at the nearest
    /// enemy anywhere when none are in range.
    /// </summary>
    public void EventBanZang(string cSkillName)
    {
        // Matches animation speed to attack speed. At SP 20 the speed is 20/10.01+1 ≈ 3.0. At 90.5
        // or more it is capped at 9.5. Below 2 the current speed is kept.
        if (DF.pDt.DataTrAttSP[TrID] >= 90.5)
        {
            animator_.speed = 9.5f;
        }
        else if (DF.pDt.DataTrAttSP[TrID] >= 2)
        {
            animator_.speed = (float)(DF.pDt.DataTrAttSP[TrID] / 10.01f + 1);
        }


        float ls_BBL = 10;
        string eff_res_ID = "eff_jian_re_TY";


        // ls_BBL goes to each projectile. Attack1 to Attack3 and Skill5 give 5, Skill3 gives 15
        // and Skill4 gives 20. The lowercase skill1 and skill2, and any other name, keep 10.
        if (cSkillName == "Attack1" || cSkillName == "Attack2" || cSkillName == "Attack3" || cSkillName == "Skill5")
        {
            ls_BBL = 5;
        }
        else if (cSkillName == "skill1" || cSkillName == "skill2")
        {
            ls_BBL = 10;
        }
        else if (cSkillName == "Skill3")
        {
            ls_BBL = 15;
        }
        else if (cSkillName == "Skill4")
        {
            ls_BBL = 20;
        }


        List<ScrEnemy_1CC> cAllAbleAtkEnemy_list = enemyManager.GetAbleAttRGEys(transform, (float)DF.pDt.DataTrAttRG[TrID]);
        if (cAllAbleAtkEnemy_list.Count <= 0)
        {
            animator_.speed = 1;
            // The nearest enemy is found by sorting the manager's shared AllEnemys list in place,
            // which changes its order for other readers.
            if (enemyManager.AllEnemys.Count <= 0)
            {
                return;
            }
            else
            {
                // 找到最近的敌人
                enemyManager.AllEnemys.Sort(delegate (ScrEnemy_1CC a, ScrEnemy_1CC b) { return Vector3.Distance(a.transform.position, transform.position).CompareTo(Vector3.Distance(b.transform.position, transform.position)); });        //min到max排序
                cAllAbleAtkEnemy_list.Add(enemyManager.AllEnemys[0]);
            }
        }

        List<int> tmpList = DF.pDt.Sklist[TrID];
        // Each shot is multiplied by split times chain. Any chain multiplier other than 1 also
        // cuts per-hit damage to 0.2321121.
        int 每只箭伤害倍数 = 1;
        int 分裂箭倍数 = GameData.JCZX_分裂箭_业务逻辑(tmpList);
        int 连环箭倍数 = GameData.连环_业务逻辑(tmpList);
        每只箭伤害倍数 = 分裂箭倍数 * 连环箭倍数;

        float 连环箭结算排数减伤 = 1.0f;
        if (连环箭倍数 != 1)
        {
            连环箭结算排数减伤 = 0.2321121f;
        }

        // Without high-quality arrows on wave type 0, no projectiles spawn. Delayed Invoke calls
        // do the damage instead. For example, SP 30 with 5 targets and a multiplier of 2 gives
        // 30/(10+5) = 2 arrows × 2 = 4 calls.
        if (DF.Eff_弓箭高渲染 == false && ScrEnemyManageCC.Instance.当前刷波类型 == 0)
        {
            //b:隐形箭
            int ls_隐形箭数 = 根据攻速_敌人数分析出能射出多少箭((float)DF.pDt.DataTrAttSP[TrID], cAllAbleAtkEnemy_list.Count) * 每只箭伤害倍数;
            float ls_最小延时 = 1f;
            float ls_最大延时 = 2f;

            cAllAbleAtkEnemy_list.Sort(delegate (ScrEnemy_1CC a, ScrEnemy_1CC b) { return Vector3.Distance(a.transform.position, transform.position).CompareTo(Vector3.Distance(b.transform.position, transform.position)); });        //min到max排序

            float ls_最近距离 = Vector3.Distance(transform.position, cAllAbleAtkEnemy_list[0].transform.position);
            // The delay window grows with the distance to the nearest target: under 5 gives
            // 0.3–0.8 s, under 10 gives 1–2 s, under 15 gives 3–5 s, and anything farther gives
            // 4–8 s.
            if (ls_最近距离 < 5)
            {
                ls_最小延时 = 0.3f;
                ls_最大延时 = 0.8f;
            }
            else if (ls_最近距离 < 10)
            {
                ls_最小延时 = 1f;
                ls_最大延时 = 2f;
            }
            else if (ls_最近距离 < 15)
            {
                ls_最小延时 = 3f;
                ls_最大延时 = 5f;
            }
            else
            {
                ls_最小延时 = 4f;
                ls_最大延时 = 8f;
            }

            for (int i = 0; i < ls_隐形箭数; i++)
            {
                Invoke("补丁半藏_隐形箭", ZendaNix.Utils.GetR(ls_最小延时, ls_最大延时));
            }
            return;
        }

        //a:标准
        AudioManager.Instance.PlaySpecalAudioEffect("Tr半藏" + ZendaNix.Utils.GetR(1, 15), 1.2f * 根据攻速算出音量比例(TrID), 1.5f);

        eff_头部.Play();




        /// 根据攻速_敌人数分析出能射出多少箭 && 弓箭塔都固定一箭排序 
        int ls_个数 = 根据攻速_敌人数分析出能射出多少箭((float)DF.pDt.DataTrAttSP[TrID], cAllAbleAtkEnemy_list.Count);
        GameObject[] go_list = new GameObject[ls_个数];

        // A single random target is picked, and every arrow in this volley flies at it.
        int ls_Id = ZendaNix.Utils.GetR(0, cAllAbleAtkEnemy_list.Count);   // ls_Id 是有范围的

        Vector3 ls_pos = cAllAbleAtkEnemy_list[ls_Id].transform.position; //
        ls_pos.y = 头部.position.y;  ///把敌人高度去掉,这样箭塔就只有旋转没有向上摆头.
        头部.LookAt(ls_pos);

        for (int i = 0; i < ls_个数; i++)
        {
            for (int j = 0; j < 每只箭伤害倍数; j++)//从携带技能发射箭
            {

                // The pool may hand back null, and that arrow is then skipped. Each go_list slot
                // ends up holding only the last arrow spawned for it.
                go_list[i] = ScrPoolManger.instance.OutPool(eff_res_ID, false);
                if (go_list[i] != null)
                {
                    go_list[i].transform.SetParent(GameController.Instance.eff_center);
                    go_list[i].transform.position = eff_jian_res_.transform.position;

                    go_list[i].GetComponent<ScrPaoWuXian_TY>().SetJian所有属性_新建(this, cAllAbleAtkEnemy_list[ls_Id], 连环箭结算排数减伤, ls_BBL);
                }

            }
        }
    }



    /// <summary>
    /// For each candidate, counts the enemies in cAllEnemys within cBombRG of it, counting itself
    /// if it is in that list. GetMaxID then picks the densest candidate. The cost is candidates ×
    /// all enemies, which is why the cannon only calls this with 60 candidates or fewer.
    /// </summary>
    private int 找出最扎堆的可攻击敌人Id(List<ScrEnemy_1CC> clsAbleAtkEnemy_list, List<ScrEnemy_1CC> cAllEnemys, float cBombRG)
    {
        int[] tmpIntPw = new int[clsAbleAtkEnemy_list.Count];
        for (int i = 0; i < clsAbleAtkEnemy_list.Count; i++)
        {
            for (int j = 0; j < cAllEnemys.Count; j++)
            {
                if (Vector3.Distance(cAllEnemys[j].transform.position, clsAbleAtkEnemy_list[i].transform.position) <= cBombRG)
                {
                    tmpIntPw[i]++;
                }
            }
        }

        return ZendaNix.Utils.GetMaxID(tmpIntPw);
    }

    /// <summary>
    /// 大炮_BombRG is the cannon's splash radius, worked out again on each attack. last_CurHp keeps
    /// the last max HP shown for each of the 4 tower indexes so that Tr飙血 can detect changes.
    /// </summary>
    float 大炮_BombRG = 3; readonly int[] last_CurHp = new int[4];
    const int timeSpanMs = 30;
    int nextSendTickCount = Environment.TickCount;

    /// <summary>
    /// While this is false, Update spins the sun head and checks each frame for a target to restart
    /// the animator.
    /// </summary>
    bool 太阳塔是否有攻击目标 = false;
    float 太阳塔旋转速 = 0;

    /// <summary>
    /// Together these build the arrow trigger name, cycling Attack1, Attack2, Attack3, Skill1,
    /// Skill2, Skill3 and then starting over.
    /// </summary>
    string 半藏播放Atk名 = "Attack";
    int 半藏播放Atk摆动值 = 1;
    private void Update()
    {



        // nextSendTickCount only moves forward after an attack, so this pause follows attacks and
        // does not slow idle frames.
        if (Environment.TickCount <= nextSendTickCount) return;

        if (enemyManager.AllEnemys == null) return;
        if (enemyManager.AllEnemys.Count <= 0) return;

        if (TrID == 0 && 太阳塔是否有攻击目标 == false)
        {
            // The spin speed grows by deltaTime every frame, so the idle head turns faster the
            // longer it waits. Event太阳塔攻击前检测是否有敌人打断动画 sets it back to 0.
            太阳塔旋转速 += Time.deltaTime;
            头部.Rotate(Vector3.up, 太阳塔旋转速);

            if (enemyManager.GetAbleAttRGEys(transform, (float)DF.pDt.DataTrAttRG[TrID]).Count > 0)
            {
                animator_.speed = (float)DF.pDt.DataTrAttSP[TrID];
                太阳塔是否有攻击目标 = true;
            }

        }


        if (TrID < 1 || TrID > 3) return;


        if (DF.playerData.HpCur[TrID] <= 0)
        {
            // A downed tower has its HP held at 0 and its attack speed forced to 0.001. With the
            // multipliers at 1, this keeps the final speed under the 0.1 attack threshold.
            DF.playerData.HpCur[TrID] = 0;

            DF.pDt.DataTrAttSP[TrID] = 0.001f;

            能力被限制阀 = 1;

        }
        else if (DF.playerData.HpCur[TrID] > 0 && 能力被限制阀 == 1)
        {
            能力被限制阀 = 0;
            // On revival, DF.pDt is rebuilt from playerData, replacing the forced 0.001 speed.
            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);

        }
        else
        {
            //设置间隔
            if (自愈阀 != 0 && ZendaNix.Utils.GetTimeDicByKey("自愈" + gameObject.name, 3, "剩余时间") <= 0)
            {
                // With HpMax 1000 and level 2, this heals 136, while the floating text shows 138
                // because it uses 0.069.
                DF.playerData.HpCur[TrID] += DF.pDt.DataTrHpMax[TrID] * 自愈阀 * 0.068f;
                UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[TrID].transform.position, "自愈+" + (int)(DF.pDt.DataTrHpMax[TrID] * 自愈阀 * 0.069f), new Color(0, 255, 0), 1.5f, true);

                if (ZendaNix.Utils.TimeDic.ContainsKey("自愈" + gameObject.name))
                {
                    ZendaNix.Utils.TimeDic.Remove("自愈" + gameObject.name);
                }
            }
        }



        /* 飙血业务 */
        Tr飙血();



        /* 外挂业务 */
        if ((DF.pDt.DataTrAttSP_yg[TrID] - DF.pDt.AttSP_ygPwNum[TrID] - DF.pDt.DataTrAttSP[TrID]) <= -2)
        {
            // Triggers when the live attack speed is at least 2 above DataTrAttSP_yg minus
            // AttSP_ygPwNum, for example 5 − 0 − 7 = −2. It freezes through FreezeAC for 10
            // seconds.
            Debug.LogError("外挂处理 = 5");
            GameManager.Instance.FreezeAC(10f);
        }







        /*周期性业务_业务*/


        if (ZendaNix.Utils.GetTimeDicByKey(gameObject.name + "1秒CD用于updata中减慢刷新频率的", 1, "倒计时") <= 0)
        {
            {/*  激怒 */
                List<int> skillList = DF.pDt.Sklist[TrID];
                if (ZendaNix.Utils.YFHaveSkId(17121, skillList))
                {
                    // The rage multiplier adds up per-level coefficients and is then scaled by the
                    // number of whole 12.54% HP steps lost. At 500 of 1000 HP, (1 −
                    // 0.49999)/0.1254 ≈ 3.99, which gives ×3. Less than one step resets it to 1.
                    // Without skill 17121, the previous value stays.
                    激怒百分比 = ZendaNix.Utils.某技能每个等级_加持属性类型_系数之合(17121, skillList, 1.112f, 1.211f, 1.311f);

                    int ls_LiZhao数 = (int)((1 - attr.HpCur / (DF.pDt.DataTrHpMax[TrID] + 0.01f)) / 0.1254f);
                    if (ls_LiZhao数 >= 1)
                    {
                        激怒百分比 = 激怒百分比 * ls_LiZhao数;
                    }
                    else
                    {
                        激怒百分比 = 1;
                    }

                }


                {/*  海绵硬汉 */
                    // Above 90% HP with skill 13001, HP is capped at a level fraction of max (0.9,
                    // 0.8 or 0.4), and the panel bar is refreshed.
                    if (attr.HpCur > 0.9f * attr.HpMax && ZendaNix.Utils.YFHaveSkId(13001, skillList))
                    {
                        float f = ZendaNix.Utils.GetBlByLv(ZendaNix.Utils.GetSkLv(13001, skillList), 0.9f, 0.8f, 0.4f);

                        if (attr.HpCur > f * attr.HpMax)
                        {
                            attr.HpCur = f * attr.HpMax;
                        }

                        ScrUIRightPanle.Instance.Set某个塔的HPCurUI(TrID, attr.HpCur / attr.HpMax);

                    }
                }

            }
        }



        // The final speed combines the base speed, rage and the 11081 bonus.
        float var_攻速_SP_最终 = (float)DF.pDt.DataTrAttSP[TrID] * 激怒百分比 * 前戏加成Sp;
        if (var_攻速_SP_最终 <= 0.1f)
        {
            return; //0表示永不攻击,往小计算防止除以0,
        }

        // The cooldown lasts 0.999 / speed seconds, so speed 2 gives about 0.5 s. A positive
        // result means part of the cooldown is still left.
        float var_计算timer = ZendaNix.Utils.GetTimeDicByKey("TowerCC_CD" + gameObject.name, 0.999f / var_攻速_SP_最终, "剩余时间百分比");


        if (var_计算timer > 0)
        {
            // cMulNum rises from 0 to 1 as the cooldown passes. It brightens the magic crystal's
            // emission and raises its light up to intensity 180 just before the shot.
            float cMulNum = 1 - var_计算timer;


            switch (TrID)
            {
                case 0: break;
                case 1:
                    {
                        魔法塔材质球.material.EnableKeyword("_EMISSION");
                        魔法塔材质球.material.SetColor("_EmissionColor", new Color(cMulNum, cMulNum, cMulNum, cMulNum));
                        魔法塔Light.intensity = cMulNum * 180;
                    }
                    break;
                case 2: break;
                case 3: break;
                default:
                    break;
            }

            return;
        }



        //外挂处理
        if ((DF.pDt.DataTrAttRG_yg[TrID] - DF.pDt.AttRG_ygPwNum[TrID] - DF.pDt.DataTrAttRG[TrID]) <= -2)
        {
            // Uses the same −2 rule as the speed check above, this time for attack range.
            GameManager.Instance.FreezeAC(10f);
        }



        UpdateTrAtt();
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    private void UpdateTrAtt()
    {
        // Sun-tower effects below play before the target check, so they run even when no enemy is
        // in range.
        List<ScrEnemy_1CC> cAllAbleAtkEnemy_list = enemyManager.GetAbleAttRGEys(transform, (float)DF.pDt.DataTrAttRG[TrID]);


        if (TrID == 0 && DF.Eff_飙血特效)
        {
            AudioManager.Instance.PlaySpecalAudioEffect("TrSunHit", 0.05f * 根据攻速算出音量比例(TrID), 1);

            string 炮_res_id = "eff_SunBullet";
            // At SP 6 or more, or range 10 or more, the lighter bullet effect is used.
            if (DF.pDt.DataTrAttSP[0] >= 6 || DF.pDt.DataTrAttRG[0] >= 10)
            {
                炮_res_id = "eff_SunBullet_简化";
            }

            // At SP 10 or more, or range 25 or more, the persistent eff_1 is shown, scaled to the
            // range, on a 2-second timer, instead of spawning a pooled bullet.
            if (DF.pDt.DataTrAttSP[0] >= 10 || DF.pDt.DataTrAttRG[0] >= 25)///超大型        
            {
                if (ZendaNix.Utils.GetTimeDicByKey("临时给sunTr做一个延迟", 2, "倒计时") <= 0)
                {
                    eff_1.gameObject.SetActive(true);
                    float ls = (float)DF.pDt.DataTrAttRG[0];
                    eff_1.transform.localScale = new Vector3(ls, ls, ls);
                }
            }
            else
            {
                GameObject go = ScrPoolManger.instance.OutPool(炮_res_id, GameController.Instance.eff_center, 1f);
                go.transform.position = transform.position;
                float ls = (float)DF.pDt.DataTrAttRG[0];
                go.transform.localScale = new Vector3(ls, ls, ls);
            }

            eff_头部.Play();
        }



        if (cAllAbleAtkEnemy_list.Count <= 0) return;

        // The cooldown key is cleared only after the target check, so the next cooldown begins
        // only after a real attack.
        string cns_Cd = "TowerCC_CD" + gameObject.name;
        if (ZendaNix.Utils.TimeDic.ContainsKey(cns_Cd))
        {
            ZendaNix.Utils.TimeDic.Remove(cns_Cd);
        }



        //计算倍数 
        List<int> tmpList = DF.pDt.Sklist[TrID];
        int beishu = 1;
        int 分裂箭倍数 = GameData.JCZX_分裂箭_业务逻辑(tmpList);
        int 连环箭倍数 = GameData.连环_业务逻辑(tmpList);
        beishu = 分裂箭倍数 * 连环箭倍数;

        float 连环箭结算排数减伤 = 1.0f;
        if (连环箭倍数 != 1)
        {
            连环箭结算排数减伤 = 0.2321121f;
        }


        //天赋技能,放TR技能业务
        if (ZendaNix.Utils.YFHaveSkId(16001, tmpList))
        {
            // Skill 16001 heals all four towers on each attack by this tower's max HP ×
            // coefficient + 30. For example, 2000 × 0.005 + 30 = 40 each.
            float ls_bl = ZendaNix.Utils.某技能每个等级系数之合(16001, tmpList, 0.00292345f, 0.00494580f, 0.00911455f);
            for (int i = 0; i < 4; i++)
            {
                var ls_add = (float)(DF.pDt.DataTrHpMax[TrID] * ls_bl + 30);
                DF.playerData.HpCur[i] = DF.playerData.HpCur[i] + ls_add;
                UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[i].transform.position, "+" + (int)(ls_add), new Color(0, 255, 0), 1.5f, true);
            }
        }

        if (ZendaNix.Utils.YFHaveSkId(11081, tmpList))
        {
            var ls_lv = ZendaNix.Utils.GetSkLv(11081, tmpList);
            var ls_other_pl = ScrTrManageCC.Instance.Tr_z[TrID];
            ScrTrManageCC.Instance.前戏次数[TrID]++;
            // Integer division by 5 makes the bonus step up every five attacks. Ten attacks give 1
            // + 2 × 0.0292 ≈ 1.058. It is capped at 1.31213, 1.51213 or 1.75213 for skill levels 1
            // to 3.
            ls_other_pl.前戏加成Sp = ScrTrManageCC.Instance.前戏次数[TrID] / 5 * 0.02921113f + 1;
            //限速
            if (ls_lv == 3 && ls_other_pl.前戏加成Sp >= 1.75213f)
            {
                ls_other_pl.前戏加成Sp = 1.75213f;
            }
            else if (ls_lv == 2 && ls_other_pl.前戏加成Sp >= 1.51213f)
            {
                ls_other_pl.前戏加成Sp = 1.51213f;
            }
            else if (ls_lv == 1 && ls_other_pl.前戏加成Sp >= 1.31213f)
            {
                ls_other_pl.前戏加成Sp = 1.31213f;
            }
        }

        攻击次数++;
        if (ZendaNix.Utils.YFHaveSkId(17161, tmpList))
        {
            var ls = ZendaNix.Utils.某技能每个等级系数之合(17161, tmpList, 15.3315f, 20.12215f, 25.1515f);
            var ls_2 = DF.Spot_领袖[TrID];
            // One point is earned per 30.123 attacks, so 61 attacks give 2, capped by the level
            // sum. Stats and the panel are reloaded only when the value changes.
            DF.Spot_领袖[TrID] = (int)(攻击次数 / 30.123f);
            if (DF.Spot_领袖[TrID] >= ls)
            {
                DF.Spot_领袖[TrID] = (int)ls;
            }

            if (ls_2 != DF.Spot_领袖[TrID])
            {
                DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                ScrUIRightPanle.Instance.刷新塔的各项属性();
            }
        }




        if (TrID == 0)
        {
            for (int i = 0; i < cAllAbleAtkEnemy_list.Count; i++)
            {
                // The sun tower hits every enemy in range, applying the full split × chain
                // multiplier.
                cAllAbleAtkEnemy_list[i].SetHp(0, 1, 0, 连环箭结算排数减伤, beishu);
            }
        }
        else if (TrID == 1)
        {
            // The magic tower hits the farthest enemies first, up to beishu targets, using a
            // multiplier of 1 per hit.
            cAllAbleAtkEnemy_list.Sort(delegate (ScrEnemy_1CC a, ScrEnemy_1CC b) { return Vector3.Distance(b.transform.position, transform.position).CompareTo(Vector3.Distance(a.transform.position, transform.position)); });        //max到min排序

            if (cAllAbleAtkEnemy_list.Count <= beishu)
            {
                beishu = cAllAbleAtkEnemy_list.Count;
            }

            if (DF.Eff_飙血特效)
            {
                //声音处理
                AudioManager.Instance.PlaySpecalAudioEffect("TrManaHit", 0.1f * 根据攻速算出音量比例(TrID), 1);
            }

            for (int i = 0; i < beishu; i++)
            {
                if (DF.Eff_飙血特效)
                {
                    ScrPoolManger.instance.OutPool("eff_mofaTr_hit", GameController.Instance.eff_center, 1f).transform.position = new Vector3(cAllAbleAtkEnemy_list[i].transform.position.x, 0.5f, cAllAbleAtkEnemy_list[i].transform.position.z);
                }

                cAllAbleAtkEnemy_list[i].SetHp(1, 1, 0, 连环箭结算排数减伤, 1);
            }
        }
        else if (TrID == 2)
        {
            //半藏光速攻击表现! 				
            {
                // The arrow tower deals no damage here. At a final speed of 2 or more it always
                // plays Skill5, and otherwise it plays the next trigger in the cycle.
                if (DF.pDt.DataTrAttSP[TrID] * 激怒百分比 * 前戏加成Sp >= 2)
                {
                    animator_.SetTrigger("Skill5");
                }
                else
                {
                    animator_.SetTrigger(半藏播放Atk名 + 半藏播放Atk摆动值);
                    半藏播放Atk摆动值++;
                    if (半藏播放Atk摆动值 > 3)
                    {
                        半藏播放Atk摆动值 = 1;
                        if (半藏播放Atk名 == "Attack")
                        {
                            半藏播放Atk名 = "Skill";
                        }
                        else
                        {
                            半藏播放Atk名 = "Attack";
                        }
                    }
                }


                return;
            }
        }
        else if (TrID == 3)
        {
            // The radius follows attack linearly and is clamped to between 3 and 10. For example,
            // attack 50000 gives 4.5 + 1 ≈ 5.5.
            大炮_BombRG = (float)(9.000090358313173e-05 * DF.pDt.DataTrAtt[3] + 0.9999099969863892);
            大炮_BombRG = 大炮_BombRG <= 3 ? 3 : 大炮_BombRG;
            大炮_BombRG = 大炮_BombRG >= 10 ? 10 : 大炮_BombRG;
            cAllAbleAtkEnemy_list.Sort(delegate (ScrEnemy_1CC a, ScrEnemy_1CC b) { return Vector3.Distance(a.transform.position, transform.position).CompareTo(Vector3.Distance(b.transform.position, transform.position)); });        //min到max排序
            int tmpMaxId = 0;
            // With more than 60 candidates the cluster search is skipped, and the target is the
            // nearest enemy, at index 0 after sorting.
            if (cAllAbleAtkEnemy_list.Count <= 60)
            {
                tmpMaxId = 找出最扎堆的可攻击敌人Id(cAllAbleAtkEnemy_list, enemyManager.AllEnemys, 大炮_BombRG);
            }
            头部.LookAt(cAllAbleAtkEnemy_list[tmpMaxId].transform.position);


            if (DF.Eff_飙血特效)
            {
                float v_v = 0.6f;
                // On wave number 4 the cannon sound is played louder.
                if (DF.playerData.DataBoNum == 4)
                {
                    v_v = 2.5f;
                }
                AudioManager.Instance.PlaySpecalAudioEffect("Tr大炮_" + ZendaNix.Utils.GetR(1, 7), v_v * 根据攻速算出音量比例(TrID), 1);

                ScrPoolManger.instance.OutPool("eff_dapao_atk", 大炮头部_eff.transform, 1f);/// 气流

                ///大型煞炮
                ScrPoolManger.instance.OutPool("eff_大炮hit", GameController.Instance.eff_center, 1f).transform.SetPositionAndRotation(new Vector3(cAllAbleAtkEnemy_list[tmpMaxId].transform.position.x, 0, cAllAbleAtkEnemy_list[tmpMaxId].transform.position.z), Quaternion.Euler(0, 0, 0));
            }


            // Every enemy within the splash radius of the chosen target is hit. Each hit adds the
            // cannon's attack to DF.DataTrAttValue[3].
            for (int j = enemyManager.AllEnemys.Count - 1; j >= 0; j--)
            {
                if (Vector3.Distance(cAllAbleAtkEnemy_list[tmpMaxId].transform.position, enemyManager.AllEnemys[j].transform.position) <= 大炮_BombRG)
                {

                    DF.DataTrAttValue[3] += (long)DF.pDt.DataTrAtt[TrID];/// 注意 float转long

                    enemyManager.AllEnemys[j].SetHp(3, 1, 0, 连环箭结算排数减伤, beishu);
                }
            }


        }

    }


    /// <summary>
    /// Clears the spin speed. It pauses the animator when nothing is in range, and Update then
    /// spins the head until a target appears.
    /// </summary>
    void Event太阳塔攻击前检测是否有敌人打断动画()
    {
        太阳塔旋转速 = 0;
        if (enemyManager.GetAbleAttRGEys(transform, (float)DF.pDt.DataTrAttRG[TrID]).Count <= 0)
        {
            animator_.speed = 0;
            太阳塔是否有攻击目标 = false;
        }
        else
        {
            太阳塔是否有攻击目标 = true;
        }
    }




    /// <summary>
    /// Only the sun tower, and only when it has an Animator, ties its animation speed directly to
    /// its attack speed.
    /// </summary>
    public void SetSunAnimatorSpeed()
    {
        if (TrID == 0 && animator_)
        {
            animator_.speed = (float)DF.pDt.DataTrAttSP[TrID];
        }
    }




    float 根据攻速算出音量比例(int TrOder)
    {
        if (TrOder > 3 && TrOder < 0) return 1;

        // The faster the tower attacks, the quieter each hit sound: SP 5 or more gives 0.13, 4
        // gives 0.17, 3 gives 0.22, 2 gives 0.28, 1 gives 0.33, 0.65 gives 0.5, 0.4 gives 1, and
        // anything lower gives 2.
        if (DF.pDt.DataTrAttSP[TrOder] >= 5)
        {
            return 0.13f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 4)
        {
            return 0.17f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 3)
        {
            return 0.22f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 2)
        {
            return 0.28f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 1)
        {
            return 0.33f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 0.65f)
        {
            return 0.5f;
        }
        else if (DF.pDt.DataTrAttSP[TrOder] >= 0.4f)
        {
            return 1;
        }

        return 2;
    }







    /// <summary>
    /// Picks a random enemy from among the nearest ten, or among all when fewer than ten. It hits
    /// that enemy if it is within arrow range + 1, and otherwise tries the nearest enemy.
    /// </summary>
    void 补丁半藏_隐形箭()
    {
        enemyManager.AllEnemys.Sort(delegate (ScrEnemy_1CC a, ScrEnemy_1CC b) { return Vector3.Distance(a.transform.position, transform.position).CompareTo(Vector3.Distance(b.transform.position, transform.position)); });        //min到max排序
        if (enemyManager.AllEnemys.Count > 0)
        {
            int ls_id = 0;
            if (enemyManager.AllEnemys.Count >= 10)
            {
                ls_id = ZendaNix.Utils.GetR(0, 10);
            }
            else
            {
                ls_id = ZendaNix.Utils.GetR(0, enemyManager.AllEnemys.Count);
            }


            if (Vector3.Distance(transform.position, enemyManager.AllEnemys[ls_id].transform.position) < DF.pDt.DataTrAttRG[2] + 1)
            {
                AudioManager.Instance.PlayAudioEffect("etfx_explosion_gas_", 0.2f, 2f);
                enemyManager.AllEnemys[ls_id].transform.GetComponent<ScrEnemy_1CC>().SetHp(2, 1, 0, 1, 1);
            }
            else if (Vector3.Distance(transform.position, enemyManager.AllEnemys[0].transform.position) < DF.pDt.DataTrAttRG[2] + 1)
            {
                AudioManager.Instance.PlayAudioEffect("etfx_explosion_gas_", 0.2f, 2f);
                enemyManager.AllEnemys[0].transform.GetComponent<ScrEnemy_1CC>().SetHp(2, 1, 0, 1, 1);
            }

        }
    }



    /*UI优化*/

    //塔类加血   塔类伤血
    void Tr飙血()
    {
        // Shows a floating + or − with the new max HP whenever it differs from the value last
        // shown. last_CurHp starts at 0, so the first check always shows a gain.
        if ((int)DF.pDt.DataTrHpMax[TrID] > last_CurHp[TrID])
        {
            UIManageCC.Instance.飙血ShowFloatingText(transform.position, "+" + (int)DF.pDt.DataTrHpMax[TrID], new Color(0, 255, 0), 2.5f, true);
            last_CurHp[TrID] = (int)DF.pDt.DataTrHpMax[TrID];
        }
        else if ((int)DF.pDt.DataTrHpMax[TrID] < last_CurHp[TrID])
        {
            UIManageCC.Instance.飙血ShowFloatingText(transform.position, "-" + (int)DF.pDt.DataTrHpMax[TrID], new Color(255, 0, 0), 2.5f, false);
            last_CurHp[TrID] = (int)DF.pDt.DataTrHpMax[TrID];
        }
    }


    int 根据攻速_敌人数分析出能射出多少箭(float cSP, int cEnemy数)
    {
        int ls_可以发射的敌人箭数 = cEnemy数;
        // floor(SP / (10 + SP/6)) is capped at the enemy count and raised to at least 1. SP 60
        // gives 60/20 = 3, and SP 6 gives 6/11 = 0, which becomes 1.
        int ls_根据塔的攻击速度和打击音效DA_TRACK完美得出转发数量块 =
        (int)(cSP / (10 + cSP / 6));


        if (ls_根据塔的攻击速度和打击音效DA_TRACK完美得出转发数量块 >= ls_可以发射的敌人箭数)
        {
            ls_根据塔的攻击速度和打击音效DA_TRACK完美得出转发数量块 = ls_可以发射的敌人箭数;
        }

        if (ls_根据塔的攻击速度和打击音效DA_TRACK完美得出转发数量块 <= 0)
        {
            ls_根据塔的攻击速度和打击音效DA_TRACK完美得出转发数量块 = 1;
        }

        return ls_根据塔的攻击速度和打击音效DA_TRACK完美得出转发数量块;
    }


    public void LoadHpCur(double cHpCur)
    {
        //判断回血的情况
        if (cHpCur > attr.HpCur)
        {

            // Only an increase shows a floating number and the optional heal effect. Any value,
            // including a decrease, is then stored and drives the fire effect.
            UIManageCC.Instance.飙血ShowFloatingText(transform.position, "+" + (int)(cHpCur - attr.HpCur), new Color(0, 255, 0), 2.5f, true);
            //个塔增加血量特效	
            if(DF.Eff_飙血特效)
            {
                var go1 = ScrPoolManger.instance.OutPool("eff_回血", GameController.Instance.eff_center, 2);
                go1.transform.localScale = new Vector3(5, 5, 5);
                go1.transform.position = transform.position;
            }
        }
        attr.HpCur = cHpCur;
        //处理各个塔着火的情况
        处理Tr着火表现((float)attr.HpCur, (float)attr.HpMax);
    }




    /// <summary>
    /// 处理塔着火的情况
    /// </summary>
    /// <param name="HpCur"></param>
    /// <param name="HpMax"></param>
    public void 处理Tr着火表现(float HpCur, float HpMax)
    {
        // At 50% HP or more the fire is hidden. Below that, the five fire children are scaled by 2
        // − 3 × ratio, capped at 2. A ratio of 0.3 gives 1.1.
        if (((float)HpCur / (float)HpMax) >= 0.5f)
        {
            transform.Find("eff_Tr_zhaohuo").gameObject.SetActive(false);
            return;
        }
        else
        {
            transform.Find("eff_Tr_zhaohuo").gameObject.SetActive(true);
        }

        Transform tr_v3_1 = transform.Find("eff_Tr_zhaohuo").Find("v3_1");
        float Scal = (float)(-3.0f * ((float)HpCur / (float)HpMax) + 2.0f);
        if (Scal >= 2)
        {
            Scal = 2f;
        }



        for (int i = 0; i < 5; i++)
        {
            tr_v3_1.Find("fire" + i).localScale = new Vector3(Scal, Scal, Scal);
        }
    }

    /// <summary>
    /// 自愈阀
    /// </summary>
    /// <param name="cInt"></param>
    public void Set自愈阀(int cInt)
    {
        // The level that Update multiplies into the 3-second self-heal; 0 turns self-healing off.
        自愈阀 = cInt;
    }



    public void SetAttr(TempTowerAttr cAtt)
    {
        attr = cAtt;
        // Loading full HP runs before TrID is set from Type. A type not in the switch leaves TrID
        // unchanged.
        LoadHpCur(cAtt.HpMax);

        {
            switch (attr.Type)
            {
                case TowerType.太阳塔:
                    TrID = 0;
                    break;
                case TowerType.魔法塔:
                    TrID = 1;
                    break;
                case TowerType.弓箭塔:
                    TrID = 2;
                    break;
                case TowerType.大炮塔:
                    TrID = 3;
                    break;
                default:
                    break;
            }
        }


    }


}
