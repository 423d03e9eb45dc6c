using UnityEngine;

public class ChatData {
	public long uid;
	public string nickName;
	public int icon;
	/// <summary>
	/// 消息
	/// </summary>
	public string message;
	/// <summary>
	/// 联盟缩写
	/// </summary>
	public string alliance_shorname;
	/// <summary>
	/// 发送时间
	/// </summary>
	public int timestamp;

    /// <summary>
    /// Stored apart from the send timestamp; both are plain int fields.
    /// </summary>
    public int recvTime;
}
