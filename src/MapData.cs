/// <summary>
/// Plain data for one map cell, holding its id, map type, grid position, and user or resource
/// details.
/// </summary>
public class MapData
{
	public string mid;
	public eMapType type;
    public int posX;
    public int posY;
	public MapUserData mapUser;
	public MapResData mapRes;
}

public class MapUserData 
{
    public long uid;
	public string nickname;
	public string gid;
	public string gname;
    public int tlevel;
    public int burning;

    public int floor;
}
