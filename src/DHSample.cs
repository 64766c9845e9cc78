/*
 * Shows one exchange offer: the amount DF.DH_Shop[code - 1] plus a localized unit. On press it
 * opens a confirmation box with the code, at most once per 5 seconds, gated by the "SendNetDH"
 * timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class DHSample : MonoBehaviour {

	public int code;
	public Button btn;			// 钻石按钮
	public Text zhifuText;		// 元
	public Text dimonds;		// x1000
	// Use this for initialization
	void Start () {
		// A code of 0 or below becomes 1, so the lowest index read is DF.DH_Shop[0].
		if (code - 1 <= -1){
			code = 1;
		}

		dimonds.text = DF.DH_Shop [code - 1] + TextDataManger.Instance.LocalLanguageDesc (21);
		zhifuText.text = TextDataManger.Instance.LocalLanguageDesc (605);

		btn.onClick.AddListener (() => {
			if(TimerManager.Instance.GetTimerLeft("SendNetDH") <= 0){
				TimerManager.Instance.AddTimer("SendNetDH",5);
				GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(329), 80, 1, "发送兑换申请",code);
			}
		});
	}
}
