/*
 * Shows a settlement message in a panel with a next button that leaves through one of two
 * GameManager scene calls, picked by DF.XHQ_1网络_2单机. Awake publishes the instance, Start wires the
 * buttons and hides the panel, and ShowText shows it again with the given text.
 */
using UnityEngine;
using UnityEngine.UI;




public class SettlementPanelLocal : MonoBehaviour
{
    [SerializeField]
    public Text Str;

    [SerializeField]
    public Button nextBtn;

    [SerializeField]
    public Button quiteBtn;

    public static SettlementPanelLocal Instance;

    //初始化
    void Awake()
    {
        Instance = this;
    }
        
    // Start is called before the first frame update
    void Start()
    {
        nextBtn.onClick.AddListener(() =>
        {
            // A value of 1 calls BackGameScence and any other value calls GotoXHQLocalScence; both
            // branches then hide this panel.
            if (DF.XHQ_1网络_2单机 == 1)
            {
                GameManager.Instance.BackGameScence();
                this.transform.gameObject.SetActive(false);
            }
            else
            {
                GameManager.Instance.GotoXHQLocalScence();
                this.transform.gameObject.SetActive(false);
            }
            
        });

        quiteBtn.onClick.AddListener(() =>
        {
           
        });

        // Start runs once, so the panel begins hidden; a ShowText call made before Start has run
        // would be hidden again here.
        this.transform.gameObject.SetActive(false);
    }

    public void ShowText(string str)
    {
        this.transform.gameObject.SetActive(true);
        Str.text = str;
        
    }
}
