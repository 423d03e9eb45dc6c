/*
 * Serializable config row keyed by id, with experience, daily reward tables, per-resource speeds,
 * a spy price and rewards; the constructor stores its table name in the inherited tableName.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class PlayerExpConfig : Config
{
    public int id;
    public int exp;
    public Dictionary<string, List<int>> dailyReward20;
	public Dictionary<string, List<int>> dailyReward40;
    public Dictionary<string, List<int>> dailyReward60;
	public Dictionary<string, List<int>> dailyReward80;
	public Dictionary<string, List<int>> dailyReward100;
    public int goldSpeed;
    public int woodSpeed;
    public int stoneSpeed;
    public int ironSpeed;
    public int diamondSpeed;
    public int spyPrice;
	public Dictionary<string, List<int>> rewards;
	public PlayerExpConfig()
	{
		tableName = "PlayerExpConfig";
	}
}
