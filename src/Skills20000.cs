/*
 * Drives one active skill button. A press starts a chain of damage ticks that hit every enemy
 * every 0.2 seconds, and once the tick count passes its limit the skill enters cooldown, which
 * Update displays and ends. Fields with a _yg twin hold the same value plus 999, and a mismatch
 * between the pair calls FreezeAC.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Skills20000 : MonoBehaviour
{
    public int 技能持有者id = 0;
    public int skillId = 0;
    public int skill_阶 = 0;
    public Button btnSkill;
    public Image imageSkill;
    public Image imageSkill_kuang;
    public Text skillName;
    public int 阳光辐照的次数 = 10;
    public int 阳光辐照的次数_yg = 10;
    public int 已经_阳光辐照的次数 = 0;


    public float 技能冷却时间 = 30;
    public float 技能冷却时间_yg = 30 + 999;
    public bool 技能可使用 = true;

    void Awake()
    {
        btnSkill = GetComponent<Button>();
        imageSkill = transform.Find("Image").GetComponent<Image>();
        imageSkill_kuang = transform.Find("skill_kuang").GetComponent<Image>();

    }
    void Start()
    {

    

        imageSkill.sprite = Resources.Load("skillsIcon/aSkill2000" + skill_阶, typeof(Sprite)) as Sprite;
        imageSkill_kuang.sprite = Resources.Load("skillsIcon/kuang6000" + 技能持有者id, typeof(Sprite)) as Sprite;

   
        btnSkill.onClick.AddListener(() =>
        {
            Invoke("阳光辐照", 0.01f);

        });
    }



    // Update is called once per frame
    void Update()
    {

        if (技能可使用 == false)
        {
            // With the defaults of 30 and 1029, this check fires only if the cooldown drops below
            // 28.
            if (技能冷却时间 < 技能冷却时间_yg - 999 - 2)
            {
                Debug.LogError("外挂处理 = 技能模块20001_1");
                GameManager.Instance.FreezeAC(10f);
            }
            float 剩余时间 = ZendaNix.Utils.GetTimeDicByKey("主动技能CD_" + 20001 + 技能持有者id, 技能冷却时间, "倒计时");

            // Example: 15 seconds left of 30 gives a fill of 1 - 0.5 = 0.5.
            imageSkill.fillAmount = 1 - 剩余时间 / 技能冷却时间;
            if (剩余时间 <= 0)
            {
                btnSkill.interactable = true;
                技能可使用 = true;
                // Resetting the tick count here is what lets the next press run a full chain.
                已经_阳光辐照的次数 = 0;
            }

        }

    }

    //阳光辐照
    private void 阳光辐照()
    {
        btnSkill.interactable = false;
        已经_阳光辐照的次数++;
        // With the default limit of 10, calls one to ten deal damage, and the eleventh starts the
        // cooldown and stops rescheduling.
        if (已经_阳光辐照的次数 > 阳光辐照的次数)
        {
            ZendaNix.Utils.GetTimeDicByKey("主动技能CD_" + 20001 + 技能持有者id, 30, "倒计时");
            技能可使用 = false;
            return;
        }
        if (阳光辐照的次数 > 阳光辐照的次数_yg - 999 + 5)
        {
            Debug.LogError("外挂处理 = 技能模块20001");
            GameManager.Instance.FreezeAC(10f);
        }
        Debug.Log("已经_阳光辐照的次数 = " + 已经_阳光辐照的次数);

        // Walks backwards so that an enemy removed during SetHp leaves the unvisited indices
        // intact.
        for (int i = ScrEyM.Ins.AllEnemys.Count - 1; i >= 0; i--)
        {
            float shijiTime = 100;
            float shijiTime_yg = 100 + 999;
            if (shijiTime < shijiTime_yg - 999 - 5)
            {
                Debug.LogError("外挂处理 = 技能模块20001");
                GameManager.Instance.FreezeAC(10f);
            }

            // Example: a maximum HP of 1000 and 阶 3 give 1000 / 100 * 3 / 8.3 ≈ 3.61, which is
            // truncated to 3 damage.
            ScrEyM.Ins.AllEnemys[i].SetHp(技能持有者id, 20001, (int)(DF.pDt.DataTrHpMax[技能持有者id] / (shijiTime) * skill_阶 / 8.3f));
        }

        Invoke("阳光辐照", 0.2f);
    }
}
