using UnityEngine;

public class BattleData
{
	public string gfbID;
	/// <summary>
	/// 出发坐标
	/// </summary>
	public int startX;
	public int startY;
	/// <summary>
	/// 目的地坐标
	/// </summary>
	public int endX;
	public int endY;
	/// <summary>
	/// 战斗持续时间
	/// </summary>
	public float last;
	public long attacker;
	
	public string nickname;
	public string attacker_gid;
	public string attacker_gname;
	public long defencer;
	public string defencer_gid;
	public BattleState type; //战斗类型
	public int times;   //时间
	public int march_type; //行军类型eBattleMarch; 
	public float startTime;//起始时间
	/// <summary>
	/// These Vector3 positions are stored apart from the integer start and end coordinates; nothing
	/// here keeps the two matching.
	/// </summary>
	public Vector3 startPos;  //起始位置
	public Vector3 endPos;  //终了位置
}
