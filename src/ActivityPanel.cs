/*
 * Drives an in-game activity screen whose tab is held in ActivityPanel.page. Start wires the
 * buttons, fires several GameManager requests and starts an async product fetch.
 * UpdateActivityInfo then shows one content node for the tab and fills its pre-made child entries
 * by index from DF lists. The JJL tab is rebuilt from a GeneralTokenResponse, and claims go
 * through GetJJL, which re-renders on reply. The 累充奖励 tab is rebuilt from a RechargeResponse.
 * ActivityTipInfo tab toggles switch ActivityPanel.Instance.page, and ActivityTipIteamInfo gates
 * buying one product by price, stock, purchase limit and an expiry timer.
 */
using System;
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;
using DefendStar.Shared;
using System.Linq;

public class ActivityPanel : MonoBehaviour
{
	public Transform tipNode;
	public Transform contentNode;
	public Text dateRange;
	public Button gotoGetDiamond;
	public Button quiteBtn;
	public Text titleTip;
	public Text tipText;
	public Text timeText;
	public GameObject tip;
	public GameObject actInfo_ad;
	public GameObject actInfo_iteam;
	public GameObject actInfo_time;
	public GameObject actInfo_np;
	public GameObject actInfo_lb;
	public GameObject actiInfo_LC;

	public Transform skillsACNode;
	public Transform npDataACNode;
	public Transform npTimeACNode;
	public Transform onlineACNode;
	public Transform JJLGiftACNode;
	public Transform CZGiftACNode;

	public Transform skillsACSP;
	public Transform npDataACSP;
	public Transform npTimeACSP;
	public Transform onlineACSP;
	public Transform jjlUpNode;
	public Transform jjlUpTextNode;
	public Transform jjlDownNode;
	public Transform jjlDownTextNode;
	public Transform CzACSP;

	public Text 技能书仓库TipText;
	public Text 新人嘉年华TipText;
	public Text 萌新大放送TipText;
	public Text 在线奖励TipText;

	/// <summary>
	/// Current tab, read by UpdateActivityInfo and UpdateInfoData; ActivityTipInfo writes it
	/// through Instance before asking for a refresh.
	/// </summary>
	public ActivityTipName page;
	public int typeNum;
	public int index;


	public Image titleText;
	public Sprite chineseActivity;
	public Sprite englishActivity;

	public static ActivityPanel Instance;



	public GameObject skillBookDepositoryBtn;

	public Toggle skillGroupToggle;
	public Toggle cuteNewToggle;
	public Toggle newPlayerToggle;
	public Toggle grownToggle;
	public Toggle lcToggle;
	public int 累计时间 = 900;
	/// <summary>
	/// Last GeneralTokenResponse given to UpdateJJLPanelInfo.
	/// </summary>
	GeneralTokenResponse jjlData;
	public Text jjlTimeText;
	public Button buyJJLBtn;
	public Text buyJJLBtnText;
	public Button jjlHelpBtn; // 帮助按钮
	public Image layerSlider;
	public List<int> 每个广告的状态 = new List<int>();

	public Button gotoShopBtn;

	/// <summary>
	/// Running child index shared by both loops of UpdateJJLPanelInfo; each loop resets it to 0
	/// first.
	/// </summary>
	int jjlnum;

	void Awake()
	{
		// Assigned in Awake so other components' Start code and click handlers can reach the panel
		// through Instance.
		Instance = this;
	}


