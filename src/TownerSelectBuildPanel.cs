/*
 * Runs the popup for building a tower on a clicked map cell. GetMapInfo must supply the cell
 * position and its XHXCubeClickEvent first, since ChangeTransform, the toggles, confirm and hide
 * all use them. ChangeTransform places the panel near the cell, prices the build and enables
 * buttons against DF.goldXhq. Confirm pays, spawns the chosen prefab above the cell and counts it,
 * which raises the next price.
 */
using UnityEngine;
using UnityEngine.UI;


public class TownerSelectBuildPanel : MonoBehaviour
{

	public static TownerSelectBuildPanel Instance;

	private string 塔的类名称="";
	public Transform panel;

	public Toggle toggle_爆;
	public Text label_爆;
	public Toggle toggle_魔;
	public Text label_魔;
	public Toggle toggle_藏;
	public Text label_藏;
	public Toggle toggle_炮;
	public Text label_炮;
	public Button okBtn;
	public Text okBtnText;
	public Button quiteBtn;

	TowerType selectTown;   //选择塔的类型
	int TrType;
	Vector3 mapXY;      //点击的地图坐标
	XHXCubeClickEvent map;

	/// <summary>
	/// Build order counter, raised on each confirm and stamped on each tower as trOder; it lives on
	/// this instance and starts at 0.
	/// </summary>
	int trOder累加;
	float priceList;//建造的花费
	Toggle[] btns;

	public Sprite sun;
	public Sprite magic;
	public Sprite arrow;
	public Sprite canon;

	void Awake()
	{
		Instance = this;
		// Array order matches the TrType values 0 to 3 set by the toggles.
		btns = new Toggle[] { toggle_爆, toggle_魔, toggle_藏, toggle_炮 };
	}
	// Start is called before the first frame update
	void Start()
	{
		toggle_爆.onValueChanged.AddListener((bool value) =>{
			if(value)
			{
				Debug.Log("选了爆射塔");
				selectTown = TowerType.太阳塔;
				// The prefab name is loaded from Resources under Towers/ on confirm, and TrType
				// indexes DF.已建造塔x的数量Xhq.
				塔的类名称 = "XHQSunTr1";
				TrType = 0;
				ChangeIconPosition();
				CheckBtn();
			}
		});


		toggle_魔.onValueChanged.AddListener((bool value) =>{
			if(value)
			{
				Debug.Log("选了魔法塔");
				selectTown = TowerType.魔法塔;
				塔的类名称 = "XHQMageTr1";
				TrType = 1;
				ChangeIconPosition();
				CheckBtn();
			}
		});
		toggle_藏.onValueChanged.AddListener((bool value) =>{
				if(value)
				{
					Debug.Log("选了半藏塔");
					selectTown = TowerType.弓箭塔;
					塔的类名称 = "XHQArrowTr1";
					TrType = 2;
					ChangeIconPosition();
					CheckBtn();
				}
			});
		toggle_炮.onValueChanged.AddListener((bool value) =>{
			if(value)
			{
				Debug.Log("选了排炮塔");
				selectTown = TowerType.大炮塔;
				塔的类名称 = "XHQCannonTr1";
				TrType = 3;
				ChangeIconPosition();
				CheckBtn();
			}
		});
		okBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(883);
		okBtn.onClick.AddListener(() =>{
			Debug.Log("确认 " + selectTown);
			
			恢复Time();
			// Pays the price from the last UpdateTownerCoast, cast from float to long; the count
			// rises only afterwards, so the next price is three times higher until the cap.
			DF.goldXhq -= (long)priceList;
			XHQDataInfoManger.Instance.刷新全局金币();
			//地图状态恢复
			map.ChangeState(true);
			//长建塔x 
			GameObject towerInfo = Instantiate(Resources.Load<GameObject>("Towers/"+塔的类名称));
			towerInfo.transform.SetParent(XHQManage.Instance.Tr__);
			DF.已建造塔x的数量Xhq[TrType]++;

			XHQDataInfoManger.Instance.ModXHQRankInfo(XHQRankInfotype.People, DF.已建造塔x的数量Xhq[0]+ DF.已建造塔x的数量Xhq[1]+ DF.已建造塔x的数量Xhq[2]+ DF.已建造塔x的数量Xhq[3]);//更新塔的数量
			
			// Placed half a unit above the clicked cell's position, in the parent's local space.
			towerInfo.transform.localPosition = mapXY + new Vector3(0, 0.5f, 0);
			XHQTower tower = towerInfo.GetComponent<XHQTower>();
			XHQManage.Instance.towers.Add(tower);
			tower.TrType = TrType;
			// Incrementing before assignment gives the first tower built trOder 1.
			trOder累加++;
			tower.trOder = trOder累加;
			PanelShowToggle(false);
		});

		quiteBtn.onClick.AddListener(() =>{
			Debug.Log("取消 ");
			PanelShowToggle(false);
	
			 恢复Time();
		});
		// Default selection; setting isOn fires the listener only if the toggle was off, and the
		// panel then hides itself until shown.
		selectTown = TowerType.太阳塔;
		塔的类名称 = "XHQSunTr1";
		toggle_爆.isOn = true;
		transform.gameObject.SetActive(false);


	}

