/*
 * Fills a tower result card from a TowerEntity. UpdateInfo sets the title sprite for the tower
 * type, the name, level, Variation, growth and slot labels, and a crit-damage bonus summed from
 * DF.liuliuNumData and the tower's WashTime. It then fills four talent bars with their numbers and
 * shows the win or lose decoration chosen by the result flag. The cancel button only deactivates
 * the panel, so the static instance set in Awake stays usable for the next UpdateInfo call.
 */
using System.Linq;
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class NewTowerAwardPanel : MonoBehaviour
{
    public Button cancelBtn;
    public Image titleImg;
    public Text nameText;
    public Text levelText;
    public Text byText;
    public Text growthText;
    public Text harmText;
    public Text slotText;
    public Text slotMaxText;
    public Image hpRatio;
    public Image attRatio;
    public Image spRatio;
    public Image rangeRatio;
    public Text hpNum;
    public Text attNum;
    public Text spNum;
    public Text rangeNum;
    public Sprite  sun, magic, she, pao;
    public Image bg;
    public Sprite victory, Fail;
    public Transform biaoTip, FailTip;
    public static NewTowerAwardPanel instance;
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        cancelBtn.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
        });
    }

    private void Update()
    {
    }

    /// <summary>
    /// result defaults to false, so callers that omit it get the fail tip and the Fail background.
    /// </summary>
    public void UpdateInfo(TowerEntity data,bool result = false)
    {
        // Tower types without a case keep whatever title sprite was shown before.
        switch (data.TowerType)
        {
            case TowerType.Sun:
                titleImg.sprite = sun;
                break;
            case TowerType.Magic: titleImg.sprite = magic; break;
            case TowerType.Arrow: titleImg.sprite = she; break;
            case TowerType.Cannon: titleImg.sprite = pao; break;
        }

        nameText.text = data.Name;
        levelText.text = "Lv." + data.Level;
        byText.text = "是否变异 : " + (data.Variation==1? "是":"否");
        growthText.text = "成长值 : " + data.Growth.ToString("F2");
        slotText.text = "技能槽格数 : " + data.SlotNum;
        slotMaxText.text = "技能槽最大格数 : " + data.SlotNum;


        // An empty list leaves all three totals at zero, so only the WashTime terms count.
        int su = 0, tie = 0, jin = 0;
        foreach (var item in DF.liuliuNumData)
        {
            su += item.su66;
            tie += item.tie66;
            jin += item.jin66;
        }
        // Each source has its own weight. For example, jin 10 with everything else zero gives
        // 0.001, which is shown below as 0.10%. WashTime must hold at least three entries.
        var value=su*0.0000001f+tie*0.00001f+jin*0.0001f + data.WashTime[0] * 0.0000003f + data.WashTime[1] * 0.00003f +  data.WashTime[2] * 0.0003f;

        harmText.text = "暴击伤害提升 : " + (value*100).ToString("F2") + "%";
        // Each bar is the talent divided by its maximum, and Image clamps fillAmount to the range
        // 0 to 1.
        hpRatio.fillAmount = (float)(data.HpTalent / data.MaxHpTalent);
        attRatio.fillAmount = (float)(data.AtkTalent / data.MaxAtkTalent);
        spRatio.fillAmount = (float)(data.AtkSpTalent / data.MaxAtkSpTalent);
        rangeRatio.fillAmount = (float)(data.AtkRgTalent / data.MaxAtkRgTalent);
        // The comparison is exact equality. Only when every maximum is 1.5 are the numbers shown
        // as talent times 1200, e.g. HpTalent 0.75 shows 900 / 1800.
        if(data.MaxHpTalent==1.5&&data.MaxAtkTalent==1.5&&data.MaxAtkSpTalent==1.5&&data.MaxAtkRgTalent==1.5 ){
            hpNum.text = ((float)(data.HpTalent * 1200)).ToString("F0") + " / " + ((float)(data.MaxHpTalent * 1200)).ToString("F0");
            attNum.text = ((float)(data.AtkTalent * 1200)).ToString("F0") + " / " + ((float)(data.MaxAtkTalent * 1200)).ToString("F0");
            spNum.text = ((float)(data.AtkSpTalent * 1200)).ToString("F0") + " / " + ((float)(data.MaxAtkSpTalent * 1200)).ToString("F0");
            rangeNum.text = ((float)(data.AtkRgTalent * 1200)).ToString("F0") + " / " + ((int)(data.MaxAtkRgTalent * 1200)).ToString("F0");

        }
        else{
            // The type's integer value minus one indexes the DataConfig arrays, so it must be at
            // least 1 and within each array's length.
            int index=(int)data.TowerType;
            // Each stat is talent times a constant times this type's share of the array sum, plus
            // a base. For example, HpTalent 1 with a share of 0.25 gives 2888*0.25+1345 = 2067.
            hpNum.text = ((float)(data.HpTalent * 2888*(DataConfig.TrUpHpAddNum[index-1]/DataConfig.TrUpHpAddNum.Sum())+1345)).ToString("F0") + " / " + ((float)(data.MaxHpTalent * 2888*(DataConfig.TrUpHpAddNum[index-1]/DataConfig.TrUpHpAddNum.Sum())+1345)).ToString("F0");
            attNum.text = ((float)(data.AtkTalent * 2999*(DataConfig.TrUpAtkAddNum[index-1]/DataConfig.TrUpAtkAddNum.Sum())+1245)).ToString("F0") + " / " + ((float)(data.MaxAtkTalent * 2999*(DataConfig.TrUpAtkAddNum[index-1]/DataConfig.TrUpAtkAddNum.Sum())+1245)).ToString("F0");
            spNum.text = ((float)(data.AtkSpTalent * 3111*(DataConfig.TrUpAtkSPAddNum[index-1]/DataConfig.TrUpAtkSPAddNum.Sum())+1145)).ToString("F0") + " / " + ((float)(data.MaxAtkSpTalent * 3111*(DataConfig.TrUpAtkSPAddNum[index-1]/DataConfig.TrUpAtkSPAddNum.Sum())+1145)).ToString("F0");
            rangeNum.text = ((float)(data.AtkRgTalent * 3222*(DataConfig.TrUpAtkRGAddNum[index-1]/DataConfig.TrUpAtkRGAddNum.Sum())+1045)).ToString("F0") + " / " + ((int)(data.MaxAtkRgTalent * 3222*(DataConfig.TrUpAtkRGAddNum[index-1]/DataConfig.TrUpAtkRGAddNum.Sum())+1045)).ToString("F0");
        }

        biaoTip.gameObject.SetActive(result);
        FailTip.gameObject.SetActive(!result);
        bg.sprite = result ? victory : Fail;
        // Resizes the background to the sprite that was just chosen.
        bg.SetNativeSize();
    }
}
