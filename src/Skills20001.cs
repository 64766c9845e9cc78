/*
 * A click starts 阳光辐照, which repeats every 0.2 s and on each pulse calls SetHp on every enemy in
 * ScrEyM.Ins.AllEnemys, using one hundredth of the holder's DF.pDt.DataTrHpMax entry. After
 * 阳光辐照的次数 pulses it disables the button and starts a countdown under a key built from 20001 and
 * the holder ID. Update then fills the image from that countdown and makes the skill usable again
 * at zero.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class Skills20001 : MonoBehaviour
{

    public int 技能持有者id;
    public Button btnSkill;
    public Image imageSkill;
    public int 阳光辐照的次数 = 10;
    public int 阳光辐照的次数_yg = 10;
    public int 已经_阳光辐照的次数;
    public float 技能冷却时间 = 30;
    /// <summary>
    /// Mirror value kept 999 above 技能冷却时间. Update calls FreezeAC when 技能冷却时间 drops more than 2
    /// below 技能冷却时间_yg - 999.
    /// </summary>
    public float 技能冷却时间_yg = 30 + 999;
    public bool 技能可使用 = true;

    private void Awake()
    {
        btnSkill = GetComponent<Button>();
        imageSkill = GetComponent<Image>();
    }

    void Start()
    {
        btnSkill.onClick.AddListener(delegate ()
        {
            Invoke("阳光辐照", 0.01f);
        });
    }

    void Update()
    {
        if (!技能可使用)
        {
            if (技能冷却时间 < 技能冷却时间_yg - 999 - 2)
            {
                Debug.LogError("外挂处理 = 技能模块20001_1");
                GameManager.Instance.FreezeAC(10);
            }
            float time = Utils.GetTimeDicByKey("主动技能CD_" + 20001 + 技能持有者id, 技能冷却时间, "倒计时");
            // Fill rises from 0 to 1 as the countdown runs out; 12 s left of 30 gives 0.6.
            imageSkill.fillAmount = 1 - time / 技能冷却时间;
            if (time <= 0)
            {
                btnSkill.interactable = true;
                技能可使用 = true;
                // Resetting the count lets the next click start a new burst.
                已经_阳光辐照的次数 = 0;
            }
        }
    }

    private void 阳光辐照()
    {
        已经_阳光辐照的次数++;
        // With the default 10, calls 1 to 10 apply a pulse and the 11th ends the burst, which
        // gives 10 pulses 0.2 s apart.
        if (已经_阳光辐照的次数 > 阳光辐照的次数)
        {
            btnSkill.interactable = false;
            // Starts the countdown under the same key that Update polls.
            Utils.GetTimeDicByKey("主动技能CD_" + 20001 + 技能持有者id, 30, "倒计时");
            技能可使用 = false;
            return;
        }
        if (阳光辐照的次数 > 阳光辐照的次数_yg - 999 + 5)
        {
            Debug.LogError("外挂处理 = 技能模块20001");
            GameManager.Instance.FreezeAC(10);
        }
        Debug.Log("已经_阳光辐照的次数 = " + 已经_阳光辐照的次数);
        // Iterates from the end, so indexes stay valid if entries are removed during the loop.
        for (int i = ScrEyM.Ins.AllEnemys.Count - 1; i >= 0; i--)
        {
            float xs = 100;

            float xs_1 = 1099;

            if (xs < xs_1 - 999 - 5)
            {
                Debug.LogError("外挂处理 = 技能模块20001");
                GameManager.Instance.FreezeAC(10);
            }

            ScrEyM.Ins.AllEnemys[i].SetHp(技能持有者id, 20001, (int)(DF.pDt.DataTrHpMax[技能持有者id] / xs), 1, 1);
        }
        Invoke("阳光辐照", 0.2f);
    }

}
