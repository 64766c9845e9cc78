/*
 * Fills a tower detail panel from one TowerEntity: level, name, combat power, growth, a crit
 * bonus, skill slots, four talent bars with numbers, a heart colour and a grade label. It also
 * wires the rename and deploy buttons. All work happens in UpdatePanelInfo, which must be called
 * again whenever the shown tower changes, since Start and Update do nothing. The panel reads
 * shared state from DF, GameData, DataConfig and ScrEyM. Each call overwrites most of what the
 * previous tower showed and replaces both button listeners.
 */
using System.Linq;
using LORRADEX;
using DefendStar.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector references are assigned on the prefab; UpdatePanelInfo assumes all of them are set.
/// </summary>
public class TpsTowerSample : MonoBehaviour
{
    public Text level;
    public Text trName;
    public Text battleNum;
    public Text growthNum;
    public Text baojiNum;
    public Text pjText;
    /// <summary>
    /// The heart image takes one of the five colour sprites below, picked from the translated
    /// PeachHeart value.
    /// </summary>
    public Image heart;
    public Sprite orange;
    public Sprite purple;
    public Sprite red;
    public Sprite green;
    public Sprite blue;
    public Image hpRatio;
    public Image attRatio;
    public Image spRatio;
    public Image rangeRatio;
    public Text hp;
    public Text att;
    public Text sp;
    public Text range;
    /// <summary>
    /// Each child of skillsNode is one skill slot and must have "bg" and "icon" children holding
    /// Image components.
    /// </summary>
    public Transform skillsNode;
    public Button reName;
    public Button played;
    /// <summary>
    /// Shown on the icon of slots that are not yet unlocked.
    /// </summary>
    public Sprite spriteLock;
    /// <summary>
    /// The common, hight and top sprites are slot backgrounds for skill rarity 1, 2 and 3.
    /// </summary>
    public Sprite common;
    public Sprite hight;
    public Sprite top;
    
    void Start()
    {
       
    }

    void Update()
    {
        
    }

