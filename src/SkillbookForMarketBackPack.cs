/*
 * A backpack slot for the market that reports selections to MarketPanelPageVersion.Instance. Any
 * change of select writes skillID, a count of 1 and an info-panel type (3 for five listed ids, 2
 * for all others) and then refreshes the market's item panel. Any change of groupSelect adds or
 * removes skillID with the slot's count in IteamGroupDic. Both handlers read skillID and count as
 * the last UpdateSkillInfo stored them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
///背包技能书逻辑
/// </summary>
public class SkillbookForMarketBackPack : MonoBehaviour
{
    /// <summary>
    /// 道具信息
    /// </summary>
    private IteamInfo _iteamInfo;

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
    public Text num;
    /// <summary>
    /// 按钮
    /// </summary>
    public Toggle select;

    public Toggle groupSelect;

    /// <summary>
    /// 名称
    /// </summary>
    public Text Name;

    

    // Start is called before the first frame update
    void Start()
    {
        //触发记录出售信息
        select.onValueChanged.AddListener(
            (value) => {
                //进行出售物品信息记录
                MarketPanelPageVersion.Instance.selectIteamID = skillID;
                
                
                // This handler has no check on value, so turning the toggle off also rewrites the
                // selection and triggers a refresh. The count sent is always 1, whatever the slot
                // holds.
                MarketPanelPageVersion.Instance.iteamCount = 1;


                // These five ids get info panel type 3; every other id gets type 2.
                if (skillID == 500031 || skillID == 500041 || skillID==600021 || skillID == 600041 || skillID == 600061)
                {
                    MarketPanelPageVersion.Instance.InfoPanelType = 3;
                }
                else
                {
                    MarketPanelPageVersion.Instance.InfoPanelType = 2;
                }

                MarketPanelPageVersion.Instance.UpdateIteamInfoPanelAllInfo();



            });

        //触发该onValueChanged事件：①邮件物品附件物品面板组队操作；
        groupSelect.onValueChanged.AddListener((_value) => {
            //①邮件物品附件物品面板组队操作；
            if (_value)
            {
                // Checking first keeps an id from being added twice, and the same five ids are
                // never added.
                if (MarketPanelPageVersion.Instance.IteamGroupDic.ContainsKey(skillID)==false
                   && skillID != 500031
                   && skillID !=500041
                   && skillID!=600021
                   && skillID !=600041
                   && skillID!=600061
                   )
                {
                    // The count is stored as it was at selection; a later UpdateSkillInfo does not
                    // change this entry.
                    MarketPanelPageVersion.Instance.IteamGroupDic.Add(skillID, count);
                 
                   
                    //技能类道具不能取消
                }
            }
            else
            {
                //②邮件物品附件物品面板取消操作；
                if (MarketPanelPageVersion.Instance.IteamGroupDic.ContainsKey(skillID)==true)
                {
                    // Turning the toggle off removes the id only if it is present; the five
                    // excluded ids are never present.
                    MarketPanelPageVersion.Instance.IteamGroupDic.Remove(skillID);
                }

            }


        }

            );

    }

    /// <summary>
    /// 根据信息更新技能书数据
    /// </summary>
    /// <param name="iteam"></param>
    public void UpdateSkillInfo(IteamInfo iteam)
    {
        _iteamInfo = iteam;
        skillID = iteam.id;
        count = iteam.count;
        num.text = count.ToString();
   

        //读名字

        string str = GameData.GetIteamName(iteam.id);
        // Here rarity only colours the name and no frame sprite is set; rarity 2 is yellow in this
        // slot.
        switch (iteam.rarity)
        {
            case 1:
                Name.text = "<color=#00FF00ff>" + str + "</color> "; //获取的技能书是绿色品质，按钮边框是绿色
                break;
            case 2:
                Name.text = "<color=#FFFF00ff>" + str + "</color> ";
                break;
            case 3:
                Name.text = "<color=#FF0000ff>" + str + "</color> "; //获取的技能书是红色品质，按钮边框是红色
                break;
            default:
                Name.text = "暂无数据";
                break;
        }
        //相关类型判定
        switch (iteam.type)
        {
            //技能书
            case 1:
                // Type 1 loads "SkillBook" plus the rarity, type 2 uses the item icon, and other
                // types keep the current background.
                select.transform.Find("Background").GetComponent<Image>().sprite = ResManger.instance.LoadSprite("SkillBook" + iteam.rarity);
                break;
            //技能
            case 2:
                select.transform.Find("Background").GetComponent<Image>().sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(iteam.id));

                break;

        }




    }
}
