/*
 * Drives a pooled arrow fired by a ScrTower2CC. The arrow flies a ballistic arc and, when it
 * lands, hits the nearest living tower from a supplied list. SetJian所有属性_新建 picks flight time,
 * gravity and scatter from the distance and fixes the launch velocity. FixedUpdate then adds
 * growing gravity each step. Once below 0.55 in height, Update runs one time per activation: it
 * calls OOSetHpCur on the nearest target within 3 units, drops the pool-list entry and returns the
 * arrow to the pool 3 s later.
 */
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;

public class ScrEffjianCC_2 : MonoBehaviour
{
    //剑有三种 一种是普攻 一种是射击
    private float jianTime; // 飞行总时间
    private Vector3 jianSpeed; // 初时速度
    Vector3 enemyPos;
    float 精准度 = 2; // 弓箭偏移精准度
    float 重力 = -10;
    private float bombRG;
    private Animator _animator;
    List<ScrTower2CC> EyTrList = new List<ScrTower2CC>();
    float Atk;

    float dTime;
    Vector3 Gravity;
    float c敌人_我的距离;
    private int 箭已经执行过了的阀;
    private int Family;
    private float ls_float;

    ScrTower2CC ScrTower2CC本体;

    private const int timeSpanMs = 200;
    int nextSendTickCount = System.Environment.TickCount;
    private Vector3 ls_记录上一次transfrom位置;
    private float ls_time;
    private float ls_开始时间;

    private void Awake() {
        // Needs a child named "eff_jian" that carries an Animator.
        _animator = transform.Find("eff_jian").GetComponent<Animator>();
        transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        ls_float = Utils.GetR(0.7f, 1.3f);
    }

    private void OnEnable() {
        箭已经执行过了的阀 = 0;
    }

    void Update()
    {
        if (System.Environment.TickCount <= nextSendTickCount) return;
        if (箭已经执行过了的阀 == 1) {
            return;
        }
        if (transform.position.y >= 0.55f) {
            return;
        }
        if (EyTrList.Count >= 1) {
            // Keeps the closest tower with HpCur above 0. If none is alive, ls_b stays 0 and the
            // first tower in the list is still tested against bombRG.
            float ls_a = 100000000000;
            int ls_b = 0;
            for (int i = 0; i < EyTrList.Count; i++) {
                if (EyTrList[i].Trdf.HpCur > 0) {
                    var ls_c = Vector3.Distance(EyTrList[i].transform.position, transform.position);
                    if (ls_c <= ls_a) {
                        ls_a = ls_c;
                        ls_b = i;
                    }
                }
            }
            if (Vector3.Distance(EyTrList[ls_b].transform.position, transform.position) < bombRG) {
                EyTrList[ls_b].transform.GetComponent<ScrTower2CC>().OOSetHpCur(ScrTower2CC本体);
            }
        }

        for (int i = 0; i < ScrTrM.Ins.bulletPool_work.Count; i++) {
            if (this.gameObject.name == i + "") {
                ScrTrM.Ins.bulletPool_work.RemoveAt(i);
                break;
            }
        }

        箭已经执行过了的阀 = 1;
        _animator.enabled = true;
        Invoke("WaitForSecond", 3);
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }

    private void WaitForSecond() {
        _animator.enabled = false;
        transform.position = new Vector3(1.1f, 1.55f, 0.2f);
        ScrPoolManger.instance.JoinPool(transform.gameObject);
    }

    void FixedUpdate()
    {
        if (transform.position.y <= 0.5f)
        {
            return;
        }
        // Gravity.y grows as 重力 × elapsed time, so the per-step moves add up to roughly 0.5 × 重力 ×
        // t² of fall.
        Gravity.y = 重力 * (dTime += Time.fixedDeltaTime);
        // The speeds are worked out in world space, while LookAt below turns the arrow.
        transform.Translate(jianSpeed * Time.fixedDeltaTime, Space.World); // 匀速直线运动
        transform.Translate(Gravity * Time.fixedDeltaTime, Space.World); // 垂直上抛运动

        if (transform.localScale.x <= ls_float) {
            transform.localScale += new Vector3(0.04f, 0.04f, 0.04f);
        }

        ls_time += Time.fixedDeltaTime;
        ls_开始时间 += Time.fixedDeltaTime;
        if (ls_time >= 0.05f) {
            ls_time = 0;
            ls_记录上一次transfrom位置 = transform.position;
        }

        if (ls_记录上一次transfrom位置.y >= 1.75f) {
            transform.LookAt(ls_记录上一次transfrom位置);
        } else {
            if (ls_开始时间 <= 0.3f) transform.LookAt(new Vector3(1.1f, 1.55f, 0.2f));
        }
    }

    public void SetJian所有属性_新建(Transform cEnemypos, List<ScrTower2CC> ls_TrCC, ScrTower2CC scrTower2CC) {
        // c is the x gap from enemy to tower, and a sixth of it shifts the aim point toward the
        // tower. For example, c = 12 moves it 2 units.
        float c = scrTower2CC.transform.position.x - cEnemypos.position.x;
        ScrTower2CC本体 = scrTower2CC;
        Family = scrTower2CC.Trdf.Family;
        // EyTrList refers to the caller's list, so later changes to that list are seen in Update.
        EyTrList = ls_TrCC;
        Atk = scrTower2CC.Trdf.AtkAA;
        bombRG = 3;
        enemyPos = cEnemypos.position + new Vector3(c / 6, 0, 0);
        c敌人_我的距离 = Vector3.Distance(transform.position, enemyPos);
        // Farther shots get longer flights, weaker gravity and wider scatter, in bands split at 5,
        // 10 and 15 units.
        if (c敌人_我的距离 <= 5) {
            精准度 = 1;
            jianTime = 0.5f + Utils.GetR(-0.2f, 0.2f);
            重力 = -90f;
        } else if (c敌人_我的距离 <= 10) {
            精准度 = 2.5f;
            jianTime = 1 + Utils.GetR(-0.3f, 0.3f);
            重力 = -30f;
        } else if (c敌人_我的距离 <= 15) {
            精准度 = 4f;
            jianTime = 2 + Utils.GetR(-0.5f, 0.5f);
            重力 = -10f;
        } else {
            精准度 = 6f;
            jianTime = 3 + Utils.GetR(-1, 1);
            重力 = -5f;
        }

        enemyPos = enemyPos + new Vector3(Utils.GetR(-精准度, 精准度), 0, Utils.GetR(-精准度, 精准度)); //偏移弓箭 落点
        // Vertical speed is dy/T − 0.5 × 重力 × T, so the arc comes back to enemyPos.y after T. At 8
        // units away with T = 1, 重力 = -30 and dy = 0, it is 15.
        jianSpeed = new Vector3((enemyPos.x - transform.position.x) / jianTime, (enemyPos.y - transform.position.y) / jianTime - 0.5f * 重力 * jianTime, (enemyPos.z - transform.position.z) / jianTime);
        Gravity = Vector3.zero;
        dTime = 0;
    }
}
