/*
 * Shows one shop entry's name, price and award. On press it opens a confirmation box built from
 * localized strings and the stored CommodityData, passing that data along. UpdateInfo must run
 * before a press, since cmData starts null.
 */
using UnityEngine;
using UnityEngine.UI;

public class Commodity : MonoBehaviour {

	public Text price;
	public Text isname;
	public Text num;
	public Button select;
	CommodityData cmData;
	void Start () {
		select.onClick.AddListener (() => {
			GameManager.Instance.OpenMessageBox((TextDataManger.Instance.LocalLanguageDesc(1) +"  <color=#90EE90><b>" + cmData.Name +"</b></color>  ? \n" + TextDataManger.Instance.LocalLanguageDesc(0)) + " : "+ TextDataManger.Instance.LocalLanguageDesc(225) +" " +cmData.Price+"\n" +TextDataManger.Instance.LocalLanguageDesc(226)  +cmData.Award + TextDataManger.Instance.LocalLanguageDesc(21), 80, 1f, "购买商品", cmData);
		});
	}
	
	public void UpdateInfo(CommodityData data){
		cmData = data;
		isname.text = data.Name;
		// The price is wrapped in rich text: size 25, light green and bold.
		price.text = TextDataManger.Instance.LocalLanguageDesc(225) +": <size=25><color=#90EE90><b>" +data.Price +"</b></color></size>";
		num.text = data.Award.ToString();
	}
}
