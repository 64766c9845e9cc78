/*
 * At most every 200 ms, turns every object in 零碎 on or off to follow DF.Eff_模型高显. Instance holds
 * whichever object ran Awake last.
 */
using System;
using UnityEngine;

public class YouHuaXingNeng_Cemetery_Scene : MonoBehaviour
{
	public static YouHuaXingNeng_Cemetery_Scene Instance;

	public GameObject[] 零碎;

	private const int timeSpanMs = 200;

	private int nextSendTickCount = Environment.TickCount;

	private void Awake()
	{
		Instance = this;
	}

	private void Update()
	{
		if (Environment.TickCount <= nextSendTickCount)
		{
			return;
		}
		if (DF.Eff_模型高显)
		{
			for (int i = 0; i < 零碎.Length; i++)
			{
				零碎[i].SetActive(value: true);
			}
		}
		else
		{
			for (int j = 0; j < 零碎.Length; j++)
			{
				零碎[j].SetActive(value: false);
			}
		}
		// Only advanced here, so the gate holds each 200 ms window.
		nextSendTickCount = Environment.TickCount + 200;
	}
}
