/*
 * Tracks one resource field on the map. ResetData fills it from a server MapResource and its
 * MapFieldConfig, turning relative times into absolute ones against the current system time.
 * CollectTime, Colloect and Current then recompute collection progress on each read from
 * collectSpeed, startTime and endTime.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
public class MapResData
{
	public string resName;
	public string Icon;
	public long uid;
	public string gid;
	public string nickname;

	public string gname;

	public List<Dragon.Soldier> armys;


	public MapResData()
	{
	}
	public MapFieldConfig config;
	public eResourceType type;
	public float collectSpeed;//采集速度
	public float endTime;
	public float startTime;
	public float collectTime;//已采集时间
	public float CollectTime
	{
		get 
		{
			return DatabaseManager.SysTimeMS - startTime + collectTime;
		}
	}
	public int resGross;
	
	public int Current//实时数量
	{
		get
		{
			// Once endTime has passed, Colloect returns 0, so Current falls back to the full
			// resGross.
			if(endTime > DatabaseManager.SysTime)
			{
				return resGross - Colloect;
			}
			return resGross;
		}
	}

	public int Colloect//已经采集的数量
	{
		get
		{	
			if(endTime > DatabaseManager.SysTime)
			{
				int num = (int)(CollectTime*collectSpeed);
				// Capped at resGross, so Current never goes below 0.
				return num<=resGross? num : resGross;
			}
			return 0;
		}
	}
	public long ruid;//总坐标id
	public void ResetData(Dragon.MapResource data, MapFieldConfig cfg)
	{
		config = cfg;
		
		resName = LanguageManager.Instance.GetLanguage(config.name.ToString());
		type =  (eResourceType)config.type;
		Icon = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon).pathWithName;
		uid = data.uid;
		gid = data.gid;
		nickname = GameUtils.BytesToString(data.nickname);
		gname = GameUtils.BytesToString(data.alliance_abbr);
		armys = data.soldier;
		// Speed arrives per hour and is stored per unit of elapsed time, so 7200 becomes 2.
		collectSpeed = data.collectSpeed / 3600f;
		startTime = DatabaseManager.SysTime;
		collectTime = data.has_collect_time;
		// Converted from remaining time to an absolute end point.
		endTime = data.endTime + DatabaseManager.SysTime;
		resGross = data.current;
		ruid = data.ruid;
	}
}
