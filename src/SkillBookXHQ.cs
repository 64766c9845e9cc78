/*
 * A skill-book slot that shows an item like the other slots and adds an ok button, which asks
 * PropertiesPanele to study this slot's skillID for its current townerData. Turning the toggle on
 * plays a sound, opens StudySkillPanelXHQ if needed and forwards skillID to it. The ok button is
 * visible only while the toggle is on and GameData reports type 1 for the item. Each slot's Awake
 * overwrites the static Instance, so with several slots it holds the one whose Awake ran last.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///一级仓库技能书逻辑
/// </summary>
public class SkillBookXHQ : MonoBehaviour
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

    public Button okBtn;

    /// <summary>
    /// 名称
    /// </summary>
    public Text Name;

    /// <summary>
    /// 特效
    /// </summary>
    public Transform effect;

    public Image bg;
    public Sprite common;
    public Sprite hight;
    public Sprite top;

    public static SkillBookXHQ Instance;

    //初始化
    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        okBtn.onClick.AddListener(() =>
        {
            // Both townerData and skillID are read at click time, so the click studies the id from
            // the latest UpdateSkillInfo.
            PropertiesPanele.Instance.StudySkillBook(PropertiesPanele.Instance.townerData ,skillID);
        });
        // The button stays hidden until a selection of a type 1 item shows it.
        okBtn.gameObject.SetActive(false);
        if (select.enabled)
        {

            select.onValueChanged.AddListener(
                (value) => {
                    if (value) {
                        AudioManager.Instance.PlaySpecalAudioEffect("背包_点中道具声音", 1f);
                        Debug.Log("++++++++++++++++++++++++++");
                        if (!UIManager.Instance.IsOpen(EnumUIType.StudySkillPanelXHQ))
                        {
                            UIManager.Instance.OpenUI(EnumUIType.StudySkillPanelXHQ);
                        }
                        CheckselecPanel();
                    }
                    // This runs on every change, on or off: for type 1 the ok button follows the
                    // toggle, so deselecting hides it, and any other type keeps it hidden.
                    int type = GameData.GetIteamType(skillID);
                    if (type == 1)
                    {
                        okBtn.gameObject.SetActive(value);
                    }
                    else
                    {
                        okBtn.gameObject.SetActive(false);
                    }
                    });


        }

    }

    /// <summary>
    /// The id is forwarded only when StudySkillPanelXHQ.instance is set; otherwise the call is
    /// skipped.
    /// </summary>
    private void CheckselecPanel()
    {
        if (StudySkillPanelXHQ.instance != null)
        {
            StudySkillPanelXHQ.instance.CheckselecPanel(skillID);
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

        IteamData iteamData = GameData.iteamDataManager.GetData(iteam.id);

        //相关类型判定
        switch (iteam.type)
        {
            //技能书
            case 1:
                // Type 1 loads "SkillBook" plus the rarity and type 2 uses the item icon; other
                // types keep the current background. UpdateSkillInfo never changes okBtn.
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
                // Rarities 1 to 3 colour the name and set the frame; any other rarity shows
                // placeholder text and keeps the previous bg sprite.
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
