/*
 * The arena panel's opponent card shows one opponent's rank, name and four tower levels, and
 * starts a battle against that opponent. UpdateInfo stores the opponent record and fills the
 * labels. The challenge button's click handler later reads that stored record. Update re-checks
 * the shared "JJCBtnTimer" cooldown and the remaining-challenge count about twice a second to
 * enable or disable the button. The count is also checked on click, because the button state can
 * lag by up to one throttle interval.
 */
using DefendStar.Shared;
using static System.Environment;
using UnityEngine;
using UnityEngine.UI;


public class JJCPanel_enemyInfo : MonoBehaviour
{

    public Button challenge;
    public Text rank;
    public Text username;
    public Text icon_bao;
    public Text icon_mo;
    public Text icon_she;
    public Text icon_pao;

    private int ls__shanchu = 0;
    private int ls__shanchu_挑战 = 0;
    private int ls__shanchu_回调 = 0;


    /// <summary>
    /// Set when the component is created, so the first Update pass runs once the tick clock moves
    /// past this value.
    /// </summary>
    private int nextSendTickCount = TickCount;

    /// <summary>
    /// Set in Awake, so the most recently awakened card is the one reachable from elsewhere.
    /// </summary>
    public static JJCPanel_enemyInfo Instance;

    /// <summary>
    /// Set by UpdateInfo; the click handler reads it, so UpdateInfo has to run before the button
    /// can be pressed.
    /// </summary>
    private OpponentsResponse emnemyInfo;

    /// <summary>
    /// Milliseconds between Update passes.
    /// </summary>
    const int timeSpanMs = 500;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        challenge.onClick.AddListener(() =>
        {
            // With no challenges left, only a localized notice is shown and nothing else happens.
            if (DF.jjcNum <= 0)
            {
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(400));
                return;
            }
            // A record whose nickname is null is ignored without any feedback.
            if (emnemyInfo.Player.Nickname != null)
            {
                if (TimerManager.Instance.GetTimerLeft("JJCBtnTimer") <= 0)
                {
                    ls__shanchu_挑战++;
                    GameManager.Instance.白云闭幕式(1.5f);
                    // The panel's wait counter and toggle are reset before OnBattle is given the
                    // opponent record.
                    JJCPanel.Instance.waiteTimes = 0;
                    JJCPanel.Instance.EDToggle = true;
                    JJCPanel.Instance.OnBattle(emnemyInfo);
                }
                else
                {

                    GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(376));
                }
            }
        });
        challenge.transform.Find("Text").GetComponent<Text>().text = TextDataManger.Instance.LocalLanguageDesc(172);
    }

    private void Update()
    {
        // Environment.TickCount is in milliseconds, so the body runs at most about once every 500
        // ms rather than every frame.
        if (TickCount <= nextSendTickCount)
        {
            return;
        }

        if (TimerManager.Instance.GetTimerLeft("JJCBtnTimer") > 0)
        {
            challenge.interactable = false;
            // The button fills up as the cooldown runs down against a 30-unit span, and it stays
            // disabled until the timer reaches zero.
            challenge.image.fillAmount = (30 - TimerManager.Instance.GetTimerLeft("JJCBtnTimer")) / 30;
        }
        else
        {
            // Once the cooldown is over, the button is enabled only while challenges remain.
            if (DF.jjcNum <= 0)
            {
                challenge.interactable = false;
            }
            else
            {
                challenge.interactable = true;
            }
        }

        nextSendTickCount = TickCount + timeSpanMs;
    }


    public void SendBattleMessage(string name)
    {

    }

    /// <summary>
    /// Sets the button state right away, so the card is correct before the next throttled Update
    /// pass.
    /// </summary>
    public void UpdateInfo(OpponentsResponse info)
    {
        if (DF.jjcNum <= 0)
        {
            challenge.interactable = false;
        }
        else
        {
            challenge.interactable = true;
        }
        emnemyInfo = info;
        rank.text = info.Player.RankPoint.ToString();
        username.text = info.Player.Nickname;

        // Towers must hold at least four entries. Indexes 0 to 3 go, in order, to the bao, mo, she
        // and pao labels.
        var lever = info.Towers;
        int[] leverArr = { lever[0].Level, lever[1].Level, lever[2].Level, lever[3].Level };
        if (leverArr.Length == 0)
        {
            leverArr = new int[4];
        }
        icon_bao.text = leverArr[0].ToString();
        icon_mo.text = leverArr[1].ToString();
        icon_she.text = leverArr[2].ToString();
        icon_pao.text = leverArr[3].ToString();
    }
}
