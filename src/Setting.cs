/// <summary>
/// Declares an empty class with no fields, methods or properties.
/// </summary>
public class Setting
{
}
