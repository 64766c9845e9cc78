/*
 * Fills a stat panel for the entry at GameData.tid. Four bars show current over maximum for Hp,
 * Atk, AtkSP and AtkRG, and matching texts show both values scaled to display numbers. Extra lines
 * show a number from GameData.GetZhanDouLi, a percentage from HarmRate and localized labels.
 * CheckNameAndColor sets a sprite and a title text from PH and the LORRADEXTools.APAllNum total.
 * CheckTransform moves the panel on wide screens and is called separately from the update.
 */
using System.Linq;
using LORRADEX;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;
using Utils = ZendaNix.Utils;

public class AptitudePanel : MonoBehaviour
{
    public Image hp;
    public Image att;
    public Image fireRate;
    public Image range;

    public Text hp_text;
    public Text att_text;
    public Text fireRate_text;
    public Text range_text;
    public Text battleNum;

    public Image apImage;
    public Sprite orange;
    public Sprite purple;
    public Sprite red;
    public Sprite green;
    public Sprite blue;

    public Text apTitleText;

    public Text 天赋Text;
    public Text 数值Text;
    public Text 暴击伤害提升Text;
    /// <summary>
    /// Assigned in Awake; if several panels awake, it holds the last one.
    /// </summary>
    public static AptitudePanel instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Sums su66, tie66 and jin66 over every DF.liuliuNumData entry with weights 0.0000001, 0.00001
    /// and 0.0001. It then adds the GameData.tid entry again at three times those weights, so that
    /// entry counts four times. Example: one entry at tid 0 with jin66 = 10 gives 10 * 0.0001 + 10
    /// * 0.0003 = 0.004.
    /// </summary>
    public float HarmRate()
    {
        var su66 = 0;
        var tie66 = 0;
        var jin66 = 0;
        foreach (var num in DF.liuliuNumData)
        {
            su66 += num.su66;
            tie66 += num.tie66;
            jin66 += num.jin66;
        }

        return su66 * 0.0000001f + tie66 * 0.00001f + jin66 * 0.0001f +
               DF.liuliuNumData[GameData.tid].su66 * 0.0000003f + DF.liuliuNumData[GameData.tid].tie66 * 0.00003f +
               DF.liuliuNumData[GameData.tid].jin66 * 0.0003f;
    }

    public void UpdateAptitudePanel()
    {
        // The value comes from GameData.GetZhanDouLi on the tower entity for
        // DF.playerData.ObjectIds[GameData.tid] and is formatted by Utils.将数字转化kmb进.
        battleNum.text = "战斗力: " +
                         Utils.将数字转化kmb进(
                             GameData.GetZhanDouLi(LORRADEXTools.GetTowerEntityData(DF.playerData.ObjectIds[GameData.tid])));
        // Each bar is value over maximum for the GameData.tid entry of ZzTrList; Unity clamps
        // fillAmount to 0..1, so a value above its maximum shows a full bar.
        hp.fillAmount = (float) (DF.playerData.ZzTrList[GameData.tid].Hp / DF.playerData.ZzTrList[GameData.tid].HpMax);
        att.fillAmount = (float) (DF.playerData.ZzTrList[GameData.tid].Atk /
                                  DF.playerData.ZzTrList[GameData.tid].AtkMax);
        fireRate.fillAmount = (float) (DF.playerData.ZzTrList[GameData.tid].AtkSP /
                                       DF.playerData.ZzTrList[GameData.tid].AtkSPMax);
        range.fillAmount = (float) (DF.playerData.ZzTrList[GameData.tid].AtkRG /
                                    DF.playerData.ZzTrList[GameData.tid].AtkRGMax);
        // When all four maxima are exactly 1.5f, each value is multiplied by 1200 and rounded by
        // F0: Hp 0.75 with max 1.5 reads "900 / 1800".
        if (DF.playerData.ZzTrList[GameData.tid].HpMax == 1.5f && DF.playerData.ZzTrList[GameData.tid].AtkMax == 1.5f &&
            DF.playerData.ZzTrList[GameData.tid].AtkSPMax == 1.5f &&
            DF.playerData.ZzTrList[GameData.tid].AtkRGMax == 1.5f)
        {
            hp_text.text =
                ((float) (DF.playerData.ZzTrList[GameData.tid].Hp * 1200d)).ToString("F0") + " / " +
                ((float) (DF.playerData.ZzTrList[GameData.tid].HpMax * 1200d)).ToString("F0");
            att_text.text =
                ((float) (DF.playerData.ZzTrList[GameData.tid].Atk * 1200d)).ToString("F0") + " / " +
                ((float) (DF.playerData.ZzTrList[GameData.tid].AtkMax * 1200d)).ToString("F0");
            fireRate_text.text =
                ((float) (DF.playerData.ZzTrList[GameData.tid].AtkSP * 1200d)).ToString("F0") + " / " +
                ((float) (DF.playerData.ZzTrList[GameData.tid].AtkSPMax * 1200d)).ToString("F0");
            range_text.text =
                ((float) (DF.playerData.ZzTrList[GameData.tid].AtkRG * 1200d)).ToString("F0") + " / " +
                ((int) (DF.playerData.ZzTrList[GameData.tid].AtkRGMax * 1200d)).ToString("F0");
        }
        else
        {
            // Otherwise each stat has its own multiplier and offset, and the multiplier is scaled
            // by the GameData.tid element of the matching DataConfig array divided by that array's
            // sum. Example: Hp 1 with that quotient at 0.25 gives 1 * 2888 * 0.25 + 1345 = 2067.
            hp_text.text =
                ((float) (DF.playerData.ZzTrList[GameData.tid].Hp * 2888d *
                          (DataConfig.TrUpHpAddNum[GameData.tid] / DataConfig.TrUpHpAddNum.Sum()) + 1345d))
                .ToString("F0") + " / " + ((float) (DF.playerData.ZzTrList[GameData.tid].HpMax * 2888d *
                                                    (DataConfig.TrUpHpAddNum[GameData.tid] /
                                                     DataConfig.TrUpHpAddNum.Sum()) + 1345d)).ToString("F0");
            att_text.text =
                ((float) (DF.playerData.ZzTrList[GameData.tid].Atk * 2999d *
                          (DataConfig.TrUpAtkAddNum[GameData.tid] / DataConfig.TrUpAtkAddNum.Sum()) + 1245d))
                .ToString("F0") + " / " + ((float) (DF.playerData.ZzTrList[GameData.tid].AtkMax * 2999d *
                                                    (DataConfig.TrUpAtkAddNum[GameData.tid] /
                                                     DataConfig.TrUpAtkAddNum.Sum()) + 1245d)).ToString("F0");
            fireRate_text.text =
                ((float) (DF.playerData.ZzTrList[GameData.tid].AtkSP * 3111d *
                          (DataConfig.TrUpAtkSPAddNum[GameData.tid] / DataConfig.TrUpAtkSPAddNum.Sum()) + 1145d))
                .ToString("F0") + " / " +
                ((float) (DF.playerData.ZzTrList[GameData.tid].AtkSPMax * 3111d *
                          (DataConfig.TrUpAtkSPAddNum[GameData.tid] / DataConfig.TrUpAtkSPAddNum.Sum()) + 1145d))
                .ToString("F0");
            range_text.text =
                ((float) (DF.playerData.ZzTrList[GameData.tid].AtkRG * 3222d *
                          (DataConfig.TrUpAtkRGAddNum[GameData.tid] / DataConfig.TrUpAtkRGAddNum.Sum()) + 1045d))
                .ToString("F0") + " / " +
                ((int) (DF.playerData.ZzTrList[GameData.tid].AtkRGMax * 3222d *
                        (DataConfig.TrUpAtkRGAddNum[GameData.tid] / DataConfig.TrUpAtkRGAddNum.Sum()) + 1045d))
                .ToString("F0");
        }

        CheckNameAndColor();
        天赋Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(482);
        数值Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(483);
        // HarmRate returns a fraction: 0.004 becomes "0.40%" after times 100 and F2.
        暴击伤害提升Text.text = "暴击伤害提升: " + (HarmRate() * 100).ToString("F2") + "%";
    }

