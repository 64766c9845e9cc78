using UnityEngine;
using UnityEngine.UI;

public class ErrorNetworkPanel : MonoBehaviour {

	public Button ok;
	// Use this for initialization
	void Start () {
		// Pressing OK leaves the game through the SDK manager, since this panel gives no way to
		// retry.
		ok.onClick.AddListener (() => {
            Debug.Log("UNITY_ANDROID => 点击了返回键");
            TalletiaSDKManger.instance.ExitGame();
        });
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
