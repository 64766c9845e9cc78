/*
 * Logs a fixed message each time the sureBtn toggle turns on; turning it off does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DefendStar.Shared;
using MagicOnion;

public class DafaultMessage : MonoBehaviour {

    public Toggle sureBtn;
	// Use this for initialization
	void Start () {
		sureBtn.onValueChanged.AddListener ((bool value) => {
			if(value){
				Debug.Log("Hello Word");
            }
        });
	}
}