    public void CloseAptitudePanel()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// When DF.刘海偏移开关 is set and width over height exceeds 1.8, moves the panel left by a quarter
    /// of the width beyond 1.8 times the height. Example: 2340 by 1080 gives (2340 - 1944) / 4 =
    /// 99, so anchoredPosition becomes (-99, 0). Otherwise the position is reset to zero.
    /// perColWidth is negative on narrower screens but is used only past 1.8.
    /// </summary>
    public void CheckTransform()
    {
        var perColWidth = (float) (Screen.width - Screen.height * 1.8) / 4f;
        if ((float) Screen.width / Screen.height > 1.8 && DF.刘海偏移开关)
        {
            Debug.LogWarning(transform.GetComponent<RectTransform>().anchoredPosition);
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-perColWidth, 0);
            Debug.LogWarning(transform.GetComponent<RectTransform>().anchoredPosition);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
    }

    /// <summary>
    /// Acts only when DF.XHQ_1网络_2单机 is 1 and ScrUIRightPanle.Instance exists; PH is read at that
    /// panel's TrID.
    /// </summary>
    public void CheckNameAndColor()
    {
        if (DF.XHQ_1网络_2单机 == 1)
        {
            if (ScrUIRightPanle.Instance == null) return;
            // Exact float matches against 0.8, 0.9, 1, 1.1 and 1.2 pick the sprite; any other PH
            // value leaves the current sprite.
            if (0.8f.Equals(DF.playerData.PH[ScrUIRightPanle.Instance.TrID]))
                apImage.sprite = green;
            else if (0.9f.Equals(DF.playerData.PH[ScrUIRightPanle.Instance.TrID]))
                apImage.sprite = blue;
            else if (1f.Equals(DF.playerData.PH[ScrUIRightPanle.Instance.TrID]))
                apImage.sprite = orange;
            else if (1.1f.Equals(DF.playerData.PH[ScrUIRightPanle.Instance.TrID]))
                apImage.sprite = purple;
            else if (1.2f.Equals(DF.playerData.PH[ScrUIRightPanle.Instance.TrID]))
                apImage.sprite = red;
            // Up to 500 selects text 471; 472 to 476 cover the bands ending at 2000, 6000, 8000,
            // 9000 and 10000; anything above gets 477. Each band excludes its lower bound, so 2000
            // gives 472 and 7000 gives 474.
            var all = LORRADEXTools.APAllNum();
            if (all <= 500) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(471);
            else if (500 < all && all <= 2000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(472);
            else if (2000 < all && all <= 6000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(473);
            else if (6000 < all && all <= 8000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(474);
            else if (8000 < all && all <= 9000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(475);
            else if (9000 < all && all <= 10000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(476);
            else apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(477);
        }
    }
}
