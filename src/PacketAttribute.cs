/*
 * Tags methods with message ids, and AllowMultiple lets one method carry several ids.
 */
using System;

[AttributeUsage(
	AttributeTargets.Method,
	Inherited=true,
	AllowMultiple=true
)]
public class PacketAttribute : Attribute  {
	
	public PacketAttribute (short messageId)
	{
		MessageId = messageId;
	}
	
	public short MessageId {
		
		get;
		
		set;
	}
}
