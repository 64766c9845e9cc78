/*
 * Loads the lighting settings from PlayerPrefs at startup and exposes them through the static
 * instance set in Awake. Other scripts can read the values only after this object has awoken.
 */
using MongoDB.Bson;
using UnityEngine;
using UnityEngine.UI;

public class LightManger : MonoBehaviour
{
	public float 电灯强度;

	public float 太阳强度;

	public static LightManger instance;

	public float r_环境颜色;

	public float g_环境颜色;

	public float b_环境颜色;

	void Awake()
	{
		LightManger.instance = this;
	}

	private void Start()
	{
		// When a key is missing, both intensities fall back to 0.5 and each ambient color channel
		// falls back to 1.
		if (PlayerPrefs.HasKey("lightRatio"))
		{
			this.电灯强度 = PlayerPrefs.GetFloat("lightRatio");
		}
		else
		{
			this.电灯强度 = 0.5f;
		}

		if (PlayerPrefs.HasKey("sunRatio"))
		{
			this.太阳强度 = PlayerPrefs.GetFloat("sunRatio");
		}
		else
		{
			this.太阳强度 = 0.5f;
		}

		if (PlayerPrefs.HasKey("r_environment"))
		{
			this.r_环境颜色 = PlayerPrefs.GetFloat("r_environment");
		}
		else
		{
			this.r_环境颜色 = 1f;
		}

		if (PlayerPrefs.HasKey("g_environment"))
		{
			this.g_环境颜色 = PlayerPrefs.GetFloat("g_environment");
		}
		else
		{
			this.g_环境颜色 = 1f;
		}

		if (PlayerPrefs.HasKey("b_environment"))
		{
			this.b_环境颜色 = PlayerPrefs.GetFloat("b_environment");
		}
		else
		{
			this.b_环境颜色 = 1f;
		}
	}

	private void Update()
	{
	}
}
