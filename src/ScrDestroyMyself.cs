/*
 * Removes its object DestroyTime seconds after the first Update that sees 激活本脚本 set, either into
 * the pool or by Destroy. Call 构建内存池实例化 before that Update to choose the mode and the delay.
 */
using UnityEngine;

public class ScrDestroyMyself : MonoBehaviour
{
    bool 激活本脚本 = true;
    float DestroyTime = 2.5f;
    private bool 是否是内存池;

    private void Update()
    {
        if (!激活本脚本)
        {
            return;
        }
        // Cleared at once so the removal is scheduled only once.
        激活本脚本 = false;
        if (是否是内存池)
        {
            Invoke("JoinPool", DestroyTime);
        }
        else
        {
            Destroy(transform.gameObject, DestroyTime);
        }
    }

    public void 构建内存池实例化(bool c激活本脚本, bool c是否是内存池, float c销毁时间 = 1)
    {
        激活本脚本 = c激活本脚本;
        是否是内存池 = c是否是内存池;
        DestroyTime = c销毁时间;
    }
    void JoinPool()
    {
        ScrPoolManger.instance.JoinPool(gameObject);
    }
}
