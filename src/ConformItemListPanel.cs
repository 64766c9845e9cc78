/*
 * Fills the gift-pack confirmation panel for a bundle. It clears the old item rows, creates one
 * MiniItemInfoSample row per item, writes a price question, and rebinds cancel and ok to this
 * bundle. The NewBundleData overload totals the items' prices and pays by currency: coin, diamond
 * and voucher bundles go through NewShopPanel.PayGift, and charge bundles through an "LB" order.
 * The TimeLimitBundle overload shows the current and original prices and requests an "XSHDLB"
 * order with the bundle id. Both close shopGiftPackPanel before acting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DefendStar.Shared;

public class ConformItemListPanel : MonoBehaviour {

	public Button cancelBtn;
	public Text conformPrice;
	public Transform itemListNode;
    public GameObject itemInfoSample;
    public Button ok;
	public static ConformItemListPanel instance;
	void Awake(){
		instance = this;
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void UpdateItemListPanel(NewBundleData info)
    {
        if(itemListNode.childCount > 0)
        {
            // Destroy takes effect only at the end of the frame, so childCount stays fixed during
            // the loop and every old row is marked.
            for(int i = 0; i < itemListNode.childCount; i++)
            {
                Destroy(itemListNode.GetChild(i).gameObject);
            }
        }

		int _num = 0;
        foreach(KeyValuePair<int,int> _dic in info.ItemDic)
        {
            GameObject itemInfo = Instantiate(itemInfoSample);
            itemInfo.transform.SetParent(itemListNode);
            itemInfo.transform.localScale = Vector3.one;
            itemInfo.GetComponent<MiniItemInfoSample>().UpdateInfoPanel(_dic.Key,_dic.Value);
			// For example, an item priced 50 with count 3 adds 150 to the total, which is
			// formatted by ZendaNix.Utils.将数字转化kmb进 for the label.
			_num +=  GameData.GetItemPrice (_dic.Key) * _dic.Value;
        }
		// A currency value outside these four cases leaves the label's previous text in place.
		switch (info.CurrencyType) {
			case BundleCurrencyType.Coin:
				conformPrice.text = "是否消费 <color=#ffdc30>" + info.Amount + " 金币 </color> 购买 <color=#ffdc30>" + ZendaNix.Utils.将数字转化kmb进 (_num) + "魔石 </color> 礼包 ?";
				break;
			case BundleCurrencyType.Diamond:
				conformPrice.text = "是否消费 <color=#ffdc30>" + info.Amount + " 钻石 </color>  购买 <color=#ffdc30>" + ZendaNix.Utils.将数字转化kmb进 (_num) + "魔石 </color> 礼包 ?";
				break;
			case BundleCurrencyType.Voucher:
				conformPrice.text = "是否消费 <color=#ffdc30>" + info.Amount + " 兑换券 </color>  购买 <color=#ffdc30>" + ZendaNix.Utils.将数字转化kmb进 (_num) + "魔石 </color> 礼包 ?";
				break;
			case BundleCurrencyType.Charge:
				conformPrice.text = "是否消费 <color=#ffdc30>" + info.Amount + " RMB </color>  购买 <color=#ffdc30>" + ZendaNix.Utils.将数字转化kmb进 (_num) + "魔石 </color> 礼包 ?";
				break;
		}	
        // The listeners of an earlier filling go first, so a press runs only this bundle's handler.
        cancelBtn.onClick.RemoveAllListeners(); ok.onClick.RemoveAllListeners();
        cancelBtn.onClick.AddListener(()=>
        {
			UIManager.Instance.CloseUI (EnumUIType.shopGiftPackPanel);
        });
        ok.onClick.AddListener(()=>
        {
			// The bundle id is stored in DF.STARTsAMPLE before the panel closes and payment
			// starts.
			DF.STARTsAMPLE = info.Id;
			UIManager.Instance.CloseUI (EnumUIType.shopGiftPackPanel);
			switch(info.CurrencyType)
			{
				case BundleCurrencyType.Coin :
					NewShopPanel.Instance.PayGift(info.Id);
				break;
				case BundleCurrencyType.Diamond :
					NewShopPanel.Instance.PayGift(info.Id);
				break;
				case BundleCurrencyType.Voucher :
					NewShopPanel.Instance.PayGift(info.Id);
				break;
				case BundleCurrencyType.Charge :
					// The charge path passes "LB" and 0; the bundle id stays available in
					// DF.STARTsAMPLE, set above.
					GameManager.Instance.RequestOrder("LB",0);
				break;
				}
        });
	}

    public void UpdateItemListPanel(TimeLimitBundle info)
    {
        if (itemListNode.childCount > 0)
        {
            for (int i = 0; i < itemListNode.childCount; i++)
            {
                Destroy(itemListNode.GetChild(i).gameObject);
            }
        }

        foreach (KeyValuePair<int, int> _dic in info.ItemDic)
        {
            GameObject itemInfo = Instantiate(itemInfoSample);
            itemInfo.transform.SetParent(itemListNode);
            itemInfo.transform.localScale = Vector3.one;
            itemInfo.GetComponent<MiniItemInfoSample>().UpdateSuiJiInfoPanel(_dic.Key, _dic.Value);
        }
        // This overload computes no item total; the label shows the bundle's current and original
        // prices.
        conformPrice.text = "是否消费 <color=#ffdc30>" + info.CurrentPrice + " RMB </color>  购买 原价 <color=#ffdc30>" + info.OriginalPrice + " RMB </color> 礼包 ?";
        // Old listeners are removed for the same reason as in the other overload.
        cancelBtn.onClick.RemoveAllListeners(); ok.onClick.RemoveAllListeners();
        cancelBtn.onClick.AddListener(() =>
        {
			UIManager.Instance.CloseUI (EnumUIType.shopGiftPackPanel);
        });
        ok.onClick.AddListener(() =>
        {
			UIManager.Instance.CloseUI (EnumUIType.shopGiftPackPanel);
            Debug.Log("买限时礼包");
            GameManager.Instance.RequestOrder("XSHDLB", info.Id);
            // The star panel is reinitialized right after the order request.
            GameManager.Instance.InitStarPanel();
        });
    }
}
