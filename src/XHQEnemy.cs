using UnityEngine;

/// <summary>
/// An enemy of the green-circle mode: it walks the circle (XHQEnemyManage.路径) at MoveSp, which the
/// ice skill slows once (GameData.挂载各种技能buff给小兵_Xhq), and dies at 0 HP paying its gold.
/// </summary>
public class XHQEnemy : MonoBehaviour
{
    public float MoveSp;
    public bool 是否被寒冰过;
    public long HpCur;
    public XHQEnemySX sx = new XHQEnemySX();
    private int 路点;

    void Update()
    {
        if (!DF.XHQ游戏可执行阀) return;
        Transform path = XHQEnemyManage.Instance.路径;
        Vector3 target = path.GetChild(路点).position;
        transform.position = Vector3.MoveTowards(transform.position, target, MoveSp * Time.deltaTime);
        if (transform.position == target)
        {
            路点 = (路点 + 1) % path.childCount;
        }
    }

    /// <summary>
    /// Damage from tower cTrId, counted for that tower, as are its kills.
    /// </summary>
    public void 扣血(long hp, int cTrId)
    {
        if (HpCur <= 0) return;
        HpCur -= hp;
        DF.DataTrAttValue[cTrId] += hp;
        if (HpCur > 0) return;
        DF.DataTrDeathEnemy[cTrId]++;
        DF.goldXhq += sx.DataDie;
        if (XHQDataInfoManger.Instance != null)
        {
            XHQDataInfoManger.Instance.刷新全局金币();
        }
        XHQEnemyManage.Instance.enemys.Remove(this);
        Destroy(gameObject);
    }
}
