/// <summary>
/// Plain item record with integer id, rarity, type, count and bangd fields.
/// </summary>
public class IteamInfo
{
    public int id;
    public int rarity;
    public int type;
    public int count;
    public int bangd;
}
