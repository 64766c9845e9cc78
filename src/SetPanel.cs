/*
 * Drives a three-tab settings panel (basic, lighting, performance) whose controls read and write
 * shared game state. Start first copies current values from AudioManager, LightManger,
 * QualityAndChartletManger and the static DF fields into the widgets. It then attaches listeners,
 * and each listener writes its new value back to that shared state and to PlayerPrefs straight
 * away. Most widgets get their starting value before their listener is attached, so the first sync
 * neither saves settings again nor opens dialogs; the quality toggles at the end of Start are the
 * exception. CheckPanel switches which tab panel is visible, and CheckCodeButton shows the
 * redemption button after a server check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All wiring happens in Start, which Unity runs once per component instance, so each listener is
/// attached once and none are removed.
/// </summary>
public class SetPanel : MonoBehaviour {
    /// <summary>
    /// Tab toggles. Each one's handler calls CheckPanel, which pairs baseTog, lightTog and
    /// effectTog with basePanel, lightPanel and effectPanel in that order.
    /// </summary>
    [Header("总Toggle")]
    public Toggle baseTog;
    public Toggle lightTog;
    public Toggle effectTog;

    /// <summary>
    /// These panels are shown or hidden only through CheckPanel, each one following the isOn state
    /// of its tab toggle.
    /// </summary>
    [Header("设置面板")]
    public Transform basePanel;
    public Transform lightPanel;
    public Transform effectPanel;  // 性能

    [Header("基础设置")]
    public Button quiteBtn;             // 关闭
    public Button newPlayerIntroduceBtn;         // 新手引导
    public Button contactmeBtn;         // 联系作者
    public Button cashgiftBtn;          // 兑换码
    public Button progressofthedevelopmentBtn; // 开发进度
    // GS
    public Button gsBtn;                // 游戏规范与条款
    public Button clearBtn;             // 清除数据
    // 音乐
    public Button musicBtn;             // 音乐开关
    // 音效
    public Button soundBtn;             // 音效开关
    // 刘海
    public Button liuhaiBtn;                 // 刘海
    // 音乐
    public Slider volume;               // 滑动条
    // 视频
    public Transform qualityImages;     // 画质
    /// <summary>
    /// Parent of toggles named hightchartlet, centerchartlet and lowchartlet; qualityImages holds
    /// hightQuality, centerQuality and lowQuality the same way. The quality loop in Start matches
    /// both groups by these exact names.
    /// </summary>
    public Transform chartlet;         //  贴图
    /// <summary>
    /// Parent of toggles named low, center, hight and top. These names map to enemy counts 1, 3, 5
    /// and 10, both when Start selects the current toggle and when a pick opens the confirmation
    /// box.
    /// </summary>
    public Transform enemyNumLv;        // 敌人数量
    // 性能
    public Toggle detail_clooud;
    /// <summary>
    /// Each performance toggle below has a paired help button. The help button only opens a message
    /// box, and the toggle alone changes the setting.
    /// </summary>
    public Button help_detail_clooud;
    public Toggle detail_shawon;
    public Button help_detail_shawon;
    public Toggle detail_hurtanimation;
    public Button help_hurtanimation;
    public Toggle detail_harmWord;
    public Button help_harmWord;
    public Toggle modleHD;
    public Button help_modleHD;
    public Toggle sunEffect;
    public Button help_sunEffect;
    public Toggle magicEffect;
    public Button help_magicEffect;
    public Toggle sheEffect;
    public Button help_sheEffect;
    public Toggle cannonEffect;
    public Button help_cannonEffect;
    public Toggle sixEffect;
    public Button help_sixEffect;
    public Toggle building;
    public Button help_building;
    public Toggle environment;
    public Button help_environment;
    /// <summary>
    /// Swapped onto musicBtn, soundBtn and liuhaiBtn to show on or off, because those controls are
    /// plain buttons rather than toggles.
    /// </summary>
    [Header("通用图片")]
    public Sprite open;
    public Sprite close;

    /// <summary>
    /// Copied from LightManger.instance at start and written back on every change. r_text, g_text
    /// and b_text show each color channel scaled to 0–255 as a whole number.
    /// </summary>
    [Header("灯光设置")]
    public Slider lightRatio;
    public Slider sunRatio;
    public Slider R_Ratio;
    public Slider G_Ratio;
    public Slider B_Ratio;
    public Text r_text;
    public Text g_text;
    public Text b_text;
    /// <summary>
    /// A color swatch that is recolored from the three channel sliders whenever one of them moves.
    /// </summary>
    public Image lzImage;
    /// <summary>
    /// Order matters here: a widget's value is assigned before its listener is added, so the
    /// initial sync does not trigger saves or dialogs. Moving an assignment below its AddListener
    /// would make startup save or react as if the player had changed it.
    /// </summary>
    void Start() {
        // 页卡切换
        baseTog.onValueChanged.AddListener((bool value) => {
            // Only a toggle turning on triggers a refresh. CheckPanel reads all three isOn states,
            // so one call per tab switch is enough.
            if (value) CheckPanel();
        } );
        lightTog.onValueChanged.AddListener((bool value) => {
            if (value) CheckPanel();
        });
        effectTog.onValueChanged.AddListener((bool value) => {
            if (value) CheckPanel();
        });
        // —————————————— 初始化 开关 ——————————————
        // 音乐开关
        musicBtn.image.sprite = AudioManager.Instance.bgToggle == 0 ? close : open;

        // 音效开关
        soundBtn.image.sprite = AudioManager.Instance.soundEffectToggle == 0 ? close : open;

        // 刘海开关
        if (DF.刘海偏移开关) liuhaiBtn.image.sprite = open;
        else liuhaiBtn.image.sprite = close;


        // 音量大小
        volume.value = AudioManager.Instance.volume;

        // --------- 基础设置 ----------
        // 关闭基础设置
        quiteBtn.onClick.AddListener(() => { UIManager.Instance.CloseUIAll(); });

        // 新手引导
        newPlayerIntroduceBtn.onClick.AddListener(() => {
            GameManager.Instance.OpenMessageBox("是否前往非常变态的教学讲解视频(看完后直奔世界之巅,全区大佬如韭菜", "新手引导视频");
        });
        // Hidden right after its listener is attached. The handler stays registered, but the
        // button can't be clicked unless something activates it again.
        newPlayerIntroduceBtn.gameObject.SetActive(false);

        // 联系作者
        contactmeBtn.onClick.AddListener(() => {
            GameManager.Instance.OpenMessageBox("游戏客服邮箱 : support@studio.example \n 了解详情 你或许可以考虑入股本游戏 ", "入股");
        });
        // Hidden in the same way as the guide button above, with its listener still attached.
        contactmeBtn.gameObject.SetActive(false);

        // 兑换码
        cashgiftBtn.onClick.AddListener(() => {
            // Opens the input dialog used for entering a code; this panel does not handle the code
            // itself.
            UIManager.Instance.OpenUI(EnumUIType.InputMessageBox);
        });
        // Visibility is decided asynchronously. Start carries on without waiting, and the button
        // keeps its scene state until the query answers.
        CheckCodeButton();

        // 开发进度
        progressofthedevelopmentBtn.onClick.AddListener(() => {
            // The text is rebuilt from localized entries 55 through 71 on each click, joined by
            // spaces and line breaks, so it uses whatever language is active at click time.
            GameManager.Instance.OpenMessageBox( 
                    Singleton<TextDataManger>.Instance.LocalLanguageDesc(55) + "\n  " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(56) + "  " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(57) + "  " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(58) + " , " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(59) + " \n" 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(60) + "\n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(61)  + "\n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(62)  + " \n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(63)  + " \n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(64)  + " \n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(65) + " \n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(66)  + " \n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(67)  + " \n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(68)  + " \n " 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(69)  + " \n" 
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(70)  + " \n"
                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(71) + " \n\n\n\n", 35, 1.5f, "普通弹窗");
        });

        // 游戏规范与条款
        gsBtn.onClick.AddListener(() => {
            GameManager.Instance.GSShow();
        });

        // 重生 - 在20层解锁
        clearBtn.gameObject.SetActive(DF.playerData.layer >= 20);
        // Visibility was set just above from the layer at the moment Start ran: layer 19 hides the
        // button and layer 20 shows it. It is not checked again if the layer changes while the
        // panel exists. Clicking only opens a confirmation box.
        clearBtn.onClick.AddListener(() => {
            GameManager.Instance.OpenMessageBox("重生将会让您自杀, 请慎重考虑 !!! ", "重生");
        });

        // 音乐开关
        musicBtn.onClick.AddListener( () => {
            //转换
            if (AudioManager.Instance.bgToggle == 1) {
                // 1 means on and 0 off. The new state goes to PlayerPrefs, the AudioManager field,
                // BGToggle and then the sprite. A value other than 0 or 1 matches neither branch,
                // so the click changes nothing, while the sprite set at startup shows open for any
                // non-zero value.
                PlayerPrefs.SetInt("bgToggle", 0);
                AudioManager.Instance.bgToggle = 0;
                AudioManager.Instance.BGToggle(false);
                musicBtn.image.sprite = close;
            } else if (AudioManager.Instance.bgToggle == 0) {
                PlayerPrefs.SetInt("bgToggle", 1);
                AudioManager.Instance.bgToggle = 1;
                AudioManager.Instance.BGToggle(true);
                musicBtn.image.sprite = open;
            }
        });

        // 音效开关
        soundBtn.onClick.AddListener(() => {
            // Same 1/0 pattern as the music button. The result is also mirrored into DF.HZ_音效开关,
            // so that flag and soundEffectToggle stay in step.
            if (AudioManager.Instance.soundEffectToggle == 1) {
                PlayerPrefs.SetInt("soundEffectToggle", 0);
                AudioManager.Instance.soundEffectToggle = 0;
                AudioManager.Instance.SoundEffectToggle(false);
                soundBtn.image.sprite = close;
                DF.HZ_音效开关 = false;
            } else if (AudioManager.Instance.soundEffectToggle == 0) {
                PlayerPrefs.SetInt("soundEffectToggle", 1);
                AudioManager.Instance.soundEffectToggle = 1;
                AudioManager.Instance.SoundEffectToggle(true);
                soundBtn.image.sprite = open;
                DF.HZ_音效开关 = true;
            }
        });

        // 刘海开关
        liuhaiBtn.onClick.AddListener(() => {
            // The notch flag is a bool stored as 1 or 0 under liuhaiToggle. BackGameScence(false)
            // runs after either branch, so every flip goes through it.
            if (DF.刘海偏移开关) {
                PlayerPrefs.SetInt("liuhaiToggle", 0);
                DF.刘海偏移开关 = false;
                liuhaiBtn.image.sprite = close;
            } else {
                PlayerPrefs.SetInt("liuhaiToggle", 1);
                DF.刘海偏移开关 = true;
                liuhaiBtn.image.sprite = open;
            }

            // 判断这里是不是主界面
            GameManager.Instance.BackGameScence(false);

        });

        // 音乐音量
        volume.onValueChanged.AddListener( (float value) => {
            // Fires on every slider movement, including each step of a drag, so PlayerPrefs and
            // the AudioManager volume are updated and logged on each change.
            PlayerPrefs.SetFloat("volume", value);
            AudioManager.Instance.volume = value;
            AudioManager.Instance.ChangeAudioValue();
            Debug.Log("value: " + value);
        });

        // --------- 基础设置 - END ----------

        // =========== 灯光设置 =============
        // 灯光强度
        lightRatio.value = LightManger.instance.电灯强度;
        // The slider was set from LightManger before this listener was attached, so opening the
        // panel does not write lightRatio back to PlayerPrefs.
        lightRatio.onValueChanged.AddListener((float value) => {
            Debug.Log("lightRatio : " + value);
            LightManger.instance.电灯强度 = value;
            PlayerPrefs.SetFloat("lightRatio", value);
        });

        // 太阳强度
        sunRatio.value = LightManger.instance.太阳强度;
        sunRatio.onValueChanged.AddListener( (float value) => {
            Debug.Log("sunRatio : " + value);
            LightManger.instance.太阳强度 = value;
            PlayerPrefs.SetFloat("sunRatio", value);
        });
        // 环境颜色 - R
        R_Ratio.value = LightManger.instance.r_环境颜色;
        // The label shows the channel scaled to 0–255 with no decimals. For example, a stored 0.2
        // gives 51 and is shown as "51".
        r_text.text = (255 * LightManger.instance.r_环境颜色).ToString("F0");
        R_Ratio.onValueChanged.AddListener((float value) => {
            Debug.Log("R_Ratio : " + value);
            LightManger.instance.r_环境颜色 = value;
            PlayerPrefs.SetFloat("r_environment", value);
            r_text.text = (255f * value).ToString("F0");
            // The swatch combines the changed value passed in with the current values of the other
            // two sliders. The G and B handlers below do the same with their own channel.
            lzImage.color = new Color(value, G_Ratio.value, B_Ratio.value);
        });

        // 环境颜色 - G
        G_Ratio.value = LightManger.instance.g_环境颜色;
        g_text.text = (255 * LightManger.instance.g_环境颜色).ToString("F0");
        G_Ratio.onValueChanged.AddListener((float value) => {
            Debug.Log("G_Ratio : " + value);
            LightManger.instance.g_环境颜色 = value;
            PlayerPrefs.SetFloat("g_environment", value);
            g_text.text = (255f * value).ToString("F0");
            lzImage.color = new Color(R_Ratio.value, value, B_Ratio.value);
        });

        // 环境颜色 - B
        B_Ratio.value = LightManger.instance.b_环境颜色;
        b_text.text = (255 * LightManger.instance.b_环境颜色).ToString("F0");
        B_Ratio.onValueChanged.AddListener((float value) => {
            Debug.Log("B_Ratio : " + value);
            LightManger.instance.b_环境颜色 = value;
            PlayerPrefs.SetFloat("b_environment", value);
            b_text.text = (255f * value).ToString("F0");
            lzImage.color = new Color(R_Ratio.value, G_Ratio.value, value);
        });
        // =========== 灯光设置 - END =============

        // 怪物数量
        switch (DF.Eff_小兵数量) {
            // Selects the toggle that matches the stored count; a count other than 1, 3, 5 or 10
            // selects none. This runs before the group listeners are attached below, so it opens
            // no confirmation box.
            case 1:
                enemyNumLv.Find("low").GetComponent<Toggle>().isOn = true;
                break;
            case 3:
                enemyNumLv.Find("center").GetComponent<Toggle>().isOn = true;
                break;
            case 5:
                enemyNumLv.Find("hight").GetComponent<Toggle>().isOn = true;
                break;
            case 10:
                enemyNumLv.Find("top").GetComponent<Toggle>().isOn = true;
                break;
        }

        // --------- 画质设置 ----------
        List<Transform> res = new List<Transform>();
        // Collects the three groups so that one loop can attach a name-based handler to every
        // Toggle under them. GetComponentsInChildren also includes a Toggle on the parent itself,
        // if there is one.
        res.Add(enemyNumLv);
        res.Add(qualityImages);
        res.Add(chartlet);
        foreach (var item in res) {
            foreach (var it in new List<Toggle>(item.GetComponentsInChildren<Toggle>())) {
                // Since C# 5, each foreach iteration has its own `it`, so each closure tests the
                // name of the toggle that fired. A toggle turning off returns at once.
                it.onValueChanged.AddListener( (bool isOn) => {
                    if (isOn) {
                        switch (it.name) {
                            case "top":
                                // Count toggles do not change DF.Eff_小兵数量 here. They open a
                                // confirmation box and pass the count (10, 5, 3 or 1) as the last
                                // argument, matching the mapping Start uses to select the current
                                // toggle.
                                GameManager.Instance.OpenMessageBox(
                                    Singleton<TextDataManger>.Instance.LocalLanguageDesc(807)
                                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(812)
                                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(808) + " ? ", 80, 1f, "同屏小兵数量", 10);
                                break;
                            case "hight":
                                GameManager.Instance.OpenMessageBox(
                                    Singleton<TextDataManger>.Instance.LocalLanguageDesc(807)
                                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(812)
                                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(809) + " ? ", 80, 1f, "同屏小兵数量", 5);
                                break;
                            case "center":
                                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(807)
                                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(812)
                                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(810) + " ? ", 80, 1f, "同屏小兵数量", 3);
                                break;
                            case "low":
                                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(807)
                                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(812)
                                    + Singleton<TextDataManger>.Instance.LocalLanguageDesc(811) + " ? ", 80, 1f, "同屏小兵数量", 1);
                                break;
                            case "hightQuality":
                                // The quality and chartlet groups have the same effect:
                                // hightQuality and hightchartlet both call
                                // SetChartletQuality(hight) and set DF.HZ_画质等级 to HIGHT, and
                                // center and low pair up the same way. Any name not listed falls
                                // through and does nothing.
                                QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.hight);
                                DF.HZ_画质等级 = HZ_ImageQuality.HIGHT;
                                break;
                            case "centerQuality":
                                QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.center);
                                DF.HZ_画质等级 = HZ_ImageQuality.CENTER;
                                break;
                            case "lowQuality":
                                QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.low);
                                DF.HZ_画质等级 = HZ_ImageQuality.LOW;
                                break;
                            case "hightchartlet":
                                QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.hight);
                                DF.HZ_画质等级 = HZ_ImageQuality.HIGHT;
                                break;
                            case "centerchartlet":
                                QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.center);
                                DF.HZ_画质等级 = HZ_ImageQuality.CENTER;
                                break;
                            case "lowchartlet":
                                QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.low);
                                DF.HZ_画质等级 = HZ_ImageQuality.LOW;
                                break;
                        }
                    } else {
                        return;
                    }
                });
            }
        }
        // --------- 画质设置 - END ----------

        // ———————— 性能设置 ————————
        // 对值进行初始化
        detail_clooud.isOn = DF.Eff_弓箭高渲染;

        // These performance toggles get their state before their listeners are attached, so
        // startup writes nothing to PlayerPrefs.
        detail_shawon.isOn = DF.Eff_模型高显;

        detail_hurtanimation.isOn = DF.Eff_飙血特效;

        detail_harmWord.isOn = DF.Eff_伤害文字_阀;

        modleHD.isOn = DF.Eff_小兵高显;

        // 弓箭高渲染
        detail_clooud.onValueChanged.AddListener( (bool value) => {
            // The flag and its PlayerPrefs key are updated together, stored as 1 for on and 0 for
            // off under detail_clooud.
            if (value) {
                DF.Eff_弓箭高渲染 = true;
                PlayerPrefs.SetInt("detail_clooud", 1);
            } else {
                DF.Eff_弓箭高渲染 = false;
                PlayerPrefs.SetInt("detail_clooud", 0);
            }
        });
        help_detail_clooud.onClick.AddListener(() => {
            Debug.Log("弓箭高渲染 Help");
            // The help buttons only show text and do not change the related setting.
            GameManager.Instance.OpenMessageBox("(性能提升10%~50% 攻速越高,关闭效果越好)", 80);
        });

        // 模型高显
        detail_shawon.onValueChanged.AddListener((bool value) => {
            if (value) {
                DF.Eff_模型高显 = true;
                PlayerPrefs.SetInt("detail_shawon", 1);
            } else {
                DF.Eff_模型高显 = false;
                PlayerPrefs.SetInt("detail_shawon", 0);
            }
        });
        help_detail_shawon.onClick.AddListener(() => {
            Debug.Log("模型高显 Help");
            GameManager.Instance.OpenMessageBox("(性能提升15%)", 80);
        });

        // 伤害动画
        detail_hurtanimation.onValueChanged.AddListener((bool value) => {
            if (value) {
                DF.Eff_飙血特效 = true;
                PlayerPrefs.SetInt("detail_hurtanimation", 1);
            } else {
                DF.Eff_飙血特效 = false;
                PlayerPrefs.SetInt("detail_hurtanimation", 0);
            }
        });
        help_hurtanimation.onClick.AddListener(() => {
            Debug.Log("伤害动画 Help");
            GameManager.Instance.OpenMessageBox("(性能提升5%)", 80);
        });
        // 伤害文字
        detail_harmWord.onValueChanged.AddListener( (bool value) => {
            // The flag is assigned straight from the toggle value, which gives the same result as
            // the if/else form used above. Only the PlayerPrefs write branches.
            DF.Eff_伤害文字_阀 = value;
            if (value) {
                PlayerPrefs.SetInt("detail_harmWord", 1);
            } else {
                PlayerPrefs.SetInt("detail_harmWord", 0);
            }
        });
        help_harmWord.onClick.AddListener(() => {
            Debug.Log("harmWord Help");
            GameManager.Instance.OpenMessageBox("(性能提升160%,此功能极度消耗性能)", 80);
        });

        // 小兵高显
        modleHD.onValueChanged.AddListener( (bool value) => {
            DF.Eff_小兵高显 = value;
            if (value) {
                PlayerPrefs.SetInt("modleHD", 1);
            } else {
                PlayerPrefs.SetInt("modleHD", 0);
            }
        });
        help_modleHD.onClick.AddListener(() => {
            Debug.Log("modleHD Help");
            GameManager.Instance.OpenMessageBox("(性能提升160%,此功能极度消耗性能)", 80);
        });

        // Each tower and scene effect follows one pattern: read from QualityAndChartletManger,
        // then on change write back and store value ? 1 : 0 under its own PlayerPrefs key.
        sunEffect.isOn = QualityAndChartletManger.Instance.爆射特效;
        sunEffect.onValueChanged.AddListener( (bool value) => {
            Debug.Log("爆射特效 => " + value);
            QualityAndChartletManger.Instance.爆射特效 = value;
            PlayerPrefs.SetInt("BaosheEffect", value ? 1 : 0);
        });
        // This and the following effect help buttons open the same short text for every effect.
        help_sunEffect.onClick.AddListener(() => {
            Debug.Log("sunEffect Help");
            GameManager.Instance.OpenMessageBox("暂无", 80);
        });

        magicEffect.isOn = QualityAndChartletManger.Instance.魔法特效;
        magicEffect.onValueChanged.AddListener( (bool value) => {
            Debug.Log("魔法塔特效 => " + value);
            QualityAndChartletManger.Instance.魔法特效 = value;
            PlayerPrefs.SetInt("MagicEffect", value ? 1 : 0);
        });
        help_magicEffect.onClick.AddListener(() => {
            Debug.Log("magicEffect Help");
            GameManager.Instance.OpenMessageBox("暂无", 80);
        });


        sheEffect.isOn = QualityAndChartletManger.Instance.半藏弓箭;
        sheEffect.onValueChanged.AddListener( (bool value) => {
            Debug.Log("半藏塔特效 => " + value);
            QualityAndChartletManger.Instance.半藏弓箭 = value;
            PlayerPrefs.SetInt("SheEffect", value ? 1 : 0);
        });
        help_sheEffect.onClick.AddListener(() => {
            Debug.Log("sheEffect Help");
            GameManager.Instance.OpenMessageBox("暂无", 80);
        });

        cannonEffect.isOn = QualityAndChartletManger.Instance.排炮特效;
        cannonEffect.onValueChanged.AddListener( (bool value) => {
            Debug.Log("大炮塔特效 => " + value);
            QualityAndChartletManger.Instance.排炮特效 = value;
            PlayerPrefs.SetInt("PaoEffect", value ? 1 : 0);
        });
        help_cannonEffect.onClick.AddListener(() => {
            Debug.Log("cannonEffect Help");
            GameManager.Instance.OpenMessageBox("暂无", 80);
        });

        sixEffect.isOn = QualityAndChartletManger.Instance.第六特效;
        sixEffect.onValueChanged.AddListener( (bool value) => {
            Debug.Log("第六塔特效 => " + value);
            QualityAndChartletManger.Instance.第六特效 = value;
            PlayerPrefs.SetInt("SixEffect", value ? 1 : 0);
        });
        help_sixEffect.onClick.AddListener(() => {
            Debug.Log("sixEffect Help");
            GameManager.Instance.OpenMessageBox("暂无", 80);
        });

        building.isOn = QualityAndChartletManger.Instance.场景建筑;
        building.onValueChanged.AddListener( (bool value) => {
            Debug.Log("建筑高模 => " + value);
            QualityAndChartletManger.Instance.场景建筑 = value;
            PlayerPrefs.SetInt("Building", value ? 1 : 0);
        });
        help_building.onClick.AddListener( () => {
            Debug.Log("building Help");
            GameManager.Instance.OpenMessageBox("暂无", 80);
        });

        environment.isOn = QualityAndChartletManger.Instance.环境特效;
        environment.onValueChanged.AddListener( (bool value) => {
            Debug.Log("环境高清 => " + value);
            QualityAndChartletManger.Instance.环境特效 = value;
            PlayerPrefs.SetInt("Enviromment", value ? 1 : 0);
        });
        help_environment.onClick.AddListener(() => {
            Debug.Log("environment Help");
            GameManager.Instance.OpenMessageBox("暂无", 80);
        });

        // This runs after the quality listeners are attached. Turning a toggle on here fires its
        // handler, which applies the same level again through SetChartletQuality and DF.HZ_画质等级.
        // Both groups are set, so the level can be applied twice. A toggle that is already on
        // raises no event, because Unity only fires onValueChanged when the value changes.
        if (QualityAndChartletManger.Instance != null) {
            switch (QualityAndChartletManger.Instance.chartletQuality) {
                case QualityLayer.low: {
                        qualityImages.Find("lowQuality").GetComponent<Toggle>().isOn = true;
                        chartlet.Find("lowchartlet").GetComponent<Toggle>().isOn = true;
                        break;
                    }
                case QualityLayer.center: {
                        qualityImages.Find("centerQuality").GetComponent<Toggle>().isOn = true;
                        chartlet.Find("centerchartlet").GetComponent<Toggle>().isOn = true;
                        break;
                    }
                case QualityLayer.hight: {
                        qualityImages.Find("hightQuality").GetComponent<Toggle>().isOn = true;
                        chartlet.Find("hightchartlet").GetComponent<Toggle>().isOn = true;
                        break;
                    }
            }

        }
    }


    // 修改面板信息
    void CheckPanel() {
        // Each panel is active exactly when its toggle is on. For example, with only lightTog on,
        // only lightPanel shows; if no toggle is on, all three panels are hidden.
        basePanel.gameObject.SetActive(baseTog.isOn);
        lightPanel.gameObject.SetActive(lightTog.isOn);
        effectPanel.gameObject.SetActive(effectTog.isOn);
    }

    /// <summary>
    /// 是否可以显示兑换码
    /// </summary>
    async void CheckCodeButton() {
        // Being async void, this cannot be awaited by its caller. The result is applied whenever
        // the query completes: true shows the button and false hides it.
        bool res = await NetManager.Instance.GameService.GetRedemptionCode("LeCheniOS");
        cashgiftBtn.gameObject.SetActive(res);
    }

}
