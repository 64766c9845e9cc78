/*
 * Holds one card object per FubenIcon value and shows only the one matching the requested type.
 * Awake publishes the instance statically, and the quit button closes the panel through UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class FubenPanel : MonoBehaviour
{
	public Button quiteBtn;
	public GameObject cjg;
	public GameObject muo;
	public GameObject xhq;
	public GameObject luMaster;

	public static FubenPanel instance;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start()
	{
		quiteBtn.onClick.AddListener(delegate ()
		{
			UIManager.Instance.CloseUI(EnumUIType.FubenPanel);
		});
	}
	/// <summary>
	/// Each object is active only when _type matches its value, so a value matching none of the
	/// four hides them all.
	/// </summary>
	public void CheckIcon(FubenIcon _type)
	{
		cjg.SetActive(_type == FubenIcon.藏经阁);
		muo.SetActive(_type == FubenIcon.心魔之路);
		xhq.SetActive(_type == FubenIcon.绿圈);
		luMaster.SetActive(_type == FubenIcon.鹿大师);
	}
}
