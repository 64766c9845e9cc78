using System.Collections.Generic;
using System.Linq;
using LORRADEX;
using ZendaNix;
using UnityEngine;

/// <summary>
/// Runs the green-circle waves, online (FB_xunhuanquancc) and local (FB_xunhuanquanLocal): every
/// 每一波敌人的CD seconds a wave of the six enemy types of LORRADEXTools.计算兵的属性(wave) walks the
/// circle. boNum_yg is a shadow copy kept at boNum + boNum_yg_suiji (a random offset), which
/// GameManager's settlement checks against boNum. More enemies on the field than allowed ends the run.
/// </summary>
public class XHQEnemyManage : MonoBehaviour
{
    public static XHQEnemyManage Instance;

    public int boNum;
    public int boNum_yg;
    public int boNum_yg_suiji;

    public Transform 路径;          // the circle: its children are the points walked in turn
    public GameObject 敌人预制件;
    public List<XHQEnemy> enemys = new List<XHQEnemy>();

    private const float 每一波敌人的CD = 5f;
    private const int 允许场内最大敌人数 = 30;   // plus DF.XHQ加持允许场内最大敌人数
    private const int 掉落间隔波数 = 5;          // local: a drop group every 5 waves

    void Awake()
    {
        Instance = this;
        boNum_yg_suiji = Random.Range(100, 1000);
        boNum_yg = boNum + boNum_yg_suiji;
        DF.XHQ游戏可执行阀 = true;
        Utils.GetTimeDicByKey("每一波敌人的CD", 1, "删除key");
    }

    void Update()
    {
        if (!DF.XHQ游戏可执行阀) return;
        if (enemys.Count > 允许场内最大敌人数 + DF.XHQ加持允许场内最大敌人数)
        {
            结算();
            return;
        }
        if (Utils.GetTimeDicByKey("每一波敌人的CD", 每一波敌人的CD, "剩余时间百分比") > 0f) return;
        Utils.GetTimeDicByKey("每一波敌人的CD", 1, "删除key");
        刷波();
    }

    void 刷波()
    {
        // The two counts move together, or the settlement takes the run for a cheat.
        boNum++;
        boNum_yg++;
        if (BoInfoPanel.Instance != null)
        {
            BoInfoPanel.Instance.ChangeText("第 " + boNum + " 波");
        }
        List<BossInfo> infos = LORRADEXTools.计算兵的属性(boNum);
        for (int i = 0; i < infos.Count; i++)
        {
            XHQEnemy enemy = Instantiate(敌人预制件, 路径.GetChild(0).position, Quaternion.identity).GetComponent<XHQEnemy>();
            enemy.MoveSp = infos[i].moveSP;
            enemy.HpCur = infos[i].hp;
            // DataDie: the gold it pays when it dies.
            enemy.sx = new XHQEnemySX { c敌人类型ID = i, HpMax = infos[i].hp, DataDie = boNum };
            enemys.Add(enemy);
        }
        if (DF.XHQ_1网络_2单机 != 1 && boNum % 掉落间隔波数 == 0)
        {
            // Three of the top skill books (item type 1, rarity 3) to pick one from.
            List<IteamData> books = GameData.iteamDataManager.GetAllData().Where(d => d.Type == 1 && d.Rarity == 3).ToList();
            int[] group = new int[3];
            for (int i = 0; i < group.Length; i++)
            {
                group[i] = books[Random.Range(0, books.Count)].PropID;
            }
            DropSelectPanel.Instance.AddNewDropGroup(group);
        }
    }

    void 结算()
    {
        DF.XHQ游戏可执行阀 = false;
        string str = "坚持到第 " + boNum + " 波";
        if (DF.XHQ_1网络_2单机 == 1)
        {
            GameManager.Instance.结算界面ShowText(str);
        }
        else
        {
            SettlementPanelLocal.Instance.ShowText(str);
        }
    }

    public List<XHQEnemy> GetAbleAttRGEys(Transform cTr, float cRg)
    {
        return enemys.Where(t => cRg >= Vector3.Distance(t.transform.position, cTr.position)).ToList();
    }
}
