/*
 * Shows a message panel that hides itself. ChangeText shows the text, plays a sound and schedules
 * CloseUI three seconds later, and Start hides the panel at launch.
 */
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class BoInfoPanel : MonoBehaviour
{
    #region parameter
    public Text text;
    public static BoInfoPanel Instance;
    #endregion

    #region Unity Event Function
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        CloseUI();
    }
	public void CloseUI() {
        gameObject.SetActive(false);
    }
    public void ChangeText(string str){
        gameObject.SetActive(true);
        text.text = str;
        AudioManager.Instance.PlayAudioEffect("XHQ_ChangeText", 1.2f, 1f, "");
        // Each call adds its own delayed CloseUI, and pending ones are not cancelled.
        Invoke("CloseUI", 3f);
    }
    #endregion
}
