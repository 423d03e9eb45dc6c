/*
 * Answers with a protobuf-net message of a required Result at tag 1, a required GoForBattleInfo at
 * tag 2 and an optional ResourceData at tag 3. Both nested messages are length-prefixed, and
 * unknown tags are kept for a round trip.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"GoForBattleRes")]
	public partial class GoForBattleRes : ProtoBuf.IExtensible
	{
		public GoForBattleRes() {}
		
		private Result _result;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private GoForBattleInfo _info;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"info", DataFormat = ProtoBuf.DataFormat.Default)]
		public GoForBattleInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		/// <summary>
		/// Starts as null and has a default of null, so it is written only when it has been
		/// assigned; a message without tag 3 leaves it null after reading.
		/// </summary>
		private ResourceData _cost = null;
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ResourceData cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
