/*
 * Plain data holder for one information entry: its type, title, message, icon, timestamps and
 * number.
 */
using UnityEngine;

public class InformationData {

	public InformationType type;
	//报告标题
	public string title;
	//消息
	public string msg;
	public string icon;
	//timestamp
	public int time;
    
    //statusChang时间
    public int recvTime;

    public int num;

}
