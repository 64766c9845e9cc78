/*
 * Moves an object in a straight line to a set point at constant speed and destroys it on arrival.
 */
using UnityEngine;

public class ScrEff_sheji : MonoBehaviour
{
    private Vector3 jianSpeed;
    public float jianTime = 3;
    private Vector3 目标pos;
    const int timeSpanMs = 200;
    int nextSendTickCount = System.Environment.TickCount;
    void Update()
    {
        if (System.Environment.TickCount <= nextSendTickCount) return;
        // Destroys the object once it is within 0.3 units of 目标pos. The check only runs after
        // TickCount has passed nextSendTickCount.
        if (Vector3.Distance(目标pos, transform.position) > 0.3)
        {
            return;
        }
        Destroy(gameObject);

        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }
    void FixedUpdate()
    {

        transform.LookAt(目标pos);
        // Inside FixedUpdate, Time.deltaTime returns the fixed step length.
        transform.Translate(jianSpeed * Time.deltaTime, Space.World); // 匀速直线运动
        float 距离 = Vector3.Distance(目标pos * Time.deltaTime / 5, transform.position);
    }

    public void 设置落脚点坐标(Vector3 vector3)
    {
        目标pos.x = vector3.x;
        目标pos.y = vector3.y;
        目标pos.z = vector3.z;
        // Velocity is fixed from the current position, so the object should be placed first. With
        // jianTime 3, it arrives in about 3 s.
        jianSpeed = (目标pos - transform.position) / jianTime;
    }
}
