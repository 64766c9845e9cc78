/*
 * Fills a skill-book slot on an award display from an IteamInfo, showing the icon, count, bound
 * marker, background sprite and a rarity-coloured name with frame. It has no input handling of its
 * own. The background is chosen from the Type stored in GameData.iteamDataManager for the item id,
 * not from the IteamInfo's own type field.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
///一级仓库技能书逻辑
/// </summary>
public class SkillBookForAwardPanel : MonoBehaviour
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

    public Transform bd;

    public Image bg;
    public Sprite common;
    public Sprite hight;
    public Sprite top;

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

      

        // The bd marker is shown only when bangd is 1.
        bd.gameObject.SetActive(iteam.bangd == 1);


        // Type 1 loads "SkillBook" plus the rarity, e.g. rarity 3 gives "SkillBook3"; Type 2 uses
        // the item icon; other types keep the existing sprite.
        switch (GameData.iteamDataManager.GetData(iteam.id).Type)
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

        string a = GameData.GetIteamName(iteam.id);
        // The name is fetched once above and reused by every rarity case; a rarity outside 1 to 3
        // shows placeholder text and leaves bg unchanged.
        switch (iteam.rarity)
        {
                case 1:
                    // 普通
                    Name.text = "<color=#00FF00ff>"+a+ "</color> "; //获取的技能书是绿色品质，按钮边框是绿色
                    bg.sprite = common;
                    break;
                case 2:
                    //高级
                    Name.text = "<color=#0B98FF>" +a+"</color> "; //获取的技能书是蓝色品质，按钮边框是蓝色
                    bg.sprite = hight;
                    break;
                case 3:
                    //极品
                    Name.text = "<color=#E90F01>" +a+ "</color> "; //获取的技能书是红色品质，按钮边框是红色
                    bg.sprite = top;
                    break;
                default:
                    Name.text = "暂无数据";
                    break;
            }


        

        

    }
}
