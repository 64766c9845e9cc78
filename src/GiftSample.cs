/*
 * Fills one shop bundle card from a BundleResponse and opens the purchase message box when its
 * button is clicked. Awake gathers the four reward slots' node, image, label and tip references
 * into parallel arrays, and UpdateDataInfo walks them so that slot i shows entry i of RewardTypes
 * and RewardNums. UpdateDataInfo also sets the title, the price icon and text, and whether the
 * button can be pressed, and it stores the response in goodsInfo. The click listener added in
 * Start reads goodsInfo only when clicked, so it passes whichever response was applied most
 * recently.
 */
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class GiftSample : MonoBehaviour
{
    /// <summary>
    /// Set by UpdateDataInfo from BundleType. Values outside 0 to 3 match no case, so both this
    /// field and the title keep their previous values.
    /// </summary>
    public GiftType _type;
    public BundleResponse goodsInfo;
    public Button getBtn;
    /// <summary>
    /// Inspector-assigned sprites. The first five are used as reward slot icons, Dimond and DHQ
    /// also serve as the price icon.
    /// </summary>
    public Sprite CommonSkillBook;
    public Sprite HightSkillBook;
    public Sprite ExcellentSkillsBook;
    public Sprite Coin;
    public Sprite Dimond;
    public Sprite DHQ;



    /// <summary>
    /// The order of the four slot fields in each group must match, because Awake packs them by
    /// position into the arrays.
    /// </summary>
    public Transform giftNode_1;
    public Transform giftNode_2;
    public Transform giftNode_3;
    public Transform giftNode_4;

    public Image gift_1_IMG;
    public Image gift_2_IMG;
    public Image gift_3_IMG;
    public Image gift_4_IMG;


    public Text gift_1_Text;
    public Text gift_2_Text;
    public Text gift_3_Text;
    public Text gift_4_Text;

    public Text gift_1_tip;
    public Text gift_2_tip;
    public Text gift_3_tip;
    public Text gift_4_tip;
    public Image dhqImage;

    public Text contentText;
    public Text DHQNum;
    /// <summary>
    /// Parallel arrays built in Awake. Element i of each belongs to reward slot i, and
    /// UpdateDataInfo indexes all four with the loop index taken over images.
    /// </summary>
    Transform[] nodes;
    Image[] images;
    Text[] Texts;
    Text[] tips;
    public Text giftName;
    public Text payText;
    void Awake()
    {
        nodes = new Transform[] { giftNode_1, giftNode_2, giftNode_3, giftNode_4 };
        images = new Image[] { gift_1_IMG, gift_2_IMG, gift_3_IMG, gift_4_IMG };
        Texts = new Text[] { gift_1_Text, gift_2_Text, gift_3_Text, gift_4_Text };
        tips = new Text[] { gift_1_tip, gift_2_tip, gift_3_tip, gift_4_tip };
    }

    // Use this for initialization
    void Start()
    {
        payText.text = TextDataManger.Instance.LocalLanguageDesc(605);
        // The lambda reads goodsInfo when clicked rather than when the listener is added.
        getBtn.onClick.AddListener(() => {
            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(255),80,1f,"商店礼包", goodsInfo);
            });
    }


    public void UpdateDataInfo(BundleResponse info)
    {
        // Maps BundleType 1, 2, 3 and 0 to a GiftType and a localized title.
        int bundleType = info.BundleType;
        switch (bundleType)
        {
            case 1:
                {
                    _type = GiftType.DayGift;
                    giftName.text = TextDataManger.Instance.LocalLanguageDesc(606);
                    break;
                }
            case 2:
                {
                    this._type = GiftType.LayerGift;
                    this.giftName.text = TextDataManger.Instance.LocalLanguageDesc(607);
                    break;
                }
            case 3:
                {
                    this._type = GiftType.RangeGift;
                    this.giftName.text = TextDataManger.Instance.LocalLanguageDesc(609);
                    break;
                }
            case 0:
                {
                    _type = GiftType.LockGift;
                    giftName.text = TextDataManger.Instance.LocalLanguageDesc(898);
                    break;
                }
        }

        goodsInfo = info;
        // The voucher price takes precedence. When VoucherCost is positive, the card shows it and
        // compares it with DF.dhqNum. Otherwise it shows DiamondCost and compares that with the
        // player's diamonds. Example: VoucherCost 0, DiamondCost 300 and 250 diamonds give the
        // diamond icon and a disabled button.
        if (info.VoucherCost > 0)
        {
            this.dhqImage.sprite = this.DHQ;
            this.DHQNum.text = ZendaNix.Utils.将数字转化kmb进((long)info.VoucherCost);
            // This check runs only when UpdateDataInfo runs, and nothing in this class recomputes
            // it later.
            this.getBtn.interactable = DF.dhqNum >= info.VoucherCost;
        }
        else
        {
            dhqImage.sprite = Dimond;
            DHQNum.text = ZendaNix.Utils.将数字转化kmb进((long)info.DiamondCost);
            getBtn.interactable = DF.playerData.Diamond >= info.DiamondCost;
        }
        // The two price sprites can differ in size, so the image is resized to whichever one was
        // just assigned.
        dhqImage.SetNativeSize();
        // Collects a one-line text summary of all shown rewards, which is written to contentText
        // after the loop.
        string temp = "";
        // images is null only if this runs before Awake. In that case the title and price are
        // already updated, but the slots and summary text keep their previous contents.
        if (images == null)
            return;

        // Runs once per slot, four times in all. A slot with no matching reward is hidden. Rewards
        // past the fourth get neither a slot nor a summary entry. RewardNums must have at least as
        // many entries as the shown slots.
        for (int i = 0; i < images.Length; i++)
        {
            if (info.RewardTypes.Length > i)
            {
                nodes[i].gameObject.SetActive(true);
                var type = info.RewardTypes[i];
                // Types 1 to 3 show a book icon with its tip. Types 4 and 5 show the coin or
                // diamond icon without a tip. Types 6 to 8 hide the icon and show a fixed text
                // label. Any other type takes its name, icon and tip visibility from GameData.
                switch (type)
                {
                    case 1:
                        // Each entry adds "name : count" followed by a unit suffix and a trailing
                        // space. For example, three books add the localized name, " : 3", the
                        // suffix from text 386, and a space.
                        temp += string.Format("{0} : {1}{2} ", TextDataManger.Instance.LocalLanguageDesc(847), info.RewardNums[i], TextDataManger.Instance.LocalLanguageDesc(386));
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = CommonSkillBook;
                        Texts[i].gameObject.SetActive(false);
                        tips[i].gameObject.SetActive(true);
                        break;
                    case 2:
                        temp += string.Format("{0} : {1}{2} ", TextDataManger.Instance.LocalLanguageDesc(848), info.RewardNums[i], TextDataManger.Instance.LocalLanguageDesc(386));
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = HightSkillBook;
                        Texts[i].gameObject.SetActive(false);
                        tips[i].gameObject.SetActive(true);
                        break;
                    case 3:
                        temp += string.Format("{0} : {1}{2} ", TextDataManger.Instance.LocalLanguageDesc(849), info.RewardNums[i], TextDataManger.Instance.LocalLanguageDesc(386));
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = ExcellentSkillsBook;
                        Texts[i].gameObject.SetActive(false);
                        tips[i].gameObject.SetActive(true);
                        break;
                    case 4:
                        temp += string.Format("{0} : {1} ", TextDataManger.Instance.LocalLanguageDesc(94), info.RewardNums[i]);
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = Coin;
                        Texts[i].gameObject.SetActive(false);
                        tips[i].gameObject.SetActive(false);
                        break;
                    case 5:
                        temp += string.Format("{0} : {1} ", TextDataManger.Instance.LocalLanguageDesc(21), info.RewardNums[i]);
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = Dimond;
                        Texts[i].gameObject.SetActive(false);
                        tips[i].gameObject.SetActive(false);
                        break;
                    case 6:
                        temp += string.Format("{0} : {1}{2} ", TextDataManger.Instance.LocalLanguageDesc(450), info.RewardNums[i], TextDataManger.Instance.LocalLanguageDesc(249));
                        images[i].gameObject.SetActive(false);
                        Texts[i].gameObject.SetActive(true);
                        Texts[i].text = "鹿大师";
                        tips[i].gameObject.SetActive(false);
                        break;
                    case 7:
                        temp += string.Format("{0} : {1}{2} ", TextDataManger.Instance.LocalLanguageDesc(452), info.RewardNums[i], TextDataManger.Instance.LocalLanguageDesc(249));
                        images[i].gameObject.SetActive(false);
                        Texts[i].gameObject.SetActive(true);
                        Texts[i].text = "绿圈";
                        tips[i].gameObject.SetActive(false);
                        break;
                    case 8:
                        temp += string.Format("{0} : {1}{2} ", TextDataManger.Instance.LocalLanguageDesc(451), info.RewardNums[i], TextDataManger.Instance.LocalLanguageDesc(249));
                        images[i].gameObject.SetActive(false);
                        Texts[i].gameObject.SetActive(true);
                        Texts[i].text = "竞技场";
                        tips[i].gameObject.SetActive(false);
                        break;
                    default:
                        // The default case uses the unit suffix from text 248 rather than 386 or
                        // 249.
                        temp += GameData.GetIteamName(info.RewardTypes[i]) + " : " + info.RewardNums[i] + TextDataManger.Instance.LocalLanguageDesc(248) + " ";
                        images[i].gameObject.SetActive(true);
                        images[i].sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(info.RewardTypes[i]));
                        Texts[i].gameObject.SetActive(false);
                        // The tip is shown only when GameData.GetBDState returns true for this
                        // reward type.
                        tips[i].gameObject.SetActive(GameData.GetBDState(info.RewardTypes[i]));
                        break;
                }
            }
            else
            {
                nodes[i].gameObject.SetActive(false);
            }
        }
        contentText.text = temp;
        // Font size shrinks as the reward count grows: three or more rewards use 17, two use 22,
        // and one or none use 25.
        if (info.RewardTypes.Length >= 3)
        {
            contentText.fontSize = 17;
        }
        else if (info.RewardTypes.Length == 2)
        {
            contentText.fontSize = 22;
        }
        else
        {
            contentText.fontSize = 25;
        }
    }
}
