/*
 * Flies a pooled arrow along a quadratic Bezier arc from a tower's launch point to an offset point
 * on an enemy, recomputing the arc every physics step so it follows a moving target. A setup
 * overload must run before flight to reset the flags and time and to set the speed, arc height and
 * aim offset. Each step a short forward raycast checks for a hit; hitting a ScrEy or ScrEnemy_1CC
 * deals damage and hands the object to the pool. Otherwise, dropping low or reaching time 4 starts
 * the fade animation, and the object is pooled 3 seconds later.
 */
using UnityEngine;

public class Bezier {
    public Vector3 vector3;
    public float c角度x;
    public float c角度y;
    public float c角度z;
}

public class ScrPaoWuXian_TY : MonoBehaviour {
    public LayerMask collisionMask;

    private float 高度 = 20;
    private float 伤害比例_连环 = 1;
    
    float time;
    private bool 有效阀 = true;
    
    private Transform Tr, Tr箭; // the tower and the point its arrows leave from
    private Transform Ey; // the enemy's ZhongXin
    private Vector3 ls_记录上一次transfrom位置;
    private bool 已经隐藏阀;
    float Speed;
    public Animator animator_渐隐;
   public GameObject[] 弓箭类型的数组;
   private Vector3 弓箭偏移;

   private int 当前半藏播放音效的ID;
   
   void FixedUpdate() {
       // time is the curve parameter: with Speed 2 it reaches the end point (t = 1) after 0.5 s,
       // then keeps growing, so the arc extends past the target until the end check below fires.
       time += Time.deltaTime * Speed;

       if (Speed > 0) {
           // The control point is half of (aim point − tower position), raised by 高度; the start
           // and end points are read again every step.
           Bezier ls = GetBezierPoint(time, Tr箭.position, (Ey.position + 弓箭偏移 - Tr.position) / 2 + new Vector3(0, 高度, 0), Ey.position + 弓箭偏移);
           transform.position = ls.vector3;
           // Faces the position stored on the previous step, then stores the current one for the
           // next step.
           transform.LookAt(ls_记录上一次transfrom位置);
           ls_记录上一次transfrom位置 = transform.position;
       }
       CheckCollisions();
       // 已经隐藏阀 makes the fade and the delayed pooling start only once per flight.
       if ((transform.position.y <= 0.29 || time >= 4f) && !已经隐藏阀) {
           有效阀 = false;
           Speed = 0;
           animator_渐隐.enabled = true;
           已经隐藏阀 = true;
           Invoke("InvokeJoinPool",3);
       }
   }

   public void InvokeJoinPool() {
       animator_渐隐.enabled = false;
       ScrPoolManger.instance.JoinPool(gameObject);
   }

    private void CheckCollisions() {
        if (!有效阀) {
            return;
        }
        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hit;
        // Only non-trigger colliders within 1.5 units along forward count.
        if (Physics.Raycast(ray, out hit, 1.5f, collisionMask, QueryTriggerInteraction.Ignore))  OnHitObject(hit.collider);
    }

    private void OnHitObject(Collider c) {
        var ls_Ey = c.GetComponent<ScrEy>();
        if (ls_Ey != null) {
            // Cycles the sound index 1..8 across this instance's hits; it starts at 0, so the
            // first hit plays 1.
            当前半藏播放音效的ID++;
            if (当前半藏播放音效的ID > 8) {
                当前半藏播放音效的ID = 1;
            }
            AudioManager.Instance.PlayAudioEffect("Tr半藏Hit"+ 当前半藏播放音效的ID,ZendaNix.Utils.GetR(0.2f,0.3f));
            // Damage factor is 伤害比例_连环 × 高度 / 3, e.g. 1 × 15 / 3 = 5.
            ls_Ey.SetHp(2, 1, 0, 伤害比例_连环 * (高度 / 3),1);
            ScrPoolManger.instance.JoinPool(gameObject);
        }
        // Not an else branch, so a collider carrying both components is damaged twice.
        var ls_EyCC = c.GetComponent<ScrEnemy_1CC>();
        if (ls_EyCC != null) {
            ls_EyCC.SetHp(2, 1, 0, 伤害比例_连环 * (高度 / 3),1);
            ScrPoolManger.instance.JoinPool(gameObject);
        }
    }

        /// <summary>
        /// Returns B(t) = (1−t)²·start + 2t(1−t)·center + t²·end, e.g. t = 0.5 gives 0.25·start +
        /// 0.5·center + 0.25·end. c角度x is the angle between the curve tangent and up; c角度y and c角度z
        /// hold the chord's y and z components.
        /// </summary>
        public Bezier GetBezierPoint(float t, Vector3 start, Vector3 center ,Vector3 end) {
            //产生一条抛物线
            Bezier bezier = new Bezier() {
                c角度x = Vector3.Angle(2 * ((1 - t) * (center - start) + t * (end - center)), Vector3.up),
                vector3 = (1 - t) * (1 - t) * start + 2 * t * (1 - t) * center + t * t * end,
                c角度y = (end - start).y,
                c角度z = (end - start).z
            };
            return bezier;
        }
        public static float Vector3Cross(float t, Vector3 start ,Vector3 center , Vector3 end) {
            // The angle between the chord and the tangent is positive when end is above start,
            // negative otherwise.
            float ls_z  = (end.y>start.y?1:-1) * Vector3.Angle(end - start, 2 * ((1 - t) * (center - start) + t * (end - center)));
            return ls_z;
        }
        // 抛物线特效包含了基本的贝塞尔曲线 我为了节约性能 独立 三个单纯函数
        public Vector3 GetBezierPoint_单纯贝塞尔曲线(float t, Vector3 start, Vector3 center, Vector3 end) {
            return (1 - t) * (1 - t) * start + 2 * t * (1 - t) * center + t * t * end;
        }
        public float Vector3Angle_单纯角度(float t, Vector3 start, Vector3 center, Vector3 end) {
            return Vector3.Angle(2 * ((1 - t) * (center - start) + t * (end - center)), Vector3.up);
        }

        public void SetJian所有属性_新建(ScrTowerCC cTr ,ScrEnemy_1CC cEy,float c伤害比例_连环,float c高度) {
            SetJian所有属性_新建(cTr.transform, cTr.eff_jian_res_.transform, cEy.ZhongXin, c伤害比例_连环, c高度);
        }

        public void SetJian所有属性_新建(ScrTr cTr ,ScrEy cEy,float c伤害比例_连环,float c高度) {
            SetJian所有属性_新建(cTr.transform, cTr.eff_jian_res_, cEy.ZhongXin_, c伤害比例_连环, c高度);
        }

        private void SetJian所有属性_新建(Transform cTr, Transform cTr箭, Transform cEy, float c伤害比例_连环, float c高度) {
            已经隐藏阀 = false;
            有效阀 = true;
            time = 0;
            Speed = 2 * ZendaNix.Utils.GetR(0.7f,1.3f);
            Tr = cTr;
            Tr箭 = cTr箭;
            Ey = cEy;
            伤害比例_连环 = c伤害比例_连环;
            高度 = c高度 * ZendaNix.Utils.GetR(0.6f, 1.4f);
            // Offset half-width, e.g. c高度 11 gives x = 2.
            float x = (c高度 - 3) * 0.25f;
            弓箭偏移 = new Vector3(ZendaNix.Utils.GetR(-x, x), ZendaNix.Utils.GetR(-x, x), ZendaNix.Utils.GetR(-x, x));
        }

}
