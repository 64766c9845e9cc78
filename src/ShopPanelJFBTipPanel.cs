/*
 * Describes a purchasable item (JFGood: item id and unit price) and fills a tip panel with its
 * name, description, quantity, unit price and total, each number formatted by
 * ZendaNix.Utils.将数字转化kmb进. UpdateTipInfo is the entry point that loads a JFGood into the panel
 * and sets the quantity to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class JFGood
{
    public int itemID;
    public int price;

}
public class ShopPanelJFBTipPanel : MonoBehaviour
{
    //购买物品信息
    public Text titleText;
    public Text content;

    //单价
    private int singlePrice;
    public Text singlePriceText;

    //总价
    private int TotalPrice;
    public Text TotalPriceText;

    //数量
    private int num;
    public Text numText;

    //按钮
    [SerializeField]
    public Button reduceBtn;
    [SerializeField]
    public Button addBtn;

    [SerializeField]
    public Button buyBtn;


    // Start is called before the first frame update
    void Start()
    {
        // These show whatever singlePrice and TotalPrice already hold, which is 0 unless
        // UpdateTipInfo ran first.
        singlePriceText.text = ZendaNix.Utils.将数字转化kmb进(singlePrice);
        TotalPriceText.text = ZendaNix.Utils.将数字转化kmb进(TotalPrice);

        num = 0;
         numText.text = num.ToString();

        reduceBtn.onClick.AddListener(() =>
        {
        });

        addBtn.onClick.AddListener(() =>
        {
        });

        buyBtn.onClick.AddListener(() =>
        {
        });
    }

    //更新提示信息
    public void UpdateTipInfo(JFGood info)
    {
        //根据id获取详细信息
        var str = GameData.GetIteamNameAndDesc(info.itemID);
        // GetIteamNameAndDesc returns an array that is read as the name at index 0 and the
        // description at index 1.
        titleText.text = str[0];
        content.text = str[1];
        num = 1;
        numText.text = num.ToString();

        singlePrice = info.price;
        singlePriceText.text = ZendaNix.Utils.将数字转化kmb进(singlePrice);

        // With num set to 1 just above, the total equals the unit price; for example, a price of
        // 250 gives a total of 250.
        TotalPrice = singlePrice * num;
        TotalPriceText.text = ZendaNix.Utils.将数字转化kmb进(TotalPrice);
    }
}