	public void 恢复Time()
    {
		// Both confirm and cancel restore Time.timeScale from XHQDataInfoManger.Instance._xXum.
		Time.timeScale = (float)XHQDataInfoManger.Instance._xXum;
	}

	/// <summary>
	/// 获取地图坐标信息
	/// </summary>
	/// <param name="vector3"></param>
	/// <param name="obj"></param>
	public void GetMapInfo(Vector3 vector3, XHXCubeClickEvent obj)
	{
		this.mapXY = vector3;
		this.map = obj;
	}

	/// <summary>
	/// 展示UI
	/// </summary>
	/// <param name="tog"></param>
	public void PanelShowToggle(bool tog)
	{
		transform.gameObject.SetActive(tog); 
		if(!tog)
        {
			// Hiding also resets the map cell through IntState, so map must already be set by
			// GetMapInfo.
			map.IntState();
		}

	}
   

	/// <summary>
	/// 提示建造后塔样式改变
	/// </summary>
	public void ChangeIconPosition()
	{
		map.ChoseChange(selectTown);
	}
	/// <summary>
	/// 位置更新
	/// </summary>
	public void ChangeTransform()
	{
		ChangeIconPosition();//加上样式的变化
		// Integer division: 1080 gives 1, 2160 gives 2, and anything below 1080 gives 0, which
		// removes every offset below.
		int horznow = Screen.height / 1080;
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(mapXY);

		
		// Example at 1920x1080 with the cell at screen point (1500, 300): centre-relative (540,
		// -240); x is right of centre so it moves left by 240 to 300, and y is below so it moves
		// up by 216 to -24.
		Vector3 coordinate = new Vector3(screenPoint.x - Screen.width / 2, screenPoint.y - Screen.height / 2, 0);
		if (coordinate.x < 0)
		{
			coordinate.x += 200 * horznow;
		}
		else
		{
			coordinate.x -= Screen.width / 8 * horznow;
		}
		if (coordinate.y < 0)
		{
			coordinate.y += Screen.height / 5 * horznow;
		}
		else
		{
			coordinate.y -= Screen.height / 5 * horznow;
		}
		panel.localPosition = coordinate;

		UpdateTownerCoast();
		CheckBtn();
	}

	/// <summary>
	/// 更新塔的建造价格
	/// </summary>
	void UpdateBuildTownerPriceList()
	{
		// The price is 100 times 3 to the power of total towers built, capped at 100000000: 0
		// towers cost 100 and 2 cost 900, and from 13 the cap applies, since 100×3^13 is
		// 159432300.
		if (100 * Mathf.Pow(3, (DF.已建造塔x的数量Xhq[0] + DF.已建造塔x的数量Xhq[1] + DF.已建造塔x的数量Xhq[2] + DF.已建造塔x的数量Xhq[3])) >= 100000000)
		{
			priceList = 100000000;
		}
		else
		{
			priceList = 100 * Mathf.Pow(3, (DF.已建造塔x的数量Xhq[0] + DF.已建造塔x的数量Xhq[1] + DF.已建造塔x的数量Xhq[2] + DF.已建造塔x的数量Xhq[3]));
		}
	}

	/// <summary>
	///更新塔的建造花费
	/// </summary>
	void UpdateTownerCoast()
	{
		UpdateBuildTownerPriceList();
		label_爆.text = ZendaNix.Utils.将数字转化kmb进(priceList);
		label_魔.text = ZendaNix.Utils.将数字转化kmb进(priceList);
		label_藏.text = ZendaNix.Utils.将数字转化kmb进(priceList);
		label_炮.text = ZendaNix.Utils.将数字转化kmb进(priceList);
	}

	/// <summary>
	/// Every toggle is enabled only if gold covers the shared price.
	/// </summary>
	public void CheckBtn()
	{
		for (int i = 0; i < btns.Length; i++)
		{
			btns[i].interactable = DF.goldXhq >= priceList;
		}
		CheckOKBtn();
	}
	/// <summary>
	/// The confirm button follows gold only while some toggle is on; with none on, it keeps its
	/// previous state.
	/// </summary>
	void CheckOKBtn()
	{
		for (int i = 0; i < btns.Length; i++)
		{
			if (btns[i].isOn)
			{
				okBtn.interactable = DF.goldXhq >= priceList;
				return;
			}
		}
	}
}