	void Start()
	{
		RedPotData.activityBtnNum = 2;
		GameManager.Instance.AdsStart();

		gotoGetDiamond.onClick.AddListener(() => {
			UIManager.Instance.OpenUICloseOthers(EnumUIType.ShopPanel);
			TimerManager.Instance.AddTimer("gotoShopBtn", 0.5f, delegate
			{
			});
		});
		quiteBtn.onClick.AddListener(() => {
			UIManager.Instance.CloseUIAll();
		});
		GameManager.Instance.SendGetDayStageGift();

		GameManager.Instance.GetHasBuyACItemList();

		// GetProductList is async void, so Start does not wait for it. The page choice and texts
		// below are set before products arrive, and IntActivityPanel runs only once the fetch
		// succeeds.
		GetProductList();
		// With DF.adsTog off, the skill-book tab button and node are hidden and the panel opens on
		// 新人嘉年华 instead.
		page = DF.adsTog ? ActivityTipName.技能书仓库 : ActivityTipName.新人嘉年华;
		skillBookDepositoryBtn.gameObject.SetActive(DF.adsTog);
		skillsACNode.gameObject.SetActive(DF.adsTog);

		titleTip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(462);
		tipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(463);
		timeText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(464);

		技能书仓库TipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(478);
		新人嘉年华TipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(479);
		萌新大放送TipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(480);
		在线奖励TipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(481);

		// Only language 0 gets the Chinese title sprite; any other value gets the English one.
		// SetNativeSize then resizes the image to whichever sprite was chosen.
		if (DF.language == 0)
		{
			titleText.sprite = chineseActivity;
		}
		else
		{
			titleText.sprite = englishActivity;
		}
		titleText.SetNativeSize();


		/// 将军令/////////////////////////////////
		buyJJLBtn.onClick.AddListener(() => {
			Debug.Log("买将军令");
			GameManager.Instance.RequestOrder("JJL", 0);
		});

		jjlHelpBtn.onClick.AddListener(() => {
			Debug.Log("将军令帮助文档");
			GameManager.Instance.OpenMessageBox("将军令帮助文档", 80, 1.0f, "普通弹窗", null, false);
		});
		gotoShopBtn.onClick.AddListener(() => {
			UIManager.Instance.OpenUICloseOthers(EnumUIType.ShopPanel);
			TimerManager.Instance.AddTimer("gotoShopBtn", 0.5f, delegate
			{
			});
		});
	}

	/// <summary>
	/// On a null reply nothing is built and IntActivityPanel is never called. Each product gets its
	/// own actInfo_iteam instance under npTimeACSP, created in list order, and every instance joins
	/// that node's ToggleGroup so only one stays selected.
	/// </summary>
	async void GetProductList()
	{
		var task = await NetManager.Instance.GameService.ProductList();
		if (task != null)
		{
			DF.productList = task;
			foreach (var info in DF.productList)
			{
				GameObject actInfo = Instantiate(actInfo_iteam, npTimeACSP.transform.position, Quaternion.identity) as GameObject;
				actInfo.transform.SetParent(npTimeACSP);
				actInfo.transform.localScale = Vector3.one;
				actInfo.GetComponent<ActivityIteam>().UpdateActivityInfo(info);
				actInfo.GetComponent<ActivityIteam>().Select.group = npTimeACSP.GetComponent<ToggleGroup>();
			}
			IntActivityPanel();
		}
	}

	public void IntActivityPanel()
	{
		GameManager.Instance.CloseWaitingPanel();
		UpdateActivityInfo();
	}

