/*
 * Holds Inspector references to an ad button, its time and count texts and an AdsDiamondPanel;
 * Start attaches a click listener with an empty body.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class AdsDemo : MonoBehaviour
{
    public Button btn;
    public Transform timeNode;
    public Text timeText;
    public Transform adsNum;
    public Text adsNumText;
    public bool ready;
    public AdsDiamondPanel adp;

    private void Start()
    {
        btn.onClick.AddListener(() =>
        {
        });
    }
}
