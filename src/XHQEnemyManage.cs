using UnityEngine;

/// <summary>
/// Wave count of the online green-circle run (FB_xunhuanquancc). boNum_yg is a shadow copy kept at
/// boNum + boNum_yg_suiji (a random offset), which GameManager's settlement checks against boNum.
/// </summary>
public class XHQEnemyManage : MonoBehaviour
{
    public static XHQEnemyManage Instance;

    public int boNum;
    public int boNum_yg;
    public int boNum_yg_suiji;

    void Awake()
    {
        Instance = this;
        boNum_yg_suiji = Random.Range(100, 1000);
        boNum_yg = boNum + boNum_yg_suiji;
    }
}
