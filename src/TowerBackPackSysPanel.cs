/*
 * Shows one tower type's backpack as a grid of tower cards, then empty slots, then a single
 * add-slot button, and calls the game service to open slots or swap the fighting tower. The four
 * type toggles set type and rebuild the grid through UpdateTowerBpsPanel, which reads
 * DF.TowerEntityBps and DF.playerData.TrKuMaxNum at index (int)type-1. UseKuoRong and ChangeTower
 * await a server result code and, on 1, change the local data to match before rebuilding. The slot
 * price is shared across types: it is the sum of opened slots for all four types minus three, so
 * opening a slot in any backpack raises the price in every one.
 */
using LORRADEX;
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class TowerBackPackSysPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened panel.
    /// </summary>
    public static TowerBackPackSysPanel instance;
    /// <summary>
    /// Selected tower type; every per-type array here is read at (int)type-1, so each type's value
    /// is one higher than its array slot.
    /// </summary>
    public TowerType type;

    public Toggle sunTog;
    public Toggle magicTog;
    public Toggle sheTog;
    public Toggle paoTog;

    public Transform node;
    public Button cancel;


    public GameObject towerSample;
    public GameObject emptySample;
    public GameObject addSample;
    public Button 详情Btn;

    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        cancel.onClick.AddListener(()=>{
            UIManager.Instance.CloseUI(EnumUIType.TowerBackPackSysPanel);
        });
         // Each toggle rebuilds only when it turns on; turning off just restyles its label and
         // hides its CheckmarkDown child, so a type switch rebuilds from the toggle being turned
         // on, not the one turned off.
         sunTog.onValueChanged.AddListener((bool value)=>{
            if(value){
                type=TowerType.太阳塔;
                UpdateTowerBpsPanel();
            }
            sunTog.transform.Find("Name").GetComponent<Text>().color=value?Color.white:new Color(0,0.7f,1);
            sunTog.transform.Find("CheckmarkDown").gameObject.SetActive(value);
         });
         magicTog.onValueChanged.AddListener((bool value)=>{
            if(value){
                type=TowerType.魔法塔;
                UpdateTowerBpsPanel();
            }
            magicTog.transform.Find("Name").GetComponent<Text>().color=value?Color.white:new Color(0,0.7f,1);
            magicTog.transform.Find("CheckmarkDown").gameObject.SetActive(value);
         });
         sheTog.onValueChanged.AddListener((bool value)=>{
            if(value){
                type=TowerType.弓箭塔;
                UpdateTowerBpsPanel();
            }
            sheTog.transform.Find("Name").GetComponent<Text>().color=value?Color.white:new Color(0,0.7f,1);
            sheTog.transform.Find("CheckmarkDown").gameObject.SetActive(value);
         });
         paoTog.onValueChanged.AddListener((bool value)=>{
            if(value){
                type=TowerType.大炮塔;
                UpdateTowerBpsPanel();
            }
            paoTog.transform.Find("Name").GetComponent<Text>().color=value?Color.white:new Color(0,0.7f,1);
            paoTog.transform.Find("CheckmarkDown").gameObject.SetActive(value);
         });
         // The cast binds to GameData.tid before the add, so type becomes tid plus one; for
         // example tid 0 gives type value 1, which the arrays read back at index 0.
         type=(TowerType)GameData.tid+1;
        // Turning a toggle on fires its listener, which rebuilds the grid; a type with no matching
        // case leaves every toggle as it was.
        switch (type)
        {
            case TowerType.太阳塔:
               sunTog.isOn=true;
                break;
            case TowerType.魔法塔:
                 magicTog.isOn=true;
                break;
            case TowerType.弓箭塔:
                sheTog.isOn=true;
                break;
            case TowerType.大炮塔:
                 paoTog.isOn=true;
                break;
        }
        // Rebuilds even when no listener fired, for instance when the matching toggle was already
        // on, so the grid is still built on opening.
        UpdateTowerBpsPanel();
        详情Btn.onClick.AddListener(()=>{
            GameManager.Instance.OpenMessageBox($"因为塔的数据过于庞大 所以为了更好限制背包个数,又可以让玩家对某个塔更多喜欢的塔类型 所以塔背包开格子做成了共享模式 ,  例: 开启1格爆射塔 需要1格道具   开启第二次 需要2个道具 无论在哪个背包中,都是需要2个,建议: 玩家选择自己喜欢的塔多开一些 其他的可以留很少, 这样可以大幅度提高喜欢塔类的塔库, 后期塔玩家是支持私下 和拍卖交易的, 请大家好好决策和保留哈~",35,1f,"普通弹窗",null);
        });

    }
    /// <summary>
    /// 使用材料
    /// </summary>
    
    public async void UseKuoRong(int itemId){
        {
            // Codes -3 and -2 show a message, while -1, 0 and unlisted codes change nothing; only
            // 1 touches local data.
            int code = await NetManager.Instance.GameService.TakeKuoRong(itemId);
            switch (code)
            {
                case -3:
                    GameManager.Instance.ShowHUD("数量不足不足以开格");
                    break;
                case -2:
                    GameManager.Instance.ShowHUD("不包含道具");
                    break;
                case -1:
                    break;
                case 0:
                  
                    break;
                case 1://代表成功
                
                     GameManager.Instance.ShowHUD("代表成功");
                     // Removes the shared-pool price locally: opened slots across all four types
                     // minus three, matching the cost shown on the add-slot button.
                     int totalTowerSlot = 0;
                     foreach (int tr in DF.playerData.TrKuMaxNum) totalTowerSlot += tr;
                     // Example: opened slots of 2, 1, 1 and 1 sum to 5, so two UseIteam calls run;
                     // with a sum of three or less the loop runs zero times.
                     for (int k = 0; k < totalTowerSlot-3; k++)
                     {
                         GameManager.Instance.UseIteam(itemId);
                     }

                     // Increments after the item loop so the price counted above is for the slots
                     // before this one opens; the rebuild then rebinds the add button to the new,
                     // higher price.
                     DF.playerData.TrKuMaxNum[(int)type-1]+=1;
                     UpdateTowerBpsPanel();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// 出战塔修改  两个都为0 代表空出战
    /// </summary>
    /// <param name="trId"> 被替换塔的ID</param>
    /// <param name="chageId"> 替换塔的ID</param>
    public async void ChangeTower(long trId,long chageId) //被替换 和替换
    {
        // Code 1 is success, -1 shows a failure message, and 0 or other codes do nothing.
        int code = await NetManager.Instance.GameService.ReTr(trId, chageId);
        switch (code)
        {
            case 0:
                break;
            case 1://代表成功
                GameManager.Instance.ShowHUD("代表成功");
                // Local tower data is changed first; then the grid and DF.pDt are rebuilt from DF
                // data, and the right panel is refreshed last.
                TowerEntity towerEntityPlayed = LORRADEXTools.ChangeTowerEntityPlayed(trId, chageId);
                LORRADEXTools.ChangeTowerInfo(trId, towerEntityPlayed);
                
                UpdateTowerBpsPanel();
                DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                //刷新角色信息
                ScrUIRightPanle.Instance.刷新塔的各项属性();
                break;
            case -1:
                GameManager.Instance.ShowHUD("出战失败");
                break;
            default:
                break;
        }
    }
    //塔背包信息更新
    public void UpdateTowerBpsPanel(){
        // Object.Destroy takes effect at the end of the frame, so childCount stays fixed through
        // this loop and the new children below sit after the old ones until those are gone.
        if(node.childCount>0){
            for (int i = 0; i < node.childCount; i++)
            {
                GameObject.Destroy(node.GetChild(i).gameObject);
            }
        }
        // One card per tower in this type's backpack, in list order.
        if(DF.TowerEntityBps[(int)type-1].Count>0){
           for (int i = 0; i < DF.TowerEntityBps[(int)type-1].Count; i++)
           {
              GameObject towerNode= GameObject.Instantiate(towerSample);
                towerNode.transform.SetParent(node);
                towerNode.transform.localScale=Vector3.one;
                towerNode.transform.localRotation=Quaternion.Euler(Vector3.zero);
                int towerNum=(int)type;
                towerNode.GetComponent<TpsTowerSample>().UpdatePanelInfo(DF.TowerEntityBps[towerNum-1][i]);
           }
        }

        // Empty-slot buttons fill the gap between opened slots and towers held; for example 5
        // opened and 3 towers give 2 empties, and more towers than slots gives none.
        if (DF.playerData.TrKuMaxNum[(int) type - 1] > DF.TowerEntityBps[(int) type - 1].Count)
        {
            int index = DF.playerData.TrKuMaxNum[(int) type - 1] - DF.TowerEntityBps[(int) type - 1].Count;
            for (int i = 0; i < index; i++)
            {
                GameObject kong = GameObject.Instantiate<GameObject>(emptySample);
                kong.transform.SetParent(node);
                kong.transform.localScale = Vector3.one;
                kong.transform.localRotation = Quaternion.Euler(Vector3.zero);
                kong.GetComponent<Button>().onClick.AddListener(()=>{
                    GameManager.Instance.OpenMessageBox("您可以通过GoBoss冲击最大层数或者副本中的鹿大师获得初始塔奖励,当然您也可以去商店购买.请问是否前往商店购买塔?","买塔");
                });
            }
        }
        
        
        // The add-slot button is always built, after every card and empty slot.
        GameObject add = GameObject.Instantiate<GameObject>(addSample);
        add.transform.SetParent(node);
        add.transform.localScale=Vector3.one;
        add.transform.localRotation=Quaternion.Euler(Vector3.zero);
        // typeNum picks the slot item: type index 0 uses item 600101 and index 2 uses 600121.
        int typeNum = (int)type - 1;
        int openNum = DF.playerData.TrKuMaxNum[(int) type - 1];
        
                     int totalTowerSlot = 0;
         foreach (int tr in DF.playerData.TrKuMaxNum) totalTowerSlot += tr;
        add.transform.Find("Text").GetComponent<Text>().text = $"添加槽位需要专属道具 [ { GameData.GetIteamName(600101 + 10 * typeNum)} ]  X {totalTowerSlot-3}";
        add.GetComponent<Button>().onClick.AddListener(()=>{
            // This checks against totalTowerSlot - 3, the same count UseKuoRong removes.
            if(DF.bpItemDataDic.ContainsKey(600101 + 10 * typeNum)&&DF.bpItemDataDic[600101 + 10 * typeNum].count>=totalTowerSlot-3)
            {
                // With enough items, a confirm box carrying the item id opens; a missing item
                // entry or a short count opens the store prompt instead.
                GameManager.Instance.OpenMessageBox($"是否消耗 {totalTowerSlot-3 } { GameData.GetIteamName(600101 + 10 * typeNum)}"+
                    $" 增加一个塔库槽位 ",
                    "增加塔库槽位",600101+10*typeNum);
            }
            else
            {
                //否则 提示在副本消耗活动中获得,或者去看广告
                GameManager.Instance.OpenMessageBox($"您可以通过观看广告有一定的概率将获得该道具,或者前往副本挑战绿色循环圈,当然也可以在商店购买礼包获得.请问是否前往商店看广告或者购买礼包?","买扩容");
            }
        });
    }
}