	/// <summary>
	/// Exactly one of the six content nodes stays active, matching page. Toggles are set to mirror
	/// page, but no toggle field exists for 在线奖励. The JJL and 累充奖励 tabs take their data from
	/// GameManager rather than from DF lists here.
	/// </summary>
	public void UpdateActivityInfo()
	{
		GameManager.Instance.CloseWaitingPanel();
		skillsACNode.gameObject.SetActive(page == ActivityTipName.技能书仓库);
		npTimeACNode.gameObject.SetActive(page == ActivityTipName.新人嘉年华);
		npDataACNode.gameObject.SetActive(page == ActivityTipName.萌新大放送);
		onlineACNode.gameObject.SetActive(page == ActivityTipName.在线奖励);
		JJLGiftACNode.gameObject.SetActive(page == ActivityTipName.成长礼包);
		CZGiftACNode.gameObject.SetActive(page == ActivityTipName.累充奖励);

		skillGroupToggle.isOn = page == ActivityTipName.技能书仓库;
		cuteNewToggle.isOn = page == ActivityTipName.新人嘉年华;
		newPlayerToggle.isOn = page == ActivityTipName.萌新大放送;
		grownToggle.isOn = page == ActivityTipName.成长礼包;
		lcToggle.isOn = page == ActivityTipName.累充奖励;

		switch (page)
		{
			case ActivityTipName.技能书仓库:
				// Child i of skillsACSP shows entry i. skillsACSP needs at least
				// DF.SignContents.Count children, and DF.SignDays must be at least as long.
				for (int i = 0; i < DF.SignContents.Count; i++)
				{
					skillsACSP.GetChild(i).GetComponent<activityADInfo>().UpdateActivityInfo(DF.SignContents[i], DF.SignDays[i]);
				}
				break;
			case ActivityTipName.新人嘉年华:
				// These children are the ones GetProductList instantiated in the same order, so
				// product i always lands on child i.
				if (DF.productList.Length != 0)
				{
					for (int i = 0; i < DF.productList.Length; i++)
					{
						npTimeACSP.GetChild(i).GetComponent<ActivityIteam>().UpdateActivityInfo(DF.productList[i]);
					}
				}
				break;
			case ActivityTipName.萌新大放送:
				for (int i = 0; i < DF.NewPlayerGift.Count; i++)
				{
					// The second argument is 1-based, so the first gift is passed 1.
					npDataACSP.GetChild(i).GetComponent<activityNPInfo>().UpdateNPInfo(DF.NewPlayerGift[i], i + 1);
				}
				break;
			case ActivityTipName.在线奖励:
				// Reuses existing entries under onlineACSP and creates only the missing ones.
				// UpdateInfoData later addresses those children by index.
				int onlineIndex = 0;
				foreach (var info in DF.actOnlineTimeList)
				{
					// For example, with 3 existing children and 5 entries, children 0 to 2 are
					// reused and 2 new ones are instantiated. Repeated visits therefore do not
					// pile up duplicates.
					GameObject actInfo = onlineIndex < onlineACSP.childCount ? onlineACSP.GetChild(onlineIndex).gameObject : Instantiate(actInfo_time, onlineACSP.transform.position, Quaternion.identity) as GameObject;
					onlineIndex++;
					actInfo.transform.SetParent(onlineACSP);
					actInfo.transform.localScale = Vector3.one;
					actInfo.GetComponent<ActivityOnlineTimeInfo>().UpdateActivityInfo(info);
				}
				break;
			case ActivityTipName.成长礼包:
				GameManager.Instance.InitJJLData();
				break;
			case ActivityTipName.累充奖励:
				GameManager.Instance.InitLCPanel();
				break;
		}
	}

	/// <summary>
	/// Refreshes the current tab's entries in place; it does not switch nodes or create children.
	/// The 在线奖励 case needs UpdateActivityInfo to have created the children first, and the JJL and
	/// 累充奖励 tabs are not handled here.
	/// </summary>
	public void UpdateInfoData()
	{
		switch (page)
		{
			case ActivityTipName.技能书仓库:
				for (int i = 0; i < DF.SignContents.Count; i++)
				{
					skillsACSP.GetChild(i).GetComponent<activityADInfo>().UpdateActivityInfo(DF.SignContents[i], DF.SignDays[i]);
				}
				titleTip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(462);
				tipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(463);
				timeText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(464);
				break;
			case ActivityTipName.新人嘉年华:
				for (int i = 0; i < DF.productList.Length; i++)
				{
					npTimeACSP.GetChild(i).GetComponent<ActivityIteam>().UpdateActivityInfo(DF.productList[i]);
				}
				break;
			case ActivityTipName.萌新大放送:
				for (int i = 0; i < DF.NewPlayerGift.Count; i++)
				{
					npDataACSP.GetChild(i).GetComponent<activityNPInfo>().UpdateNPInfo(DF.NewPlayerGift[i], i + 1);
				}
				break;
			case ActivityTipName.在线奖励:
				for (int i = 0; i < DF.actOnlineTimeList.Count; i++)
				{
					onlineACSP.GetChild(i).GetComponent<ActivityOnlineTimeInfo>().UpdateActivityInfo(DF.actOnlineTimeList[i]);
				}
				break;
		}
	}

