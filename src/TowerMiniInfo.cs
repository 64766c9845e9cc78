/*
 * Fills a small tower info panel from one TowerCase. SetTowerMiniInfo sets the title, stat bars,
 * heart color, rating, variation line and slot count in turn. Each step writes only its own UI
 * fields and none reads another's output, so their order does not matter. Labels come from
 * TextDataManger by numeric text id, and Hide only asks ChatPanel, if one exists, to close the
 * panel.
 */
using LORRADEX;
using DefendStar.Shared;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

public class TowerMiniInfo : MonoBehaviour
{
    //标题图片
    public Image title;
    /// <summary>
    /// There is one Chinese and one English title sprite for each tower Type from 0 to 3;
    /// UpdateName picks between them by DF.language.
    /// </summary>
    public Sprite chineseSunTr;
    public Sprite englishSunTr;
    public Sprite chineseMagicTr;
    public Sprite englishMagicTr;
    public Sprite chineseArrowTr;
    public Sprite englishArrowTr;
    public Sprite chineseTurrentTr;
    public Sprite englishTurrentTr;
    //天赋色标题
    public Text talentTitleText;
    //心
    public Image xin;
    //颜色集合
    public Sprite orange;
    /// <summary>
    /// Heart sprites are chosen by the translated PeachHeart step in UpdateTalentColorAndEvaluate.
    /// </summary>
    public Sprite purple;
    public Sprite red;
    public Sprite green;
    public Sprite blue;
    //评价标题
    public Text evaluateTitle;
    //评价
    public Text evaluate;
    //特变
    public Text variation;
    /// <summary>
    /// Shows the localized slot label followed by the tower's SlotNum.
    /// </summary>
    public Text slotNum;
    //AP
    public Text apValueTitle;
    //生命值
    public Text hpAp;
    /// <summary>
    /// Each slider is a filled Image whose fillAmount is the talent divided by its maximum.
    /// </summary>
    public Image hpApSlider;
    //攻击力
    public Text attAp;
    public Image attApSlider;
    //攻击速度
    public Text attSpAp;
    public Image attSpApSlider;
    //攻击范围
    public Text attRangeAp;
    public Image attRangeAPSlider;

    /// <summary>
    /// Closing goes only through ChatPanel; when no ChatPanel instance exists, this does nothing.
    /// </summary>
    public void Hide()
    {
        if (ChatPanel.Instance != null)
        {
            ChatPanel.Instance.CloseTowerInfo();
        }
    }

    private void UpdateSlider(TowerCase towerCase)
    {
        apValueTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(483);
        
        //颜色进度条
        hpApSlider.fillAmount = (float) (towerCase.HpTalent / towerCase.MaxHpTalent);
        // Worked example: AtkTalent 0.75 against MaxAtkTalent 1.5 fills half the bar.
        attApSlider.fillAmount = (float) (towerCase.AtkTalent / towerCase.MaxAtkTalent);
        attSpApSlider.fillAmount = (float) (towerCase.SpeedTalent / towerCase.MaxSpeedTalent);
        attRangeAPSlider.fillAmount = (float) (towerCase.RoundTalent / towerCase.MaxRoundTalent);

        // This is an exact comparison. Only when all four maxima equal 1.5 does the flat ×1200
        // scale apply, so HpTalent 1 reads "1200 / 1800".
        if (towerCase.MaxHpTalent == 1.5 && towerCase.MaxAtkTalent == 1.5 && towerCase.MaxSpeedTalent == 1.5 &&
            towerCase.MaxRoundTalent == 1.5)
        {
            hpAp.text = ((float) (towerCase.HpTalent * 1200)).ToString("F0") + " / " + ((float) (towerCase.MaxHpTalent * 1200)).ToString("F0");
            attAp.text = ((float) (towerCase.AtkTalent * 1200)).ToString("F0") + " / " + ((float) (towerCase.MaxAtkTalent * 1200)).ToString("F0");
            attSpAp.text = ((float) (towerCase.SpeedTalent * 1200)).ToString("F0") + " / " + ((float) (towerCase.MaxSpeedTalent * 1200)).ToString("F0");
            // The range maximum is cast to int before formatting; here it is 1800 either way.
            attRangeAp.text = ((float) (towerCase.RoundTalent * 1200)).ToString("F0") + " / " + ((int) (towerCase.MaxRoundTalent * 1200)).ToString("F0");
        }
        else
        {
            // Otherwise value = talent × scale × this tower's share of the stat's upgrade table
            // sum + base. Example: share 0.25 and HpTalent 1 give 2888 × 0.25 + 1345 = 2067.
            // The tower's Type must index every table.
            hpAp.text = ((float) (towerCase.HpTalent * 2888 *
                                  (DataConfig.TrUpHpAddNum[towerCase.Type] / DataConfig.TrUpHpAddNum.Sum()) + 1345)).ToString("F0") +
                        " / " + ((float) (towerCase.MaxHpTalent * 2888 *
                                          (DataConfig.TrUpHpAddNum[towerCase.Type] / DataConfig.TrUpHpAddNum.Sum()) +
                                          1345)).ToString("F0");
            // Attack uses the same formula with scale 2999, base 1245 and the TrUpAtkAddNum table.
            attAp.text = ((float) (towerCase.AtkTalent * 2999 *
                                   (DataConfig.TrUpAtkAddNum[towerCase.Type] / DataConfig.TrUpAtkAddNum.Sum()) + 1245)).ToString("F0") +
                         " / " + ((float) (towerCase.MaxAtkTalent * 2999 *
                                           (DataConfig.TrUpAtkAddNum[towerCase.Type] /
                                            DataConfig.TrUpAtkAddNum.Sum()) + 1245)).ToString("F0");
            // Attack speed uses scale 3111, base 1145 and the TrUpAtkSPAddNum table.
            attSpAp.text = ((float) (towerCase.SpeedTalent * 3111 *
                                     (DataConfig.TrUpAtkSPAddNum[towerCase.Type] / DataConfig.TrUpAtkSPAddNum.Sum()) +
                                     1145)).ToString("F0") + " / " + ((float) (towerCase.MaxSpeedTalent * 3111 *
                                                                               (DataConfig.TrUpAtkSPAddNum[towerCase.Type] /
                                                                                DataConfig.TrUpAtkSPAddNum.Sum()) + 1145)).ToString("F0");
            // Attack range uses scale 3222, base 1045 and the TrUpAtkRGAddNum table; its maximum
            // is cast to int before formatting.
            attRangeAp.text = ((float) (towerCase.RoundTalent * 3222 *
                                        (DataConfig.TrUpAtkRGAddNum[towerCase.Type] / DataConfig.TrUpAtkRGAddNum.Sum()) +
                                        1045)).ToString("F0") + " / " +
                              ((int) (towerCase.MaxRoundTalent * 3222 *
                                      (DataConfig.TrUpAtkRGAddNum[towerCase.Type] / DataConfig.TrUpAtkRGAddNum.Sum()) +
                                      1045)).ToString("F0");
        }
    }

