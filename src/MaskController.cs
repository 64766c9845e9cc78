/*
 * Keeps the latest awakened instance in a static field, and UpdateWight sets both the left and
 * right images' RectTransform sizeDelta to (num, 0).
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskController : MonoBehaviour {

	public static MaskController instance;

	public Image left;
	public Image right;

	void Awake () {
		instance = this;
	}

	public void UpdateWight(float num){
		left.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 (num, 0);
		right.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 (num, 0);
	}

}