	/// <summary>
	/// Stores the response and copies ChargeState into DF.scAward. The buy button is enabled only
	/// while the token is not valid. The first loop walks DF.jjlUpData in enumeration order and
	/// pairs the jjlnum-th child of the upper and lower rows, so both rows need at least as many
	/// children as there are keys.
	/// </summary>
	public void UpdateJJLPanelInfo(GeneralTokenResponse data)
	{
		jjlData = data;

		UnityEngine.Debug.Log(" 1 ActivityPanel UpdateJJLPanelInfo DF.scAward : " + DF.scAward);

		DF.scAward = data.ChargeState;
		UnityEngine.Debug.Log(" 2 ActivityPanel UpdateJJLPanelInfo  DF.scAward : " + DF.scAward);
		buyJJLBtn.interactable = !data.IsValid;
		if (data.IsValid)
		{
			jjlTimeText.text = "月底重置  ";
		}
		else
		{
			jjlTimeText.text = "月底重置 ";
		}

		jjlnum = 0;
		foreach (var item in DF.jjlUpData)
		{
			// 正常礼包
			Button jjlUP = jjlUpNode.GetChild(jjlnum).GetComponent<Button>();
			// An upper reward is claimable only when the stage has reached its key, the key is
			// neither 6 nor 25, and it is not in OffSteps. For example, at stage 10, key 6 is
			// never claimable.
			jjlUP.interactable = DF.playerData.DataBoMaxNum >= item.Key && item.Key != 6
		 && item.Key != 25 && !data.OffSteps.Contains(item.Key);
			if (!data.OffSteps.Contains(item.Key))
			{
				jjlUP.transform.Find("Text").GetComponent<Text>().text = item.Value;
			}
			else
			{
				jjlUP.transform.Find("Text").GetComponent<Text>().text = "已领取";
			}
			
			
			
			jjlUpTextNode.GetChild(jjlnum).GetComponent<Text>().text = item.Key + "";
			// Listeners are cleared before adding one, so repeated refreshes do not stack
			// handlers. Since C# 5 each foreach iteration captures its own item, so each button
			// claims its own key.
			jjlUP.onClick.RemoveAllListeners();
			jjlUP.onClick.AddListener(() =>
			{
				Debug.Log("正常礼包领取");
				GetJJL(1, item.Key.ToString());
			});
			
			// 充值礼包
			Button jjlDown = jjlDownNode.GetChild(jjlnum).GetComponent<Button>();
			// The lower row also needs data.IsValid, and its claimed set is OnSteps.
			// DF.jjlDownData must hold an entry for every key in DF.jjlUpData.
			jjlDown.interactable = DF.playerData.DataBoMaxNum >= item.Key && data
		 .IsValid && !data.OnSteps.Contains(item.Key);
			if (!data.OnSteps.Contains(item.Key))
			{
				jjlDown.transform.Find("Text").GetComponent<Text>().text = DF
		 .jjlDownData[item.Key];
			}
			else
			{
				jjlDown.transform.Find("Text").GetComponent<Text>().text = "已领取";
			}
			
			jjlDownTextNode.GetChild(jjlnum).GetComponent<Text>().text = item.Key + "";
			jjlDown.onClick.RemoveAllListeners();
			jjlDown.onClick.AddListener(() =>
			{
				Debug.Log("充值礼包领取");
				GetJJL(2, item.Key.ToString());
			});
			ScrUIRightPanle.Instance.刷新塔的各项属性();
			jjlnum++;
		}

		// Walks the keys in order, adding each to 初始值 before testing it, so 初始值[jjlnum - 1] is the
		// previous key. The loop stops at the first key at or above the stage. If the stage is
		// above every key, fillAmount is left unchanged.
		jjlnum = 0;
		List<int> 初始值 = new List<int>();
		foreach (var item in DF.jjlUpData)
		{
			初始值.Add(item.Key);
			if (DF.playerData.DataBoMaxNum <= item.Key)
			{

				if (DF.playerData.DataBoMaxNum > 1 && jjlnum > 0)
				{
					// Runs only when the current stage is above 1 and at or below this key, and
					// this is not the first key, so a previous key exists.
					int temp1 = DF.playerData.DataBoMaxNum - 初始值[jjlnum - 1];
					int temp2 = item.Key - 初始值[jjlnum - 1];
					// For example, keys 1, 5, 10 at stage 7 break at key 10 with jjlnum 2. Then
					// temp1 = 2 and temp2 = 5, so num1 = 0.017 * 0.4 = 0.0068 and num2 = 1.48 / 57
					// ≈ 0.02596, giving a fill of about 0.0328.
					double num1 = 0.017 * ((double)temp1 / (double)temp2);
					Debug.Log("temp1 = " + temp1);
					Debug.Log("temp2 = " + temp2);
					Debug.Log("num1 " + num1);
					double num2 = (jjlnum - 0.52) / 57;
					layerSlider.fillAmount = (float)(num1 + num2);
					Debug.Log("num1 :" + num1 + " num2 :" + num2 + " fillAmount : " + (float)(num1 + num2));
					break;
				}
				else if (DF.playerData.DataBoMaxNum == 1 || jjlnum == 0)
				{
					layerSlider.fillAmount = 0.007894737f;
					break;
				}
				else
				{
					layerSlider.fillAmount = 0f;
					break;
				}
			}
			jjlnum++;
		}
	}

