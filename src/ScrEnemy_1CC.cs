/*
 * Runs one pooled enemy unit from spawn to recycling. SetEnemyBrith_组合 must run first, because it
 * sets the Animator, the stats, the attack trigger, the kind label 敌人大类 and the first target.
 * Update then keeps a living tower as the target and attacks it on a cooldown once inside AtkRG;
 * when the target is out of range, FixedUpdate walks the unit toward it. Damage comes in through
 * SetHp for hits and reflected damage, and through SetHp_中毒 for poison ticks. A SetHp that reaches
 * zero hands the unit to ScrEnemyManageCC.执行某人的火葬流程. 火化流程 zeroes the combat stats, makes Update
 * sink the body, and schedules Invoke_尸体火化开启阀, which returns the object to ScrPoolManger.
 */
using System.Collections;
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class ScrEnemy_1CC : MonoBehaviour
{
    /// <summary>
    /// Spawn-time value from SetEnemyBrith_组合. When it is 0 and the manager's 当前刷波类型 is nonzero,
    /// Update schedules this unit's self-kill.
    /// </summary>
    private int 副本类型;

    private string 敌人大类;

    /// <summary>
    /// Finer label than 敌人大类, read only by 播放音效 to pick a clip prefix. Three of the spawn names map
    /// to 民兵.
    /// </summary>
    private string 敌人类型;

    /// <summary>
    /// Both HP values are overwritten by SetEnemyBrith_组合, so these defaults matter only before
    /// that call. HpMax also scales poison damage, the size of the floating text and the health
    /// bar.
    /// </summary>
    [HideInInspector]
    public float HpMax = 1f;

    [HideInInspector]
    public float Hpcur = 5f;

    /// <summary>
    /// Grows by 0.1 times 火化死亡动画的播放速度 on each sinking Update, so the body sinks faster over time.
    /// It is reset to 0.1 when the unit goes back to the pool.
    /// </summary>
    private float 火化下沉加速度 = 0.1f;

    private float 火化死亡动画的播放速度 = 1f;

    /// <summary>
    /// One attack value per tower id 0–3. All four start equal at spawn, but they drift apart,
    /// because each landed attack raises only the entry for the tower that was hit.
    /// </summary>
    [HideInInspector]
    public float[] Atk = new float[4]
    {
        1f,
        1f,
        1f,
        1f
    };

    [HideInInspector]
    public float AtkSP = 1f;

    [HideInInspector]
    public float AtkCD = 1f;

    /// <summary>
    /// Distance at which the unit stops and attacks. At spawn it gets a random offset from
    /// (-0.5f).GetR(1f), so units of the same kind stop at slightly different ranges.
    /// </summary>
    private float AtkRG = 2f;

    [HideInInspector]
    public float MoveSP = 1f;

    public Transform ZhongXin;

    /// <summary>
    /// Animator trigger fired on each attack; set per unit kind at spawn.
    /// </summary>
    public string 敌人播放的atk名;

    public GameObject[] hit_eff;

    public GameObject[] hit_eff_死亡;

    public GameObject 气泡;

    public bool 正在说话;

    /// <summary>
    /// Copy of ScrEnemyManageCC.当前刷波类型 taken at spawn. A value of 1 makes each landed attack raise
    /// Atk or AtkSP; a value of 2 suppresses the death effect.
    /// </summary>
    private int 当前副本类型;

    /// <summary>
    /// While true, Update only sinks the body. 火化流程 sets it and Invoke_尸体火化开启阀 clears it.
    /// </summary>
    private bool 尸体火化开启阀;

    private int 距离最近的TrID;

    public GameObject[] giftBox = new GameObject[3];

    /// <summary>
    /// Reused buffer of distances to each tower. It is filled only by the nearest-tower branch of
    /// 根据层数返回应该打的目标.
    /// </summary>
    private readonly List<float> DistanceHeroZ = new List<float>();

    /// <summary>
    /// Knockback step length. Each type-9 hit uses the current value and then shrinks it by
    /// 0.0301291, with a floor of 0.0292121. Starting from 0.4021113, the thirteenth hit drops it
    /// to about 0.0104, which is then raised to the floor.
    /// </summary>
    public float 击退递减距离值 = 0.4021113f;

    private bool isMove;

    private Animator EnemyAnimator;

    /// <summary>
    /// Holds 0 or 1. FixedUpdate turns on the run animation once per walk start, and 开启眩晕 resets
    /// this to 0 so walking after a stun starts the animation again.
    /// </summary>
    private int 跑步开启阀;

    /// <summary>
    /// Each entry packs source tower times 10 plus poison layer; for example, 21 means tower 2,
    /// layer 1. 毒业务逻辑_并统计伤害 unpacks the entry, applies damage and packs it back.
    /// </summary>
    public List<int> 中毒层数组 = new List<int>();

    public Transform HpGroup_;

    public Transform Hp_;

    /// <summary>
    /// Gates movement in FixedUpdate. It is set after the spawn delay and whenever the target is
    /// out of range, and cleared on the first in-range Update.
    /// </summary>
    private bool 允许行走阀;

    public ParticleSystem Eff_第六塔的hit;

    /// <summary>
    /// Tower index the unit moves toward and attacks. Every read indexes Tr_z and Atk with it, so
    /// it has to stay within 0–3.
    /// </summary>
    private int 准备打的TrId;

    public Texture2D[] Textures;

    public GameObject eff_Birth;

    public GameObject camera_obj;

    public Material 遮挡面;

    /// <summary>
    /// True on the unit whose camera_obj is live. FixedUpdate fades 遮挡面 only on that unit.
    /// </summary>
    public bool 摄像机目前是否在我的身上;

    /// <summary>
    /// Set by 火化流程 when this unit's camera is live at death. It turns the fade of 遮挡面 from fading
    /// out to fading in.
    /// </summary>
    public bool 准备切换摄像机_死亡;

    public Transform eff_L;

    public GameObject eff_dapao_bullet;

    public GameObject eff_dapao_Fire;

    public bool 是否被寒冰过;

    public bool 是否被冰心过;

    public bool 眩晕;

    public float 上次眩晕时间;

    public GameObject 眩晕OBJ;

    /// <summary>
    /// Time.time of the last attack. Update compares the time since then against AtkCD.
    /// </summary>
    private float 上次攻击的Time;

    /// <summary>
    /// Damage-taken rate from the most recent SetHp, reused by poison ticks. Until the first SetHp
    /// call, poison uses the default 0.9.
    /// </summary>
    private float 承受伤百分比_给中毒用的 = 0.9f;

    private float 上次中毒的Time;

    public int type;

    /// <summary>
    /// Sets the first target from a wave-like number. Values of 1 or less map to tower 0, and 2, 3
    /// and 4 map to towers 1, 2 and 3. Anything larger falls through to the nearest tower.
    /// </summary>
    public void 根据层数返回应该打的目标(int c层数)
    {
        if (c层数 <= 1)
        {
            准备打的TrId = 0;
        }
        else if (c层数 == 2)
        {
            准备打的TrId = 1;
        }
        else if (c层数 == 3)
        {
            准备打的TrId = 2;
        }
        else if (c层数 == 4)
        {
            准备打的TrId = 3;
        }
        else
        {
            // Distances are added in tower-index order, so the index GetMinID picks from
            // DistanceHeroZ is used directly as the tower id.
            DistanceHeroZ.Clear();
            for (int i = 0; i < ScrTrManageCC.Instance.Tr_z.Length; i++)
            {
                DistanceHeroZ.Add(Vector3.Distance(base.transform.position, ScrTrManageCC.Instance.Tr_z[i].transform.position));
            }
            准备打的TrId = DistanceHeroZ.GetMinID();
        }
    }

    /// <summary>
    /// Called by name through Invoke from SetEnemyBrith_组合 after a random delay, so the unit stands
    /// still briefly after spawning. Renaming it breaks that string call.
    /// </summary>
    private void Enemy移动前停顿1秒()
    {
        允许行走阀 = true;
    }

    /// <summary>
    /// Clears this unit's talking flag and the manager-wide one. It runs by name through Invoke, so
    /// the strings passed to Invoke must match this name.
    /// </summary>
    private void 将说话阀设置为fase()
    {
        正在说话 = false;
        ScrEnemyManageCC.Instance.小兵正在说话 = false;
    }

    /// <summary>
    /// Shows one speech bubble at a time; it returns at once while 正在说话 is set. The line is chosen
    /// by a random roll inside a branch selected by DF.playerData.DataBoNum. Each branch maps rolls
    /// to localized text ids and to a bubble style, where 2 means a think bubble and 1 means a chat
    /// bubble.
    /// </summary>
    public void 随机说话(string c说话内容 = null)
    {
        if (正在说话)
        {
            return;
        }
        正在说话 = true;
        if (c说话内容 != null)
        {
            // With caller-supplied text, the bubble is a think bubble tinted by the color of a
            // random tower id. The talking flag clears after a fixed 3.5 s.
            UIManageCC.Instance.MsgShowFloatingText(气泡, MsgBox.think, c说话内容, GetColorByTrId(0.GetR(4)), 0.3f, 0f);
            Invoke("将说话阀设置为fase", 3.5f);
            return;
        }
        string text = "";
        int bubbleStyle = 1;
        // Default roll for the shorter branches. Wave 1 and unlisted waves reroll with a wider
        // bound. A roll that matches no branch leaves the text empty, and a bubble still shows for
        // 1 s.
        int lineRoll = 1.GetR(4);
        if (DF.playerData.DataBoNum == 1)
        {
            lineRoll = 1.GetR(9);
            if (lineRoll == 1)
            {
                bubbleStyle = 2;
                text =Singleton<TextDataManger>.Instance.LocalLanguageDesc(728) + "______";
            }
            else if (lineRoll == 2)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(729) + "______";
            }
            else if (lineRoll == 3)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(730) + "______";
            }
            else if (lineRoll == 4)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(731) + "______";
            }
            else if (lineRoll == 5)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(732) + "______";
            }
            else if (lineRoll == 6)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(733) + "______";
            }
            else if (lineRoll == 7)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(734) + "______";
            }
            else if (lineRoll == 8)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(735) + "______";
            }
        }
        else if (DF.playerData.DataBoNum == 3)
        {
            if (lineRoll == 1)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(736) + "....______";
            }
            else if (lineRoll == 2)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(737) + "______";
            }
            else if (lineRoll == 3)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(738) + "______";
            }
        }
        else if (DF.playerData.DataBoNum == 5)
        {
            if (lineRoll == 1)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(739) + "______";
            }
            else if (lineRoll == 2)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(740) + "______";
            }
            else if (lineRoll == 3)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(741) + "______";
            }
        }
        else if (DF.playerData.DataBoNum == 8)
        {
            if (lineRoll == 1)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(742) + "............______";
            }
            else if (lineRoll == 2)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(743) + "....______";
            }
            else if (lineRoll == 3)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(744) + " !!!!______";
            }
        }
        else if (DF.playerData.DataBoNum == 10)
        {
            if (lineRoll == 1)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(745) + " ______";
            }
            else if (lineRoll == 2)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(746) + " ______";
            }
            else if (lineRoll == 3)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(747) + "!!!!!______";
            }
        }
        else if (DF.playerData.DataBoNum == 15)
        {
            if (lineRoll == 1)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(748) + "______";
            }
            else if (lineRoll == 2)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(749) + "______";
            }
            else if (lineRoll == 3)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(750) + "______";
            }
        }
        else
        {
            lineRoll = 1.GetR(22);
            if (lineRoll == 1)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(751) + "...______";
            }
            else if (lineRoll == 2)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(752) + "..______.";
            }
            else if (lineRoll == 3)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(753) + "______";
            }
            else if (lineRoll == 4)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(754) + "______";
            }
            else if (lineRoll == 5)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(755) + "______";
            }
            else if (lineRoll == 6)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(756) + "______";
            }
            else if (lineRoll == 7)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(757) + "______";
            }
            else if (lineRoll == 8)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(758) + "______";
            }
            else if (lineRoll == 9)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(759) + "______";
            }
            else if (lineRoll == 10)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(760) + "______";
            }
            else if (lineRoll == 11)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(761) + "______";
            }
            else if (lineRoll == 12)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(762) + "______";
            }
            else if (lineRoll == 13)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(763) + "______";
            }
            else if (lineRoll == 14)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(764) + "______";
            }
            else if (lineRoll == 15)
            {
                bubbleStyle = 2;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(765) + "______";
            }
            else if (lineRoll == 16)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(766) + "!!!______";
            }
            else if (lineRoll == 17)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(767) + "！______";
            }
            else if (lineRoll == 18)
            {
                bubbleStyle = 1;
                text =Singleton<TextDataManger>.Instance.LocalLanguageDesc(768) + "______";
            }
            else if (lineRoll == 19)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(769) + "______";
            }
            else if (lineRoll == 20)
            {
                bubbleStyle = 1;
                text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(770) + "xxx______";
            }
            else if (lineRoll == 21)
            {
                bubbleStyle = 1;
                text =Singleton<TextDataManger>.Instance.LocalLanguageDesc(771) + "______";
            }
        }
        // Display time grows with text length. A 20-character line shows for 20 / 4 + 1 = 6 s, and
        // the talking flag clears at the same moment.
        float bubbleSeconds = text.Length / 4f + 1f;
        if (bubbleStyle == 1)
        {
            UIManageCC.Instance.MsgShowFloatingText(气泡, MsgBox.chat, text, new Color(1f, 1f, 1f), 0.3f.GetR(0.35f), bubbleSeconds);
        }
        else
        {
            UIManageCC.Instance.MsgShowFloatingText(气泡, MsgBox.think, text, new Color(1f, 1f, 1f), 0.3f.GetR(0.35f), bubbleSeconds);
        }
        Invoke("将说话阀设置为fase", bubbleSeconds);
    }
    /// <summary>
    /// Throttles Update. Only a pass that reaches the end pushes the next run 250 ms ahead. The
    /// stun, sinking and out-of-range paths return earlier and leave this value unchanged, so once
    /// the time is due those paths run every frame.
    /// </summary>
    private int nextSendTickCount = System.Environment.TickCount;
    private const int timeSpanMs = 250;
    /// <summary>
    /// Per-frame decision. A stunned unit does nothing and a dying unit only sinks. Otherwise the
    /// unit applies poison, confirms its target, then either hands movement to FixedUpdate or
    /// attacks when the cooldown allows.
    /// </summary>
    private void Update()
    {
        if (System.Environment.TickCount <= nextSendTickCount)
            return;
        if (眩晕)
        {
            return;
        }
        if (尸体火化开启阀)
        {
            // The sink step is -0.005 times the acceleration, times deltaTime, times 6. For
            // example, an acceleration of 1 at 0.02 s per frame moves the body down 0.0006 per
            // frame. Units whose 敌人大类 is 大炮 sink five times as fast.
            火化下沉加速度 += 0.1f * 火化死亡动画的播放速度;
            int sinkFactor = 1;
            if (敌人大类 == "大炮")
            {
                sinkFactor = 5;
            }
            Vector3 translation = new Vector3(0f, -0.005f, 0f) * 火化下沉加速度 * Time.deltaTime * 6f * sinkFactor;
            base.transform.Translate(translation);
            return;
        }
        else
        {
            // Every pass in which this condition holds schedules another self-kill with a random
            // delay, until one of them lands.
            if (副本类型 == 0 && (bool)ScrEnemyManageCC.Instance && ScrEnemyManageCC.Instance.当前刷波类型 != 0)
            {
                Invoke("使这个敌人自杀", 0f.GetR(4f));
            }
            // Poison ticks before targeting, so one pass can both poison the unit and let it
            // attack.
            毒业务逻辑_并统计伤害();
            // Keeps the current target while its tower has HP left; otherwise it switches to a
            // random living tower.
            准备打的TrId = Get准备打的TrId寻找可攻击塔业务逻辑_包含位移(准备打的TrId);
            // Out of range: this only sets the walking flag and the run animation. The movement
            // itself happens in FixedUpdate.
            if (Vector3.Distance(base.transform.position, ScrTrManageCC.Instance.Tr_z[准备打的TrId].transform.position) >= AtkRG)
            {
                允许行走阀 = true;
                EnemyAnimator.SetBool("run", value: true);
                EnemyAnimator.speed = MoveSP / 1.7f;
                return;
            }
            else
            {
                // On the first in-range frame the run animation stops. After that, attacks repeat
                // every AtkCD seconds.
                if (允许行走阀)
                {
                    允许行走阀 = false;
                    EnemyAnimator.SetBool("run", value: false);
                }
                if (Time.time - 上次攻击的Time >= AtkCD)
                {
                    上次攻击的Time = Time.time;
                    EnemyAnimator.SetTrigger(敌人播放的atk名);
                    // The attack animation speeds up with AtkSP. The reset to speed 1 after
                    // 1/AtkSP seconds is scheduled only when DF.HZ_音效开关 is on.
                    EnemyAnimator.speed = AtkSP * 1.3f;
                    if (DF.HZ_音效开关)
                    {
                        Invoke("将动画速度设为默认速度", 1f / AtkSP);
                    }
                    _ = Atk[准备打的TrId];
                    // The cannon kind deals no immediate damage. It spawns an optional visual
                    // named after this unit and delays the real hit.
                    if (敌人大类 == "大炮")
                    {
                        if (DF.Eff_飙血特效)
                        {
                            GameObject bulletEffect = Object.Instantiate(eff_dapao_bullet);
                            bulletEffect.transform.SetParent(GameController.Instance.eff_center.GetComponent<Transform>());
                            bulletEffect.transform.position = new Vector3(eff_L.position.x, eff_L.position.y + 1f, eff_L.position.z);
                            bulletEffect.name = base.transform.name;
                        }
                        // The shot lands 4.6 s later on all four towers, using Atk as it stands
                        // then. If the unit has died in the meantime, 火化流程 has already zeroed Atk,
                        // so the shot deals nothing.
                        Invoke("排炮车", 4.6f);
                    }
                    else if (敌人大类 == "法师")
                    {
                        法师闪电链();
                    }
                    else
                    {
                        // Units that are neither cannon nor mage hit only the target tower.
                        GameData.AddHpCur(准备打的TrId, -Atk[准备打的TrId]);
                    }
                    // Escalation check against the sum of the four tower max HPs. Below that sum,
                    // and with 当前副本类型 1, the entry grows to Atk × 1.5 + 0.1; for example, 10
                    // becomes 15.1. Above it, attack speed grows instead.
                    int towerHpMaxSum = (int)(DF.pDt.DataTrHpMax[0] + DF.pDt.DataTrHpMax[1] + DF.pDt.DataTrHpMax[2] + DF.pDt.DataTrHpMax[3]);
                    if (Atk[准备打的TrId] <= towerHpMaxSum)
                    {
                        if (当前副本类型 == 1)
                        {
                            Atk[准备打的TrId] = Atk[准备打的TrId] + Atk[准备打的TrId] / 2f + 0.1f;
                        }
                    }
                    else
                    {
                        if (当前副本类型 == 1)
                        {
                            AtkSP *= 1.1f;
                        }
                        // Recomputes the cooldown from AtkSP. Outside 当前副本类型 1, AtkSP has not
                        // changed, so the cooldown stays the same.
                        GetAtkCD(AtkSP);
                    }
                    // Tower skills react only after the hit has been applied.
                    处理反甲反击吸收等业务逻辑(准备打的TrId);
                }
            }
        }
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }

    /// <summary>
    /// Fades the overlay when the camera follows this unit, keeps the main camera on outside
    /// monster view, and moves the unit while walking is allowed. A stunned unit skips everything
    /// here.
    /// </summary>
    private void FixedUpdate()
    {
        if (眩晕)
        {
            return;
        }
        if (DF.摄像机是否处于怪物视角 && 摄像机目前是否在我的身上)
        {
            if (准备切换摄像机_死亡)
            {
                // Fades 遮挡面 by 0.01 alpha per physics step: up to just above 0.98 when this unit
                // is dying, and down to just under 0.02 while its camera is active.
                if (遮挡面.color.a <= 0.98f)
                {
                    Material fadeInMaterial = 遮挡面;
                    Color fadeInColorR = 遮挡面.color;
                    float fadeInR = fadeInColorR.r;
                    Color fadeInColorG = 遮挡面.color;
                    float fadeInG = fadeInColorG.g;
                    Color fadeInColorB = 遮挡面.color;
                    float fadeInB = fadeInColorB.b;
                    Color fadeInColorA = 遮挡面.color;
                    fadeInMaterial.color = new Color(fadeInR, fadeInG, fadeInB, fadeInColorA.a + 0.01f);
                }
            }
            else if (camera_obj.activeSelf && 遮挡面.color.a >= 0.02f)
            {
                Material fadeOutMaterial = 遮挡面;
                Color fadeOutColorR = 遮挡面.color;
                float fadeOutR = fadeOutColorR.r;
                Color fadeOutColorG = 遮挡面.color;
                float fadeOutG = fadeOutColorG.g;
                Color fadeOutColorB = 遮挡面.color;
                float fadeOutB = fadeOutColorB.b;
                Color fadeOutColorA = 遮挡面.color;
                fadeOutMaterial.color = new Color(fadeOutR, fadeOutG, fadeOutB, fadeOutColorA.a - 0.01f);
            }
        }
        // Outside monster view, each unit turns its own camera off and the main camera on at every
        // physics step.
        if (!DF.摄像机是否处于怪物视角)
        {
            camera_obj.SetActive(value: false);
            摄像机目前是否在我的身上 = false;
            NewMainPanel.instance.小兵头像Group.SetActive(value: false);
            GameController.Instance.camera_Main.SetActive(value: true);
        }
        if (!允许行走阀)
        {
            return;
        }
        if (跑步开启阀 == 0)
        {
            跑步开启阀 = 1;
            EnemyAnimator.SetBool("run", value: true);
            EnemyAnimator.speed = MoveSP / 1.7f;
        }
        // Moves MoveSP units per second toward the target tower. Inside FixedUpdate,
        // Time.deltaTime is the fixed step length.
        Vector3 translation = (ScrTrManageCC.Instance.Tr_z[准备打的TrId].transform.position - base.transform.position).normalized * MoveSP * Time.deltaTime;
        base.transform.Translate(translation);
    }

    /// <summary>
    /// Freezes Update and FixedUpdate for 0.5 s. It stops the run animation and resets 跑步开启阀 so
    /// that walking restarts its animation afterwards.
    /// </summary>
    public void 开启眩晕()
    {
        眩晕 = true;
        眩晕OBJ.SetActive(value: true);
        上次眩晕时间 = Time.time;
        跑步开启阀 = 0;
        EnemyAnimator.SetBool("run", value: false);
        Invoke("关闭眩晕", 0.5f);
    }

    private void 关闭眩晕()
    {
        眩晕OBJ.SetActive(value: false);
        眩晕 = false;
    }

    /// <summary>
    /// Runs tower-side skill reactions after the unit hits tower ls_准备打的TrId. Each reaction checks
    /// whether that tower's skill list holds the skill id and sums per-level coefficients for it.
    /// </summary>
    private void 处理反甲反击吸收等业务逻辑(int ls_准备打的TrId)
    {
        List<int> list = DF.pDt.Sklist[ls_准备打的TrId];
        if (ZendaNix.Utils.YFHaveSkId(17081, list))
        {
            float thornsRate = ZendaNix.Utils.某技能每个等级系数之合(17081, list, new float[] { 0.12877f, 0.184331f, 0.272112f });
            // Reflects damage onto this unit as SetHp type 17081, so SetHp uses the amount passed
            // here instead of the tower's attack. For example, Atk 100 with a rate of 0.2 passes
            // (int)20 + 50 = 70.
            SetHp(ls_准备打的TrId, 17081, (int)(Atk[ls_准备打的TrId] * thornsRate) + 50);
        }
        if (ZendaNix.Utils.YFHaveSkId(11061, list))
        {
            float absorbRate = ZendaNix.Utils.某技能每个等级系数之合(11061, list, new float[] { 0.31221f, 0.343332f, 0.39881f });
            // Roll through 0.3f.GetYFbyBl(). On success the tower regains Atk × rate + 1 HP,
            // capped at its DataTrHpMax.
            if (0.3f.GetYFbyBl())
            {
                DF.playerData.HpCur[ls_准备打的TrId] += Atk[ls_准备打的TrId] * absorbRate + 1f;
                if (DF.playerData.HpCur[ls_准备打的TrId] >= DF.pDt.DataTrHpMax[ls_准备打的TrId])
                {
                    DF.playerData.HpCur[ls_准备打的TrId] = DF.pDt.DataTrHpMax[ls_准备打的TrId];
                }
                // The displayed amount uses 1.GetR(5) in place of the +1 added to HpCur.
                UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[ls_准备打的TrId].transform.position, "吸收+" + (int)(Atk[ls_准备打的TrId] * absorbRate + 1.GetR(5)), new Color(34f, 159f, 34f), 1.5f, creatAtBase: true);
            }
        }
        // The chance for this reaction is the coefficient sum itself. On success the tower's
        // "TowerCC_CD" key is passed to GetTimeDicByKey with the "反击" mode, and the same text
        // appears over both the tower and this unit.
        if (ZendaNix.Utils.YFHaveSkId(17021, list) && ZendaNix.Utils.GetYFbyBl(ZendaNix.Utils.某技能每个等级系数之合(17021, list, new float[] { 0.05766f, 0.2111f, 0.37555f })))
        {
            ZendaNix.Utils.GetTimeDicByKey("TowerCC_CD" + ScrTrManageCC.Instance.Tr_z[准备打的TrId].name, 0.001f, "反击");
            UIManageCC.Instance.飙血ShowFloatingText(ScrTrManageCC.Instance.Tr_z[准备打的TrId].transform.position, "反击+", new Color(255f, 155f, 0f), 1.9f, creatAtBase: false);
            UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, "反击+", new Color(255f, 155f, 0f), 1.9f, creatAtBase: false);
        }
    }

    /// <summary>
    /// Returns the given tower when its HP is above zero, without turning the unit. Otherwise it
    /// picks a random living tower, records it in 距离最近的TrID and turns toward it. If no tower is
    /// alive, it falls back to tower 0.
    /// </summary>
    private int Get准备打的TrId寻找可攻击塔业务逻辑_包含位移(int 距离最近的TrId)
    {
        int targetTrId = 0;
        if (DF.playerData.HpCur[距离最近的TrId] > 0.0)
        {
            return 距离最近的TrId;
        }
        List<int> list = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            if (DF.playerData.HpCur[i] > 0.0)
            {
                list.Add(i);
            }
        }
        if (list.Count > 0)
        {
            targetTrId = list[0.GetR(list.Count)];
            距离最近的TrID = targetTrId;
        }
        base.transform.LookAt(ScrTrManageCC.Instance.Tr_z[targetTrId].transform);
        return targetTrId;
    }

    /// <summary>
    /// Lists the three towers other than 准备打的TrId in ascending order and returns the first living
    /// one, or -1 when none is alive. For example, a current target of 2 gives the list [0, 1, 3].
    /// </summary>
    private int Get准备打的_2_TrId(int 距离最近的TrId)
    {
        List<int> list = new List<int>();
        if (准备打的TrId != 0)
        {
            list.Add(0);
        }
        if (准备打的TrId != 1)
        {
            list.Add(1);
        }
        if (准备打的TrId != 2)
        {
            list.Add(2);
        }
        if (准备打的TrId != 3)
        {
            list.Add(3);
        }
        for (int i = 0; i < 3; i++)
        {
            if (DF.playerData.HpCur[list[i]] > 0.0)
            {
                return list[i];
            }
        }
        return -1;
    }

    private bool GetEffBirth开启阀_处理特效开关(bool 特效开关)
    {
        return true;
    }

    /// <summary>
    /// Every 1.5 s, each entry deals damage by its layer. Damage is credited to the source tower's
    /// statistics, and the summed, rate-scaled total is applied in one SetHp_中毒 call.
    /// </summary>
    private void 毒业务逻辑_并统计伤害()
    {
        if (中毒层数组.Count == 0)
        {
            return;
        }
        float poisonTotal = 0f;
        if (Time.time - 上次中毒的Time >= 1.5f)
        {
            上次中毒的Time = Time.time;
            for (int i = 0; i < 中毒层数组.Count; i++)
            {
                int sourceTrId = 0;
                float poisonDamage = 0f;
                // Finds the tens digit from 3 down to 0. For example, 21 fails 30, matches 20, and
                // leaves layer 1 with source tower 2. Tens digit 0 matches any non-negative entry.
                for (int tensDigit = 3; tensDigit >= 0; tensDigit--)
                {
                    if (中毒层数组[i] >= tensDigit * 10)
                    {
                        sourceTrId = tensDigit;
                        中毒层数组[i] -= 10 * tensDigit;
                        break;
                    }
                }
                // Layers 1–3 deal a fraction of HpMax with a flat bonus when small; any other
                // layer deals 0. For example, at layer 1 with HpMax 5000, 60.56 is at most 100, so
                // it becomes 160.56.
                if (中毒层数组[i] == 1)
                {
                    poisonDamage = HpMax * 0.012112f + poisonDamage;
                    if (poisonDamage <= 100f)
                    {
                        poisonDamage += 100f;
                    }
                }
                else if (中毒层数组[i] == 2)
                {
                    poisonDamage = HpMax * 0.0194775f + poisonDamage;
                    if (poisonDamage <= 200f)
                    {
                        poisonDamage += 200f;
                    }
                }
                else if (中毒层数组[i] == 3)
                {
                    poisonDamage = HpMax * 0.0312311f + poisonDamage;
                    if (poisonDamage <= 300f)
                    {
                        poisonDamage += 300f;
                    }
                }
                // Packs the source back in, so the entry keeps its value for the next tick.
                // Entries never decay here; only Invoke_尸体火化开启阀 clears the list.
                中毒层数组[i] = 中毒层数组[i] + sourceTrId * 10;
                // Poison damage is credited to the source tower's statistics before the wave
                // multiplier; the enemy takes only poisonDamage times the last multiplier set by SetHp.
                DF.DataTrAttValue[sourceTrId] += (long)poisonDamage;
                poisonTotal += poisonDamage * 承受伤百分比_给中毒用的;
            }
            // Applied as one summed hit, so each tick shows a single floating number.
            SetHp_中毒(poisonTotal);
        }
    }

    public void 打印攻击()
    {
        Debug.Log("time = " + Time.time + " 攻击");
    }

    private void 将动画速度设为默认速度()
    {
        EnemyAnimator.speed = 1f;
    }

    /// <summary>
    /// Delayed cannon hit, scheduled by Update. It damages all four towers by their own Atk
    /// entries, with an optional sound and blast effect.
    /// </summary>
    private void 排炮车()
    {
        if (DF.Eff_飙血特效)
        {
            AudioManager.Instance.PlayAudioEffect("etfx_explosion_rocket", 0.3f, 0.8f);
            ScrPoolManger.instance.OutPool("eff_dapao_Fire", GameController.Instance.eff_center, 1f).transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        GameData.AddHpCur(0, -Atk[0]);
        GameData.AddHpCur(1, -Atk[1]);
        GameData.AddHpCur(2, -Atk[2]);
        GameData.AddHpCur(3, -Atk[3]);
    }

    /// <summary>
    /// Mage attack. It deals Atk to the target tower, then to a second living tower from
    /// Get准备打的_2_TrId. Line and hit effects are drawn only when DF.Eff_飙血特效 is on.
    /// </summary>
    private void 法师闪电链()
    {
        if (DF.Eff_飙血特效)
        {
            ScrPoolManger.instance.OutPool("eff_mofa_atk_1", eff_L, 1f).transform.localPosition = new Vector3(0f, 0f, 0f);
            GameObject lineObject = ScrPoolManger.instance.OutPool("eff_mofa_Line_1", GameController.Instance.eff_center, 1f);
            Vector3 hitPoint = 获得一个坐标(准备打的TrId);
            LineRenderer line = lineObject.GetComponent<LineRenderer>();
            line.SetPositions(new Vector3[2]
            {
                eff_L.position,
                hitPoint
            });
            ScrPoolManger.instance.OutPool("eff_mofa_hit_1", GameController.Instance.eff_center, 1f).transform.position = hitPoint;
        }
        GameData.AddHpCur(准备打的TrId, -Atk[准备打的TrId]);
        // -1 means no other tower is alive, so the chain stops after the first hit.
        int secondTrId = Get准备打的_2_TrId(准备打的TrId);
        if (secondTrId != -1)
        {
            if (DF.Eff_飙血特效)
            {
                ScrPoolManger.instance.OutPool("eff_mofa_atk_1", eff_L, 1f).transform.localPosition = new Vector3(0f, 0f, 0f);
                GameObject secondLineObject = ScrPoolManger.instance.OutPool("eff_mofa_Line_1", GameController.Instance.eff_center, 1f);
                Vector3 secondHitPoint = 获得一个坐标(准备打的TrId);
                LineRenderer secondLine = secondLineObject.GetComponent<LineRenderer>();
                secondLine.SetPositions(new Vector3[2]
                {
                    eff_L.position,
                    secondHitPoint
                });
                ScrPoolManger.instance.OutPool("eff_mofa_hit_1", GameController.Instance.eff_center, 1f).transform.position = secondHitPoint;
            }
            GameData.AddHpCur(secondTrId, -Atk[secondTrId]);
        }
    }

    /// <summary>
    /// Converts attacks per second into a cooldown; for example, AtkSP 2 gives an AtkCD of 0.5 s.
    /// </summary>
    public void GetAtkCD(float cAttSpeed)
    {
        AtkCD = 1f / cAttSpeed;
    }

    /// <summary>
    /// Scheduled by name from Update. It routes through SetHp with tower id -1, which 火化流程 later
    /// treats as a quick death with no kill credit.
    /// </summary>
    public void 使这个敌人自杀()
    {
        SetHp(-1, 1, 0, 1f, 1);
    }

    /// <summary>
    /// Tower ids 0–3 get distinct colors; any other id gets dark red.
    /// </summary>
    private Color GetColorByTrId(int cAtkId)
    {
        Color result = new Color(0.5f, 0f, 0f);
        switch (cAtkId)
        {
            case 0:
                result = new Color(1f, 1f, 0f);
                break;
            case 1:
                result = new Color(0.4f, 0.4f, 1f);
                break;
            case 2:
                result = new Color(1f, 0f, 0f);
                break;
            case 3:
                result = new Color(0f, 1f, 1f);
                break;
        }
        return result;
    }

    /// <summary>
    /// Picks the floating-text scale from damage as a fraction of HpMax. For example, 50 damage
    /// against HpMax 200 is 0.25, which lands in the 0.2 band and gives 0.88. Units with HpMax of 5
    /// or less always get 1, and cTrId 1 adds 1 to the scale.
    /// </summary>
    private float Get飙血的bl(float cReduceHp, int cAtkId)
    {
        float textScale = 0f;
        textScale = ((!(cReduceHp / HpMax >= 2f)) ? ((!(cReduceHp / HpMax >= 1f)) ? ((!(cReduceHp / HpMax >= 0.8f)) ? ((!(cReduceHp / HpMax >= 0.6f)) ? ((!(cReduceHp / HpMax >= 0.4f)) ? ((!(cReduceHp / HpMax >= 0.3f)) ? ((!(cReduceHp / HpMax >= 0.2f)) ? ((!(cReduceHp / HpMax >= 0.1f)) ? 0.8f : 0.85f) : 0.88f) : 0.89f) : 0.9f) : 0.95f) : 0.99f) : 1.1f) : 1.2f);
        if (HpMax <= 5f)
        {
            textScale = 1f;
        }
        if (cAtkId == 1)
        {
            textScale += 1f;
        }
        return textScale;
    }

    /// <summary>
    /// Applies one hit to this unit, repeated c伤害次数 times. The attack is scaled by skills, then
    /// reduced by a wave-dependent falloff and rate. The method updates the health bar, fires skill
    /// side effects, shows text and effects, and applies knockback for type 9. At zero HP it
    /// disables the collider and starts the death flow; otherwise it plays the hurt animation.
    /// </summary>
    public void SetHp(int cTrId, int ls_类型 = 1, int ls_特殊伤害值 = 0, float ls_伤害比例 = 1f, int c伤害次数 = 1)
    {
        // Tower ids 0–3 use that tower's DataTrAtt; any other id, such as -1 from 使这个敌人自杀, starts
        // from 99999999.
        float attack = ((cTrId < 0 || cTrId > 3) ? 99999999f : ((float)DF.pDt.DataTrAtt[cTrId]));
        if (cTrId >= 0 && cTrId <= 3 && (float)DF.pDt.DataTrAtt_yg[cTrId] - DF.pDt.Att_ygPwNum[cTrId] - (float)DF.pDt.DataTrAtt[cTrId] <= -10f)
        {
            GameManager.Instance.FreezeAC(10f);
        }
        // Type 1 scales the tower's attack, while any other type scales ls_特殊伤害值. That is how
        // reflected damage carries its own amount.
        attack = ((ls_类型 != 1) ? ((int)GameData.计算伤害加持BySk(cTrId, ls_特殊伤害值, (int)HpMax)) : ((int)GameData.计算伤害加持BySk(cTrId, attack, (int)HpMax)));
        if (cTrId >= 0 && cTrId <= 3)
        {
            DF.DataTrAttValue[cTrId] += (long)attack;
        }
        // Rate of damage taken by wave number. Wave 1 gives 1.0067 and wave 100 gives 0.6748, both
        // on the linear part. Wave 400 gives (602 − 400) / 100000 = 0.00202, and any wave above
        // 598.99 gives 1.14E-06. Units whose 敌人大类 is 大炮 always take the full rate of 1.
        float takenRate = ((!(DF.playerData.DataBoNum <= 297.99f)) ? ((!(DF.playerData.DataBoNum <= 598.99f)) ? 1.14E-06f : (602f - DF.playerData.DataBoNum) / 100000f) : (-0.0033524614f * DF.playerData.DataBoNum + 1.010091f));
        if (敌人大类 == "大炮")
        {
            takenRate = 1f;
        }
        承受伤百分比_给中毒用的 = takenRate;
        // Grows with the wave number; for example, wave 10 gives 1.04^10 + 100 ≈ 101.48.
        float waveDivisor = Mathf.Pow(1.04f, DF.playerData.DataBoNum) + 10f * DF.playerData.DataBoNum;
        float hpBonus = 0f;
        float textScaleFactor;
        if (cTrId >= 0 && cTrId <= 3 && ZendaNix.Utils.YFHaveSkId(11181, DF.pDt.Sklist[cTrId]))
        {
            float hpBonusRate = ZendaNix.Utils.某技能每个等级系数之合(11181, DF.pDt.Sklist[cTrId], new float[] { 0.02112f, 0.037665f, 0.056444f });
            // Bonus grows with remaining HP squared. For example, Hpcur 1000, HpMax 2000 and a
            // rate of 0.05 give 1000 × 0.05 × 0.5 = 25.
            hpBonus = Hpcur * hpBonusRate * (Hpcur / HpMax);
        }
        // The tower hit is scaled by attack/(attack+waveDivisor), so small hits fall off sharply. For
        // example, attack 100 with waveDivisor 100 gives 100*100/200 = 50 before takenRate, plus the
        // percentage bonus, all times ls_伤害比例.
        float hitDamage = (attack * attack / (attack + waveDivisor) * takenRate + hpBonus) * ls_伤害比例;
        // Repeated hits subtract the same amount each time. The clamps that follow keep Hpcur
        // within 0..HpMax.
        Hpcur -= hitDamage * c伤害次数;
        if (Hpcur <= 0f)
        {
            Hpcur = 0f;
        }
        if (Hpcur >= HpMax)
        {
            Hpcur = HpMax;
        }
        if (Hpcur < HpMax && Hpcur > 0f)
        {
            HpGroup_.gameObject.SetActive(value: true);
        }
        // Bar width follows the remaining fraction. The small offset keeps the x scale above zero
        // at death.
        Hp_.localScale = new Vector3(Hpcur / HpMax + 0.0001f, 0.08f, 0.08f);
        // Per-hit skill effects run once for each repetition.
        for (int i = 0; i < c伤害次数; i++)
        {
            if (ls_类型 == 1)
            {
                GameData.返回给释放者的效果BySk(cTrId, hitDamage);
            }
            GameData.挂载各种技能buff给小兵(cTrId, this);
        }
        // Tower 2's single hits show larger text; multi-hits show "× count" instead.
        textScaleFactor = 1f;
        if (cTrId == 2)
        {
            textScaleFactor = 2f;
        }
        if (DF.Eff_伤害文字_阀)
        {
            if (ls_类型 == 17081)
            {
                UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, Singleton<TextDataManger>.Instance.LocalLanguageDesc(850) + (int)attack, new Color(99f, 0f, 0f), 1f, creatAtBase: false);
            }
            else if (ls_类型 == 20001)
            {
                UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, Singleton<TextDataManger>.Instance.LocalLanguageDesc(851) + (int)attack, new Color(99f, 99f, 0f), 1f, creatAtBase: false);
            }
            else if (c伤害次数 > 1)
            {
                UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, ZendaNix.Utils.将数字转化kmb进((long)hitDamage) + " X " + c伤害次数, GetColorByTrId(cTrId), Get飙血的bl(attack, cTrId), creatAtBase: false);
            }
            else
            {
                UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, ZendaNix.Utils.将数字转化kmb进((long)hitDamage), GetColorByTrId(cTrId), Get飙血的bl(attack, cTrId) * textScaleFactor, creatAtBase: false);
            }
            if (DF.Eff_飙血特效 && cTrId >= 0 && cTrId <= 3 && (bool)hit_eff[cTrId])
            {
                Transform transform = Object.Instantiate(hit_eff[cTrId]).transform;
                transform.SetParent(base.transform);
                transform.transform.localPosition = new Vector3(0f, 1.1f, 0f);
            }
        }
        // Type-9 knockback pushes ten times as far with twice the steps on a killing hit. It then
        // shrinks 击退递减距离值 toward its floor, so repeated knockbacks on one unit get weaker.
        if (ls_类型 == 9)
        {
            if (Hpcur <= 0f)
            {
                StartCoroutine(小兵后退(击退递减距离值 * 10f, 20));
            }
            else
            {
                StartCoroutine(小兵后退(击退递减距离值, 10));
            }
            if (击退递减距离值 > 0.0300011f)
            {
                击退递减距离值 -= 0.0301291f;
            }
            if (击退递减距离值 < 0.029311f)
            {
                击退递减距离值 = 0.0292121f;
            }
        }
        // Disabling the collider at zero HP keeps the body from being picked up as a target again.
        // The death itself is handed to the manager.
        if (Hpcur <= 0f)
        {
            HpGroup_.gameObject.SetActive(value: false);
            BoxCollider boxCollider = base.transform.GetComponent<BoxCollider>();
            if ((bool)boxCollider)
            {
                boxCollider.enabled = false;
            }
            AudioManager.Instance.PlayAudioDieEffect(0);
            ScrEnemyManageCC.Instance.执行某人的火葬流程(this, cTrId);
        }
        else
        {
            EnemyAnimator.SetTrigger("hurt");
        }
    }

    /// <summary>
    /// Pushes the unit away from its target tower in shrinking steps, one step every 0.005 s. For
    /// example, c倍数 10 runs five steps whose divisors are 15, 45, 75, 105 and 135.
    /// </summary>
    private IEnumerator 小兵后退(float cMovement, int c倍数)
    {
        Vector3 towerDirection = (ScrTrManageCC.Instance.Tr_z[准备打的TrId].transform.position - base.transform.position).normalized;
        Vector3 movement = towerDirection * MoveSP * cMovement * 2f;
        for (int i = 0; i < c倍数; i += 2)
        {
            base.transform.Translate(-movement / ((i * 10f + 10f) * 1.5f));
            yield return new WaitForSeconds(0.005f);
        }
    }
    /// <summary>
    /// Poison damage path. It clamps HP and updates the bar and text like SetHp, but fires no
    /// skills and has no death branch.
    /// </summary>
    public void SetHp_中毒(float cAtk)
    {
        Hpcur += 0f - cAtk;
        if (Hpcur <= 0f)
        {
            Hpcur = 0f;
        }
        if (Hpcur >= HpMax)
        {
            Hpcur = HpMax;
        }
        if (Hpcur < HpMax && Hpcur > 0f)
        {
            HpGroup_.gameObject.SetActive(value: true);
        }
        Hp_.localScale = new Vector3(Hpcur / HpMax, 0.1f, 0.1f);
        UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, "☠" + ZendaNix.Utils.将数字转化kmb进((long)(cAtk + 1.GetR(99))), new Color(255f, 0f, 255f), 1.5f, creatAtBase: false);
        // Poison cannot finish the unit: at zero it is put back to 1 HP, so only SetHp starts the
        // death flow.
        if (Hpcur <= 0f)
        {
            Hpcur = 1f;
        }
        else
        {
            EnemyAnimator.SetTrigger("hurt");
        }
    }

    /// <summary>
    /// Random end point for a mage line, taken from two fixed regions per tower id. A random value
    /// chooses between them. Tower id 3 and any other id use the last pair.
    /// </summary>
    private Vector3 获得一个坐标(int 塔的id)
    {
        if (塔的id == 0)
        {
            if (0f.GetR(0.5f) >= 0.5f)
            {
                return new Vector3((-1.2f).GetR(-0.3f), 0.2f.GetR(1.4f), 1.5f);
            }
            return new Vector3(-1.2f, 0.2f.GetR(1.4f), 0.3f.GetR(1.3f));
        }
        if (塔的id == 1)
        {
            if (0f.GetR(0.5f) >= 0.5f)
            {
                return new Vector3(-1.5f, 0.2f.GetR(1.4f), (-1.2f).GetR(-0.3f));
            }
            return new Vector3((-1.2f).GetR(-0.3f), 0.2f.GetR(1.4f), -1.2f);
        }
        if (塔的id == 2)
        {
            if (0f.GetR(0.5f) >= 0.5f)
            {
                return new Vector3(0.2f.GetR(1.4f), 0.2f.GetR(1.4f), 1.4f);
            }
            return new Vector3(1.3f, 0.2f.GetR(1.4f), 0.3f.GetR(1.2f));
        }
        if (0f.GetR(0.5f) >= 0.5f)
        {
            return new Vector3(0.2f.GetR(1.1f), 0.2f.GetR(1.4f), -1.1f);
        }
        return new Vector3(1.1f, 0.2f.GetR(1.4f), (-1f).GetR(0f));
    }

    /// <summary>
    /// Configures a pooled unit for a new life. It sets the Animator reference that Update and
    /// FixedUpdate need, the stats, the attack trigger, the kind labels, the first target and the
    /// texture. Movement is held back by a short random delay.
    /// </summary>
    public void SetEnemyBrith_组合(int cId, int c副本类型, string c兵种名称, float cHpMax, float cAtk, float cMoveSP, float cAtkSP, float cAtkRG)
    {
        EnemyAnimator = base.transform.GetComponent<Animator>();
        副本类型 = c副本类型;
        Hpcur = cHpMax + 0f;
        HpMax = cHpMax + 0f;
        Atk[0] = cAtk;
        Atk[1] = cAtk;
        Atk[2] = cAtk;
        Atk[3] = cAtk;
        MoveSP = cMoveSP;
        AtkSP = cAtkSP;
        GetAtkCD(AtkSP);
        AtkRG = cAtkRG + (-0.5f).GetR(1f);
        // Unit kind mapping. Any name not listed here falls through to the final branch and is
        // handled as the 大炮 kind.
        if (c兵种名称 == "WKz_1民兵" || c兵种名称 == "WKz_4剑士" || c兵种名称 == "WKz_5锤兵" || c兵种名称 == "WKz_6斧兵" || c兵种名称 == "WKz_12重骑兵")
        {
            敌人播放的atk名 = "attack";
            敌人大类 = "步兵";
            if (c兵种名称 == "WKz_1民兵")
            {
                敌人类型 = "民兵";
            }
            else if (c兵种名称 == "WKz_4剑士")
            {
                敌人类型 = "剑士";
            }
            else if (c兵种名称 == "WKz_5锤兵")
            {
                敌人类型 = "民兵";
            }
            else if (c兵种名称 == "WKz_6斧兵")
            {
                敌人类型 = "民兵";
            }
            else if (c兵种名称 == "WKz_12重骑兵")
            {
                敌人类型 = "骑兵";
            }
        }
        else if (c兵种名称 == "WKz_2长枪" || c兵种名称 == "WKz_11轻骑兵")
        {
            敌人播放的atk名 = "attack3";
            敌人大类 = "长枪";
            敌人类型 = "长枪";
        }
        else if (c兵种名称 == "WKz_3弓箭")
        {
            敌人播放的atk名 = "attack2";
            敌人大类 = "弓箭";
            敌人类型 = "弓箭";
        }
        else if (c兵种名称 == "WKz_7小法" || c兵种名称 == "WKz_8大法" || c兵种名称 == "WKz_13法骑兵")
        {
            敌人播放的atk名 = "attack1";
            敌人大类 = "法师";
            敌人类型 = "法师";
        }
        else
        {
            敌人播放的atk名 = "attack";
            敌人大类 = "大炮";
            敌人类型 = "炮车";
        }
        if ((bool)eff_Birth && DF.Eff_阀)
        {
            eff_Birth.SetActive(value: true);
        }
        // The first target comes from the wave number. Update keeps it while that tower lives.
        根据层数返回应该打的目标(DF.playerData.DataBoNum);
        // Quadrant of the spawn point. Points on an axis take the first branch that matches, so
        // the origin maps to 0.
        if (base.transform.position.x <= 0f && base.transform.position.z >= 0f)
        {
            距离最近的TrID = 0;
        }
        else if (base.transform.position.x >= 0f && base.transform.position.z <= 0f)
        {
            距离最近的TrID = 1;
        }
        else if (base.transform.position.x >= 0f && base.transform.position.z >= 0f)
        {
            距离最近的TrID = 2;
        }
        else if (base.transform.position.x <= 0f && base.transform.position.z <= 0f)
        {
            距离最近的TrID = 3;
        }
        base.transform.LookAt(new Vector3(0f, 0f, 0f));
        // Random delay before 允许行走阀 is set; its name must match the method string.
        Invoke("Enemy移动前停顿1秒", 0.5f.GetR(1f));
        if ((bool)ScrEnemyManageCC.Instance)
        {
            当前副本类型 = ScrEnemyManageCC.Instance.当前刷波类型;
        }
        // Picks the texture for the first ten-wave band that contains the wave number. For
        // example, wave 25 falls in the ≤30 band and gives Textures[2]. Waves above 80 keep
        // Textures[0], and Textures needs at least 8 entries.
        if (DF.Eff_小兵高显)
        {
            Texture2D mainTexture = Textures[0];
            for (int i = 0; i < 8; i++)
            {
                if (DF.playerData.DataBoNum <= (i + 1) * 10)
                {
                    mainTexture = Textures[i];
                    break;
                }
            }
            SkinnedMeshRenderer[] componentsInChildren = GetComponentsInChildren<SkinnedMeshRenderer>(includeInactive: true);
            foreach (SkinnedMeshRenderer skinnedMeshRenderer in componentsInChildren)
            {
                if (skinnedMeshRenderer.gameObject.activeInHierarchy)
                {
                    skinnedMeshRenderer.material.mainTexture = mainTexture;
                }
            }
        }
    }

    /// <summary>
    /// When this unit's camera is on, it is turned off and passed to another unit in AllEnemys;
    /// when no units remain, the main camera comes back. It runs by name from 火化流程, after the unit
    /// has already been removed from the list.
    /// </summary>
    private void 切换摄像机相关流程()
    {
        if (!DF.摄像机是否处于怪物视角)
        {
            return;
        }
        if (camera_obj.activeSelf)
        {
            camera_obj.SetActive(value: false);
            摄像机目前是否在我的身上 = false;
            NewMainPanel.instance.小兵头像Group.SetActive(value: false);
            if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 1)
            {
                Debug.Log("切换摄像机  打开");
                int countDivisor = 1;
                if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 2)
                {
                    countDivisor = 2;
                }
                // Picks the last entry when one unit remains, otherwise the middle-ish one; for
                // example, 5 units give index 5 / 2 − 1 = 1.
                ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / countDivisor - 1].camera_obj.SetActive(value: true);
                ScrEnemyManageCC.Instance.AllEnemys[ScrEnemyManageCC.Instance.AllEnemys.Count / countDivisor - 1].摄像机目前是否在我的身上 = true;
                NewMainPanel.instance.小兵头像Group.SetActive(value: true);
            }
            else
            {
                DF.摄像机处于几号怪物 = -1;
                GameController.Instance.camera_Main.SetActive(value: true);
            }
        }
    }

    /// <summary>
    /// Death flow. It removes the unit from the manager list and credits kills, including a bonus
    /// for deaths clustered in a short window. It then plays the death effects, zeroes the stats so
    /// any pending attack does nothing, and schedules the camera hand-off and the return to the
    /// pool.
    /// </summary>
    public void 火化流程(int cTrID)
    {
        ScrEnemyManageCC.Instance.丛列表移除某个敌人(this);
        if (DF.摄像机是否处于怪物视角 && camera_obj.activeSelf)
        {
            准备切换摄像机_死亡 = true;
        }
        if (cTrID >= 0 && cTrID <= 3)
        {
            DF.bd_记录秒死亡的[cTrID]++;
            // For each tower whose window has run out, as reported by GetTimeDicByKey, the count
            // of recent deaths becomes a bonus of (n − 1)² / 13.5 before the count resets. For
            // example, 10 deaths give 81 / 13.5 = 6. A count of 1 leaves the pending bonus
            // unchanged.
            for (int i = 0; i < 4; i++)
            {
                if (ZendaNix.Utils.GetTimeDicByKey("记录死亡临时用的补丁作假cd" + i, 0.1f, "记录极短时间内死亡数") <= 0f)
                {
                    ZendaNix.Utils.GetTimeDicByKey("记录死亡临时用的补丁作假cd" + i, 0.1f, "删除key");
                    for (int burstSize = 99; burstSize > 1; burstSize--)
                    {
                        if (DF.bd_记录秒死亡的[i] >= burstSize)
                        {
                            DF.bd_准备往塔上加死亡补丁数字[i] = (int)((burstSize - 1) * (burstSize - 1) / 13.5f);
                            break;
                        }
                    }
                    DF.bd_记录秒死亡的[i] = 0;
                }
            }
            // The killing tower gets one kill plus any pending bonus, and the bonus is then
            // cleared.
            GameData.AddDataTrDeathEnemy(cTrID, 1 + DF.bd_准备往塔上加死亡补丁数字[cTrID]);
            DF.bd_准备往塔上加死亡补丁数字[cTrID] = 0;
            ScrEnemyManageCC.Instance.驱动发波_敌人累计死亡数++;
        }
        if (DF.Eff_飙血特效 && 当前副本类型 != 2 && DF.Eff_飙血特效 && cTrID >= 0 && cTrID <= 3 && (bool)hit_eff_死亡[cTrID])
        {
            Transform transform = Object.Instantiate(hit_eff_死亡[cTrID]).transform;
            transform.SetParent(base.transform);
            transform.transform.localPosition = new Vector3(0f, 0.6f, 0f);
            float effectScale = 0.5f.GetR(0.9f);
            transform.transform.localScale = new Vector3(effectScale, effectScale, effectScale);
        }
        // One roll sets both the sound delay and the animation: delays of 0.5 s or more play
        // "dead", shorter ones play "dead1". Units of the 大炮 kind get no death trigger.
        float soundDelay = 0f.GetR(1f);
        Invoke("Invoke_死亡声音", soundDelay);
        if (soundDelay >= 0.5f && 敌人大类 != "大炮")
        {
            EnemyAnimator.SetTrigger("dead");
        }
        else if (敌人大类 != "大炮")
        {
            EnemyAnimator.SetTrigger("dead1");
        }
        // Zeroing the stats makes any already scheduled 排炮车 deal no damage, and stops further
        // attacks while the body sinks.
        Atk[0] = 0f;
        Atk[1] = 0f;
        Atk[2] = 0f;
        Atk[3] = 0f;
        AtkSP = 0f;
        AtkCD = 9999f;
        AtkRG = 0f;
        MoveSP = 0f;
        尸体火化开启阀 = true;
        // Wave types 2 and 3, and deaths without a tower in 0–3, take a fast path: the camera
        // hands off within a short random delay, and the unit returns to the pool 0.2 s after
        // that.
        if (ScrEnemyManageCC.Instance != null && (ScrEnemyManageCC.Instance.当前刷波类型 == 2 || ScrEnemyManageCC.Instance.当前刷波类型 == 3 || cTrID >= 10 || cTrID < 0))
        {
            float quickDelay = 0f.GetR(0.5f);
            Invoke("切换摄像机相关流程", quickDelay);
            Invoke("Invoke_尸体火化开启阀", quickDelay + 0.2f);
            return;
        }
        // Slow path. The death animation runs at a random speed, and the return to the pool waits
        // 3 / speed + 0.1 s; for example, 3.85 s at speed 0.8. For any speed up to 3, the camera
        // hand-off waits exactly 1 s.
        火化死亡动画的播放速度 = 0.5f.GetR(1.1f);
        EnemyAnimator.speed = 火化死亡动画的播放速度;
        float cameraDelay = 3f / 火化死亡动画的播放速度;
        if (3f / 火化死亡动画的播放速度 >= 1f)
        {
            cameraDelay = 1f;
        }
        Invoke("切换摄像机相关流程", cameraDelay);
        Invoke("Invoke_尸体火化开启阀", 3f / 火化死亡动画的播放速度 + 0.1f);
        // A roll through 0.1f.GetYFbyBl() adds the current wave number to DataGold.
        if (0.1f.GetYFbyBl())
        {
            DF.playerData.DataGold += DF.playerData.DataBoNum;
        }
    }

    /// <summary>
    /// Skips the sound while GetTimeDicByKey reports a positive value for "死亡_". Otherwise it plays
    /// a numbered death clip at a random volume.
    /// </summary>
    private void Invoke_死亡声音()
    {
        if (ZendaNix.Utils.GetTimeDicByKey("死亡_", 0.3f, "倒计时") > 0f)
        {
            return;
        }
        AudioManager.Instance.PlaySpecalAudioEffect("死亡_" + 1.GetR(8), 0.03f.GetR(0.07f), 1f);
    }

    /// <summary>
    /// Resets the per-life state that SetEnemyBrith_组合 does not set, then returns the object to
    /// ScrPoolManger. Pooling comes last, after the flags and effects are cleared.
    /// </summary>
    private void Invoke_尸体火化开启阀()
    {
        if (正在说话)
        {
            将说话阀设置为fase();
        }
        中毒层数组.Clear();
        尸体火化开启阀 = false;
        火化下沉加速度 = 0.1f;
        HpGroup_.gameObject.SetActive(value: false);
        eff_Birth.SetActive(value: false);
        Eff_第六塔的hit.gameObject.SetActive(value: false);
        ScrPoolManger.instance.JoinPool(base.gameObject);
    }

    /// <summary>
    /// Plays a random numbered clip for the unit kind in 敌人类型, passing each clip count plus one as
    /// the roll bound. The 法师 kind always plays the single "TrManaHit" clip.
    /// </summary>
    private void 播放音效(string c类名)
    {
        int militiaClips = 6;
        int swordsmanClips = 8;
        int spearClips = 1;
        int cavalryClips = 10;
        int cannonClips = 1;
        int archerClips = 16;
        if (敌人类型 == "民兵")
        {
            AudioManager.Instance.PlayAudioEffect("兵_民兵_" + 1.GetR(militiaClips + 1), 0.05f.GetR(0.1f));
        }
        else if (敌人类型 == "剑士")
        {
            AudioManager.Instance.PlayAudioEffect("兵_剑士_" + 1.GetR(swordsmanClips + 1), 0.1f.GetR(0.3f));
        }
        else if (敌人类型 == "长枪")
        {
            AudioManager.Instance.PlayAudioEffect("兵_长枪_" + 1.GetR(spearClips + 1), 0.1f.GetR(0.3f));
        }
        else if (敌人类型 == "骑兵")
        {
            AudioManager.Instance.PlayAudioEffect("兵_骑兵_" + 1.GetR(cavalryClips + 1), 0.1f.GetR(0.3f));
        }
        else if (敌人类型 == "炮车")
        {
            AudioManager.Instance.PlayAudioEffect("兵_炮车_" + 1.GetR(cannonClips + 1), 0.1f.GetR(0.3f));
        }
        else if (敌人类型 == "弓箭")
        {
            AudioManager.Instance.PlayAudioEffect("Tr半藏" + 1.GetR(archerClips + 1), 0.1f.GetR(0.3f));
        }
        else if (敌人类型 == "法师")
        {
            AudioManager.Instance.PlayAudioEffect("TrManaHit", 0.1f.GetR(0.3f));
        }
    }
}
