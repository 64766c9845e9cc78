using System.Collections.Generic;
using DefendStar.Shared;
using LORRADEX;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A tower on the green-circle map: its type (0 太阳 1 魔法 2 弓箭 3 大炮), build order and data; a
/// click shows it in the properties panel. It attacks the enemies in range at its attack speed:
/// online with the player's tower of its type in play (DF.pDt), locally with its own data.
/// </summary>
public class XHQTower : MonoBehaviour, IPointerClickHandler
{
    public int TrType;
    public int trOder;
    public PlayerDataXhq data = new PlayerDataXhq();
    private float 攻击CD;

    void Awake()
    {
        // A built tower starts as a new tower does (TowerAttr), with the shadow copies at +999.
        TowerAttr t = new TowerAttr();
        data.Lever = t.Level;
        data.SpotSurplus = t.Points;
        data.SkMaxNum = t.SlotNum;
        data.variation = t.Variation;
        data.PH = LORRADEXTools.PHTranslate(t.PeachHeart);
        data.PH_yg = data.PH + 999f;
        data.ZzTr = new ZzTr { Hp = t.HpTalent, HpMax = t.MaxHpTalent, Atk = t.AtkTalent, AtkMax = t.MaxAtkTalent,
            AtkSP = t.SpeedTalent, AtkSPMax = t.MaxSpeedTalent, AtkRG = t.RoundTalent, AtkRGMax = t.MaxRoundTalent };
        data.ZzTr_yg = new ZzTr { Hp = t.HpTalent + 999, HpMax = t.MaxHpTalent + 999, Atk = t.AtkTalent + 999, AtkMax = t.MaxAtkTalent + 999,
            AtkSP = t.SpeedTalent + 999, AtkSPMax = t.MaxSpeedTalent + 999, AtkRG = t.RoundTalent + 999, AtkRGMax = t.MaxRoundTalent + 999 };
        data.HpSpot_yg = data.AttSpot_yg = data.AttSPSpot_yg = data.AttRGSpot_yg = 999;
    }

    void Update()
    {
        if (!DF.XHQ游戏可执行阀 || (攻击CD -= Time.deltaTime) > 0f) return;
        float atk, atkSP, atkRG;
        List<int> sklist;
        if (DF.XHQ_1网络_2单机 == 1)
        {
            atk = (float)DF.pDt.DataTrAtt[TrType];
            atkSP = (float)DF.pDt.DataTrAttSP[TrType];
            atkRG = (float)DF.pDt.DataTrAttRG[TrType];
            sklist = DF.pDt.Sklist[TrType];
        }
        else
        {
            DefaultPlayerDataXhq pDt = GameData.LoadingPDtXhq_ByTCP(data, TrType);
            atk = pDt.DataTrAtt;
            atkSP = pDt.DataTrAttSP;
            atkRG = pDt.DataTrAttRG;
            sklist = pDt.Sklist;
        }
        // As ScrTr: at or below 0.1 attacks a second it never fires; the cooldown is 0.999 / rate.
        if (atkSP <= 0.1f) return;
        List<XHQEnemy> enemys = XHQEnemyManage.Instance.GetAbleAttRGEys(transform, atkRG);
        if (enemys.Count == 0) return;
        攻击CD = 0.999f / atkSP;
        int num = System.Math.Min(GameData.XHQ_分裂箭_业务逻辑(sklist), enemys.Count);
        for (int i = 0; i < num; i++)
        {
            float hurt = GameData.计算伤害加持BySk_Xhq(sklist, atk, enemys[i].HpCur);
            GameData.挂载各种技能buff给小兵_Xhq(sklist, enemys[i]);
            enemys[i].扣血((long)hurt, TrType);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        PropertiesPanele.Instance.ShowTower(this);
    }
}
