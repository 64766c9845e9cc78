/*
 * A market list cell shows an item's icon, a rarity-coloured name, its current price and its
 * change against today's price. Turning the cell's Toggle on pushes the stored item into the
 * market page's selection state and refreshes the detail panel. The plain data classes after it
 * carry market items, trade requests and page contents.
 */
using DefendStar.Shared;
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class MarketIteam : MonoBehaviour
{
    /// <summary>
    /// Set by UpdateMarketIteamInfo and read by the toggle handler, so it must be filled before the
    /// cell can be selected.
    /// </summary>
    MarketIteamInfo _marketIteamInfo;

    public Image _img;

    public Text _name;

    public Text _price;

    public Text _changeInfo;

    public int _fileID;

    private void Start()
    {
        transform.GetComponent<Toggle>().onValueChanged.AddListener((value) =>
        {
            // Only selection reacts. Deselection changes nothing on the market page.
            if (value)
            {

                MarketPanelPageVersion.Instance.selectIteamID = _marketIteamInfo.id;
                MarketPanelPageVersion.Instance.InfoPanelType = 1;
                MarketPanelPageVersion.Instance.fileID = _fileID;
                // The quantity goes back to 1 and the max-number panel is hidden on every new
                // selection. The detail panel refresh comes last so it sees these values.
                MarketPanelPageVersion.Instance.iteamCount = 1;
                MarketPanelPageVersion.Instance.maxNumPanel.gameObject.SetActive(false);
                MarketPanelPageVersion.Instance.UpdateIteamInfoPanelAllInfo();
            }
        });
    }

    public void UpdateMarketIteamInfo(MarketIteamInfo marketIteamInfo)
    {
        _img.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(marketIteamInfo.id));

        _marketIteamInfo = marketIteamInfo;
        // Rarity 1 is white, 2 is orange and 3 is pink. Any other value shows placeholder text
        // instead of the name.
        switch (marketIteamInfo.rarity)
        {
            case 1:
                _name.text = "<color=#FFFFFF>" + marketIteamInfo.name + "</color> ";
                break;
            case 2:
                _name.text = "<color=#FF7D00>" + marketIteamInfo.name + "</color> ";
                break;
            case 3:
                _name.text = "<color=#FF7DE9>" + marketIteamInfo.name + "</color> ";
                break;

            default:
                _name.text = "暂无数据";
                break;
        }
        UpdatePrice(marketIteamInfo.todayPrice,marketIteamInfo.currentPrice);
    }

    public void UpdatePrice(float todayPrice,float currentPrice)
    {
        _price.text= Utils.将数字转化kmb进(currentPrice);
        // The change is relative to today's price. For example, today 200 and current 210 give v =
        // 0.05, shown as "5.00%" in red.
        float v = (currentPrice - todayPrice) / todayPrice;
        if (v > 0.0001)
        {
            _changeInfo.text = ((v * 100f).ToString("F2") + "%");
            _changeInfo.color = Color.red;
        }
        else if (v<=0.0001&& v >= -0.0001)
        {
            _changeInfo.text = ((v * 100f).ToString("F2") + "%");
            _changeInfo.color = Color.white;
        }
        else
        {
            _changeInfo.text = ((v*100f).ToString("F2") + "%");
            _changeInfo.color= Color.green;
        }
    }



}

public class MarketIteamInfo
{
    public int id;
    public string name;
    public float currentPrice;
    public int rarity;
    public string info;
    public float todayPrice;
}

public class MarketSendInfo { 
    public int iteamID;
    public int type;
    public int count;
}

public class MarketPageIteams
{
    public List<MarketIteamInfo> iteams = new List<MarketIteamInfo>();
}

public class PackBackPageIteam
{
    public List<IteamInfo> iteams = new List<IteamInfo>();
}