    // 塔数据
    private TowerEntity towerEntity;
    /// <summary>
    /// The rename and deploy listeners of the previous call are cleared before the new ones are
    /// added, so each click fires once for the current tower.
    /// </summary>
    public void UpdatePanelInfo(TowerEntity data)
    {
        // Kept in a field so the deploy click can read the shown tower's Id.
        towerEntity = data;
        level.text = "Lv." + data.Level;
        trName.text = data.Name;
        battleNum.text ="战斗力: "+ Utils.将数字转化kmb进(GameData.GetZhanDouLi( data));
        
        // F2 keeps two decimals, so a growth of 1.2345 shows as "1.23".
        growthNum.text = "成长值: " + data.Growth.ToString("F2");
        // Sums three counters over every DF.liuliuNumData entry; an empty list leaves all three at
        // zero.
        int su=0, tie = 0, jin = 0;
        foreach (var d in DF.liuliuNumData)
        {
            su += d.su66;
            tie += d.tie66;
            jin += d.jin66;
        }
        // Weighted sum, with the weights rising by tier; WashTime must have at least three
        // entries. With su=100, tie=10, jin=1 and zero wash times: 0.00001 + 0.0001 + 0.0001 =
        // 0.00021, which shows as "0.02%".
        float BJ = ((su * 0.0000001f) + (tie * 0.00001f) + (jin * 0.0001f))
            + (data.WashTime[0] * 0.0000003f)
            + (data.WashTime[1] * 0.00003f)
            + (data.WashTime[2] * 0.0003f);
        baojiNum.text ="暴击提升: "+ (BJ * 100f).ToString("F2")+"%";
        // Every slot is made active first, so a slot hidden for a previous tower reappears before
        // its state is decided again.
        for (int i = 0; i < skillsNode.childCount; i++)
        {
            skillsNode.GetChild(i).gameObject.SetActive(true);
            var bg = skillsNode.GetChild(i).Find("bg").GetComponent<Image>();
            // The background appears only on slots that hold a skill; a rarity other than 1 to 3
            // hides it again.
            bg.gameObject.SetActive(data.SkillList.Count > i);
            if (data.SkillList.Count > i)
            {
                switch (GameData.GetSkillRarity(data.SkillList[i]))
                {
                    case 1: bg.sprite = this.common; break;
                    case 2: bg.sprite = this.hight; break;
                    case 3: bg.sprite = this.top; break;
                    default:
                        bg.gameObject.SetActive(false);
                        break;
                }
            }
        
            // Icon rules: a skill shows its icon; an empty unlocked slot (below SlotNum) hides the
            // icon; past SlotNum, the first ten slots show the lock, and later slots show it only
            // when Variation is 1, else the whole slot is hidden. Example: 2 skills, SlotNum 4, 12
            // slots, Variation 0 gives icons in 0-1, empty 2-3, locks in 4-9 and hidden 10-11.
            var icon = skillsNode.GetChild(i).Find("icon").GetComponent<Image>();
            icon.gameObject.SetActive(true);
            if (data.SkillList.Count > i)
            {
                icon.sprite = ResManger.instance.LoadSprite(GameData.GetSkillIcon(data.SkillList[i]));
                continue;
            }
            else if (data.SlotNum > i)
            {
                icon.gameObject.SetActive(false);
                continue;
            }
            if (i < 10)
            {
                icon.sprite = this.spriteLock;
            }
            else if (data.Variation == 1)
            {
                icon.sprite = this.spriteLock;
            }
            else
            {
                skillsNode.GetChild(i).gameObject.SetActive(false);
            }
        }


        // Each bar fills by current talent divided by its maximum.
        hpRatio.fillAmount = (float) ( data.HpTalent / data.MaxHpTalent);
        attRatio.fillAmount= (float)( data.AtkTalent / data.MaxAtkTalent);
        spRatio.fillAmount = (float)(data.AtkSpTalent / data.MaxAtkSpTalent);
        rangeRatio.fillAmount = (float)(data.AtkRgTalent / data.MaxAtkRgTalent);
        // When all four maxima are exactly 1.5, every stat uses a flat 1200 scale, so a maximum
        // reads 1.5 * 1200 = 1800.
        if (data.MaxHpTalent==1.5 &&
            data.MaxAtkTalent == 1.5 &&data.MaxAtkSpTalent == 1.5 && data.MaxAtkRgTalent == 1.5)
        {
           
            hp.text = ((float) ( data.HpTalent * 1200.0f)).ToString("F0")+" / "+ ((float) (data.MaxHpTalent * 1200.0f)).ToString("F0");
            att.text = ((float) (data.AtkTalent * 1200.0f)).ToString("F0") + " / " + ((float) (data.MaxAtkTalent * 1200.0f)).ToString("F0");
            sp.text =((float) (data.AtkSpTalent * 1200.0f)).ToString("F0") + " / " + ((float) (data.MaxAtkSpTalent * 1200.0f)).ToString("F0");
            range.text =((float) (data.AtkRgTalent * 1200.0f)).ToString("F0") + " / " + ((int) (data.MaxAtkRgTalent * 1200.0f)).ToString("F0");
        }
        else
        {
            // TowerType is 1-based and indexes the config arrays at TowerType - 1. Each stat is
            // talent * base * (this type's entry / array sum) + offset. If the HP entry over its
            // sum comes to 0.25, an HpTalent of 1.0 shows 1.0 * 2888 * 0.25 + 1345 = 2067.
            var towerIndex = (int) data.TowerType;
            hp.text = ((float) (data.HpTalent * 2888f * (DataConfig.TrUpHpAddNum[towerIndex - 1] / DataConfig.TrUpHpAddNum.Sum()) + 1345f)).ToString("F0") +" / "+ ((float) (data.MaxHpTalent * 2888f * (DataConfig.TrUpHpAddNum[towerIndex - 1] / DataConfig.TrUpHpAddNum.Sum()) + 1345f)) .ToString("F0");
            att.text = ((float) (data.AtkTalent * 2999f * (DataConfig.TrUpAtkAddNum[towerIndex - 1] / DataConfig.TrUpAtkAddNum.Sum()) + 1245f)) .ToString("F0") +" / "+((float) (data.MaxAtkTalent * 2999f * (DataConfig.TrUpAtkAddNum[towerIndex - 1] / DataConfig.TrUpAtkAddNum.Sum()) + 1245f)).ToString("F0");
            sp.text = ((float) (data.AtkSpTalent * 3111f * (DataConfig.TrUpAtkSPAddNum[towerIndex - 1] / DataConfig.TrUpAtkSPAddNum.Sum()) + 1145f)).ToString("F0") +" / "+((float) (data.MaxAtkSpTalent * 3111f * (DataConfig.TrUpAtkSPAddNum[towerIndex - 1] / DataConfig.TrUpAtkSPAddNum.Sum()) + 1145f)).ToString("F0");
            range.text = ((float) (data.AtkRgTalent * 3222f * (DataConfig.TrUpAtkRGAddNum[towerIndex - 1] / DataConfig.TrUpAtkRGAddNum.Sum()) + 1045f)).ToString("F0") +" / "+((int) (data.MaxAtkRgTalent * 3222f * (DataConfig.TrUpAtkRGAddNum[towerIndex - 1] / DataConfig.TrUpAtkRGAddNum.Sum()) + 1045f)).ToString("F0");
        }



       
        reName.onClick.RemoveAllListeners();
        // The lambda captures data, so the click acts on the tower that was shown when the
        // listener was added; trID is set after OpenUI returns.
        reName.onClick.AddListener(() =>
        {
            Debug.Log("重命名");
            UIManager.Instance.OpenUI(EnumUIType.ReNamePanel);
            ReNamePanel.instance.trID = data.Id;
        });
        played.onClick.RemoveAllListeners();
        this. played.onClick.AddListener(() =>
        {
            
            // Deploy is refused while any of these flags is set or the wave type is above 1; a HUD
            // notice is shown instead.
            if (DF.GoBoos时期_准备阀
                              ||DF.GoBoos时期阀||ScrEyM.Ins.当前刷波类型>1
                              ||DF.GoBosskTog
                              )
            {
                
                GameManager.Instance.ShowHUD("挑战中~~ ");
                return;
            }   
            Debug.Log("出战");
            // Passes the currently deployed object id for this tower type, from ObjectIds at
            // TowerType - 1, together with this tower's Id.
            GameManager.Instance.OpenMessageBox("确认使用" + data.Name + "替换出战?", "塔出战", new[] { DF.playerData.ObjectIds[(int)data.TowerType-1], towerEntity.Id});
        });
        // An equipped tower gets the alternate label and a disabled button.
        played.transform.Find("Text").GetComponent<Text>().text = data.IsEquip == true ? "已出战" : "出战";
        played.interactable = !data.IsEquip; 
        // The translated value is matched exactly against 0.8 to 1.2; any other value leaves the
        // heart sprite as it was.
        var x = LORRADEXTools.PHTranslate(data.PeachHeart);
        if (x .Equals( 0.8f))
        {
                heart.sprite = this.green;
        }
        else if (x.Equals( 0.9f))
        {
                heart.sprite = this.blue;
        }
        else if (x.Equals( 1.0f))
        {
                heart.sprite = this.orange;
        }
        else if (x.Equals( 1.1f))
        {
                heart.sprite = this.purple;
        }
        else if (x.Equals( 1.2f))
        {
                heart.sprite = this.red;
        }
        
        // The four maxima combine into one score that picks a localised grade text. The bands are:
        // up to 500 uses 471, up to 2000 uses 472, up to 6000 uses 473, up to 8000 uses 474, up to
        // 9000 uses 475, up to 10000 uses 476, and above that 477. A score of 7500 gets 474.
        var  sum = LORRADEXTools.APAllNum( data.MaxHpTalent, data.MaxAtkTalent, data.MaxAtkSpTalent, data.MaxAtkRgTalent);
        if (sum <= 500)
        {
            pjText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(471);
        }
        else if (500< sum && sum <= 2000)
        {
            pjText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(472);
        }
        else if (2000< sum && sum <= 6000)
        {
            pjText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(473);
        }
        else if (6000< sum && sum <= 8000)
        {
            pjText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(474);
        }
        else if (8000< sum && sum <= 9000)
        {
            pjText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(475);
        }
        else if (9000< sum && sum <= 10000)
        {
            pjText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(476);
        }
        else
        {
            pjText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(477);
        }
     

    
    }
}
