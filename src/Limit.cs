/// <summary>
/// Holds a layer and a vip value together, with no logic of its own.
/// </summary>
public class Limit  {
	public int layer;
	public int vip;
}
