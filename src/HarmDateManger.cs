/*
 * Ranks up to four HarmSample panels by their harm value and moves each panel to a slot position.
 * Start records each panel's starting localPosition as the slots. Every 2000 ms, Update refreshes
 * each panel through ChangeNum, copies its value into harms, and lets Sort reorder the panels.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using UnityEngine;
using UnityEngine.UI;

public class HarmDateManger : MonoBehaviour
{
	/// <summary>
	/// Holds at most four entries, because harms and original each have four slots.
	/// </summary>
	public List<HarmSample> HarmDate = new List<HarmSample>();

	public long[] harms = new long[4];

	public Vector3[] original = new Vector3[4];

	private int nextSendTickCount = Environment.TickCount;

	private const int timeSpanMs = 2000;

	private void Start()
	{
		for (int i = 0; i < HarmDate.Count; i++)
		{
			original[i] = HarmDate[i].transform.localPosition;
		}
	}

	private void Update()
	{
		if (Environment.TickCount > nextSendTickCount)
		{
			for (int i = 0; i < HarmDate.Count; i++)
			{
				HarmDate[i].ChangeNum();
				harms[i] = HarmDate[i].harm;
			}
			// This return skips the timer reset, so the refresh runs again next frame until the
			// first panel reports a nonzero harm.
			if (HarmDate[0].harm == 0)
			{
				return;
			}
			Sort();
			nextSendTickCount = Environment.TickCount + timeSpanMs;
		}
	}

	private void Sort()
	{
		// Sorted descending, so slot 0 holds the largest value. Each panel takes one slot, so
		// equal values fill consecutive slots.
		Array.Sort(harms);
		Array.Reverse(harms);
		bool[] placed = new bool[HarmDate.Count];
		for (int i = 0; i < harms.Length; i++)
		{
			for (int j = 0; j < HarmDate.Count; j++)
			{
				if (!placed[j] && harms[i] == HarmDate[j].harm)
				{
					placed[j] = true;
					HarmDate[j].MoveToPos(original[i], 0.5f);
					break;
				}
			}
		}
	}
}
