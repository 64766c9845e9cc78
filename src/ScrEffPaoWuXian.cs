/*
 * Moves an object along a thrown arc toward the point (0, 1.5, 0) after a keyed start delay. Once
 * the object drops below 0.55 in height, this component is removed.
 */
using UnityEngine;

public class ScrEffPaoWuXian : MonoBehaviour
{
    private Vector3 jianSpeed;
    public float jianTime = 3;
    float dTime;
    Vector3 Gravity;
    public float 重力 = -10;
    const int timeSpanMs = 200;
    int nextSendTickCount = System.Environment.TickCount;
    private bool BiaoYanStar = false;
    float BiaoYanYuLiuTime = 0.4f;
    void Update()
    {
        // Update only checks once TickCount has passed nextSendTickCount. Once the height is under
        // 0.55, it destroys this component, not the GameObject.
        if (System.Environment.TickCount <= nextSendTickCount) return;
        if (transform.position.y >= 0.55f)
        {
            return;
        }
        Destroy(this);

        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }
    void FixedUpdate()
    {
        if (BiaoYanStar == false)
        {
            // Waits until the keyed timer from ZendaNix.Utils returns 0 or less. It then removes
            // that key and fixes the launch velocity once.
            if (ZendaNix.Utils.GetTimeDicByKey("BiaoYanYuLiuTime" + gameObject.name, BiaoYanYuLiuTime, "剩余时间百分比") <= 0)
            {
                BiaoYanStar = true;
                ZendaNix.Utils.GetTimeDicByKey("BiaoYanYuLiuTime" + gameObject.name, BiaoYanYuLiuTime, "删除key");
                // The vertical speed solves y0 + v·T + 0.5·重力·T² = 1.5. With y0 = 0.5, T = 3 and
                // 重力 = -10, it is 1/3 + 15 ≈ 15.33.
                jianSpeed = new Vector3((0 - transform.position.x) / jianTime, (1.5f - transform.position.y) / jianTime - 0.5f * 重力 * jianTime, (0 - transform.position.z) / jianTime);
            }
            else
            {
                return;
            }
        }

        if (transform.position.y <= 0.5f)
        {
            return;
        }
        Gravity.y = 重力 * (dTime += Time.fixedDeltaTime);
        // With no Space argument, Translate moves in local space, so the object's rotation shapes
        // the path.
        transform.Translate(jianSpeed * Time.fixedDeltaTime); // 匀速直线运动
        transform.Translate(Gravity * Time.fixedDeltaTime); // 垂直上抛运动
    }
}
