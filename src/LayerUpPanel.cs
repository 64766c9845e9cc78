/*
 * The reward screen after a layer is cleared. It shows the current layer, an optional ad button to
 * double rewards, and a continue button that returns to the game scene. UpdatePanelInfo rebuilds
 * the reward list from one sample prefab: a coin row and a diamond row when those amounts are
 * positive, then item rows sorted by rarity. The static instance is set in Awake so other code can
 * call UpdatePanelInfo.
 */
using System.Collections.Generic;
using ZendaNix;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LayerUpPanel : MonoBehaviour
{
    public TextMeshProUGUI layer;
    public Button x2Btn;
    public Button continueBtn;
    public Sprite coinIcon;
    public Sprite gemIcon;
    public GameObject sample;
    public Transform itemNode;
    public static LayerUpPanel instance;
    public Sprite none;
    public Sprite common;
    public Sprite hight;
    public Sprite top;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        layer.text = DF.playerData.layer.ToString();
        x2Btn.onClick.AddListener(() =>
        {
            if (!DF.adsTog)
            {
                GameManager.Instance.ShowHUD("暂不支持广告 ");

                return;
            }

            Debug.Log("看广告");
            // The button stays disabled after the first press that starts the ad flow.
            x2Btn.interactable = false;
            DF.AdsType = AdDirectEnum.塔大懒人;
            GameManager.Instance.CheckMovieTicket();
        });
        continueBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.BackGameScence();
        });
    }
    private void Update()
    {

    }

    public void UpdatePanelInfo(long getCoin, long getDiamond, Dictionary<int, int> iteams,bool isHasAdsBtn)
    {
        // Shown only when the caller asks for it, ads are enabled, and the best DataBoMaxNum has
        // reached the unlock layer of the selected channel's doubling feature. For example, with
        // an unlock layer of 10 and a DataBoMaxNum of 9, the button is hidden.
        x2Btn.gameObject.SetActive(isHasAdsBtn && DF.adsTog && !(DF.playerData.DataBoMaxNum < DF.channelLayerLock[DF.channelSelect][FunSample.冲层翻倍].layer));
        if (itemNode.childCount > 0)
        {
            // Destroy only takes effect at the end of the frame, so childCount and the child
            // indexes stay the same while this loop runs.
            for (int i = 0; i < itemNode.childCount; i++)
            {
                Destroy(itemNode.GetChild(i).gameObject);
            }
        }
        if (getCoin > 0)
        {
            var temp = Instantiate(sample);
            temp.transform.SetParent(itemNode);
            temp.transform.localScale = Vector3.one;
            temp.transform.Find("bg").GetComponent<Image>().sprite = none;
            temp.transform.Find("bg").Find("Icon").GetComponent<Image>().sprite = coinIcon;
            temp.transform.Find("Text_Value").GetComponent<Text>().text = Utils.将数字转化kmb进(getCoin);
            temp.transform.Find("Bonus").gameObject.SetActive(false);
        }
        // The currency rows use the plain "none" background and hide the Bonus badge. Item rows
        // show the badge.
        if (getDiamond > 0)
        {
            var temp = Instantiate(sample);
            temp.transform.SetParent(itemNode);
            temp.transform.localScale = Vector3.one;
            temp.transform.Find("bg").GetComponent<Image>().sprite = none;
            temp.transform.Find("bg").Find("Icon").GetComponent<Image>().sprite = gemIcon;
            temp.transform.Find("Text_Value").GetComponent<Text>().text = Utils.将数字转化kmb进(getDiamond);
            temp.transform.Find("Bonus").gameObject.SetActive(false);
        }
        // With no items, the panel keeps only the currency rows.
        if (iteams.Count == 0)
        {
            return;
        }

        List<IteamInfo> infos = new List<IteamInfo>();
        foreach (var item in iteams)
        {
            // Each dictionary entry becomes an IteamInfo. The key is the item id and the value is
            // the count, and rarity, type and icon come from GameData lookups on the id.
            infos.Add(new IteamInfo { id = item.Key, rarity = GameData.GetIteamRarity(item.Key), count = item.Value, type = GameData.GetIteamType(item.Key), bangd = 1 });
        }



        //排序
        infos.Sort((l, r) => r.rarity.CompareTo(l.rarity));
        foreach (var item in infos)
        {
            var temp = Instantiate(sample);
            temp.transform.SetParent(itemNode);
            temp.transform.localScale = Vector3.one;
            temp.transform.Find("bg").Find("Icon").GetComponent<Image>().sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(item.id));
            temp.transform.Find("Text_Value").GetComponent<Text>().text = Utils.将数字转化kmb进(item.count);
            temp.transform.Find("Bonus").gameObject.SetActive(true);
            Image bg = temp.transform.Find("bg").GetComponent<Image>();
            // Rarities 1 to 3 pick the common, high and top backgrounds. Any other rarity keeps
            // the sample prefab's own background sprite.
            switch (item.rarity)
            {
                case 1:
                    bg.sprite = common;
                    break;
                case 2:
                    bg.sprite = hight;
                    break;
                case 3:
                    bg.sprite = top;
                    break;
                default:
                    break;
            }
        }

    }
}