	/// <summary>
	/// Blocks repeated taps while a claim request is in flight.
	/// </summary>
	bool isGetGeneralTokenRewardProcess;

	/// <summary>
	/// type is 1 from the upper row and 2 from the lower. layer is always item.Key.ToString() from
	/// those callers, so int.Parse gets back the key. A null reply leaves the panel as it was.
	/// </summary>
	public async void GetJJL(int type, string layer)
	{
		// Blocks repeated taps while a claim request is in flight. The flag is reset when the
		// call returns or throws.
		if (isGetGeneralTokenRewardProcess)
		{
			return;
		}
		isGetGeneralTokenRewardProcess = true;
		GeneralTokenResponse received;
		try { received = await NetManager.Instance.GameService.GetGeneralTokenReward(type, int.Parse(layer)); }
		finally { isGetGeneralTokenRewardProcess = false; }
		if (received != null)
		{
			GameManager.Instance.JJLCheckResult(received);
			UpdateJJLPanelInfo(received);

		}
	}

	/// <summary>
	/// Builds one 累充奖励 row under CzACSP. Scale and rotation are reset so the row does not keep the
	/// values it had when parented. The current lcData is passed in, which is why UpdateLCPanel
	/// assigns lcData before creating rows. tog sets the row's visibility.
	/// </summary>
	public void NewLCModle(int key, string value, bool tog, int index)
	{
		GameObject actInfo = Instantiate(actiInfo_LC, CzACSP.position, Quaternion.identity) as GameObject;
		actInfo.transform.SetParent(CzACSP);
		actInfo.transform.localScale = Vector3.one;
		actInfo.transform.localRotation = Quaternion.Euler(Vector3.zero);
		actInfo.GetComponent<activityLCInfo>().UpdateActivityInfo(key, value, lcData, index);
		actInfo.SetActive(tog);
	}

	RechargeResponse lcData;

