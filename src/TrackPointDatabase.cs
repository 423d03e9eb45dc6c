/*
 * Stores red-point counts per point type and broadcasts MSG_DATABASE_RED_POINT_UPDATE after every
 * SetPoint, so bound TrackPoint widgets refresh. Task, Information, Info and Alliance are read as
 * sums of other stored types in GetPoint. Server pushes arrive through RedPointInfoPush as signed
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class TrackPointDatabase
{
    // 红点信息
    private Dictionary<ePointType, int> mPointDic;

	/// <summary>
	/// Initializes a new instance of the <see cref="TrackPointDatabase"/> class.
	/// </summary>
	public TrackPointDatabase()
    {
        mPointDic = new Dictionary<ePointType, int>();
    }

    /// <summary>
    /// 设置type对应的数量
    /// </summary>
    public void SetPoint(ePointType type, int num, int state = 0)
    {
        // State 1 adds, -1 subtracts with a floor of 0, and 0 overwrites; any other state changes
        // nothing. For an unseen type, any state except -1 stores num as the starting count. The
        // update is broadcast in every case.
        if (mPointDic.ContainsKey(type))
        {
            if (state == 1)
            {
                mPointDic[type] += num;
            }
            else if (state == -1)
            {
                mPointDic[type] -= num;
                // Example: a count of 2 minus 5 is clamped to 0.
                if (mPointDic[type] < 0)
                {
                    mPointDic[type] = 0;
                }
            }
            else if (state == 0)
            {
                mPointDic[type] = num;
            }
        }
        else
        {
            if (state != -1)
            {
                mPointDic.Add(type, num);
            }
        }

        Message.instance.Send((int)Msg.MSG_DATABASE_RED_POINT_UPDATE);
    }

    /// <summary>
    /// 获取type的数量
    /// </summary>
    /// <returns></returns>
    public int GetPoint(ePointType type)
    {
        // Aggregate types never read their own entry. Task is MainTask plus AchievementTask, Info
        // is AllianceInvite plus Investigation, and Alliance is AllianceHelp. Information is Info
        // plus Military plus WarInfo, capped at 30. Example: Info 12, Military 15 and WarInfo 10
        // add up to 37 and return 30. Missing types count as 0.
        int result = 0;
        if (type == ePointType.Task)
        {
            if (mPointDic.ContainsKey(ePointType.MainTask)) { result += mPointDic[ePointType.MainTask]; }
            if (mPointDic.ContainsKey(ePointType.AchievementTask)) { result += mPointDic[ePointType.AchievementTask]; }
        }
        else if (type == ePointType.Information)
        {
            result += GetPoint(ePointType.Info);
            if (mPointDic.ContainsKey(ePointType.Military)) { result += mPointDic[ePointType.Military]; }
            if (mPointDic.ContainsKey(ePointType.WarInfo)) { result += mPointDic[ePointType.WarInfo]; }
            result = Mathf.Min(result, 30);
        }
        else if (type == ePointType.Info)
        {
            if (mPointDic.ContainsKey(ePointType.AllianceInvite)) { result += mPointDic[ePointType.AllianceInvite]; }
            if (mPointDic.ContainsKey(ePointType.Investigation)) { result += mPointDic[ePointType.Investigation]; }
        }
        else if (type == ePointType.Alliance)
        {
            if (mPointDic.ContainsKey(ePointType.AllianceHelp)) { result += mPointDic[ePointType.AllianceHelp]; }
        }
        else if (mPointDic.ContainsKey(type))
        {
            result = mPointDic[type];
        }
        return result;
    }

    /// <summary>
    /// 有红点更新通知
    /// </summary>
    public void RedPointInfoPush(RedPointInfoPush body)
    {
        // A positive status adds its size and a negative one subtracts it; example: -3 subtracts 3
        // from that type. Zero is ignored, with no broadcast.
        if (body.status != 0) 
        {
            int num = Mathf.Abs(body.status);
            int state = body.status > 0 ? 1 : -1;
            SetPoint((ePointType)body.type, num, state);
            Message.instance.Send((int)Msg.RECEIVE_PUSH_RED_POINT, (ePointType)body.type);
        }
        
    }

    /// <summary>
    /// Drops every count without broadcasting, so shown red points keep their old state until the
    /// next update.
    /// </summary>
    public void Clear()
    {
        mPointDic.Clear();
    }
}
