/*
 * Answers a map query with a protobuf-net message of a required Result and three repeated lists of
 * MapUser, GoForBattleInfo and MapResource at tags 2 to 4. The lists have no setters, so reading
 * appends to them, and an empty list adds nothing to the output.
 */
using System;
using System.Collections.Generic;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"QueryMapInfoRes")]
	public partial class QueryMapInfoRes : ProtoBuf.IExtensible
	{
		public QueryMapInfoRes() {}
		
		private Result _result;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Each of the three lists is readonly and starts empty; every element is written as its
		/// own length-prefixed record under the list's tag, because no list is packed.
		/// </summary>
		private readonly List<MapUser> _map_users = new List<MapUser>();
		[ProtoBuf.ProtoMember(2, Name=@"map_users", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<MapUser> map_users
		{
			get { return _map_users; }
		}
  
		private readonly List<GoForBattleInfo> _gfbList = new List<GoForBattleInfo>();
		[ProtoBuf.ProtoMember(3, Name=@"gfbList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<GoForBattleInfo> gfbList
		{
			get { return _gfbList; }
		}
  
		private readonly List<MapResource> _map_resources = new List<MapResource>();
		[ProtoBuf.ProtoMember(4, Name=@"map_resources", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<MapResource> map_resources
		{
			get { return _map_resources; }
		}
  
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
