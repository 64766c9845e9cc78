using UnityEngine;

public static class MethodExtension
{
	/// <summary>
	/// Returns the existing component, or adds a new one if there is none.
	/// </summary>
	public static T GetOrAddComponent<T>(this GameObject go) where T : Component
	{
		T val = go.GetComponent<T>();
		if (val == null)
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
		if (val == null)
		{
			Debug.LogError("找不到范性 t" + typeof(T));
		}
		return val;
	}

	// ZendaNix.Utils.GetR and GetYFbyBl in extension form (1.GetR(4), 0.3f.GetYFbyBl()); they stay plain
	// statics there because ScrEy calls them by simple name through `using static`.
	public static int GetR(this int min, int max) { return ZendaNix.Utils.GetR(min, max); }

	public static float GetR(this float min, float max) { return ZendaNix.Utils.GetR(min, max); }

	public static bool GetYFbyBl(this float cfloat) { return ZendaNix.Utils.GetYFbyBl(cfloat); }
}