    //更新塔名
    private void UpdateName(TowerCase towerCase)
    {
        // A Type outside 0–3 matches no case and leaves the previous title sprite.
        switch (towerCase.Type)
        {
            case 0:
                // DF.language 0 selects the Chinese sprite; any other value selects the English
                // one.
                if (DF.language == 0)
                    title.sprite = chineseSunTr;
                else
                {
                    title.sprite = englishSunTr;
                }
                break;
            case 1:
                if (DF.language == 0)
                    title.sprite = chineseMagicTr;
                else
                {
                    title.sprite = englishMagicTr;
                }
                break;
            case 2:

                if (DF.language == 0)
                    title.sprite = chineseArrowTr;
                else
                {
                    title.sprite = englishArrowTr;
                }
                break;
            case 3:
                if (DF.language == 0)
                    title.sprite = chineseTurrentTr;
                else
                    title.sprite = englishTurrentTr;
                break;
        }
    }

    //更新颜色和评价
    public void UpdateTalentColorAndEvaluate(TowerCase towerCase)
    {
        talentTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(482) + " : ";
        float phTrans = LORRADEXTools.PHTranslate(towerCase.PeachHeart);
        // Each branch is an exact equality test. The steps 0.8, 0.9, 1.0, 1.1 and 1.2 map to
        // green, blue, orange, purple and red, and any other value leaves the previous sprite.
        if (Math.Abs(0.8f - phTrans) == 0)
        {
            xin.sprite = green;
        }
        else if (Math.Abs(0.9f - phTrans) == 0)
        {
            xin.sprite = blue;
        }
        else if (Math.Abs(1 - phTrans) == 0)
        {
            xin.sprite = orange;
        }
        else if (Math.Abs(1.1f - phTrans) == 0)
        {
            xin.sprite = purple;
        }
        else if (Math.Abs(1.2f - phTrans) == 0)
        {
            xin.sprite = red;
        }

        evaluateTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(798) + " : ";
        double apAllNum = LORRADEXTools.APAllNum(towerCase);
        // Bands by total AP: up to 500 gives text 471, up to 2000 gives 472, up to 6000 gives 473,
        // up to 8000 gives 474, up to 9000 gives 475 and up to 10000 gives 476; anything above
        // 10000, or a NaN that fails every test, gives 477. For example, 7500 shows 474. The
        // lower-bound checks repeat what the earlier branches already exclude.
        if (apAllNum <= 500)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(471);
        }
        else if (500 < apAllNum && apAllNum <= 2000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(472);
        }
        else if (2000 < apAllNum && apAllNum <= 6000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(473);
        }
        else if (6000 < apAllNum && apAllNum <= 8000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(474);
        }
        else if (8000 < apAllNum && apAllNum <= 9000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(475);
        }
        else if (9000 < apAllNum && apAllNum <= 10000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(476);
        }
        else
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(477);
        }
    }

    public void UpdatevariationInfo(TowerCase towerCase)
    {
        // Variation 0 shows text 801; any other value, negative ones included, shows 641.
        if (towerCase.Variation == 0)
        {
            variation.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(799) + " : " +
                             Singleton<TextDataManger>.Instance.LocalLanguageDesc(801);
        }
        else
        {
            variation.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(799) + " : " +
                             Singleton<TextDataManger>.Instance.LocalLanguageDesc(641);
        }
    }

    public void SetTowerMiniInfo(TowerCase towerCase)
    {
        // The title sprite stays unchanged for a Type outside 0–3, while the other fields are
        // still updated.
        UpdateName(towerCase);
        UpdateSlider(towerCase);
        UpdateTalentColorAndEvaluate(towerCase);
        UpdatevariationInfo(towerCase);
        // SlotNum is appended with its default formatting.
        slotNum.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(800) + " : " + towerCase.SlotNum;
    }
}
