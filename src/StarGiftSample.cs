/*
 * Defines StartGiftType, where 1 and 2 are set explicitly and the next two members get 3 and 4 by
 * enum numbering. StarGiftSample shows a bundle card with a price or free label and up to four
 * item slots under node. Finish replaces the price label with a fixed text until the next
 * UpdateInfo sets it again.
 */
using UnityEngine;
using UnityEngine.UI;


    public enum StartGiftType
    {
        /// <summary>
        /// 总代理
        /// </summary>
        AgentN4 = 1,
        /// <summary>
        /// 代理
        /// </summary>
        AgentC4 = 2,
        /// <summary>
        /// 星球礼包
        /// </summary>
        PlanetPackage,
        /// <summary>
        /// 初始星球礼包
        /// </summary>
        InitialPlanetPackage,
    }

    public class StarGiftSample : MonoBehaviour
    {
        public StartGiftType type;

        public Transform node;

        public Text coast;
 
        public DefendStar.Shared.NewBundleData data;

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void Finish()
        {
            coast.text = "售罄";
    }

        public void UpdateInfo(DefendStar.Shared.NewBundleData info)
        {
        data = info;
        // An Amount above 0 is formatted by 将数字转化kmb进; zero or a negative amount shows 免费.
        if (info.Amount > 0)
        {
            coast.text = ZendaNix.Utils.将数字转化kmb进(info.Amount);
        } else
        {
            coast.text = "免费";
        }

        

        // node needs at least four children, since GetChild throws for a missing index.
        for (int i=0;i<4; i++) {
                node.GetChild(i).gameObject.SetActive(false);
            }

            int count=0;

            foreach (var item in info.ItemDic)
            {
            // Every item, skill books included, takes a slot in dictionary order, and items past
            // the fourth are not shown.
            if (count < 4)
                {
                    var child = node.GetChild(count);

                child.GetComponent<Button>().onClick.RemoveAllListeners();
                // Old listeners are removed first so a reused slot opens only its current item;
                // DF.MiniItemID and the card position are set before the panel opens.
                child.GetComponent<Button>().onClick.AddListener(() => {
                    DF.MiniItemID = item.Key;
                    DF.MiniItemPosition = transform.position;
                    UIManager.Instance.OpenUI(EnumUIType.MiniItemInfoPanel);
                });
                child.gameObject.SetActive(true);
                    child.transform.Find("Image").GetComponent<Image>().sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(item.Key));
                    child.transform.Find("num").GetComponent<Text>().text = item.Value.ToString();

            child.transform.Find("tip").gameObject.SetActive(GameData.GetBDState(item.Key));

            count++;
                }
            } 
        }


    }
