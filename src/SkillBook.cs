/*
 * Drives one skill-book slot in a list. UpdateSkillInfo copies an IteamInfo's id and count and
 * shows the icon, count, bound marker, background and a rarity-coloured name with a matching
 * frame. Start makes turning the toggle on play a sound, open StudySkillPanel if it is closed
 * (hiding the chat only then) and pass skillID to it. The handler reads skillID when it fires, so
 * it uses whatever the latest UpdateSkillInfo stored.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///一级仓库技能书逻辑
/// </summary>
public class SkillBook : MonoBehaviour
{
    /// <summary>
    /// 技能书编号
    /// </summary>
    public int skillID;

    /// <summary>
    /// 技能书数量
    /// </summary>
    public int count;

    /// <summary>
    /// 数量
    /// </summary>
    public Text text;

    /// <summary>
    /// 按钮
    /// </summary>
    public Toggle select;

    /// <summary>
    /// 名称
    /// </summary>
    public Text Name;

    /// <summary>
    /// 特效
    /// </summary>
    public Transform effect;

    public GameObject bangding;

    public Image bg;
    public Sprite common;
    public Sprite hight;
    public Sprite top;


    // Start is called before the first frame update
    void Start()
    {
        // The listener is added only if the toggle is enabled when Start runs; a slot whose toggle
        // is disabled then never reacts to selection, even if it is enabled later.
        if (select.enabled)
        {

            select.onValueChanged.AddListener(
                (value) => {
                    // Turning the toggle off does nothing; only turning it on reaches the study
                    // panel.
                    if (value) {
                        AudioManager.Instance.PlaySpecalAudioEffect("背包_点中道具声音", 1f);
                        if (!UIManager.Instance.IsOpen(EnumUIType.StudySkillPanel))
                        {
                            UIManager.Instance.OpenUI(EnumUIType.StudySkillPanel);
                            ChatPanel.Instance.HideAll();
                        }
                        StudySkillPanel.instance.UpdateStudyPanelShowInfo(skillID);
                    }
                });


        }

    }

    /// <summary>
    /// 根据信息更新技能书数据
    /// </summary>
    /// <param name="iteam"></param>
    public void UpdateSkillInfo(IteamInfo iteam)
    {
        select.image.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam.id));
        skillID = iteam.id;
        count = iteam.count;
        text.text = count.ToString();

        

        // A bangd of 1 shows the bound marker; any other value hides it.
        bangding.SetActive(iteam.bangd == 1);

        
        // Type 1 loads the sprite named "SkillBook" plus the rarity, e.g. rarity 2 loads
        // "SkillBook2"; type 2 reuses the item icon; any other type leaves the background as it
        // was.
        switch (iteam.type)
        {
            //技能书
            case 1:
                select.transform.Find("Background").GetComponent<Image>().sprite = ResManger.instance.LoadSprite("SkillBook" + iteam.rarity);
                break;
            //技能
            case 2:
                select.transform.Find("Background").GetComponent<Image>().sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam.id));

                break;

        }
            //读名字
            switch (iteam.rarity)
            {
                // Rarities 1 to 3 colour the name and choose the frame sprite; any other rarity
                // shows placeholder text and keeps the previous bg sprite.
                case 1:
                    // 普通
                    Name.text = "<color=#00FF00ff>"+GameData.GetIteamName(iteam.id)+ "</color> "; //获取的技能书是绿色品质，按钮边框是绿色
                    bg.sprite = common;
                    break;
                case 2:
                    //高级
                    Name.text = "<color=#0B98FF>" + GameData.GetIteamName(iteam.id)+"</color> "; //获取的技能书是蓝色品质，按钮边框是蓝色
                    bg.sprite = hight;
                    break;
                case 3:
                    //极品
                    Name.text = "<color=#E90F01>" + GameData.GetIteamName(iteam.id)+ "</color> "; //获取的技能书是红色品质，按钮边框是红色
                    bg.sprite = top;
                    break;
                default:
                    Name.text = "暂无数据";
                    break;
            }


    
    }
}
