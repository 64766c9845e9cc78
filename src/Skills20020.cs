/*
 * A click disables the button and sets DF.零度防御倒计时 from skill_阶. Update then polls a countdown
 * keyed by skillId and the holder ID, fills the cooldown image from it and enables the button
 * again at zero. Awake needs child objects named Image and skill_kuang. Start loads their sprites
 * from Resources, with paths that end in skill_阶 and the holder ID.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class Skills20020 : MonoBehaviour
{
    public float 技能冷却时间 = 20;
    /// <summary>
    /// Mirror value kept 999 above 技能冷却时间. With the defaults, Update calls FreezeAC once 技能冷却时间 is
    /// below 18.
    /// </summary>
    public float 技能冷却时间_yg = 20 + 999;
    public bool 技能可使用 = true;
    public int 技能持有者id;
    public int skillId;
    public int skill_阶;
    public Button btnSkill;
    public Image imageSkill;         //这是技能的冷却的
    public Image imageSkill_kuang;   //这是头像的框的图片

    // 技能代码
    // -------------------------------------------------------------start
    private void Awake()
    {
      
        btnSkill = GetComponent<Button>();
        imageSkill = transform.Find("Image").GetComponent<Image>();
        imageSkill_kuang = transform.Find("skill_kuang").GetComponent<Image>();
    }
    void Start()
    {
        imageSkill.sprite = Resources.Load("skillsIcon/aSkill2002" + skill_阶, typeof(Sprite)) as Sprite;
        imageSkill_kuang.sprite = Resources.Load("skillsIcon/kuang6000" + 技能持有者id, typeof(Sprite)) as Sprite;
        btnSkill.onClick.AddListener(delegate ()
        {
            btnSkill.interactable = false;
            技能可使用 = false;
            业务逻辑();
        });
    }

    void Update()
    {
        if (!技能可使用)
        {
            if (技能冷却时间 < 技能冷却时间_yg - 999 - 2)
            {
                Debug.LogError("外挂处理 = 技能模块20021_1");
                GameManager.Instance.FreezeAC(10);
            }
            float time = ZendaNix.Utils.GetTimeDicByKey("主动技能CD_" + skillId + 技能持有者id, 技能冷却时间, "倒计时");
            // Fill is 1 - remaining / 技能冷却时间, so 5 s left of 20 shows 0.75.
            imageSkill.fillAmount = 1 - time / 技能冷却时间;
            if (time <= 0)
            {
                btnSkill.interactable = true;
                技能可使用 = true;
            }
        }
    }

    private void 业务逻辑()
    {
        // Equals 0.8489 × skill_阶; skill_阶 3 gives about 2.55.
        DF.零度防御倒计时 = skill_阶 - 0.1511f * skill_阶;
    }
    // 技能代码
    // -------------------------------------------------------------end
}
