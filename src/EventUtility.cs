/*
 * Declares connection result codes, numbered from 1, and a parameterless dialog callback.
 */
using UnityEngine;

#region 数据结构及相关委托
public enum ConnectState
{
    Connected = 1,
    ReConnected = 2,
    ConnectTimeOut = 3,
    ConnectError = 4,
}

public delegate void DialogCallBack();
#endregion
