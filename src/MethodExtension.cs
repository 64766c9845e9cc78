using UnityEngine;

public static class MethodExtension
{
	/// <summary>
	/// Returns the existing component, or adds a new one if there is none.
	/// </summary>
	public static T GetOrAddComponent<T>(this GameObject go) where T : Component
	{
		T val = go.GetComponent<T>();
		if ((object)val == null)
		{
			val = go.AddComponent<T>();
		}
		return val;
	}

	/// <summary>
	/// Logs an error when the component is missing, and still returns null.
	/// </summary>
	public static T GetOrDebComponentCC<T>(this GameObject go) where T : Component
	{
		T val = go.GetComponent<T>();
		if ((Object)(object)val == (Object)null)
		{
			Debug.LogError((object)("找不到范性 t" + typeof(T)));
		}
		return val;
	}
}
