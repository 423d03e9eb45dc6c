/*
 * Per view class, gives CreateView the layer, optional command type and DontDestroy flag.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class)]
public class UIAttribute : Attribute
{
	public UILayer Layer {get;set;}
	public Type CommandType {get;set;}
    public bool DontDestroy { get; set; }

	public UIAttribute()
	{
	}
}
