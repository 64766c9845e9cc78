/*
 * Shows the same stat panel for a PlayerDataXhq passed to UpdateAptitudePanel. That call
 * repositions the panel first, then sets the four bars and texts from data.ZzTr, then the sprite
 * and title from data, then localized labels. The text scaling still reads the DataConfig arrays
 * at GameData.tid. There is no HarmRate line, and the sprite and title logic runs without a mode
 * check.
 */
using System.Linq;
using LORRADEX;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class AptitudePanelXHQ : MonoBehaviour
{
    public Image hp;
    public Image att;
    public Image fireRate;
    public Image range;

    public Text hp_text;
    public Text att_text;
    public Text fireRate_text;
    public Text range_text;

    public Image apImage;
    public Sprite orange;
    public Sprite purple;
    public Sprite red;
    public Sprite green;
    public Sprite blue;

    public Text apTitleText;

    public Text 天赋Text;
    public Text 数值Text;
    /// <summary>
    /// Set in Awake, which runs before Start hides the object, so the static is already assigned
    /// while the panel is inactive.
    /// </summary>
    public static AptitudePanelXHQ instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The panel hides itself once started and stays hidden until activated again.
    /// </summary>
    private void Start()
    {
        transform.gameObject.SetActive(false);
    }

    public void UpdateAptitudePanel(PlayerDataXhq data)
    {
        // Repositioning runs on every update, so the wide-screen offset follows the current screen
        // size.
        CheckTransform();
        // Bars, text and the flat-scale check below all read from data.
        hp.fillAmount = (float)(data.ZzTr.Hp / data.ZzTr.HpMax);
        att.fillAmount = (float)(data.ZzTr.Atk / data.ZzTr.AtkMax);
        fireRate.fillAmount = (float)(data.ZzTr.AtkSP / data.ZzTr.AtkSPMax);
        range.fillAmount = (float)(data.ZzTr.AtkRG / data.ZzTr.AtkRGMax);
        // Same 1.5f rule as the plain panel: Hp 1.5 with max 1.5 reads "1800 / 1800".
        if (data.ZzTr.HpMax == 1.5f && data.ZzTr.AtkMax == 1.5f &&
            data.ZzTr.AtkSPMax == 1.5f &&
            data.ZzTr.AtkRGMax == 1.5f)
        {
            hp_text.text = ((float)(data.ZzTr.Hp * 1200d)).ToString("F0") + " / " + ((float)(data.ZzTr.HpMax * 1200d)).ToString("F0");
            att_text.text = ((float)(data.ZzTr.Atk * 1200d)).ToString("F0") + " / " + ((float)(data.ZzTr.AtkMax * 1200d)).ToString("F0");
            fireRate_text.text = ((float)(data.ZzTr.AtkSP * 1200d)).ToString("F0") + " / " + ((float)(data.ZzTr.AtkSPMax * 1200d)).ToString("F0");
            range_text.text = ((float)(data.ZzTr.AtkRG * 1200d)).ToString("F0") + " / " + ((int)(data.ZzTr.AtkRGMax * 1200d)).ToString("F0");
        }
        else
        {
            // Stat values come from data, but the DataConfig quotient uses GameData.tid, so the
            // shown numbers depend on both.
            hp_text.text =
                ((float)(data.ZzTr.Hp * 2888d *
                                (DataConfig.TrUpHpAddNum[GameData.tid] / DataConfig.TrUpHpAddNum.Sum()) + 1345d)).ToString("F0") + " / " +
                ((float)(data.ZzTr.HpMax * 2888d *
                                (DataConfig.TrUpHpAddNum[GameData.tid] / DataConfig.TrUpHpAddNum.Sum()) + 1345d)).ToString("F0");
            att_text.text =
                ((float)(data.ZzTr.Atk * 2999d *
                                (DataConfig.TrUpAtkAddNum[GameData.tid] / DataConfig.TrUpAtkAddNum.Sum()) + 1245d)).ToString("F0") +
                " / " +
                ((float)(data.ZzTr.AtkMax * 2999d *
                                (DataConfig.TrUpAtkAddNum[GameData.tid] / DataConfig.TrUpAtkAddNum.Sum()) + 1245d)).ToString("F0");
            fireRate_text.text =
                ((float)(data.ZzTr.AtkSP * 3111d *
                                (DataConfig.TrUpAtkSPAddNum[GameData.tid] / DataConfig.TrUpAtkSPAddNum.Sum()) + 1145d)).ToString("F0") +
                " / " + ((float)(data.ZzTr.AtkSPMax * 3111d *
                                (DataConfig.TrUpAtkSPAddNum[GameData.tid] / DataConfig.TrUpAtkSPAddNum.Sum()) + 1145d)).ToString("F0");
            range_text.text =
                ((float)(data.ZzTr.AtkRG * 3222d *
                                (DataConfig.TrUpAtkRGAddNum[GameData.tid] / DataConfig.TrUpAtkRGAddNum.Sum()) + 1045d)).ToString("F0") +
                " / " + ((int)(data.ZzTr.AtkRGMax * 3222d *
                                        (DataConfig.TrUpAtkRGAddNum[GameData.tid] / DataConfig.TrUpAtkRGAddNum.Sum()) +
                                 1045d)).ToString("F0");
        }

        CheckNameAndColor(data);
        天赋Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(482);
        数值Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(483);
    }

    public void CloseAptitudePanel()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same offset rule as the plain panel: at 2340 by 1080 the panel moves to (-99, 0), otherwise
    /// to zero.
    /// </summary>
    public void CheckTransform()
    {
        var perColWidth = (float)(Screen.width - Screen.height * 1.8) / 4f;
        if ((float)Screen.width / Screen.height > 1.8 && DF.刘海偏移开关)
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
    /// Reads one PH value from data, with no mode or right-panel check; values other than the five
    /// listed keep the current sprite.
    /// </summary>
    public void CheckNameAndColor(LORRADEX.PlayerDataXhq data)
    {
        if (0.8f.Equals(data.PH))
            apImage.sprite = green;
        else if (0.9f.Equals(data.PH))
            apImage.sprite = blue;
        else if (1f.Equals(data.PH))
            apImage.sprite = orange;
        else if (1.1f.Equals(data.PH))
            apImage.sprite = purple;
        else if (1.2f.Equals(data.PH))
            apImage.sprite = red;
        // The total from LORRADEXTools.XHQAPAllNum(data) uses the same bands: 500 gives 471, 501
        // gives 472, 10001 gives 477.
        var all = LORRADEXTools.XHQAPAllNum(data);
        if (all <= 500) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(471);
        else if (500 < all && all <= 2000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(472);
        else if (2000 < all && all <= 6000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(473);
        else if (6000 < all && all <= 8000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(474);
        else if (8000 < all && all <= 9000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(475);
        else if (9000 < all && all <= 10000) apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(476);
        else apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(477);
    }
}
