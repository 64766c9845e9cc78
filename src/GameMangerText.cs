/*
 * Sets localized text on the loading, message box and settlement labels, and switches the two
 * settlement title images between Chinese and English sprites. Start calls Language once, and it
 * stays public so it can be rerun after a language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMangerText : MonoBehaviour
{
	public Text BY;

	public Image 结算PanelTitle;
	public Sprite chinese结算Title;
	public Sprite english结算Title;

	public Text 结算PanelAgainBtnText;
	public Text 结算PanelNextBtnText;

	public Image 胜利结算PanelTitle;
	public Sprite chinese胜利Title;
	public Sprite english胜利Title;
	public Text adsX2BtnText;
	public Text vectoryText;
	public Text loadingText;
	public Text messageBoxTip;


	public static GameMangerText instance;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start()
	{
		Language();
	}
	public void Language()
	{
		messageBoxTip.text = TextDataManger.Instance.LocalLanguageDesc(881);
		loadingText.text = TextDataManger.Instance.LocalLanguageDesc(224);
		BY.text = TextDataManger.Instance.LocalLanguageDesc(641);
		结算PanelAgainBtnText.text = TextDataManger.Instance.LocalLanguageDesc(724);
		结算PanelNextBtnText.text = TextDataManger.Instance.LocalLanguageDesc(725);
		adsX2BtnText.text = TextDataManger.Instance.LocalLanguageDesc(723);
		vectoryText.text = TextDataManger.Instance.LocalLanguageDesc(772);


		// A language value of 0 selects the chinese sprites and any other value selects the
		// english ones. SetNativeSize after each assignment resizes the Image to the new sprite's
		// pixel size.
		if (DF.language == 0)
		{
			结算PanelTitle.sprite = chinese结算Title;
			结算PanelTitle.SetNativeSize();
			胜利结算PanelTitle.sprite = chinese胜利Title;
			胜利结算PanelTitle.SetNativeSize();
		}
		else
		{
			结算PanelTitle.sprite = english结算Title;
			结算PanelTitle.SetNativeSize();
			胜利结算PanelTitle.sprite = english胜利Title;
			胜利结算PanelTitle.SetNativeSize();
		}
	}
}
