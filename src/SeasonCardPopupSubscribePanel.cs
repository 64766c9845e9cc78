/*
 * Purchase popup for the season pass. Its two buttons send the order keys "JJL" and "JJLYJ" to
 * GameManager.RequestOrder, both with 0, and leave the popup open; the cancel button only closes
 * it.
 */
using DefendStar.Shared;
using DG.Tweening;
using LitJson;
using MagicOnion;
using MagicOnion.Client;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class SeasonCardPopupSubscribePanel : MonoBehaviour
{

    public Button cancelBtn;
    public Button payBtn;
    public Button payyjBtn;

    private void Start()
    {
        cancelBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.SeasonCardPopupSubscribePanel);
        });

        payBtn.onClick.AddListener(() =>
        {
            Debug.Log("买将军令");
            GameManager.Instance.RequestOrder("JJL", 0);
        });

        payyjBtn.onClick.AddListener(() =>
        {
            Debug.Log("买永久将军令");
            GameManager.Instance.RequestOrder("JJLYJ", 0);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