	public void UpdateLCPanel(RechargeResponse data)
	{
		lcData = data;

		UnityEngine.Debug.Log(" 1 ActivityPanel UpdateLCPanel  DF.scAward : " + DF.scAward);

		DF.scAward = data.ChargeState;
		UnityEngine.Debug.Log(" 2 ActivityPanel UpdateLCPanel DF.scAward : " + DF.scAward);

		// Destroy is deferred to the end of the frame, so childCount and GetChild(i) stay stable
		// during this loop. New rows are appended after the old ones until the old ones are
		// removed.
		if (CzACSP.childCount > 0)
		{
			for (int i = 0; i < CzACSP.childCount; i++)
			{
				Destroy(CzACSP.GetChild(i).gameObject);
			}
		}

		int z = 0;
		// A claimed tier (its index is in Steps) is visible only if it is the highest claimed
		// index. Steps.Max() is evaluated only inside that branch, so Steps is never empty there.
		// An unclaimed tier is visible if Total reaches its key or it is among the first three
		// unreached tiers. For example, with Total 150 and keys 100 to 500 in steps of 100, none
		// claimed: 100 through 400 show and 500 is hidden once z reaches 3.
		foreach (var item in DF.CZTotal)
		{
			if (data.Steps.Contains(item.Value.index))
			{
				NewLCModle(item.Key, item.Value.str, item.Value.index == data.Steps.Max(), item.Value.index);
			}
			else
			{
				NewLCModle(item.Key, item.Value.str, data.Total >= item.Key || z < 3, item.Value.index);
				if (data.Total < item.Key)
				{
					z++;
				}
			}
		}

		ScrUIRightPanle.Instance.刷新塔的各项属性();
	}
}



/// <summary>
/// Name and type pair handed to ActivityTipInfo.UpdateTipInfo.
/// </summary>
public class ActivityTip
{

	public string name;
	public ActivityTipName type;

}

/// <summary>
/// A tab toggle for one ActivityTipName.
/// </summary>
public class ActivityTipInfo : MonoBehaviour
{
	public Text toggleText;
	public Toggle toggle;
	public Image redPot;
	public int togNum;
	public ActivityTipName type;
	private const int timeSpanMs = 500;
	/// <summary>
	/// Update calls CheckRedPot at most once every timeSpanMs milliseconds, measured with
	/// Environment.TickCount.
	/// </summary>
	int nextSendTickCount = System.Environment.TickCount;

	void Start()
	{
		togNum = 1;
		toggle.onValueChanged.AddListener(delegate (bool value)
		{
			// Switching to a different tab colours the label white, sets page and refreshes,
			// except for 在线奖励, which only logs. Turning the toggle off, or on for the tab already
			// shown, colours it yellow. togNum counts switches from its start value of 1.
			if (value && ActivityPanel.Instance.page != type)
			{
				togNum += 1;
				toggleText.color = UnityEngine.Color.white;
				Debug.Log("type : " + type);
				ActivityPanel.Instance.page = type;
				switch (type)
				{
					case ActivityTipName.技能书仓库:
						ActivityPanel.Instance.UpdateActivityInfo();
						break;
					case ActivityTipName.新人嘉年华:
						Debug.Log("SendGoodListMessage");
						ActivityPanel.Instance.UpdateActivityInfo();
						break;
					case ActivityTipName.在线奖励:
						Debug.Log("SendOnlineStateMessage");
						break;
					case ActivityTipName.萌新大放送:
						ActivityPanel.Instance.UpdateActivityInfo();
						break;
					case ActivityTipName.成长礼包:
						Debug.Log("成长礼包 -> 将军令");
						ActivityPanel.Instance.UpdateActivityInfo();
						break;
					case ActivityTipName.累充奖励:
						Debug.Log("累充奖励 ");
						ActivityPanel.Instance.UpdateActivityInfo();
						break;
				}
				return;
			}
			toggleText.color = UnityEngine.Color.yellow;
		});
	}

	void Update()
	{
		if (System.Environment.TickCount > nextSendTickCount)
		{
			CheckRedPot();
			nextSendTickCount = System.Environment.TickCount + timeSpanMs;
		}
	}

