/*
 * Holds four title Images and an English and a Chinese Sprite for each, all assigned in the
 * inspector. Start is empty, so this class applies no sprite itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePanelImageSelect : MonoBehaviour
{
	public Image baoTitleRight;
	public Image moTitleRight;
	public Image zangTitleRight;
	public Image paoTitleRight;

	public Sprite baoTitleRight_english;
	public Sprite baoTitleRight_chinese;

	public Sprite moTitleRight_english;
	public Sprite moTitleRight_chinese;

	public Sprite zangTitleRight_english;
	public Sprite zangTitleRight_chinese;

	public Sprite paoTitleRight_english;
	public Sprite paoTitleRight_chinese;
	void Start()
	{

	}
}
