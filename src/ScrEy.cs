/*
 * Drives one pooled enemy unit against up to four towers, indexed 0 to 3. On each spawn,
 * SetEnemyBrith_组合 rebuilds the EyAb stats, type and display text, then calls 从新刷新该往哪去的YW to pick
 * a tower and a standing point AimV3. FixedUpdate walks the unit toward that point or the tower.
 * Update, which is throttled after each attack, ticks poison, checks cooldown and range, and
 * starts attack animations whose named event methods deal damage through GameData.AddHpCur or
 * projectiles. Damage taken arrives through SetHp and SetHp_中毒; at zero HP the unit goes to
 * ScrEyM.Ins.执行某人的火葬流程, and 火化流程 records kill credit, sinks the body and returns the object to
 * ScrPoolManger. State is shared through the EyAb.EyBool flags and through ScrEyM and ScrTrM lists
 * that several methods change in place.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;
using static ZendaNix.Utils;
using Random = UnityEngine.Random;

public class ScrEy : MonoBehaviour
{
    [Header("统一脚本敌人")]
    public GameObject 气泡_;
    /// <summary>
    /// HpGroup_ is the HP bar container, shown only while HP is strictly between 0 and max. Hp_ is
    /// the bar whose x scale tracks Hpcur/HpMax. Eff_Atk_ is where attack effects and projectiles
    /// spawn. ArmsHead_ is passed as the hit position to GameData.AddHpCur by the melee events.
    /// </summary>
    public Transform ZhongXin_, Eff_Atk_, HpGroup_, Hp_, ArmsHead_;
    /// <summary>
    /// Replaced by a new instance on every spawn in SetEnemyBrith_组合, so values written to it do
    /// not survive into the next life, apart from AntDic, which is carried over.
    /// </summary>
    public EyAb EyAb;
    private Animator EnemyAnimator;
    /// <summary>
    /// Set one second into 火化流程; while it is true, Update does nothing but sink the body. Cleared
    /// again on spawn.
    /// </summary>
    private bool 尸体火化开启阀;
    /// <summary>
    /// 火化下沉加速度 grows every sinking frame, and 火化死亡动画的播放速度 scales that growth. 行走速度阀 is the walk
    /// direction, 1 forward and -1 backward, and it changes only through Set前进和后退.
    /// </summary>
    private float 火化下沉加速度 = 0.1f, 火化死亡动画的播放速度 = 1f, 行走速度阀 = 1;
    private int 距离最近的TrID = -1;
    public Vector3 AimV3;
    /// <summary>
    /// Public copies of EyAb.准备打的TrId and EyAb.EyBool.我分配的目标是否能够攻击, written wherever those are set.
    /// </summary>
    public int 临时准备打的TrId = -1;
    public bool 临时我是否能攻击;
    /// <summary>
    /// 上次攻击的Time is pushed far into the future when an attack starts and set to the real time only
    /// when its animation ends, so AtkCD counts from the end of the swing. 上次中毒的Time spaces poison
    /// ticks 1.5 seconds apart.
    /// </summary>
    private float 上次攻击的Time, 上次中毒的Time;

    /// <summary>
    /// Each entry is one poison source encoded as tower id times 10 plus a level from 1 to 3; for
    /// example, 21 is tower 2 at level 1. Only the first three entries are ever ticked, and the
    /// list is cleared when the object is handed back to the pool.
    /// </summary>
    private List<int> 中毒层数组 = new List<int>();
    private float 上次眩晕时间;
    /// <summary>
    /// Recomputed from the layer on every spawn; it multiplies both hit damage in SetHp and poison
    /// damage.
    /// </summary>
    private float 承受伤百分比_层 = 0.9f; //也就是防御，后台配置降低防御，实际伤害增加
    /// <summary>
    /// Knockback distance used for type-9 hits in SetHp; it shrinks with each knockback down to a
    /// fixed floor.
    /// </summary>
    private float 击退递减距离值 = 0.4021113f;

    private void Awake()
    {
        // The Animator on the same GameObject; every animation helper below and Start rely on it.
        EnemyAnimator = transform.GetComponent<Animator>();
    
    }

    void Start()
    {
        // Stores the length of every clip in the controller by clip name, the same names the name
        // helpers return and EyAb.GetAntTime is later given when scheduling end-of-attack and
        // end-of-animation Invokes.
        foreach (AnimationClip c in EnemyAnimator.runtimeAnimatorController.animationClips)
        {
            EyAb.AntDic.Add(c.name, c.length);
        }

    }


    /// <summary>
    /// Environment.TickCount is in milliseconds. nextSendTickCount moves 250 ms ahead only when an
    /// attack starts, so Update skips everything, poison included, for that long after each attack
    /// and otherwise runs every frame.
    /// </summary>
    const int timeSpanMs = 250;
    int nextSendTickCount = Environment.TickCount;
    void Update()
    {
        if (Environment.TickCount <= nextSendTickCount) return;

        // Stun, body sinking, dying, the wave check and a missing target all return before poison
        // is ticked, so poison pauses in all these cases.
        if (EyAb.EyBool.眩晕)
        {
            return;
        }
        if (尸体火化开启阀) { 尸体下沉表现YW(); return; }
        if (EyAb.EyBool.正在死亡) return;
        
        // For FbType 0 units, any wave type other than 0 schedules self-destruction after a random
        // 0 to 2 seconds. IsInvoking keeps later frames from stacking more Invokes, and the unit
        // does nothing else meanwhile.
        if (EyAb.FbType==0&&ScrEyM.Ins && ScrEyM.Ins.当前刷波类型 != 0)
        {
            if (!IsInvoking("使这个敌人自杀")) Invoke("使这个敌人自杀", GetR(0f, 2f));return; 
        }
        // Without a target tower nothing further happens this frame.
        if (EyAb.准备打的TrId < 0) return;

        毒业务逻辑_并统计伤害();

    

        // During cooldown, archers switch to walking backwards and other types keep their
        // direction; after cooldown every type goes forward again. Set前进和后退 re-enables movement
        // only on the frame the direction actually flips.
        if (Time.time - 上次攻击的Time < EyAb.AtkCD)
        {
            if (EyAb.Type == "弓箭") Set前进和后退(-1);
            return;

        }
        else Set前进和后退(1);

        // Attacking needs the target tower within AtkRG plus 0.3; with AtkRG 2, a distance of 2.29
        // allows an attack but 2.3 does not. The distance is measured to the tower, not to AimV3.
        if (Vector3.Distance(transform.position, ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform.position) >= EyAb.AtkRG+0.3f)
        {
            return;
        }
        // Once set, FixedUpdate stops the straight walk to the tower and uses the AimV3 and archer
        // logic instead.
        EyAb.EyBool.已攻击过 = true;


        // GetNameBy_单次_动画名 resets the animator speed to 1 and returns the clip whose length times
        // the cooldown and the attack lock below.
        string c动画名 = GetNameBy_单次_动画名("普攻", EyAb.Type);
        播放单次类动画("普攻", EyAb.Type);

        if (EyAb.FbType == 1)
        {
            //boss关卡看来都是涨攻击
            Boss关卡涨攻击涨攻速YW();
           
        }
        // Example: an attack at t=10 sets this to 1000009, so Time.time minus it is hugely
        // negative and the cooldown branch holds. The Invoke then stores the real end time, e.g.
        // 11.2 for a 1.2 s clip, so with AtkCD 1.5 the next attack is possible from 12.7.
        上次攻击的Time = Time.time + 999999;
        Invoke("记录攻击结束后的时间", EyAb.GetAntTime(c动画名));
        // 骑射 units attack while moving: they neither raise 正在释放攻击, which would halt FixedUpdate,
        // nor turn to face the tower here.
        if (EyAb.Type != "骑射")
        {
            EyAb.EyBool.正在释放攻击 = true;
            Invoke("攻击动画状态取消", EyAb.GetAntTime(c动画名));
            transform.LookAt(ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform);
        }
        // Starts the 250 ms pause checked at the top of Update.
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }



    //////////////////////////////////
    void FixedUpdate()
    {
        // The order of these returns decides who may move: dying, walk-disabled, stunned or
        // mid-attack units stand still, and a hurt unit may still step forward but not backwards.
        if (EyAb.EyBool.正在死亡) return;
        if (!EyAb.EyBool.允许行走阀) return;    //boss开局会有2帧，可以归类为不允许行走
        if (EyAb.EyBool.眩晕) 
        {     
            return; 
        }
        if (EyAb.EyBool.正在释放攻击) return;
        if (EyAb.EyBool.正在受伤 && 行走速度阀 < 0) return;  //这个属于避免边打边后移
        var V3 = AimV3;
        // 发生移动阀 is cleared on arrival at AimV3 and set again by a direction change, a knockback
        // step or a retarget, so units that have arrived skip the rest of this method.
        if (!EyAb.EyBool.发生移动阀) return;


        if (EyAb.准备打的TrId < 0) return;
        Vector3 targetV3 = ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform.position;
        // Until its first attack, every type walks straight at the tower itself and ignores AimV3.
        if (!EyAb.EyBool.已攻击过)
        {
            if (EyAb.Type == "弓箭") 设置动画状态("前进1", 0.1f);
            else 设置动画状态("前进2", 0.1f);
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so MoveSP is in units per
            // second.
            Vector3 movement = (targetV3 - transform.position).normalized * EyAb.MoveSP * Time.deltaTime;
            this.transform.Translate(movement, Space.World);
            return;
        }

        if (EyAb.Type == "骑射")
        {
            // Horse archers close in until they are within AtkRG. After that, each step retargets
            // the nearest tower and moves to the position returned by 根据目标位置当前位置和角度返回下个位置 with the
            // step value from Get加速后的骑兵. The second call gives the point after that, which is used
            // only as the facing direction.
            if (Vector3.Distance(targetV3, this.transform.position) > EyAb.AtkRG)
            {
                设置动画状态("前进2", 0.1f);
                Vector3 movement = (targetV3 - transform.position).normalized * EyAb.MoveSP * Time.deltaTime;
                this.transform.Translate(movement, Space.World);
                return ;


            }
            else
            {
                EyAb.准备打的TrId = 返回最近可攻击的塔(DF.playerData.layer);
                临时准备打的TrId = EyAb.准备打的TrId;
                float ls_dt = EyAb.Get加速后的骑兵(0.0001f,1.5f);
                transform.position = 根据目标位置当前位置和角度返回下个位置(targetV3, transform.position, ls_dt);
                Vector3 ls_v3 = 根据目标位置当前位置和角度返回下个位置(targetV3, transform.position, ls_dt);
                transform.LookAt(ls_v3);
                return ;

            }
        }

        var distance = Vector3.Distance(AimV3, transform.position);
        // Arrival counts only when walking forward and within 0.2 units. The unit is snapped onto
        // AimV3, idles at normal animator speed, stops moving and faces the tower.
        if (行走速度阀 > 0 && distance <= 0.2f)
        {

            if (!EyAb.EyBool.抵达过目标点)
            {
                EyAb.EyBool.抵达过目标点 = true;

            }
         
            transform.position = AimV3;
            设置动画状态("待机");
            EnemyAnimator.speed = 1;
            EyAb.EyBool.发生移动阀 = false;
            transform.LookAt(targetV3);
            return;
        }
        if (EyAb.Type == "弓箭")
        {
            if (行走速度阀 > 0) 设置动画状态("前进1", 0.1f);
            else 设置动画状态("后退1");
        }
        else
        {
            设置动画状态("前进2", 0.1f);
        }

        V3 = AimV3;
        if (EyAb.Type == "弓箭")
        {
            // Walking backwards aims at the tower mirrored through this unit: standing at (0,0,0)
            // with the tower at (3,0,4), the aim is (-3,0,-4), directly away. Walking forwards,
            // archers head for the tower instead of AimV3, while other types head for AimV3 and
            // face it.
            if (行走速度阀 < 0) V3 = transform.position * 2 - targetV3;
            else V3 = targetV3;
            //解决弓箭手往玩家方向走的时候，出现半个身子的问题
            transform.LookAt(targetV3);
        }
        else transform.LookAt(V3);

        Vector3 movement2 = (V3 - transform.position).normalized * EyAb.MoveSP * Time.deltaTime;

        this.transform.Translate(movement2, Space.World);
    }

    //////
    public void Boss关卡涨攻击涨攻速YW()
    {
        // Sums the four towers' maximum HP. While this unit's attack on its target is at most that
        // sum, the extra attack grows by half plus 1.1; for example, 10 becomes 10 + 5 + 1.1 =
        // 16.1. Otherwise attack speed rises by 10% and EyAb.GetAtkCD is called with the new
        // speed. Update calls this once per attack, for FbType 1 only.
        int _5现在的总血量 = (int)(DF.pDt.DataTrHpMax[0] + DF.pDt.DataTrHpMax[1] + DF.pDt.DataTrHpMax[2] + DF.pDt.DataTrHpMax[3]);

        if (EyAb.Get对某塔的攻击(EyAb.准备打的TrId) <= _5现在的总血量)
        {
            EyAb.Atk_额外[EyAb.准备打的TrId] = EyAb.Atk_额外[EyAb.准备打的TrId] + EyAb.Atk_额外[EyAb.准备打的TrId] / 2 + 1.1F;
        }
        else
        {
            EyAb.AtkSP = EyAb.AtkSP * 1.1f;
        }
        EyAb.GetAtkCD(EyAb.AtkSP);
    }
    private void 播放单次类动画(string c动画, string c类目名)
    {       
        // AntPlayingName is set to the action name rather than a state name, so the next 设置动画状态
        // call for any state is not skipped by its same-name check. After the clip's length,
        // 将动画设为原来的状态 crossfades back to the remembered state.
        EyAb.AntPlayingName = c动画;
        string ls_动画名 = GetNameBy_单次_动画名(c动画, c类目名);        
        EnemyAnimator.CrossFade(ls_动画名, 0.1f);
        Invoke("将动画设为原来的状态", EyAb.GetAntTime(ls_动画名));
        
    }
    private void 将动画设为原来的状态()
    {
        // The Invoke can fire after the object has been deactivated; inactive objects are skipped.
        // Otherwise it crossfades over 0.5 s back to the clip of AntPlayingNameState.
        if (!this.gameObject.activeInHierarchy) { return; }
        EyAb.AntPlayingName = EyAb.AntPlayingNameState;
        string ls_状态名 = GetNameBy_状态_动画名(EyAb.AntPlayingNameState);
        EnemyAnimator.CrossFade(ls_状态名, 0.5f);
    }
    /// <summary>
    /// 设置动画状态，默认融合时间0.7秒
    /// </summary>
    /// <param name="c状态名"></param>
    /// <param name="c融合Time">融合时间默认0.7f</param>
    private void 设置动画状态(string c状态名, float c融合Time = 0.7f)
    {
        if (!this.gameObject.activeInHierarchy)  { return; }
        // Repeated requests for the current state are ignored, which lets FixedUpdate ask for the
        // same state every step without restarting the crossfade. AntPlayingNameState remembers
        // the state for the return after a one-shot action.
        if (c状态名 == EyAb.AntPlayingName)
        {
            return;
        }
        EyAb.AntPlayingName = c状态名;
        EyAb.AntPlayingNameState = c状态名;
        string ls_状态名 = GetNameBy_状态_动画名(c状态名);

        EnemyAnimator.CrossFade(ls_状态名, c融合Time);

    }
    
    private void 受伤状态取消() 
    {
        if (!this.gameObject.activeInHierarchy) { return; }
        EyAb.EyBool.正在受伤 = false; 
    }
    /// <summary>
    /// Invoked at the end of the attack clip; it ends the far-future value set in Update, and
    /// cooldown counts from here.
    /// </summary>
    private void 记录攻击结束后的时间() { 上次攻击的Time = Time.time; }


    private string GetNameBy_状态_动画名(string c动画)
    {
        // Maps a state name and EyAb.BigType to a clip name. The movement states also set the
        // animator speed: MoveSP for two legs and half of it for four legs, so the clip speed
        // follows walk speed. A state or BigType with no entry leaves the name at its start value.
        string ls_动画名 = "";
        // ls_Bl matters only for 死亡. Two-legged units pick one of five clips in bands of 0.2, so
        // 0.45 gives Standing_React_Death_Left; four-legged units split at 0.5.
        float ls_Bl = GetR(0f, 1f);
        if (c动画 == "待机")
        {
            if (EyAb.BigType == "双腿") { ls_动画名 = "WK_infantry_01_idle"; }
            else if (EyAb.BigType == "四腿")
            {
                if (EyAb.Type == "法骑")
                {
                    ls_动画名 = "WK_cavalry_mage_11_cast_C";
                }
                else
                {
                    ls_动画名 = "WK_cavalry_01_idle";
                }}
        }
        else if (c动画 == "前进1")
        {
            if (EyAb.BigType == "双腿")
            {
                ls_动画名 = "Crouch_Walk_Forward";
                EnemyAnimator.speed = EyAb.MoveSP;
            }
            else if (EyAb.BigType == "四腿") { ls_动画名 = "Crouch_Walk_Forward"; EnemyAnimator.speed = EyAb.MoveSP * 0.5f; }
        }
        else if (c动画 == "前进2")
        {
            EnemyAnimator.speed = EyAb.MoveSP;
            if (EyAb.BigType == "双腿") { ls_动画名 = "WK_infantry_03_run"; EnemyAnimator.speed = EyAb.MoveSP; }
            else if (EyAb.BigType == "四腿") { ls_动画名 = "WK_cavalry_03_run"; EnemyAnimator.speed = EyAb.MoveSP * 0.5f; }
        }
        else if (c动画 == "后退1")
        {
            EnemyAnimator.speed = EyAb.MoveSP;
            if (EyAb.BigType == "双腿") { ls_动画名 = "Crouch_Walk_Back"; }
            else if (EyAb.BigType == "四腿") { ls_动画名 = "Crouch_Walk_Back"; }
        }
        else if (c动画 == "死亡")
        {
            if (EyAb.BigType == "双腿")
            {
                if (ls_Bl < 0.2f) ls_动画名 = "WK_infantry_10_death_A";
                else if (ls_Bl < 0.4f) ls_动画名 = "WK_infantry_10_death_B";
                else if (ls_Bl < 0.6f) ls_动画名 = "Standing_React_Death_Left";
                else if (ls_Bl < 0.8f) ls_动画名 = "Standing_React_Death_Right";
                else if (ls_Bl < 1 ) ls_动画名 = "death_双腿";
            }
            else if (EyAb.BigType == "四腿")
            {
                if (ls_Bl > 0.5f) ls_动画名 = "WK_cavalry_10_death_A";
                else ls_动画名 = "WK_cavalry_10_death_B";
            }
        }

        return ls_动画名;
    }
    private string GetNameBy_单次_动画名(string c动画, string c类目名)
    {      
        // Resets the animator speed to 1, undoing any MoveSP scaling, so attacks play at normal
        // speed. Requests other than 普攻, and types without a list such as 大炮, get the default
        // clip. Otherwise a clip is drawn at random from the type's list, and bosses use their own
        // lists.
        EnemyAnimator.speed = 1;
        string ls_动画名 = "WK_infantry_07_attack_A";
        if (c动画 == "普攻")
        {
            List<string> ls_动画名list = new List<string>();
            if (c类目名 == "步兵")          {
                if (EyAb.IsBoss)
                {
                    ls_动画名list.Add("standing_melee_attack_360_high");
                    ls_动画名list.Add("standing_melee_attack_horizontal");
                    ls_动画名list.Add("standing_melee_attack_downward");
                }
                else {
                    ls_动画名list.Add("WK_infantry_07_attack_A"); ls_动画名list.Add("WK_infantry_08_attack_B");         
                }}
            else if (c类目名 == "斧兵")
            {
                if (EyAb.IsBoss)
                {
                    ls_动画名list.Add("standing_melee_run_jump_attack");
                }
                else
                {
                    ls_动画名list.Add("standing_melee_attack_360_high");
                }
            }
            else if (c类目名 == "锤兵")
            {
                if (EyAb.IsBoss)
                {
                    ls_动画名list.Add("standing_melee_combo_attack_ver_1");
                    ls_动画名list.Add("standing_melee_combo_attack_ver_2");
                }
                else
                {
                    ls_动画名list.Add("WK_infantry_07_attack_A");
                }
            }
            else if (c类目名 == "长枪")
            {
                if (EyAb.IsBoss)
                {
                    ls_动画名list.Add("跳起猛戳");
                    ls_动画名list.Add("猛戳4连");
                }
                else
                {
                    ls_动画名list.Add("WK_spearman_07_attack");
                }
            }
            else if (c类目名 == "弓箭")
            {
                if (EyAb.IsBoss)
                {
                    ls_动画名list.Add("Attack1");
                }
                else
                {
                    ls_动画名list.Add("WK_archer_07_attack");
                }
            }
            else if (c类目名 == "法师")
            {
                if (EyAb.IsBoss)
                {
                    ls_动画名list.Add("Standing_2H_Magic_Attack_01");
                }
                else
                {
                    ls_动画名list.Add("WK_mage_11_cast_A");
                }
            }
            else if (c类目名 == "骑兵")
            {
                if (EyAb.IsBoss)
                {
                    ls_动画名list.Add("WK_cavalry_07_attack_A");
                    ls_动画名list.Add("WK_cavalry_08_attack_B");

                }
                else
                {
                    ls_动画名list.Add("WK_cavalry_spear_07_attack");
                }
            }
            else if (c类目名 == "骑射")
            {
                ls_动画名list.Add("WK_cavalry_archer_07_attack");
            }
            else if (c类目名 == "法骑")
            {

                ls_动画名list.Add("WK_cavalry_mage_11_cast_A");
            }
            if (ls_动画名list.Count > 0) ls_动画名 = ls_动画名list[GetR(0,ls_动画名list.Count)];
        }
        return ls_动画名;
    }
    public int 返回最近可攻击的塔(int c层数)
    {
        // Returns -1 when no tower is alive. Otherwise it sorts ScrTrM.Ins.aliveTrList in place by
        // distance to this unit, which changes the shared order for every other reader, and
        // returns the TrType of the closest. Everything else uses that value as the tower index.
        if (ScrTrM.Ins.aliveTrList.Count <= 0) return -1;
        if (c层数 > 1 && c层数 != 2 && c层数 != 3)  {  }
        ScrTrM.Ins.aliveTrList.Sort((a, b) =>
        {
            float distanceA = Vector3.Distance(a.transform.position, transform.position);
            float distanceB = Vector3.Distance(b.transform.position, transform.position);
            return distanceA.CompareTo(distanceB);
        });
        return ScrTrM.Ins.aliveTrList[0].TrType;
    }
    public int 返回最近可攻击的塔By准备前往的目标点(Vector3 vector3)
    {
        // Same in-place sort, measured from a planned position instead of the current one; it
        // reads element 0 directly, and 从新刷新该往哪去的YW reaches it only after 返回最近可攻击的塔 returned a
        // non-negative id.
        ScrTrM.Ins.aliveTrList.Sort((a, b) =>
        {
            float distanceA = Vector3.Distance(a.transform.position, vector3);
            float distanceB = Vector3.Distance(b.transform.position, vector3);
            return distanceA.CompareTo(distanceB);
        });
        return ScrTrM.Ins.aliveTrList[0].TrType;
    }
    public float Get上次眩晕时间() { return 上次眩晕时间; }
    private void Set前进和后退(float c方向值)
    {
        // Only a real change of direction sets 发生移动阀, which restarts movement after the unit has
        // stopped at AimV3; for example, an archer at rest that enters cooldown flips to -1 and
        // walks back.
        if (行走速度阀 != c方向值)
        {
            EyAb.EyBool.发生移动阀 = true;
            行走速度阀 = c方向值;
        }
    }
    public void 开启眩晕()
    {
        // Update and FixedUpdate both return while 眩晕 is set, so the unit freezes in idle. The
        // effect spawns 2.1 units above the unit, and the time is exposed through Get上次眩晕时间.
        EyAb.EyBool.眩晕 = true;
        ScrPoolManger.instance.OutPool("Eff_Buff_眩晕", GameController.Instance.eff_center, 0.5f).transform.localPosition
            = this.transform.position + new Vector3(0, 2.1f, 0);
        上次眩晕时间 = Time.time;
        EyAb.EyBool.行走阀 = false;
        设置动画状态("待机");

       
    }
    public void 处理反甲反击吸收等业务逻辑(int ls_准备打的TrId)
    {
        // Only tower ids 0 to 3 have skill lists; each skill below is checked against the list of
        // the tower being attacked.
        if (ls_准备打的TrId < 0 || ls_准备打的TrId > 3) { return; }
        List<int> ls = DF.pDt.Sklist[ls_准备打的TrId];
        if (ZendaNix.Utils.YFHaveSkId(17081, ls))//反甲
        {
            float ls椎_回复百分比 = ZendaNix.Utils.某技能每个等级系数之合(17081, ls,new float[] {0.12877f, 0.184331f, 0.272112f});
          
            // Hits this enemy through SetHp with type 17081, so the special value replaces the
            // tower's attack. For example, an attack of 1000 and a coefficient of 0.12877 give
            // (int)128.77 + 50 = 178 before SetHp's own scaling.
            SetHp(ls_准备打的TrId, 17081, (int)(EyAb.Get对某塔的攻击(ls_准备打的TrId) * ls椎_回复百分比) + 50);
        }
        if (ZendaNix.Utils.YFHaveSkId(11061, ls))//吸血
        {
            float ls椎_回复百分比 = ZendaNix.Utils.某技能每个等级系数之合(11061, ls, new float[] {0.11221f,0.243332f, 0.39881f});
            // With a 0.3 chance, a living tower heals by this unit's attack on it times the
            // coefficient plus 1, clamped to its maximum. The floating text adds GetR(1,5) to the
            // shown number only.
            if (ZendaNix.Utils.GetYFbyBl(0.3f))
            {
                if (DF.playerData.HpCur[ls_准备打的TrId] > 0)
                {
                    DF.playerData.HpCur[ls_准备打的TrId] += EyAb.Get对某塔的攻击(ls_准备打的TrId) * ls椎_回复百分比 + 1;
                }
                if (DF.playerData.HpCur[ls_准备打的TrId] >= DF.pDt.DataTrHpMax[ls_准备打的TrId])
                { DF.playerData.HpCur[ls_准备打的TrId] = DF.pDt.DataTrHpMax[ls_准备打的TrId]; }
                UIManageCC.Instance.飙血ShowFloatingText(ScrTrM.Ins.Tr_z[ls_准备打的TrId].transform.position, "吸收+" + (int)(EyAb.Get对某塔的攻击(ls_准备打的TrId) * ls椎_回复百分比 + GetR(1,5)), "吸收", new Color(34, 159, 34), 0.5f, 2);
            }
        }
        if (ZendaNix.Utils.YFHaveSkId(17021, ls))//背击 永久减速 简化版
        {

            // The trigger chance is the coefficient result itself. On success, a time entry keyed
            // by the tower's name is touched and both the tower and this unit show the 反击 text.
            if (ZendaNix.Utils.GetYFbyBl( ZendaNix.Utils.某技能每个等级系数之合(17021, ls, new float[] {0.05766f,0.2111f, 0.37555f })))
            {
                ZendaNix.Utils.GetTimeDicByKey("TowerCC_CD" + ScrTrM.Ins.Tr_z[ls_准备打的TrId].name, 0.001f, "反击");
                UIManageCC.Instance.飙血ShowFloatingText(ScrTrM.Ins.Tr_z[ls_准备打的TrId].transform.position, "反击+", "反击", new Color(255, 155, 0), 1.9f, 4);
                UIManageCC.Instance.飙血ShowFloatingText(transform.position, "反击+", "反击", new Color(255, 155, 0), 1.9f, 4);
            }
        }
      
    }
    private int Get准备打的_2_TrId(int 距离最近的TrID)
    {
       
        //--书写这段代码的目的是如果表里第一个TR不能打，可以先打第二个TR，如果第二个TR不能打就打第三个TR
        List<int> ls = new List<int>();
        // Lists the tower ids other than the current target, then returns the first of the first
        // three whose HP is above 0, or -1 if none is.
        if (EyAb.准备打的TrId != 0) { ls.Add(0); }
        if (EyAb.准备打的TrId != 1) { ls.Add(1); }
        if (EyAb.准备打的TrId != 2) { ls.Add(2); }
        if (EyAb.准备打的TrId != 3) { ls.Add(3); }
        for (int i = 0; i < 3; i++)
        {          
            if (DF.playerData.HpCur[ls[i]] > 0) { return ls[i]; }
        }
        return -1;
    }
    private IEnumerator 小兵后退(float cMovement, int c倍数)
    {
        // Pushes the unit away from AimV3 in shrinking steps. i counts by 2, so c倍数 10 gives five
        // steps with divisors 15, 45, 75, 105 and 135. Each step sets 发生移动阀, so FixedUpdate walks
        // the unit back toward AimV3 afterwards.
        Vector3 direction = (AimV3 - this.transform.position).normalized;
        Vector3 movement = direction * EyAb.MoveSP * cMovement*2;
        for (int i = 0; i < c倍数;i+=2)
        {
            EyAb.EyBool.发生移动阀 = true;
         
            this.transform.Translate(-movement/((10*i+10) * 1.5f), Space.World);
            
            

            yield return new WaitForSeconds(0.005f);
        }

    }
    #region EventCode   
    private void 排炮车()
    {
        // Hits all four towers at once, each with this unit's attack against it; the DF.Eff_飙血特效
        // check gates only the sound and visuals.
        if (DF.Eff_飙血特效)
        {
            AudioManager.Instance.PlayAudioEffect("etfx_explosion_rocket", 0.3f, 0.8f, "etfx_explosion_rocket");
            GameObject eff = ScrPoolManger.instance.OutPool("eff_dapao_Fire", GameController.Instance.eff_center, 1f);
            eff.transform.localPosition = Vector3.zero;
        }
        GameData.AddHpCur(0,-EyAb.Get对某塔的攻击(0));
        GameData.AddHpCur(1, -EyAb.Get对某塔的攻击(1)); 
        GameData.AddHpCur(2, -EyAb.Get对某塔的攻击(2)); 
        GameData.AddHpCur(3, -EyAb.Get对某塔的攻击(3)); 
    }
    private void 法师闪电链()
    {
        if (DF.Eff_飙血特效)
        {            
            string eff1 = "eff_mofa_atk_1";
            ScrPoolManger.instance.OutPool(eff1, Eff_Atk_, 1f).transform.localPosition = Vector3.zero;

            GameObject lineObject = ScrPoolManger.instance.OutPool("eff_mofa_Line_1", GameController.Instance.eff_center, 1);

            // 获取LineRenderer组件
            Vector3 ls_v3end = ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform.position;
            LineRenderer lineRenderer = lineObject.GetComponent<LineRenderer>();
            lineRenderer.SetPositions(new Vector3[] { Eff_Atk_.position, ls_v3end });
            string eff2 = "eff_mofa_hit_1";           
            ScrPoolManger.instance.OutPool(eff2,GameController.Instance.eff_center, 1f).transform.position = ls_v3end;
        }
        // Damages the current target, then chains to the first other living tower found by
        // Get准备打的_2_TrId, which takes a full second hit of its own.
        GameData.AddHpCur(EyAb.准备打的TrId, -EyAb.Get对某塔的攻击(EyAb.准备打的TrId));
        int ls准备打的_2_TrId = Get准备打的_2_TrId(EyAb.准备打的TrId);
        if (ls准备打的_2_TrId != -1)
        {

            if (DF.Eff_飙血特效)
            {

                string eff1 = "eff_mofa_atk_1";
                ScrPoolManger.instance.OutPool(eff1, Eff_Atk_, 1f).transform.localPosition = Vector3.zero;

                GameObject lineObject = ScrPoolManger.instance.OutPool("eff_mofa_Line_1", GameController.Instance.eff_center, 1);

                // 获取LineRenderer组件
                Vector3 ls_v3end = ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform.position;
                LineRenderer lineRenderer = lineObject.GetComponent<LineRenderer>();
                lineRenderer.SetPositions(new Vector3[] { Eff_Atk_.position, ls_v3end });

                string eff2 = "eff_mofa_hit_1";
                ScrPoolManger.instance.OutPool(eff2, GameController.Instance.eff_center, 1f).transform.position = ls_v3end;
            }
            GameData.AddHpCur(ls准备打的_2_TrId, -EyAb.Get对某塔的攻击(ls准备打的_2_TrId));


        }
    }
    private Color GetColorByTrId(int cAtkId)
    {
        // One colour per tower id from 0 to 3; any other id, including the -1 of a forced kill,
        // falls back to dark red.
        Color ls_颜色 = new Color(0.5f, 0, 0);
        switch (cAtkId)
        {
            case 0: ls_颜色 = new Color(1, 1, 0); break;
            case 1: ls_颜色 = new Color(0.4f, 0.4f, 1f); break;
            case 2: ls_颜色 = new Color(1, 0, 0); break;
            case 3: ls_颜色 = new Color(0, 1, 1); break;
        }
        return ls_颜色;
    }
    private void 将说话阀设置为fase()
    {
        EyAb.EyBool.正在说话阀 = false; 
    }
    public void 随机说话(string c说话内容 = null)
    {
        // 正在说话阀 blocks overlapping bubbles until an Invoke clears it: after 3.5 s for given text,
        // or after the computed duration otherwise.
        if(EyAb.EyBool.正在说话阀) { return; }

        EyAb.EyBool.正在说话阀 = true;


        if (c说话内容 != null)
        {
            UIManageCC.Instance.MsgShowFloatingText(气泡_,MsgBox.think, c说话内容, GetColorByTrId(ZendaNix.Utils.GetR(0, 4)), 0.3f, 0);
            Invoke("将说话阀设置为fase", 3.5f);
            return;
        }
        string 显示文字 = "";
        int 说话的方式 = 1;
        int layer = DF.playerData.layer;
        // ls_rd keeps this first draw for layers 3, 5, 8, 10 and 15; layer 1 redraws with
        // GetR(1,9), and unlisted layers redraw with GetR(1,22). A value that matches no branch
        // leaves the text empty. 说话的方式 2 selects the think bubble, and 1 the chat bubble.
        int ls_rd = ZendaNix.Utils.GetR(1, 4);

        if (layer == 1)
        {
            ls_rd = ZendaNix.Utils.GetR(1, 9);
            if (ls_rd == 1) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(728) + "______"; }
            else if (ls_rd == 2) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(729) + "______"; }
            else if (ls_rd == 3) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(730) + "______"; }
            else if (ls_rd == 4) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(731) + "______"; }
            else if (ls_rd == 5) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(732) + "______"; }
            else if (ls_rd == 6) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(733) + "______"; }
            else if (ls_rd == 7) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(734) + "______"; }
            else if (ls_rd == 8) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(735) + "______"; }
        }
        else if (layer == 3)
        {
            if (ls_rd == 1) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(736) + "....______"; }
            else if (ls_rd == 2) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(737) + "______"; }
            else if (ls_rd == 3) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(738) + "______"; }
        }
        else if (layer == 5)
        {
            if (ls_rd == 1) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(739) + "______"; }
            else if (ls_rd == 2) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(740) + "______"; }
            else if (ls_rd == 3) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(741) + "______"; }
        }
        else if (layer == 8)
        {
            if (ls_rd == 1) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(742) + "............______"; }
            else if (ls_rd == 2) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(743) + "....______"; }
            else if (ls_rd == 3) { 说话的方式 = 1; 显示文字 =Singleton<TextDataManger>.Instance.LocalLanguageDesc(744) + " !!!!______"; }
        }

        else if (layer == 10)
        {
            if (ls_rd == 1) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(745) + " ______"; }
            else if (ls_rd == 2) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(746) + " ______"; }
            else if (ls_rd == 3) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(747) + "!!!!!______"; }
        }
        else if (layer == 15)
        {
            if (ls_rd == 1) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(748)+"______"; }
            else if (ls_rd == 2) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(749)+"______"; }
            else if (ls_rd == 3) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(750) + "______"; }
        }
        else
        {
            ls_rd = ZendaNix.Utils.GetR(1, 22);
            if (ls_rd == 1) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(751) + "...______"; }
            else if (ls_rd == 2) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(752) + "..______."; }
            else if (ls_rd == 3) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(753) + "______"; }
            else if (ls_rd == 4) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(754) + "______"; }
            else if (ls_rd == 5) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(755) + "______"; }
            else if (ls_rd == 6) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(756) + "______"; }
            else if (ls_rd == 7) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(757) + "______"; }
            else if (ls_rd == 8) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(758) + "______"; }
            else if (ls_rd == 9) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(759) + "______"; }
            else if (ls_rd == 10) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(760) + "______"; }
            else if (ls_rd == 11) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(761) + "______"; }
            else if (ls_rd == 12) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(762) + "______"; }
            else if (ls_rd == 13) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(763) + "______"; }
            else if (ls_rd == 14) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(764) + "______"; }
            else if (ls_rd == 15) { 说话的方式 = 2; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(765) + "______"; }
            else if (ls_rd == 16) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(766) + "!!!______"; }
            else if (ls_rd == 17) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(767) + "！______"; }
            else if (ls_rd == 18) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(768) + "______"; }
            else if (ls_rd == 19) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(769) + "______"; }
            else if (ls_rd == 20) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(770) + "xxx______"; }
            else if (ls_rd == 21) { 说话的方式 = 1; 显示文字 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(771) + "______"; }
        }
        // Display time grows with text length: 20 characters give 20/4 + 1 = 6 seconds, and an
        // empty text gives 1 second.
        float 持续时间 = 显示文字.Length / 4f + 1;
        if (说话的方式 == 1)
        {
            UIManageCC.Instance.MsgShowFloatingText(气泡_, MsgBox.chat, 显示文字, new Color(1, 1, 1), GetR(0.3f, 0.35f), 持续时间);
        }
        else
        {
            UIManageCC.Instance.MsgShowFloatingText(气泡_, MsgBox.think, 显示文字, new Color(1, 1, 1), GetR(0.3f, 0.35f), 持续时间);
        }
        Invoke("将说话阀设置为fase", 持续时间);
    }
    private void 攻击动画状态取消()
    {
        EyAb.EyBool.正在释放攻击 = false;
    }
    #endregion
    #region Method——设置hp
    /// <summary>
    /// 注意，这个方法要在if (EyAb.getAtkCd(EyAb.AtkSP) == 0) return;后面实行
    /// </summary>
    /// <param name="cTrId"></param>
    /// <param name="ls_类型">默认1，天魔反弹填2</param>
    /// <param name="ls_特殊伤害值">默认0，天魔反弹填DF.playerData.Dt.EyEff_扣血量</param>
    /// <param name="ls_伤害比例">默认1，天魔反弹填1f</param>
    /// <param name="c伤害次数">默认1，天魔反弹填DF.playerData.Dt.EyEff_扣血次数</param>
    public void SetHp(int cTrId, int ls_类型 = 1, int ls_特殊伤害值 = 0, float ls_伤害比例 = 1, int c伤害次数 = 1)
    {
        float ls_目前受到的伤害;
        // Base damage is the attacking tower's DataTrAtt; any id outside 0 to 3, such as the -1
        // from 使这个敌人自杀, uses 99999999. Type 1 scales that base through GameData.计算伤害加持BySk, while
        // every other type scales ls_特殊伤害值 instead.
        if (cTrId >= 0 && cTrId <= 3) { ls_目前受到的伤害 = (float)DF.pDt.DataTrAtt[cTrId]; }
        else { ls_目前受到的伤害 = 99999999; }
        if (cTrId >= 0 && cTrId <= 3)
        {
            if (DF.pDt.DataTrAtt_yg[cTrId] - DF.pDt.Att_ygPwNum[cTrId] - DF.pDt.DataTrAtt[cTrId] <= -10)
            {
                GameManager.Instance.FreezeAC(10);
            }
        }

        if (ls_类型 == 1) { ls_目前受到的伤害 = (int)GameData.计算伤害加持BySk(cTrId, (ls_目前受到的伤害), (int)EyAb.HpMax); }
        else { ls_目前受到的伤害 = (int)GameData.计算伤害加持BySk(cTrId, ls_特殊伤害值, (int)EyAb.HpMax); }

        if (cTrId >= 0 && cTrId <= 3)
        {
            // The scaled damage is added to the tower's DataTrAttValue before defence, so this
            // total records more than the HP actually removed.
            DF.DataTrAttValue[cTrId] += (long)(ls_目前受到的伤害);
        }
        // Defence grows with layer: at layer 10 it is 1.04^10 + 100 ≈ 101.48. A hit then does
        // d²/(d+def) times 承受伤百分比_层, so d = 100 gives 10000/201.48 ≈ 49.6, and times 0.9766 at
        // layer 10 about 48.5.
        float _1000创新的Hp百分比 = Mathf.Pow(1.04f, DF.playerData.layer) + 10 * DF.playerData.layer;        // 计算公式是：( 攻击力  * 攻击力/(攻击力+防御力 )
        float ls_固定Hp = 0;
        if (cTrId >= 0 && cTrId <= 3) // 实现利刺盔甲技能
        {
            // Skill 11181 adds a flat part of Hpcur × coefficient × Hpcur/HpMax, so it is largest
            // on healthy enemies and fades as their HP drops.
            if (YFHaveSkId(11181, DF.pDt.Sklist[cTrId]))
            {
                float ls_回复百分比 = 某技能每个等级系数之合(11181, DF.pDt.Sklist[cTrId], new float[] {0.02112f,0.037665f, 0.056444f });
                ls_固定Hp = (float)(EyAb.Hpcur * ls_回复百分比 * ((float)EyAb.Hpcur / (float)EyAb.HpMax));
            }
        }
        float ls_实际伤害 = (ls_目前受到的伤害 * ls_目前受到的伤害 / (ls_目前受到的伤害 + _1000创新的Hp百分比) *承受伤百分比_层 + ls_固定Hp) * ls_伤害比例;
        // All hits land at once (actual damage × c伤害次数), then HP is clamped to 0..HpMax, and id -1
        // forces 0. The bar's x scale gets +0.0001, so it never reaches exactly zero width.
        EyAb.Hpcur -= ls_实际伤害 * c伤害次数;
        if (cTrId == -1) { EyAb.Hpcur = 0; }
        if (EyAb.Hpcur <= 0) { EyAb.Hpcur = 0; }
        if (EyAb.Hpcur >= EyAb.HpMax) { EyAb.Hpcur = EyAb.HpMax; }
        if (EyAb.Hpcur < EyAb.HpMax && EyAb.Hpcur > 0)
        { HpGroup_.gameObject.SetActive(true); }
        Hp_.localScale = new Vector3((float)(EyAb.Hpcur / EyAb.HpMax) + 0.0001f, 0.08f, 0.08f);

        // Per-hit side effects run c伤害次数 times: the skill return to the tower only for type 1, and
        // skill buffs for every type.
        for(int i=0;i<c伤害次数;i++)
        {
            if (ls_类型 == 1)
            {
                GameData.返回给释放者的效果BySk(cTrId, ls_实际伤害);
            }
            GameData.挂载各种技能buff给小兵(cTrId, this);
        }
        if (DF.Eff_伤害文字_阀)
        {
            if (ls_类型 == 17081)
            {
                UIManageCC.Instance.飙血ShowFloatingText(transform.position, Singleton<TextDataManger>.Instance.LocalLanguageDesc(850) + (int)ls_目前受到的伤害, "反甲", new Color(99, 0, 0), 1, 1);
            }
            else if (ls_类型 == (20001))
            {
                UIManageCC.Instance.飙血ShowFloatingText(transform.position, Singleton<TextDataManger>.Instance.LocalLanguageDesc(851) + (int)ls_目前受到的伤害, "辐照", new Color(99, 99, 0), 1, 1);
            }
            else if (c伤害次数 > 1)
                UIManageCC.Instance.飙血ShowFloatingText(transform.position,
                    ZendaNix.Utils.将数字转化kmb进((long)ls_实际伤害) + " X " + c伤害次数,
                    "打怪掉血", GetColorByTrId(cTrId), ZendaNix.Utils.Get飙血的bl(ls_目前受到的伤害,(long)EyAb.HpMax), 1);
            else
            {
                UIManageCC.Instance.飙血ShowFloatingText(transform.position,
                 ZendaNix.Utils.将数字转化kmb进((long)ls_实际伤害) + "",
                 "打怪掉血", GetColorByTrId(cTrId), ZendaNix.Utils.Get飙血的bl(ls_目前受到的伤害, (long)EyAb.HpMax), 1);

            }
        }
        if (DF.Eff_飙血特效)
        {
            if (cTrId >= 0 && cTrId <= 3)
                ScrPoolManger.instance.OutPool("TrHit" + cTrId,
                        GameController.Instance.eff_center, 0.8f).transform.localPosition
                        = transform.position + new Vector3(0, 1.1f, 0);
        }
        // Type 9 knocks the unit back: ten times the current distance over 20 step-counts if the
        // hit was lethal, otherwise the plain distance over 10. The distance then decays by
        // 0.0301291 per knockback from 0.4021113; the 13th knockback would give 0.010433, below
        // 0.029311, so it is set to 0.0292121 and stays there.
        if (ls_类型 == 9)
        {
            if (EyAb.Hpcur <= 0) { StartCoroutine(小兵后退(击退递减距离值 * 10,20)); }
            else { StartCoroutine(小兵后退(击退递减距离值,10)); }
            if (击退递减距离值 > 0.0300011f) { 击退递减距离值 -= 0.0301291f; }
            if (击退递减距离值 < 0.029311f) { 击退递减距离值 = 0.0292121f; }
        }
        if (EyAb.Hpcur <= 0)
        {
            // Once HP reaches 0, the flag stops Update and FixedUpdate, the collider is turned
            // off, and ScrEyM.Ins.执行某人的火葬流程 receives the killer id.
            EyAb.EyBool.正在死亡 = true;
            HpGroup_.gameObject.SetActive(false);
            BoxCollider ls = transform.GetComponent<BoxCollider>();
            if (ls) { ls.enabled = false; }            
            AudioManager.Instance.PlayAudioDieEffect(0);
            ScrEyM.Ins.执行某人的火葬流程(this, cTrId);
        }
    }
    public void SetHp_中毒(float cAtk)
    {
        // Poison skips defence and skill scaling. The text adds a random GetR(1,99) that does not
        // touch HP. The last step lifts 0 back to 1, so poison alone never kills and never starts
        // the death handling.
        EyAb.Hpcur += -cAtk;

        if (EyAb.Hpcur <= 0) { EyAb.Hpcur = 0; }
        if (EyAb.Hpcur >= EyAb.HpMax) { EyAb.Hpcur = EyAb.HpMax; }
        if (EyAb.Hpcur < EyAb.HpMax && EyAb.Hpcur > 0)
        { HpGroup_.gameObject.SetActive(true); }
        Hp_.localScale = new Vector3((float)(EyAb.Hpcur / EyAb.HpMax), 0.1f, 0.1f);

        //-----------业务逻辑 start
        UIManageCC.Instance.飙血ShowFloatingText(transform.position,"☠"+ZendaNix.Utils.将数字转化kmb进((long)(cAtk + GetR(1, 99))), "毒", new Color(255, 0, 255), 1.5f, 1);

        if (EyAb.Hpcur <= 0) { EyAb.Hpcur = 1; }
    }
    private void 毒业务逻辑_并统计伤害()
    {
        // Runs from Update, so it pauses while the unit is stunned, dying, without a target or in
        // the post-attack pause. Every 1.5 s, each of the first three entries deals damage based
        // on current HP, with a minimum top-up.
        if (中毒层数组.Count == 0) return;
        int ls_毒的层数 = 中毒层数组.Count;
        if (ls_毒的层数 >= 3) { ls_毒的层数 = 3;  }
        float ls_中毒伤害 = 0;
        if (Time.time - 上次中毒的Time >= 1.5f)
        {            
            上次中毒的Time = Time.time;
            for (int i = 0; i < ls_毒的层数; i++)
            {
                int ls_type = 0;
                float ls_临时伤害 = 0f;
                for (int ii = 3; ii >= 0; ii--)
                {
                    // Splits an entry into tower id and level: 21 gives ls_type 2 and a remainder
                    // of 1, and the tens are added back after the damage. A remainder outside 1 to
                    // 3, such as 11 from 41, deals nothing.
                    if (中毒层数组[i] >= ii * 10) { ls_type = ii;中毒层数组[i] -= 10*ii; break; }
                }
                if (中毒层数组[i] == 1) 
                { 
                    // Level 1 deals 1.2112% of current HP, topped up by 100 when that is at most
                    // 100; HP 5000 gives 60.56 + 100 = 160.56. Levels 2 and 3 use top-ups of 200
                    // and 300.
                    ls_临时伤害 = EyAb.Hpcur * 0.012112f + ls_临时伤害;
                    if (ls_临时伤害 <= 100) { ls_临时伤害 += 100; }
                }
                else if (中毒层数组[i] == 2) 
                { 
                    ls_临时伤害 = EyAb.Hpcur * 0.0194775f+ ls_临时伤害;
                    if (ls_临时伤害 <= 200) { ls_临时伤害 += 200; }
                }
                else if (中毒层数组[i] == 3) 
                {
                    ls_临时伤害 = EyAb.Hpcur * 0.0312311f + ls_临时伤害;
                    if (ls_临时伤害 <= 300) { ls_临时伤害 += 300; }
                }
                中毒层数组[i] = 中毒层数组[i] + 10 * ls_type;
                // Tower stats get the unscaled value, while the HP loss is scaled by 承受伤百分比_层 and
                // summed into one SetHp_中毒 call.
                DF.DataTrAttValue[ls_type] += (long)ls_临时伤害;
                ls_中毒伤害 += ls_临时伤害 * 承受伤百分比_层;     
            }
            SetHp_中毒(ls_中毒伤害);
        }

    }
    /// <summary>
    /// Entries use the tower × 10 + level encoding read by 毒业务逻辑_并统计伤害; each call adds a separate
    /// entry, even for equal values.
    /// </summary>
    public void AddList中毒层数组(int cValue) { 中毒层数组.Add(cValue); }
    /// <summary>
    /// Goes through SetHp with id -1, which forces HP to 0 whatever the damage formula gives and so
    /// reaches the death handling.
    /// </summary>
    public void 使这个敌人自杀() {  SetHp(-1, 1, 0, 1, 1); }

    #endregion
    #region Method——其他
    private void 尸体下沉表现YW()
    {
        // Sinking accelerates: each frame adds 0.1 × the death-animation speed to the
        // acceleration, and the drop is 0.015 × acceleration × deltaTime. At speed 1, the tenth
        // frame therefore moves about ten times as far as the first.
        火化下沉加速度 += 0.1f * 火化死亡动画的播放速度; Vector3 ls_下沉 = new Vector3(0, -0.005f, 0) * 火化下沉加速度 * Time.deltaTime * 3;
        this.transform.Translate(ls_下沉, Space.World);
    }
    public void 火化流程(int cTrID)
    {
        // Removes the unit from ScrEyM's list first; the kill-credit steps that follow run only
        // for tower ids 0 to 3.
        ScrEyM.Ins.丛列表移除某个敌人(this);

        if (cTrID >= 0 && cTrID <= 3)
        {
            DF.bd_记录秒死亡的[cTrID]++;
            for (int i = 0; i < 4; i++)
            {
                // For each tower whose time entry reports 0 or less, the entry is deleted and its
                // counted kills become a bonus of (n-1)²/13.5 for the largest n from 99 down to 2
                // that the count reaches. Five kills give (int)1.19 = 1 and ten kills give 6; the
                // count then resets. The killer is credited 1 plus its bonus, and the bonus is
                // then cleared.
                if (GetTimeDicByKey("记录死亡临时用的补丁作假cd" + i, 0.1f, "记录极短时间内死亡数") <= 0)
                {
                    GetTimeDicByKey("记录死亡临时用的补丁作假cd" + i, 0.1f, "删除key"); for (int ii = 99; ii > 1; ii--)
                    {
                        if (DF.bd_记录秒死亡的[i] >= ii) { DF.bd_准备往塔上加死亡补丁数字[i] = (int)((ii - 1) * (ii - 1) / 13.5f); break; }
                    }

                    DF.bd_记录秒死亡的[i] = 0;
                }
            }

            GameData.AddDataTrDeathEnemy(cTrID, 1 + DF.bd_准备往塔上加死亡补丁数字[cTrID]);
            DF.bd_准备往塔上加死亡补丁数字[cTrID] = 0;
            ScrEyM.Ins.驱动发波_敌人累计死亡数 += 1;
        }

        Invoke("Invoke_死亡声音", GetR(0f, 0.1f));
        设置动画状态("死亡", 0.2f);

        // Zeroed stats and a 9999 cooldown keep the corpse from attacking or walking during the
        // death animation.
        EyAb.AtkSP = 0; EyAb.AtkCD = 9999; EyAb.AtkRG = 0; EyAb.MoveSP = 0;

        Invoke("Invoke_开启火化阀", 1);
        // Frees the standing point so other units' 从新刷新该往哪去的YW can claim it.
        ScrEyM.Ins.已占格List.Remove(AimV3);
   
         if (EyAb.FbType == 1) { ScrEyM.Ins.寻找闲人向前移动(2, 1);  }
        if (ScrEyM.Ins)
        {
            // Wave types 2 and 3, and killer ids of 10 or more or below 0, skip the sinking body:
            // the object returns to the pool after 0.2 to 0.7 s, and no gold roll happens.
            if (ScrEyM.Ins.当前刷波类型 == 2 || ScrEyM.Ins.当前刷波类型 == 3||cTrID>=10||cTrID<0)
            {
                float fftIme = GetR(0f, 0.5f);
                Invoke("Invoke_实际删除模型移除数组", fftIme + 0.2f); return;
            }
        }
        // Otherwise the death clip plays at a random speed from 0.5 to 1.1, and the object is
        // pooled after 6/speed + 0.1 s, e.g. 12.1 s at 0.5. With a 0.1 chance, the player also
        // gains gold equal to the layer.
        火化死亡动画的播放速度 = GetR(0.5f, 1.1f);
        EnemyAnimator.speed = 火化死亡动画的播放速度;
        Invoke("Invoke_实际删除模型移除数组", 6 * (1 / 火化死亡动画的播放速度) + 0.1f);

        if (GetYFbyBl(0.1f))
        {
            DF.playerData.DataGold += DF.playerData.layer;
        }
    }
    private void Invoke_开启火化阀() { 尸体火化开启阀 = true; }
    private void Invoke_死亡声音() 
    {
        AudioManager.Instance.PlaySpecalAudioEffect("死亡_" + GetR(1, 8), GetR(0.03f, 0.17f), GetR(0.83f, 1.17f), "死亡_" + GetR(1, 3));
    }
    private void Invoke_实际删除模型移除数组()
    {
        // Clears poison sources and hides the HP bar before handing the object to
        // ScrPoolManger.JoinPool, ready for the next SetEnemyBrith_组合.
        中毒层数组.Clear();
        HpGroup_.gameObject.SetActive(false);

        ScrPoolManger.instance.JoinPool(this.gameObject);
    }


    #endregion
    #region 各种兵种数据生成及设置类
    private void 弓箭Event()
    {
        // Fires only at towers 0 to 3. Volume scales with the square of ls_Boss音乐Bl, so a boss at
        // 8.8 gets 77.44 times. The arrow aims at a random point up to 0.1 off the tower
        // horizontally and 0.6 to 3.3 above it; this method deals no damage itself but hands the
        // point and this unit to ScrEff_jian_TongYong.初始化弓箭.
        if (EyAb.准备打的TrId < 0 || EyAb.准备打的TrId > 3) { return; }
        int ls_TrRandlength = 16;

        AudioManager.Instance.PlayAudioEffect("Tr半藏" + GetR(1, ls_TrRandlength + 1), GetR(0.1f, 0.3f)* (EyAb.ls_Boss音乐Bl * EyAb.ls_Boss音乐Bl), 1, "Tr半藏"+ EyAb.ls_BossKey);

        string 特效名 = "eff_jian_TY_1";
        GameObject gameObject = ScrPoolManger.instance.OutPool(特效名, GameController.Instance.eff_center, 8);
        gameObject.transform.position = Eff_Atk_.position;
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        gameObject.transform.localScale *= EyAb.ls_Boss弓箭大小Bl;
        ScrEff_jian_TongYong cs = gameObject.GetComponent<ScrEff_jian_TongYong>();
        Vector3 ls_v3end = ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform.position;
        Vector3 ls_大致击中人中 = new Vector3(ls_v3end.x + GetR(-0.1f, 0.1f), ls_v3end.y + GetR(0.6f, 3.3f), ls_v3end.z + GetR(-0.1f, 0.1f));

        cs.初始化弓箭(ls_大致击中人中, this);

    }
    private void 步兵Event()
    {
        int ls_TrRandlength = 6;
        int ls_EyRandlength = 8;
        // The sound depends on TypeAudio, and 锤兵 and 斧兵 share one fixed clip. Damage lands at once
        // on the current target, with ArmsHead_ as the hit point.
        if (EyAb.TypeAudio == "剑士")
        {
            AudioManager.Instance.PlayAudioEffect("兵_剑士_" + GetR(1, ls_EyRandlength + 1), GetR(0.1f, 0.3f) * EyAb.ls_Boss音乐Bl, 1, "兵_剑士_" + EyAb.ls_BossKey);
        }
        else if (EyAb.TypeAudio == "锤兵" || EyAb.TypeAudio == "斧兵")
        {
            AudioManager.Instance.PlayAudioEffect("兵_民兵_6", GetR(0.05f, 0.1f) * EyAb.ls_Boss音乐Bl, 1, "兵_民兵_" + EyAb.ls_BossKey);
        }
        else
        {
            AudioManager.Instance.PlayAudioEffect("兵_民兵_" + GetR(1, ls_TrRandlength + 1), GetR(0.05f, 0.1f) * EyAb.ls_Boss音乐Bl, 1, "兵_民兵_" + EyAb.ls_BossKey);
        }
        GameData.AddHpCur(EyAb.准备打的TrId,-EyAb.Get对某塔的攻击(EyAb.准备打的TrId), null, ArmsHead_.position);
    }
    private void 长枪Event()
    {
        int ls_TrRandlength = 1;
        AudioManager.Instance.PlayAudioEffect("兵_长枪_" + GetR(1, ls_TrRandlength + 1), GetR(0.1f, 0.3f) * EyAb.ls_Boss音乐Bl, 1, "兵_长枪_" + EyAb.ls_BossKey);
        GameData.AddHpCur(EyAb.准备打的TrId,-EyAb.Get对某塔的攻击(EyAb.准备打的TrId), null, ArmsHead_.position);
    }
    private void 法师Event(string cType)
    {
        if (EyAb.准备打的TrId < 0 || EyAb.准备打的TrId > 3) { return; }
        // 冰球 sends a projectile, scaled by ls_BossBl and with its own hit effects, toward a point
        // 0.2 to 4 above the tower; any other type hits the target directly.
        if (cType == "冰球")
        {
            AudioManager.Instance.PlaySpecalAudioEffect("Eff_FaShi_Bullut", 0.15f * EyAb.ls_Boss音乐Bl, 1, "Eff_FaShi_Bullut" + EyAb.ls_BossKey);
            string ls_ig_feixing = "Eff_FaShi_Bullet";
            GameObject gameObject = ScrPoolManger.instance.OutPool(ls_ig_feixing, GameController.Instance.eff_center, 8);
            gameObject.transform.position = Eff_Atk_.position;
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            gameObject.transform.localScale *= EyAb.ls_BossBl;
            ScrEff_jian_TongYong cs = gameObject.GetComponent<ScrEff_jian_TongYong>();
            Vector3 ls_v3end = ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform.position;

            Vector3 ls_大致击中人中 = new Vector3(ls_v3end.x + GetR(-0.1f, 0.1f), ls_v3end.y + GetR(0.2f, 4), ls_v3end.z + GetR(-0.1f, 0.1f));
            cs.初始化弓箭(ls_大致击中人中, this, "Eff_FaShi_Hit", "Eff_FaShi_Hit",0.3f);

        }
        else
        {
            AudioManager.Instance.PlayAudioEffect("TrManaHit", GetR(0.1f, 0.3f) * EyAb.ls_Boss音乐Bl, 1, "TrManaHit" + EyAb.ls_BossKey);
            GameData.AddHpCur(EyAb.准备打的TrId,-EyAb.Get对某塔的攻击(EyAb.准备打的TrId), null, ArmsHead_.position);
        }
    }
    private void 法师AtkEvent(string cType)
    {
        // Only 冰球 shows a cast effect, which is parented to Eff_Atk_ and placed at its origin.
        if (cType == "冰球")
        {
            string ls_eyAtk = "Eff_FaShi_Atk";
            ScrPoolManger.instance.OutPool(ls_eyAtk, Eff_Atk_, 0.5f).transform.localPosition = Vector3.zero;
        }
    }
    private void 骑兵Event()
    {
        int ls_TrRandlength = 10;
        // Cavalry hit directly, like the melee events: a random clip from the cavalry set, then
        // immediate damage on the current target at ArmsHead_.
        AudioManager.Instance.PlayAudioEffect("兵_骑兵_" + GetR(1, ls_TrRandlength + 1), GetR(0.1f, 0.3f) * EyAb.ls_Boss音乐Bl, 1, "兵_骑兵_" + EyAb.ls_BossKey);
        GameData.AddHpCur(EyAb.准备打的TrId,-EyAb.Get对某塔的攻击(EyAb.准备打的TrId), null, ArmsHead_.position);
    }
    #endregion
    #region 兵种属性设置——攻击距离mvSp , 类型... 注意3个地方：类，家，外表

    /// <summary>
    /// 给怪物赋值
    /// </summary>
    /// <param name="attributeEy"></param>
    public void SetEnemyBrith_组合(AttributeEy attributeEy, int cId, string c兵种名称)
    {
        // A fresh EyAb is created so no state carries over from the pooled previous life. AntDic
        // keeps the clip lengths cached in Start.
        var ls_旧AntDic = EyAb?.AntDic;
        EyAb = new EyAb();
        if (ls_旧AntDic != null) EyAb.AntDic = ls_旧AntDic;
        EyAb.Name = c兵种名称;
        EyAb.FbType = attributeEy.FbType;
        EyAb.EyBool.正在死亡 = false;
        // Vector3.zero means no standing point yet, so the first 从新刷新该往哪去的YW call releases
        // nothing.
        AimV3 = Vector3.zero;
        尸体火化开启阀 = false;
        火化下沉加速度 = 0;
        EyAb.IsBoss = attributeEy.IsBoss;
        if (EyAb.IsBoss)
        {
            // Boss multipliers: sound volume 8.8, projectile scale 4.6, and arrow scale 2.2.
            EyAb.ls_BossKey = "boss";
            EyAb.ls_Boss音乐Bl = 8.8f;
            EyAb.ls_BossBl = 4.6f;
            EyAb.ls_Boss弓箭大小Bl = 2.2f;
        }

        this.EyAb.Hpcur = attributeEy.HP + 0;
        this.EyAb.HpMax = attributeEy.HP + 0;

        this.EyAb.Atk = attributeEy.Atk;
        // Per-tower extra attack resets to 0; Boss关卡涨攻击涨攻速YW grows it later.
        for (int i = 0; i < EyAb.Atk_额外.Length; i++) { EyAb.Atk_额外[i] = 0; }

        this.EyAb.MoveSP = attributeEy.MoveSP;
        this.EyAb.AtkSP = attributeEy.AtkSP;
        EyAb.GetAtkCD(EyAb.AtkSP);
        this.EyAb.AtkRG = attributeEy.AtkRG;

        // BigType selects which clip names GetNameBy_状态_动画名 returns for idle, walk, run and death.
        if (c兵种名称 == "WKz_001民兵" || c兵种名称 == "WKz_002民兵" || c兵种名称 == "WKz_011长枪"|| c兵种名称 == "WKz_012长枪" ||


            c兵种名称 == "WKz_101弓箭"|| c兵种名称 == "WKz_102弓箭" || c兵种名称 == "WKz_041剑士" || c兵种名称 == "WKz_042剑士" || c兵种名称 == "WKz_051锤兵" || c兵种名称 == "WKz_052锤兵"
            


            || c兵种名称 == "WKz_061斧兵"|| c兵种名称 == "WKz_062斧兵" || c兵种名称 == "WKz_201法师"|| c兵种名称 == "WKz_202法师")
        {
            EyAb.BigType = "双腿";
        }
        else if (c兵种名称 == "WKz_301骑兵" || c兵种名称 == "WKz_302骑兵" || c兵种名称 == "WKz_311骑射" || c兵种名称 == "WKz_312骑射"
            || c兵种名称 == "WKz_321法骑" || c兵种名称 == "WKz_322法骑")
        {
            EyAb.BigType = "四腿";
        }
        else if (c兵种名称 == "WKz_21战车")
        {
            EyAb.BigType = "轮子";  
        }

        // The first matching branch wins, so 长枪 and 骑兵 names get 中战 and only the remaining names
        // of the third list get 远战. In 从新刷新该往哪去的YW, AtkRgType decides whether a standing point is
        // searched at all.
        if (c兵种名称 == "WKz_001民兵" || c兵种名称 == "WKz_002民兵" || c兵种名称 == "WKz_041剑士"|| c兵种名称 == "WKz_042剑士" ||



            c兵种名称 == "WKz_051锤兵"|| c兵种名称 == "WKz_052锤兵" || c兵种名称 == "WKz_061斧兵" || c兵种名称 == "WKz_062斧兵")
        {
            EyAb.AtkRgType = "近战";
        }
        else if (c兵种名称 == "WKz_011长枪"|| c兵种名称 == "WKz_012长枪" || c兵种名称 == "WKz_301骑兵" || c兵种名称 == "WKz_302骑兵")
        {
            EyAb.AtkRgType = "中战";

        }
        else if (c兵种名称 == "WKz_011长枪" || c兵种名称 == "WKz_012长枪" || c兵种名称 == "WKz_301骑兵" || c兵种名称 == "WKz_302骑兵" ||
            c兵种名称 == "WKz_201法师" || c兵种名称 == "WKz_202法师" || c兵种名称 == "WKz_311骑射" || c兵种名称 == "WKz_312骑射" || c兵种名称 == "WKz_321法骑"
            || c兵种名称 == "WKz_322法骑" ||
            
            c兵种名称 == "WKz_101弓箭" || c兵种名称 == "WKz_102弓箭")
        {
            EyAb.AtkRgType = "远战";
        }



        // Type selects the attack clips, the movement style in FixedUpdate and the 骑射 special
        // cases; the display chain below sets some of these again with the same values.
        if (c兵种名称 == "WKz_001民兵" || c兵种名称 == "WKz_002民兵")
        {
            //------------民兵-----------------
            EyAb.Type = "步兵";

        }
        else if (c兵种名称 == "WKz_011长枪" || c兵种名称 == "WKz_012长枪")
        {
            EyAb.Type = "长枪";
        }
        else if (c兵种名称 == "WKz_041剑士" || c兵种名称 == "WKz_042剑士")
        {
            EyAb.TypeAudio = "剑士";
            EyAb.Type = "步兵";
        }
        else if (c兵种名称 == "WKz_051锤兵" || c兵种名称 == "WKz_052锤兵")
        {
            EyAb.Type = "锤兵";
        }

        else if (c兵种名称 == "WKz_061斧兵"|| c兵种名称 == "WKz_062斧兵")
        {
            EyAb.Type = "斧兵";
        }

        else if (c兵种名称 == "WKz_101弓箭" || c兵种名称 == "WKz_102弓箭")
        {
            EyAb.Type = "弓箭";
        }

        else if (c兵种名称 == "WKz_201法师" || c兵种名称 == "WKz_202法师")
        {
            EyAb.Type = "法师";
        }
        else if (c兵种名称 == "WKz_301骑兵" || c兵种名称 == "WKz_302骑兵")
        {
            EyAb.Type = "骑兵";

        }
        else if (c兵种名称 == "WKz_311骑射" || c兵种名称 == "WKz_312骑射")
        {
            EyAb.Type = "骑射";

        }
        else if (c兵种名称 == "WKz_321法骑" || c兵种名称 == "WKz_322法骑")
        {
            EyAb.Type = "法骑";

        }
        // Display chain; a name that matches none of its branches, such as WKz_21战车, becomes Type
        // 大炮 with 炮车 audio.
        if (c兵种名称 == "WKz_001民兵")
        {
            EyAb.TypeAudio = "民兵";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "民兵";
            EyAb.EyShow.展_故事 = "十分古老的兵种, 整个部落的适龄男性都是兵，平时生产，战时一起上战场。显然，民兵制是和部落公社的原始共产主义紧密联系起来的。部落公社没有多余的剩余产品来进行剥削，在战争中也是“全伙出动”，十分平等。对于这些民兵军队来说，远征与部落迁徙在很大程度上是划等号的。出征的大军既是一支军队，也是一支庞大的移民队伍，老弱妇孺皆在其中。部落首领或者贵族在和平时期是领导官员，在战时则是战争领袖。民兵从小就在部落村庄中接受战斗训练，人人皆是勇武无畏，随时可以踏上战场，因此民兵制军队总是人多势众，并且有着良好的军事传统与军事训练。在战场上，民兵部队常常显示出强大的战斗力。民兵身边的战友几乎都是从小一起长大的兄弟朋友，身后又是自己的亲族姐妹，因此配合娴熟，士气高昂，勇猛无畏。在罗马千年历史上，这些部落民兵一直是罗马最为危险的敌人。 ";
        }
        else if (c兵种名称 == "WKz_002民兵")
        {
            EyAb.TypeAudio = "民兵";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "民兵";
            EyAb.EyShow.展_故事 = "十分古老的兵种, 整个部落的适龄男性都是兵，平时生产，战时一起上战场。显然，民兵制是和部落公社的原始共产主义紧密联系起来的。部落公社没有多余的剩余产品来进行剥削，在战争中也是“全伙出动”，十分平等。对于这些民兵军队来说，远征与部落迁徙在很大程度上是划等号的。出征的大军既是一支军队，也是一支庞大的移民队伍，老弱妇孺皆在其中。部落首领或者贵族在和平时期是领导官员，在战时则是战争领袖。民兵从小就在部落村庄中接受战斗训练，人人皆是勇武无畏，随时可以踏上战场，因此民兵制军队总是人多势众，并且有着良好的军事传统与军事训练。在战场上，民兵部队常常显示出强大的战斗力。民兵身边的战友几乎都是从小一起长大的兄弟朋友，身后又是自己的亲族姐妹，因此配合娴熟，士气高昂，勇猛无畏。在罗马千年历史上，这些部落民兵一直是罗马最为危险的敌人。 ";
        }

        else if (c兵种名称 == "WKz_011长枪")
        {
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "长枪兵";
            EyAb.EyShow.展_特长 = "一戳一戳的,距离还不错";
            EyAb.EyShow.展_弱点 = "无弱点";
            EyAb.EyShow.展_故事 = "人类历史中历史最悠久的兵种之一。可以说，当原始人类第一次拿起树枝自卫或捕猎野兽时，就出现了枪兵的雏形。长枪兵是冷兵器时代的陆军军队中不可获缺的兵种。一般被排列成紧密的方阵用来与敌人正面对抗。";
        }
        else if (c兵种名称 == "WKz_012长枪")
        {
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "阿斯特克长枪兵";
            EyAb.EyShow.展_特长 = "步兵最远距离,擅长超远猛戳";
            EyAb.EyShow.展_弱点 = "无弱点";
            EyAb.EyShow.展_故事 = "阿斯特克帝国传奇兵种之一阿斯特克长枪兵 。 长枪重量轻，杀伤距离长，也使战阵后排的士兵利用前排士兵之间的空隙对敌人作战，这有效提高了步兵方阵的正面作战能力。为了进一步发挥这一点优势，超长枪步兵出现了，这些长枪兵手持长度超过五米的长枪，排成紧密的方阵，在方阵正面同时排列四排以上的枪尖构筑起强大的正面防线，足以抵挡任何正面的敌人。即使是强大的重装骑兵也不会轻易正面冲击长枪方阵。";
        }
        else if (c兵种名称 == "WKz_041剑士")
        {
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "剑客";
            EyAb.EyShow.展_特长 = "小剑客,资质平均";
            EyAb.EyShow.展_弱点 = "无弱点";
            EyAb.EyShow.展_故事 = "十年辛苦劳作，磨出一把利剑，剑刃寒光闪烁，只是未试锋芒。如今取出，给您一看，谁有不平之事，不妨如实告我。";
        }
        else if (c兵种名称 == "WKz_042剑士")
        {
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "勇者剑士";
            EyAb.EyShow.展_特长 = "步兵肉坦,疾风剑客,稍不留神,一个剑客可以将所有恶魔夷为平地";
            EyAb.EyShow.展_弱点 = "无弱点";
            EyAb.EyShow.展_故事 = "此职阶的成员，由于大多数都有皇室背景、背负着一个国家的未来，因此性格都非常孤高自赏、或者说对正义有着超乎常人的偏执心，非常容易陷入“自我认定的正义、救赎、光明与爱”的逻辑死循环中而跳脱不出；因此这个职阶中不是理想主义的大善人、就是完全崩溃之后的黑化人士。虽然是最高职阶，但是也是最难驾驭的；基本除了有正义主角光环的角色之外，无法真正和他沟通。";
        }
        else if (c兵种名称 == "WKz_051锤兵")
        {
            EyAb.Type = "锤兵";
            EyAb.TypeAudio = "锤兵";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "锤兵";
            EyAb.EyShow.展_特长 = "攻击最高的步兵,攻击具有附近震动效果(周围敌人受到20%的伤害)";
            EyAb.EyShow.展_弱点 = "血量很低,攻速缓慢的小脆皮";
            EyAb.EyShow.展_故事 = "手持锤子的士兵。由于使用的钝器需要耗费大量的体力，一般都是强壮的士兵才使用锤子。对于穿着重型盔甲的敌人，面对刀剑难以击破的情况下，锤子兵却无视重甲的防御击伤敌人。";
        }
        else if (c兵种名称 == "WKz_052锤兵")
        {
            EyAb.Type = "锤兵";
            EyAb.TypeAudio = "锤兵";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "铁锤兵";
            EyAb.EyShow.展_特长 = "攻击最高的步兵,攻击具有附近震动效果(周围敌人受到20%的伤害)";
            EyAb.EyShow.展_弱点 = "血量很低,攻速缓慢的小脆皮";
            EyAb.EyShow.展_故事 = "铁锤兵使用的锤子种类很多，基本上可以包括平头锤和钉头锤两类。平头锤和我们平时用来钉钉子的锤子差不多，可以用您能找到的任何坚硬、沉重的材料制作，一般为金属锤头，木质锤柄，不过我们在《麦克白》中也可以看到带铁箍的木锤的威力。平头锤主要以重量击打敌人，可以透过坚硬的钢铁盔甲打碎敌人的骨头，起到刃器不能起到的作用；钉头锤其实就是平头锤的加强版，有些文献也翻译做节杖、钉锤，它看上去有点像中国的“六棱金瓜锤”，在锤头有一些凹凸的棱，这些棱能更有效地杀伤敌人，有些还附带有铁钉，步兵、骑兵都可以使用。无论你是否穿着盔甲，一锤下去轻者骨断筋折，重者脑浆迸裂。平头锤来源于最普通的石块，关于钉头锤的由来却是众说纷纭。有一种说法指出钉头锤是由古罗马权杖演变来的。";
        }
        else if (c兵种名称 == "WKz_061斧兵")
        {
            EyAb.Type = "斧兵";
            EyAb.TypeAudio = "斧兵";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "斧兵";
            EyAb.EyShow.展_特长 = "受伤:攻击使敌人暂时进入0.5秒不可治疗状态";
            EyAb.EyShow.展_弱点 = "无";
            EyAb.EyShow.展_故事 = "斧头兵，这兵种在东方和西方都很流行，它的源头可以追溯到旧石器时代使用的手斧的原始人，可以说人类使用斧的历史已经有5百多万年的历史了。";
        }
        else if (c兵种名称 == "WKz_062斧兵")
        {
            EyAb.Type = "斧兵";
            EyAb.TypeAudio = "斧兵";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "斧头帮";
            EyAb.EyShow.展_特长 = "受伤:攻击使敌人暂时进入0.5秒不可治疗状态";
            EyAb.EyShow.展_弱点 = "无";
            EyAb.EyShow.展_故事 = "为求自保，众人打造了百把利斧作为防身武器，以不择手段的实现自己的革命理想。此后这一百把斧头将上海滩杀得昏天黑地，斧头帮从此声名鹊起，这个神秘的人物行踪飘忽、神出鬼没，屡屡出于不凡。";
        }

        else if (c兵种名称 == "WKz_101弓箭")
        {
            EyAb.Type = "弓箭";
            EyAb.TypeAudio = "弓箭";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "弓箭手";
            EyAb.EyShow.展_特长 = "攻击距离很远,感觉前期遇到了 听让新玩家头痛的小兵了";
            EyAb.EyShow.展_弱点 = "输出,血,攻击,攻速都是游戏较低的,主要用于前期卡玩家范围用,若玩家学习了范围,增幅类型技能,那么这个就是你的韭菜";
            EyAb.EyShow.展_故事 = "石器时代后期出现的兵种之一，装备着牢固的弓和尖端绑着坚硬火石的箭。弓与箭，是在有历史记载以前就已经发明了的兵器，它大幅的改善了史前人类的狩猎技巧，允许人们从远距离来捕杀目标。弓箭最后也被带到了战场之上，最早是见于公元前5000年左右的埃及、波斯以及亚述等国的军队。由于弓箭所拥有的远距攻击，使得即使只有少量弓箭手，依然有可能击溃大量手持近战武器的劲旅。";

        }
        else if (c兵种名称 == "WKz_102弓箭")
        {
            EyAb.Type = "弓箭";
            EyAb.TypeAudio = "弓箭";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "大不列颠长弓手";
            EyAb.EyShow.展_特长 = "攻击距离很远,感觉前期遇到了 听让新玩家头痛的小兵了";
            EyAb.EyShow.展_弱点 = "输出,血,攻击,攻速都是游戏较低的,主要用于前期卡玩家范围用,若玩家学习了范围,增幅类型技能,那么这个就是你的韭菜";
            EyAb.EyShow.展_故事 = "大不列颠的传奇职业之一,百步穿杨.在小型战斗中则会取到决定战局的效果。";
        }

        else if (c兵种名称 == "WKz_201法师")
        {
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "小法";
            EyAb.EyShow.展_特长 = "处处牛肚的小法师,沉浸在快乐的法术海洋中,根本不计后果,攻速极快,攻击波动极高会造成600%~10%的伤害,且越高的伤害触发概率越低";
            EyAb.EyShow.展_弱点 = "无弱点";
            EyAb.EyShow.展_故事 = "只有最充满智慧并严于律己的学徒才能够走上法师之路。法师现有的奥术既强大又危险，因此只透露给那些最忠诚的练习者。为了避免影响施法，法师仅穿布甲，但他们有魔法护盾和魔法作为额外的保护。为使敌人不能靠近，法师可以召唤火焰法术攻击远距的目标，造成范围性火焰爆发，焚烧群敌。";
        }
        else if (c兵种名称 == "WKz_202法师")
        {
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "大法师";
            EyAb.EyShow.展_特长 = "射程超远,攻击有机会触发魔法闪电";
            EyAb.EyShow.展_弱点 = "攻速慢,攻击低";
            EyAb.EyShow.展_故事 = "法师们用神秘的咒语摧毁他们的敌人。虽然他们使用强大的攻击性法术，但法师其实护甲单薄防御低，使得他们特别容易受到近距离攻击。精明的法师会精心使用法术将他们的敌人限制在一定距离或者控制在适当的位置。";
        }
        else if (c兵种名称 == "WKz_301骑兵")
        {
            EyAb.Type = "骑兵";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "翼骑";
            EyAb.EyShow.展_特长 = "移动如风!可以超快速度的冲向目标,并且对撞击到的目标造成0点伤害(因为太轻了..没啥冲击力),嗯..其实就是除了很快...没有一技之长";
            EyAb.EyShow.展_弱点 = "催的和纸也差不了多少了";
            EyAb.EyShow.展_故事 = "陆军的主要作战兵种，担负正面突击、迂回包围、追击、奔袭等任务。";
        }
        else if (c兵种名称 == "WKz_302骑兵")
        {
            EyAb.Type = "骑兵";
            EyAb.TypeAudio = "骑兵";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "拜占庭铁骑";
            EyAb.EyShow.展_特长 = "本游戏血量最厚的人类,速度又快,特性-践踏:对周围的敌人每秒造成自身攻击力的范围伤害";
            EyAb.EyShow.展_弱点 = "攻击较低,1个骑兵占用2个人口,所以任何环节敌人会减少";
            EyAb.EyShow.展_故事 = "拜占庭的王牌部队兵种,他们曾取得过辉煌的胜利。重骑兵的骑手们，身上披着铠甲. 践踏一切敌人";
        }
        else if (c兵种名称 == "WKz_311骑射")
        {
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "骑射手";
            EyAb.EyShow.展_特长 = "我是一个农民,为了练习骑马失败了很多很多次,而上级却让我作为骑射手,我觉得射不射的准已经不用谈了,现在的目标是骑马射箭不扶着马的时候,我可以不掉下去";
            EyAb.EyShow.展_弱点 = "无弱点";
            EyAb.EyShow.展_故事 = "想成为一个骑射手，却是要“从娃娃抓起的”。且不说在马上的颠簸严重影响准头，就是在马的飞奔中拿起弓而不摔下来对于许多人来说都是一个难题。";
        }
        else if (c兵种名称 == "WKz_312骑射")
        {
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "蒙古骑射手";
            EyAb.EyShow.展_特长 = "弓骑手的机动力很高，战术与机动力息息相关弓骑手善用诈逃、突袭、及箭术。他们通常发起远距离攻击，然後藉速度撤退得无影无踪，直至确定己方可以战胜敌军才大规模攻击对手。除此之外，由于马的奔跑速度很快，弓骑手能够在战场上快速转变阵形，包围敌军。";
            EyAb.EyShow.展_弱点 = "攻击很差,准头因为马的颠簸太飘了";
            EyAb.EyShow.展_故事 = "蒙古骑兵是中世纪一支训练有素、纪律严明、战术灵活、智勇兼备、令人生畏的旋风部队。他们体格强壮，能适应战斗的需要；他们能在快速撤退时回头射击跟在其后的敌人；能够吃苦和忍耐严酷的气候条件，不贪图安逸舒适和美味佳肴。不容忽视的是：训练过程中形成的那种严格的纪律制度，使他们个个都服从命令，严谨不怠，这在中世纪的其它军队中是闻所未闻的";
        }
        else if (c兵种名称 == "WKz_321法骑")
        {

            //-----展示数据
            EyAb.EyShow.展_我的名字 = "法骑兵";
            EyAb.EyShow.展_特长 = "法师+骑兵..简直是移动的 天池. 走到哪里,射到哪里.谁顶得住";
            EyAb.EyShow.展_弱点 = "因为法师可能不擅长起码,即使起了一个别人的名字,依然受到了攻速的严重影响,连攻击都大打折扣:攻速更慢,攻击更低";
            EyAb.EyShow.展_故事 = "魔法师出门捡了一匹马然后一起刷副本的故事 无所谓强弱只看心情。";
        }
        else if (c兵种名称 == "WKz_322法骑")
        {

            //-----展示数据
            EyAb.EyShow.展_我的名字 = "法兰克游侠";
            EyAb.EyShow.展_特长 = "法师+骑兵..简直是移动的 天池. 走到哪里,射到哪里.谁顶得住";
            EyAb.EyShow.展_弱点 = "因为法师可能不擅长起码,即使起了一个别人的名字,依然受到了攻速的严重影响,连攻击都大打折扣:攻速更慢,攻击更低";
            EyAb.EyShow.展_故事 = "法兰克传奇职业之一具有骑兵和法师的优势,但是缺点却十分不明显,等等我说的有点多了,牛X就可以了";
        }
        else
        {
            EyAb.Type = "大炮";
            EyAb.TypeAudio = "炮车";
            //-----展示数据
            EyAb.EyShow.展_我的名字 = "排炮车";
            EyAb.EyShow.展_特长 = "超远的攻击距离,并且造成超大范围的 AOE群体伤害,并且造成2秒的灼烧效果,一旦触发攻击,就不可销毁.";
            EyAb.EyShow.展_弱点 = "血量无限接近于0的兵种,建议前期用魔法,后期用半藏随缘箭法速速清理,一旦成堆,将造成毁灭打机.";
            EyAb.EyShow.展_故事 = "大炮就是大炮,射程之内都是真理";
        }
        // Damage-taken ratio by layer: layer 1 gives 1.0067, layer 100 about 0.6748, and layer 297
        // about 0.0144. From 298 to 598 it is (602 - layer)/100000, e.g. 0.00302 at 300, and
        // beyond that 0.00000114. 大炮 always takes full damage, and bosses take a tenth of the
        // ratio.
        if (DF.playerData.layer <= 297.99f) { 承受伤百分比_层 = -0.0033524614f * DF.playerData.layer + 1.010091f; }
        else if (DF.playerData.layer <= 598.99f) { 承受伤百分比_层 = (602f - DF.playerData.layer) / 100000f; }
        else { 承受伤百分比_层 = 114f / 100000000f; }
        if (EyAb.Type == "大炮") { 承受伤百分比_层 = 1f; }

        if (EyAb.IsBoss) { 承受伤百分比_层 = 承受伤百分比_层 / 10f; }

        if (EyAb.Type == "骑射") { 设置动画状态("前进2", 0.1f); }
        // Shown stats are the real ones times 0.95 to 1.05 plus a small random offset; they are
        // for display only.
        EyAb.EyShow.展_血量Cur = this.EyAb.Hpcur * GetR(0.95f, 1.05f) + GetR(1, 9);
        EyAb.EyShow.展_血量Max = this.EyAb.HpMax * GetR(0.95f, 1.05f) + GetR(1, 9);
        EyAb.EyShow.展_攻击 = (int)(attributeEy.Atk * GetR(0.95f, 1.05f) + GetR(1, 9));
        EyAb.EyShow.展_攻速 = this.EyAb.AtkSP * GetR(0.95f, 1.05f) + GetR(1, 9);

        EyAb.EyShow.展_射程 = this.EyAb.AtkRG * GetR(0.95f, 1.05f) + GetR(1, 9);
        //防御
        EyAb.EyShow.展_防御 = (int)(Mathf.Pow(1.0478f, DF.playerData.layer + 2) + 13 * DF.playerData.layer);
        // Shown damage reduction: at layer 100, the ratio 0.6748 gives 1 - (0.6916 + 0.0246) =
        // 0.2838, ×10000 = 2838, and integer division by 100 gives 28. Low layers come out
        // negative and are raised to 0.01, and 100 or more becomes 99.97.
        EyAb.EyShow.展_免伤 = (int)((1 - (承受伤百分比_层 * 1.0248f + 0.02458f)) * 10000) / 100;
        if (EyAb.EyShow.展_免伤 >= 100) { EyAb.EyShow.展_免伤 = 99.97f; }
        if (EyAb.EyShow.展_免伤 < 0) { EyAb.EyShow.展_免伤 = 0.01f; }
        //展示数据
        EyAb.EyShow.展_移速 = this.EyAb.MoveSP * GetR(0.95f, 1.05f) + GetR(1, 9);
        if (DF.Eff_阀)
            if (DF.Eff_飙血特效)
                ScrPoolManger.instance.OutPool("eff_Birth_Ey", GameController.Instance.eff_center, 2.8f).transform.localPosition = transform.position;
        if (ScrEyM.Ins)
        {
            // Picks the first of eight textures whose ten-layer band covers the layer, so layer 25
            // uses Textures[2]; layers above 80 keep Textures[0]. Reading r.material gives each
            // renderer its own material instance, and the WK_Horse mesh is left untouched.
            Texture2D ls_Texture = ScrEyM.Ins.Textures[0];
            for (int i = 0; i < 8; i++)
            {
                if (DF.playerData.layer <= (i + 1) * 10)
                {
                    ls_Texture = ScrEyM.Ins.Textures[i];
                    break;
                }
            }
            SkinnedMeshRenderer[] meshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer r in meshRenderers)
            {
                if (r.gameObject.activeInHierarchy && r.name != "WK_Horse")
                {
                    r.material.mainTexture = ls_Texture;
                }
            }
        }
        // Multiplies the current scale rather than setting it.
        if (attributeEy.IsBoss) { transform.localScale *= 1.82f; }
        从新刷新该往哪去的YW();
    }

    #endregion
    #region 从新刷新该往哪去的YW   只要是idle形势回满血的时候都调用.
    /// <summary>
    /// Resets the movement flags and chooses the nearest living tower. For types that are not 远战,
    /// it also picks a free standing point AimV3 near the alive towers, then retargets to the tower
    /// nearest that point, swaps the occupancy of the old and new points, and records whether the
    /// point is within AtkRG of that tower.
    /// </summary>
    public void 从新刷新该往哪去的YW()
    {

        EyAb.EyBool.发生移动阀 = true;
        EyAb.EyBool.正在释放攻击 = false;
        EyAb.EyBool.抵达过目标点 = false;
        Set前进和后退(1);
        EyAb.EyBool.正在受伤 = false;
        Vector3 ls_之前的目标位置 = AimV3;
        this.EyAb.准备打的TrId = 返回最近可攻击的塔(DF.playerData.layer);
        临时准备打的TrId = EyAb.准备打的TrId;
        // With no tower alive, the target stays -1 and both Update and FixedUpdate idle.
        if (this.EyAb.准备打的TrId < 0) return;
        // Non-bosses search against ScrEyM's shared occupied list, while bosses get an empty list
        // and neither respect nor claim occupied points. Bosses and every non-melee type use
        // search distance 2.
        List<Vector3> ls_已经除去的3kRandSb = ScrEyM.Ins.已占格List;
        if (EyAb.IsBoss) { ls_已经除去的3kRandSb = new List<Vector3>(); }
        int ls_distance = 1;
        if(EyAb.IsBoss || EyAb.AtkRgType != "近战") { ls_distance = 2; }

        if (EyAb.AtkRgType != "远战")
        {
            AimV3 = New根据坐标找出最近可以前往的坐标2(transform.position, ScrTrM.Ins.aliveTrList_Pos, ls_已经除去的3kRandSb, ls_distance, EyAb.AtkRG);
        }
        // aliveTrList is non-empty here because of the -1 return above.
        this.EyAb.准备打的TrId = 返回最近可攻击的塔By准备前往的目标点(AimV3);
        临时准备打的TrId = EyAb.准备打的TrId;
        // The new point is claimed before the old one is released, and Vector3.zero counts as no
        // previous point.
        if(!EyAb.IsBoss)
        ScrEyM.Ins.AddOrRemove已占格(1, AimV3);
        
        if (ls_之前的目标位置 != Vector3.zero)
            ScrEyM.Ins.AddOrRemove已占格(-1, ls_之前的目标位置);

        // 骑射 always counts as able to attack, since it fights on the move; for other types, AtkRG
        // 3 and a point 2.5 from the tower give true.
        if (Vector3.Distance(AimV3, ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform.position) < EyAb.AtkRG || EyAb.Type == "骑射")
        {
            EyAb.EyBool.我分配的目标是否能够攻击 = true;
            临时我是否能攻击 = true;
        }
        else
        {
            EyAb.EyBool.我分配的目标是否能够攻击 = false;
            临时我是否能攻击 = false;
        }
        transform.LookAt(ScrTrM.Ins.Tr_z[EyAb.准备打的TrId].transform.position);
    }

    #endregion
}