	void CheckRedPot()
	{
	}

	void ShowWaitingPanel()
	{
		GameManager.Instance.ShowWaitingPanel();
	}

	public void UpdateTipInfo(ActivityTip info)
	{
		toggleText.text = info.name;
		type = info.type;
	}

	public void SendGoodListMessage()
	{
	}

	void SendOnlineStateMessage()
	{
	}
}

/// <summary>
/// Detail view for one Product: a quantity stepper, a total price, stock, a purchase limit and a
/// countdown to the product's expiry.
/// </summary>
public class ActivityTipIteamInfo : MonoBehaviour
{
	public Text tItle;
	public Text time;
	public Text curPrice;
	public Text oldPrice;
	public Text quotaNum;
	public Text PurchasedNum;

	public Text numText;
	public Text totalPriceText;
	public Text stockNum;
	public Text ownDimon;
	public int _num;

	Product _info;
	private const int timeSpanMs = 200;
	int nextSendTickCount = System.Environment.TickCount;

	public Button reduceBtn;
	public Button addBtn;
	public Button buyBtn;
	public Text buyBtnText;

	public Text curPriceTitle;
	public Text originalPriceTitle;
	public Text totalPrice;
	public Text ownPrice;

	/// <summary>
	/// Holds whichever instance woke last.
	/// </summary>
	public static ActivityTipIteamInfo Instance;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// Placeholder until UpdateTipInfo supplies a real product. The interactable states below
		// depend on its ItemId.
		_info = new Product();

		reduceBtn.onClick.AddListener(() =>
		{
			// Both stepper buttons go through UpdateText, which ends in CheckBtn, so the buttons
			// are re-gated after every change.
			_num -= 1;
			UpdateText();
		});
		addBtn.onClick.AddListener(() =>
		{
			_num += 1;
			UpdateText();
		});
		buyBtn.onClick.AddListener(() =>
		{
			// The "ActivityGoods" timer debounces the buy button for 2 seconds. The confirmation
			// box receives Amount and _num.
			if (TimerManager.Instance.GetTimerLeft("ActivityGoods") <= 0)
			{
				TimerManager.Instance.AddTimer("ActivityGoods", 2);
				GameManager.Instance.OpenMessageBox(
					Singleton<TextDataManger>.Instance.LocalLanguageDesc(330) + _num + Singleton<TextDataManger>.Instance.LocalLanguageDesc(248) + GameData.GetIteamName(_info.ItemId) + " ? ", 80, 1.0f, "活动商品", new int[] { _info.Amount, _num }, false);
			}
		});

		addBtn.interactable = _info.ItemId > 0;
		reduceBtn.interactable = _info.ItemId > 0;
		buyBtn.interactable = _info.ItemId > 0;

		curPriceTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(467);
		originalPriceTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(468);
		totalPrice.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(469);
		ownPrice.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(470);
	}


	void Update()
	{
		if (System.Environment.TickCount > nextSendTickCount)
		{
			// Formats the remaining seconds as h : m : s without zero padding. For example, 3725 s
			// gives 1 : 2 : 5.
			float timer = TimerManager.Instance.GetTimerLeft(_info.ItemId.ToString());
			time.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(465) + ": " + (int)timer / 3600 + " : " + ((int)(timer % 3600) / 60) + " : " + ((int)(timer % 3600) % 60);
			nextSendTickCount = System.Environment.TickCount + timeSpanMs;
		}
	}

	public void UpdateTipInfo(Product info)
	{
		_info = info;
		tItle.text = GameData.GetIteamName(info.ItemId);
		curPrice.text = Utils.将数字转化kmb进(info.CurrentPrice);
		oldPrice.text = Utils.将数字转化kmb进(info.OriginalPrice);
		// ts is measured against local time, and h holds the whole span in seconds, negative once
		// expired. The timer is added only when none is running for this ItemId, so re-showing a
		// product does not restart it. When it runs out, CheckBtn is called.
		TimeSpan ts = info.ExpireDate - DateTime.Now;

		// Countdown length in seconds, taken from the whole span.
		int h = (int)ts.TotalSeconds;

		if (TimerManager
			 .Instance
			 .GetTimerLeft(_info.ItemId.ToString()) == 0)
		{
			TimerManager.Instance.AddTimer(info.ItemId.ToString(), h, delegate () { CheckBtn(); });
		}

		// The quantity always restarts at 0 for a newly shown product.
		_num = 0;

		UpdateText();
	}

	public void UpdateText()
	{
		numText.text = _num.ToString();
		totalPriceText.text = Utils.将数字转化kmb进(_info.CurrentPrice * _num);
		// The purchased count is looked up in hasBuyACIteam by _info.Amount, not by ItemId.
		if (DF.playerData.hasBuyACIteam.ContainsKey(_info.Amount))
		{
			PurchasedNum.text = (Singleton<TextDataManger>.Instance.LocalLanguageDesc(251) + " : " + DF.playerData.hasBuyACIteam[_info.Amount]);
		}
		else
		{
			PurchasedNum.text = (Singleton<TextDataManger>.Instance.LocalLanguageDesc(251) + " : " + 0);
		}
		stockNum.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(466) + " : " + Utils.将数字转化kmb进(_info.LeftNum) + " / " + Utils.将数字转化kmb进(_info.SaleNum);
		quotaNum.text = (Singleton<TextDataManger>.Instance.LocalLanguageDesc(252) + " : " + _info.LimitTimes);

		ownDimon.text = Utils.将数字转化kmb进(DF.playerData.Diamond);

		CheckBtn();
	}


	/// <summary>
	/// Add is enabled only if one more unit is affordable (price × (_num + 1)), stock remains, the
	/// item is real and the limit is not reached. For example, with limit 5, 3 already bought and
	/// _num 2, 2 &gt;= 5 - 3 disables Add. Buy needs _num ≥ 1, funds, a running timer, stock and a
	/// remaining limit.
	/// </summary>
	public void CheckBtn()
	{
		reduceBtn.interactable = _num >= 1;
		if (!DF.playerData.hasBuyACIteam.ContainsKey(_info.Amount))
		{
			if (DF.playerData.Diamond < _info.CurrentPrice * (_num + 1) || _info.ItemId == 0 || _num >= _info.LimitTimes || _info.LeftNum <= 0)
			{
				addBtn.interactable = false;
			}
			else
			{
				addBtn.interactable = true;
			}
		}
		else if (DF.playerData.Diamond < _info.CurrentPrice * (_num + 1) || _num >= _info.LimitTimes - DF.playerData.hasBuyACIteam[_info.Amount] || _info.LeftNum <= 0 || _info.LimitTimes == DF.playerData.hasBuyACIteam[_info.Amount] || _info.ItemId == 0)
		{
			addBtn.interactable = false;
		}
		else
		{
			addBtn.interactable = true;
		}



		if (_num <= 0 || DF.playerData.Diamond < _info.CurrentPrice * _num || TimerManager.Instance.GetTimerLeft(_info.ItemId.ToString()) <= 0 || _info.ItemId == 0 || _info.LeftNum <= 0 || (DF.playerData.hasBuyACIteam.ContainsKey(_info.Amount) && DF.playerData.hasBuyACIteam[_info.Amount] >= _info.LimitTimes))
		{
			buyBtn.interactable = false;
		}
		else
		{
			buyBtn.interactable = true;
		}
		// The sold-out label takes priority over the expired label, and either replaces the
		// default text 122.
		if (_info.LeftNum <= 0)
		{
			buyBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(367);
		}
		else if (TimerManager.Instance.GetTimerLeft(_info.ItemId.ToString()) <= 0)
		{
			buyBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(366);
		}
		else
		{
			buyBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(122);
		}
	}
}
