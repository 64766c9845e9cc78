/*
 * Renders one bundle offer into up to four icon slots under paopaoNode, along with ratio, price
 * and multiplier labels. UpdateInfo first hides all four slots. Non-skill-book items then fill
 * slots in dictionary order, each opening the mini item info panel on click, while skill books
 * (GameData Type 1) are summed by rarity. The three sums then take the remaining slots as generic
 * common, high and top book icons, so items come first and later categories are dropped once four
 * slots are used.
 */
using System;
using UnityEngine;
using UnityEngine.UI;



    public class StarGift : MonoBehaviour
    {
        public Text priceRatio;

        public Transform paopaoNode;

        public Text getRatio;

        public Text price;
 
        public DefendStar.Shared.NewBundleData data;

    //新增数量描述
    public Text Xnum;

    //新增 将所给物品分类为    普通技能书Num     高级技能书Num    极品技能书Num     三种类型
    int 普通技能书Num;
    int 高级技能书Num;
    int 极品技能书Num;

    //新增研习页面样式配置   配置资源对应三种样式
    public Sprite comoonBook;
    public Sprite hightBook;
    public Sprite topBook;


    public void UpdateInfo(DefendStar.Shared.NewBundleData info)
        {
        data = info;
        // Multiple is shown as a percentage, e.g. a Multiple of 2 gives "价值提升 200 %".
        priceRatio.text = "价值提升 " + info.Multiple*100+" %";
        getRatio.text = "购买将获得 ￥ " + info.Amount + " x " + info.Multiple + " 的 资源";

        ////修改数量描述
        Xnum.text = "X"+ info.Multiple;
        ////修改售价描述
        price.text = "￥ " + info.Amount;

           

        int count=0;

        // paopaoNode needs at least four children, since GetChild throws for an index past the
        // child count.
        for (int i=0;i<4; i++) {
            paopaoNode.GetChild(i).gameObject.SetActive(false);
        }

        //让每次赋值的时候重置今日所购买优惠礼包的技能书数量
        count = 0;
        普通技能书Num = 0;
        高级技能书Num = 0;
        极品技能书Num = 0;

        foreach (var item in info.ItemDic)
        {
            var tempData = GameData.iteamDataManager.GetData(item.Key);
            // Skill books never get their own slot; they are tallied by rarity, and a rarity
            // outside 1 to 3 is counted nowhere.
            if (tempData.Type == 1)
            {
                //让等于几判断成为简便的2条件判断
                var g = tempData.Rarity;
                switch (g)
                {
                    case 1:
                        普通技能书Num = 普通技能书Num+item.Value;
                        break;
                    case 2:
                        高级技能书Num = 高级技能书Num + item.Value;
                        break;
                    case 3:
                        极品技能书Num = 极品技能书Num + item.Value;
                        break;
                    default:
                        break;
                }
                continue;
            }

            // Items beyond the fourth filled slot are not shown.
            if (count < 4)
            {
                var child = paopaoNode.GetChild(count);
          
                child.GetComponent<Button>().onClick.RemoveAllListeners();
                // Since C# 5 each foreach pass has its own item, so each slot opens its own item
                // id. transform.position is read at click time.
                child.GetComponent<Button>().onClick.AddListener(() => {
                    DF.MiniItemID = item.Key;
                    DF.MiniItemPosition = transform.position;
                    UIManager.Instance.OpenUI(EnumUIType.MiniItemInfoPanel);
                });
                child.gameObject.SetActive(true);
                child.transform.Find("Image").GetComponent<Image>().sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(item.Key));
                child.transform.Find("num").GetComponent<Text>().text = item.Value.ToString();
            // The tip marker follows GameData.GetBDState for the item.
            child.transform.Find("tip").gameObject.SetActive(GameData.GetBDState(item.Key));
            count++;
            }
        }

        ////新加----将余数按照规则分配将技能书赋值给物体块
        //先显示普通技能书数量
        if (普通技能书Num > 0 && count < 4)
        {
           
            // Example: 3 items, 5 common books and 2 top books give slots item, item, item,
            // common(5), and the top books are not shown.
            var child = paopaoNode.GetChild(count);

            // Clearing listeners stops a slot reused from an earlier UpdateInfo from still opening
            // an item.
            child.GetComponent<Button>().onClick.RemoveAllListeners();

            child.gameObject.SetActive(true);
            child.transform.Find("Image").GetComponent<Image>().sprite = comoonBook;
            child.transform.Find("num").GetComponent<Text>().text = 普通技能书Num.ToString();
            child.transform.Find("tip").gameObject.SetActive(false);
            count++;
        }

        if (高级技能书Num > 0 && count < 4)
        {
       

            var child = paopaoNode.GetChild(count);

            child.GetComponent<Button>().onClick.RemoveAllListeners();

            child.gameObject.SetActive(true);
            child.transform.Find("Image").GetComponent<Image>().sprite = hightBook;
            child.transform.Find("num").GetComponent<Text>().text = 高级技能书Num.ToString();
            child.transform.Find("tip").gameObject.SetActive(false);
            count++;
        }

        if (极品技能书Num > 0 && count < 4)
        {
           
            var child = paopaoNode.GetChild(count);

            child.GetComponent<Button>().onClick.RemoveAllListeners();

            child.gameObject.SetActive(true);
            child.transform.Find("Image").GetComponent<Image>().sprite = topBook;
            child.transform.Find("num").GetComponent<Text>().text = 极品技能书Num.ToString();
            child.transform.Find("tip").gameObject.SetActive(false);
            count++;
        }

    }

 
    }
