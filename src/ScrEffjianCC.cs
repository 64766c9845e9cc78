/*
 * Drives a pooled arrow that a caller launches with SetJian所有属性_新建. The arrow flies straight at a
 * jittered enemy position, growing from scale 0.1 and turning as it goes. Once it falls below 0.55
 * in height, Update runs one time per activation. It damages the nearest enemy in
 * ScrEyM.Ins.AllEnemys if that enemy is within bombRG, drops its entry from
 * ScrTrM.Ins.bulletPool_work, starts the animator and schedules WaitForSecond to return it to the
 * pool. OnEnable clears the one-shot flag so a reused arrow can hit again.
 */
using ZendaNix;
using UnityEngine;

public class ScrEffjianCC : MonoBehaviour
{
    //剑有三种 一种是普攻 一种是射击
    private float jianTime; // 飞行总时间
    private Vector3 jianSpeed; // 初时速度
    Vector3 direction;  // 飞行方向
    private Vector3 enemyPos;
    private float 精准度 = 2; // 弓箭偏移精准度
    private float 重力 = -10;
    private float bombRG;
    public int TrId = 2;
    public int 箭的类型;
    public Animator _animator_默认箭;
    private float 箭消失的时间 = 3;
    private float 弓箭变动时间范围 = 0.05f;
    float dTime;
    Vector3 Gravity;
    float c敌人_我的距离;
    private int 箭已经执行过了的阀;
    public GameObject[] 弓箭类型的数组;
    private float ls_float;
    private float 伤害比例_连环 = 1;

    ScrEyM enemyManager;

    private const int timeSpanMs = 200;
    int nextSendTickCount = System.Environment.TickCount;

    ScrTr target;
    private Vector3 ls_记录上一次transfrom位置;
    private float ls_time;
    private float ls_开始时间;

    private void Awake() {
        enemyManager = ScrEyM.Ins;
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
        if (enemyManager.AllEnemys.Count >= 1) {
            // Sorts the shared AllEnemys list in place by distance to this arrow, so index 0 is
            // the nearest.
            enemyManager.AllEnemys.Sort((a, b) =>
                Vector3.Distance(a.transform.position, transform.position).CompareTo(Vector3.Distance(b.transform.position, transform.position)));
            if (Vector3.Distance(enemyManager.AllEnemys[0].transform.position, transform.position) < bombRG) {
                enemyManager.AllEnemys[0].transform.GetComponent<ScrEy>().SetHp(TrId, 1, 0, 伤害比例_连环,1);
                // A hit sets the delay to 0, so the arrow returns to the pool at once instead of
                // after 3 s.
                箭消失的时间 = 0;
            }
        }

        // Removes the entry whose index equals the object's name. For example, an arrow named "3"
        // removes index 3, while a name that is not such an index removes nothing.
        for (int i = 0; i < ScrTrM.Ins.bulletPool_work.Count; i++) {
            if (this.gameObject.name == i + "") {
                ScrTrM.Ins.bulletPool_work.RemoveAt(i);
                break;
            }
        }

        箭已经执行过了的阀 = 1;
        _animator_默认箭.enabled = true;
        Invoke("WaitForSecond", 箭消失的时间);
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }

    private void WaitForSecond() {
        _animator_默认箭.enabled = false;
        // Parks the object at the same point that FixedUpdate faces during the first 0.3 s.
        transform.position = new Vector3(1.1f, 1.55f, 0.2f);
        ScrPoolManger.instance.JoinPool(gameObject);
    }

    void FixedUpdate()
    {
        if (transform.position.y <= 0.5f)
        {
            return;
        }
        transform.Translate(jianSpeed * Time.fixedDeltaTime, Space.World); // 匀速直线运动

        // Grows by 0.04 per step while the scale is at most ls_float. From 0.1 with ls_float 1.0,
        // it stops at 1.02 after 23 steps.
        if (transform.localScale.x <= ls_float) {
            transform.localScale +=new Vector3(0.04f, 0.04f, 0.04f);
        }

        ls_time += Time.fixedDeltaTime;
        ls_开始时间 += Time.fixedDeltaTime;
        if (ls_time >= 弓箭变动时间范围) {
            ls_time = 0;
            ls_记录上一次transfrom位置 = transform.position;
        }

        // Faces the position stored up to 弓箭变动时间范围 ago while that point is at least 1.75 high.
        if (ls_记录上一次transfrom位置.y >= 1.75f) {
            transform.LookAt(ls_记录上一次transfrom位置);
        }
        else {
            if (ls_开始时间 <= 0.3f)  transform.LookAt(new Vector3(1.1f, 1.55f, 0.2f));
        }
    }

    public void SetJian所有属性_新建(Transform cEnemypos, float cBombRG,int c弓箭类型 ,float c伤害比例_连环) {
        bombRG = cBombRG;
        TrId = 2; //资源 - 塔
        箭的类型 = c弓箭类型;
        伤害比例_连环 = c伤害比例_连环;
        弓箭类型的数组[箭的类型].SetActive(true);

        for (int a = 0; a < 弓箭类型的数组.Length; a++) {
            if (a != 箭的类型 && 弓箭类型的数组[a].activeInHierarchy) {
                弓箭类型的数组[a].SetActive(false);
            }
        }

        enemyPos = cEnemypos.position;
        c敌人_我的距离 = Vector3.Distance(transform.position, enemyPos);
        // Only the first call on an instance adds the ±2 offset on x and z, because 精准度 is set to
        // 0 right after.
        enemyPos = enemyPos + new Vector3(Utils.GetR(-精准度, 精准度), 0, Utils.GetR(-精准度, 精准度)); //偏移弓箭 落点
        精准度 = 0;
        // With jianTime 1, the velocity equals the offset to the target, so the straight flight
        // takes about 1 s and has no gravity.
        jianTime = 1;
        jianSpeed = new Vector3((enemyPos.x - transform.position.x) / jianTime,
            (enemyPos.y - transform.position.y) / jianTime,
            (enemyPos.z - transform.position.z) / jianTime);
        Gravity = Vector3.zero;
        dTime = 0;
        
        // Without high-quality arrow effects, the facing point is sampled every 0.15 s instead of
        // 0.05 s.
        if ( !DF.Eff_弓箭高渲染) {
            弓箭变动时间范围 = 0.15f;
        }
    }

}
