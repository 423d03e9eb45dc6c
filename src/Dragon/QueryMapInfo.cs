/*
 * Asks for an area of the map as a protobuf-net message of three required Position submessages,
 * start, end and center, at tags 1 to 3. QueryMapInfoRes is the reply that carries the users,
 * entries and resources found there.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"QueryMapInfo")]
	public partial class QueryMapInfo : ProtoBuf.IExtensible
	{
		public QueryMapInfo() {}
		
		/// <summary>
		/// Each Position is written as its own length-prefixed submessage, so the three points are
		/// encoded independently.
		/// </summary>
		private Position _start;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"start", DataFormat = ProtoBuf.DataFormat.Default)]
		public Position start
		{
			get { return _start; }
			set { _start = value; }
		}
		private Position _end;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"end", DataFormat = ProtoBuf.DataFormat.Default)]
		public Position end
		{
			get { return _end; }
			set { _end = value; }
		}
		private Position _center;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"center", DataFormat = ProtoBuf.DataFormat.Default)]
		public Position center
		{
			get { return _center; }
			set { _center = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
