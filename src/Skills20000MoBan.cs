/*
 * Template for an active skill button with the same icon loading and cooldown display as
 * Skills20000. A press instead disables the button, marks the skill unusable and calls the empty
 * 业务逻辑 method. The cooldown key is built from skillId rather than a fixed skill number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Skills20000MoBan : MonoBehaviour
{
    public int 技能持有者id = 0;
    public int skillId = 0;
    public int skill_阶 = 0;
    public Button btnSkill;

    public Image imageSkill;
    public Image imageSkill_kuang;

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

    

        // Icon paths append 阶 and the holder id as text, so 阶 2 loads skillsIcon/aSkill20002.
        imageSkill.sprite = Resources.Load("skillsIcon/aSkill2000" + skill_阶, typeof(Sprite)) as Sprite;
        imageSkill_kuang.sprite = Resources.Load("skillsIcon/kuang6000" + 技能持有者id, typeof(Sprite)) as Sprite;

   
        btnSkill.onClick.AddListener(() =>
        {
            btnSkill.interactable = false;
            技能可使用 = false;
            业务逻辑();

        });
    }



    // Update is called once per frame
    void Update()
    {

        if (技能可使用 == false)
        {
            if (技能冷却时间 < 技能冷却时间_yg - 999 - 2)
            {
                Debug.LogError("外挂处理 = 技能模块20001_1");
                GameManager.Instance.FreezeAC(10f);
            }
            float 剩余时间 = ZendaNix.Utils.GetTimeDicByKey("主动技能CD_" + skillId + 技能持有者id, 技能冷却时间, "倒计时");

            imageSkill.fillAmount = 1 - 剩余时间 / 技能冷却时间;
            if (剩余时间 <= 0)
            {
                btnSkill.interactable = true;
                // Unlike Skills20000, there is no tick count to reset when the cooldown ends.
                技能可使用 = true;
                }

        }


    }

    private void 业务逻辑()
    {
     
    }
}
