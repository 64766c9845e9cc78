		/*
		 * Fills a dungeon entry card's labels and wires its confirm button according to _type,
		 * with text drawn from TextDataManger and counters read from DF. Start runs UpdateInfo
		 * once; UpdateInfo is public and can be rerun to refresh the card after DF values change.
		 * The 心魔之路 and 绿圈 branches load a scene and reset the first four slots of
		 * DF.DataTrAttValue and DF.DataTrDeathEnemy in the LoadScene callback. The 藏经阁 branch
		 * opens CJGPanel instead. The 鹿大师 branch stays in the current scene and runs the Go副本
		 * coroutine. Only the 绿圈 branch configures watchADS.
		 */
		using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FuBenIconInfo : MonoBehaviour
{
	public FubenIcon _type;
	public Transform 遮罩Node;
	public Text 遮罩TipText;
	public Text titleText;
	public Text jsTitleText;
	public Text jlTitleText;
	public Text jsInfoText;
	public Text wfjsInfoText;
	public Text leftTitleText;
	public Text numOrTip;
	public Text leftUnitText;
	public Button SureBtn;
	public Text SureBtnText;
	public Button teamBtn;
	public Button watchADS;
	public void Start()
	{
		UpdateInfo();
	}
	public void UpdateInfo()
	{
		// UpdateInfo can run more than once, and every branch adds a new handler to SureBtn.
		// Clearing the listeners first keeps one handler, so a single click does not start loading
		// several times.
		SureBtn.onClick.RemoveAllListeners();

		// These four labels are the same for every _type; the switch below fills the rest.
		jsTitleText.text = TextDataManger.Instance.LocalLanguageDesc(622);
		jlTitleText.text = TextDataManger.Instance.LocalLanguageDesc(623);
		leftTitleText.text = TextDataManger.Instance.LocalLanguageDesc(626);
		SureBtnText.text = TextDataManger.Instance.LocalLanguageDesc(625);

		switch (_type)
		{
			case FubenIcon.心魔之路:
				titleText.text = TextDataManger.Instance.LocalLanguageDesc(610);
				jsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(611);
				wfjsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(612);
				leftUnitText.text = TextDataManger.Instance.LocalLanguageDesc(385);
				遮罩Node.gameObject.SetActive(false);
				numOrTip.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.TotalScore);
				// The score is always shown, but the button is enabled only when TotalScore is
				// above zero, so a score of 0 leaves it disabled.
				SureBtn.interactable = DF.playerData.TotalScore > 0;
				SureBtn.onClick.AddListener(delegate ()
				{
					GameManager.Instance.加载场景中阀 = true;
					GameManager.Instance.LoadScene("心魔之路", delegate ()
					{
						ChatPanel.Instance.HideInterChatPanel();
						Debug.Log("成功切换场景");
						// Indices 0 through 3 are cleared in both arrays, so each array must hold
						// at least four entries.
						for (int i = 0; i < 4; i++)
						{
							DF.DataTrAttValue[i] = 0;
							DF.DataTrDeathEnemy[i] = 0;
						}
						GameManager.Instance.白云开幕式(1f);
					});
				});
				break;  
			case FubenIcon.藏经阁:
				titleText.text = TextDataManger.Instance.LocalLanguageDesc(613);
				jsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(614);
				wfjsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(615);
				leftUnitText.text = TextDataManger.Instance.LocalLanguageDesc(627);
				遮罩Node.gameObject.SetActive(false);
				numOrTip.text = ZendaNix.Utils.将数字转化kmb进(DF.cjgNum);
				SureBtn.interactable = true;
				SureBtn.onClick.AddListener(delegate ()
				{
					UIManager.Instance.OpenUICloseOthers(EnumUIType.CJGPanel);
					ChatPanel.Instance.HideAll();
				});
					break;
			case FubenIcon.绿圈:
				titleText.text = TextDataManger.Instance.LocalLanguageDesc(619);
				jsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(620);
				wfjsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(621);
				leftUnitText.text = TextDataManger.Instance.LocalLanguageDesc(627);
				遮罩Node.gameObject.SetActive(false);
				// With zero or fewer runs left, the tip text replaces the count and confirm is
				// disabled. The ad button appears only when DF.adsTog is true.
				if (DF.XHQLeftTimes <= 0)
				{
					numOrTip.text = TextDataManger.Instance.LocalLanguageDesc(592);
					SureBtn.interactable = false;
					watchADS.gameObject.SetActive(DF.adsTog);
				}
				else
				{
					// Concatenating with the empty string turns the count into text, so 3 becomes
					// "3".
					numOrTip.text = "" + DF.XHQLeftTimes;
					SureBtn.interactable = true;
					watchADS.gameObject.SetActive(false);
				}
				// The handler is added in both branches, but with no runs left the button is
				// non-interactable, so it cannot fire.
				SureBtn.onClick.AddListener(delegate ()
				{
					GameManager.Instance.加载场景中阀 = true;
					GameManager.Instance.LoadScene("FB_xunhuanquancc", delegate ()
					{
						ChatPanel.Instance.HideInterChatPanel();
						UIManager.Instance.CloseUIAll();
						GameManager.Instance.ContinueGame();
						Debug.Log("成功切换场景");
						for (int i = 0; i < 4; i++)
						{
							DF.DataTrAttValue[i] = 0;
							DF.DataTrDeathEnemy[i] = 0;
						}
						GameManager.Instance.白云开幕式(1f);
					});

				});
				// Like SureBtn, watchADS has its listeners cleared before its handler is added, so
				// each UpdateInfo call leaves a single CheckMovieTicket handler.
				if (DF.watchXHQAdsCount <= 0)
				{
					watchADS.transform.Find("Text").GetComponent<Text>().text = "明日再来";
				}
				else
				{
					watchADS.transform.Find("Text").GetComponent<Text>().text = "看广告 " ;
				}
				
				// The ad button is enabled only while watchXHQAdsCount is above zero, which
				// matches the label chosen just above.
				watchADS.interactable = DF.watchXHQAdsCount > 0;
				watchADS.onClick.RemoveAllListeners();
				watchADS.onClick.AddListener(delegate()
				{
					DF.AdsType = AdDirectEnum.抽卡券;
					GameManager.Instance.CheckMovieTicket();
				});
				break;
			case FubenIcon.鹿大师:
				titleText.text = TextDataManger.Instance.LocalLanguageDesc(616);
				jsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(617);
				wfjsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(618);
				leftUnitText.text = TextDataManger.Instance.LocalLanguageDesc(627);
				遮罩Node.gameObject.SetActive(false);
				if (DF.LuMasterLeftTimes <= 0)
				{
					numOrTip.text = TextDataManger.Instance.LocalLanguageDesc(592);
					SureBtn.interactable = false;
				}
				else
				{
					numOrTip.text = "" + DF.LuMasterLeftTimes;
					SureBtn.interactable = true;
				}
				SureBtn.onClick.AddListener(delegate ()
				{
					// This branch does not load a scene. It sets 当前刷波类型 to 2, shows the title
					// image, resets the four stat slots, starts Go副本 on this component, and then
					// closes all UI.
					ScrEyM.Ins.当前刷波类型 = 2;
					NewMainPanel.instance.ludashi_Title_Image.gameObject.SetActive(true);
					for (int i = 0; i < 4; i++)
					{
						DF.DataTrAttValue[i] = 0;
						DF.DataTrDeathEnemy[i] = 0;
					}
					StartCoroutine(Go副本());
					UIManager.Instance.CloseUIAll();
				});

					break;
		}
	}
	/// <summary>
	/// Timed sequence: it sets the "war" animator bool and waits 1s, plays the "出兵" effect and
	/// waits 2.1s. It then calls 使场上所有敌人自杀(2) 3.1s after start, and ends with a final 2.5s wait.
	/// </summary>
	IEnumerator Go副本()
	{

		NewMainPanel.instance.goBossController.SetBool("war", true);
		yield return new WaitForSeconds(1f);
		AudioManager.Instance.PlayAudioEffect("出兵", 1.5f, 1, "");
		yield return new WaitForSeconds(2.1f);

		ScrEyM.Ins.使场上所有敌人自杀(2);
		yield return new WaitForSeconds(2.5f);
	}
}
