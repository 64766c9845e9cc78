/*
 * Shows the player's VIP tier, read from a fixed static table of spend thresholds and privilege
 * lines. On start, CheckVipLv finds the tier whose [DHQCoast, NextCoast) range contains the total
 * spend in DF.DHQCoast. UpdatePanelInfo then writes the tier's level and offline time limit back
 * into DF. It also fills the level labels and progress bar, and spawns one info row per privilege
 * line. The close button shuts all UI, and the details button opens a message box.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the VIP table; a tier covers total spend from DHQCoast up to, but not including,
/// NextCoast.
/// </summary>
public class VipSample
{
    public int lv;              //当前等级
    public int timeScale;       //离线时间
    public int DHQCoast;        //当前桃心消费值
    public int NextCoast;       //下一等级消费值
    public  List <string>vipInfo;        //权限描述
}

/// <summary>
/// Tiers in the static table are contiguous, with each NextCoast equal to the next tier's DHQCoast,
/// so a spend value matches at most one tier.
/// </summary>
public class VipPanel : MonoBehaviour
{
    public Button quiteBtn;
    public Button xqBtn;
    //当前等级
    public Text LvNumText;
    //当前等级显示
    public Text originalLvText;
    //升级等级
    public Text nextLvText;
    //等级进度值
    public Image lvNumFillAmount;
    //进度条上数值显示
    public Text numRate;
    //详情节点
    public Transform node;
    //详情空具体
    public GameObject infoObj;
    //vip等级配置
    public static VipSample [] vipInfo = new[]
        {
            new VipSample{lv = 0,DHQCoast = 0,NextCoast = 10,vipInfo = new System.Collections.Generic.List<string>()
            {
               
            }},
            new VipSample{lv = 1,DHQCoast = 10,NextCoast = 100,vipInfo = new System.Collections.Generic.List<string>()
            {
                "离线奖励时间扩展为最大30分钟;(默认最大值10分钟)",
                "金手指次数+1次",
            }},
            new VipSample{lv = 2,DHQCoast = 100,NextCoast = 300,vipInfo = new System.Collections.Generic.List<string>()
            {
                "离线奖励时间扩展为最大60分钟;",
                "鲁大师次数+1",
                "藏经阁次数+1;",
                "金手指次数+2次",
                "挂机金币产出+10%;",
            }},
            new VipSample{lv = 3,DHQCoast = 300,NextCoast = 500,vipInfo = new System.Collections.Generic.List<string>()
            {
                "离线奖励时间扩展为最大120分钟;",
                "鲁大师次数+1次;",
                "竞技场次数+1次;",
                "绿圈次数+1次;",
                "金手指次数+3次;",
                "开启藏经阁;(1次)",
                "挂机金币产出10%;",
            }},
            new VipSample{lv = 4,DHQCoast = 500,NextCoast = 1000,vipInfo = new System.Collections.Generic.List<string>()
            {
                "离线奖励时间扩展为最大180分钟;",
                "一键售卖功能;",
                "鲁大师次数+1次",
                "竞技场次数+2次;",
                "绿圈次数+1次",
                "金手指次数+4次;",
                "藏经阁次数+1;",
                "挂机金币产出10%;",
            }},
            new VipSample{lv = 5,DHQCoast = 1000,NextCoast = 2000,vipInfo = new System.Collections.Generic.List<string>()
            {
                "离线奖励时间扩展为最大240分钟;",
                "一键售卖功能;",
                "鲁大师次数+1次;",
                "竞技场次数+2次;",
                "绿圈次数+2次",
                "金手指次数+5次;",
                "藏经阁次数+2;",
                "增加挂机金币产出20%;",
            }},
            new VipSample{lv = 6,DHQCoast = 2000,NextCoast = 3000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大300分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+2次;",
                    "竞技场次数+2次;",
                    "绿圈次数+2次;",
                    "金手指次数+6次;",
                    "藏经阁次数+3;",
                    "增加挂机金币产出30%;",
            }},
            new VipSample{lv = 7,DHQCoast = 3000,NextCoast = 5000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大360分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+2次;",
                    "竞技场次数+2次;",
                    "绿圈次数+2次;",
                    "金手指次数+8次;",
                    "藏经阁次数+4;",
                    "增加挂机金币产出30%;",
            }},
            new VipSample{lv = 8,DHQCoast = 5000,NextCoast = 7000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大420分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+2次;",
                    "竞技场次数+3次;",
                    "绿圈次数+2次;",
                    "金手指次数+10次;",
                    "藏经阁次数+5;",
                    "增加挂机金币产出30%;",
            }},
            new VipSample{lv = 9,DHQCoast = 7000,NextCoast = 10000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大480分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+2次;",
                    "竞技场次数+3次;",
                    "绿圈次数+3次;",
                    "金手指次数+15次;",
                    "藏经阁次数+6;",
                    "增加挂机金币产出40%;",
            }},
            new VipSample{lv = 10,DHQCoast = 10000,NextCoast = 15000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大540分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+2次;",
                    "竞技场次数+3次;",
                    "绿圈次数+4次;",
                    "金手指次数+20次;",
                    "藏经阁次数+7;",
                    "增加挂机金币产出40%;",
            }},
            new VipSample{lv = 11,DHQCoast = 15000,NextCoast = 20000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大600分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+2次;",
                    "竞技场次数+4次;",
                    "绿圈次数+4次;",
                    "金手指次数+25次;",
                    "藏经阁次数+8;",
                    "增加挂机金币产出50%;",
            }},               new VipSample{lv = 12,DHQCoast = 20000,NextCoast = 40000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大660分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+3次;",
                    "竞技场次数+4次;;",
                    "绿圈次数+4次;",
                    "金手指次数+30次;",
                    "藏经阁次数+9;",
                    "增加挂机金币产出50%;",
            }},
            new VipSample{lv = 13,DHQCoast = 40000,NextCoast = 80000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大720分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+4次;",
                    "竞技场次数+4次;",
                    "绿圈次数+4次",
                    "金手指次数+40次;",
                    "藏经阁次数+10;",
                    "增加挂机金币产出60%;",
            }},
            new VipSample{lv = 14,DHQCoast = 80000,NextCoast = 150000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大780分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+4次;",
                    "竞技场次数+4次",
                    "绿圈次数+5次",
                    "金手指次数+50次;",
                    "藏经阁次数+11",
                    "增加挂机金币产出70%;",
            }},
            new VipSample{lv = 15,DHQCoast = 150000,NextCoast = 500000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大840分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+4次;",
                    "竞技场次数+5次",
                    "绿圈次数+5次",
                    "金手指次数+60次;",
                    "藏经阁次数+12;",
                    "增加挂机金币产出80%;",
            }},
            new VipSample{lv = 16,DHQCoast = 500000,NextCoast = 1000000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大900分钟",
                    "一键售卖功能;",
                    "鲁大师次数+5次",
                    "竞技场次数+5次",
                    "绿圈次数+5次",
                    "金手指次数+80次;",
                    "藏经阁次数+13",
                    "增加挂机金币产出90%;",
            }},
            new VipSample{lv = 17,DHQCoast = 1000000,NextCoast = 10000000,vipInfo = new System.Collections.Generic.List<string>()
                {
                    "离线奖励时间扩展为最大960分钟;",
                    "一键售卖功能;",
                    "鲁大师次数+6次",
                    "竞技场次数+6次;",
                    "绿圈次数+6次;",
                    "金手指次数+100次",
                    "藏经阁次数+14;",
                    "增加挂机金币产出100%;",
            }},
        };

    // Start is called before the first frame update
    void Start()
    {
        // Closes every open UI, not only this panel.
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
        });
       
        xqBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.OpenMessageBox("", 80, 1, "普通弹窗");
        });
        // Runs once on start; the panel does not refresh if the spend changes while it is open.
        CheckVipLv();
    }

    /// <summary>
    /// Scans the tiers in order and applies the first one where DHQCoast &lt;= spend &lt;
    /// NextCoast. A spend of 250 lands in level 2 (100 &lt;= 250 &lt; 300). A negative spend, or
    /// one of 10000000 or more, matches no tier and leaves the panel unchanged.
    /// </summary>
    public void CheckVipLv()
    {
        foreach (var t in vipInfo)
        {
            if (t.NextCoast >DF.DHQCoast && t.DHQCoast<=DF.DHQCoast)
            {
                UpdatePanelInfo(t);
                break;
            }
        }
    }
    /// <summary>
    /// Writes DF.VipLv and DF.SignTimeScale, which is global state other code may read, before
    /// updating the labels.
    /// </summary>
    public void UpdatePanelInfo(VipSample vipSample)
    {
        // 刷新桃心庄园主人等级
        DF.VipLv = vipSample.lv;
        // 离线挂机时间的上限
        DF.SignTimeScale = vipSample.timeScale;
        LvNumText.text = "VIP"+vipSample.lv;
        originalLvText.text = "VIP" + vipSample.lv;
        // The next-level label is simply the current level plus one.
        nextLvText.text = "VIP" + (vipSample.lv+1);
      
        if (DF.DHQCoast <= 0)
        {
            lvNumFillAmount.fillAmount = 0f;
        }
        else
        {
            // Fill is total spend over the tier's upper threshold, not progress within the tier: a
            // spend of 250 at level 2 fills 250 / 300 ≈ 0.83, and a spend of 100 starts that tier
            // at 0.33.
            lvNumFillAmount.fillAmount = (float)(DF.DHQCoast/(float)vipSample.NextCoast);
        }
        // 自动实例化对应的数额
        for (int i = 0; i < vipSample.vipInfo.Count; i++)
        {
            // One row is spawned per privilege line; level 0 has an empty list, so it spawns none.
            var t = Instantiate(infoObj, node);
            t.transform.SetParent(node);
            // Resets the scale so the row keeps its prefab size inside the layout.
            t.transform.localScale = new Vector3(1, 1, 1);
            // The infoObj prefab must carry a VipSampleInfo component.
            t.transform.GetComponent<VipSampleInfo>().UpdateInfo(vipSample.vipInfo[i]);
        }
    }



}
