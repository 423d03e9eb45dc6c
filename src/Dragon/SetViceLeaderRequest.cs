/*
 * Carries a single required uid in field 1, written even when 0 as a two's-complement varint, in
 * the same layout as CancelViceLeaderRequest.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="SetViceLeaderRequest")]
    [Serializable]
    public class SetViceLeaderRequest : ProtoBuf.IExtensible
    {
        private long _uid;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get => 
                this._uid;
            set => 
                this._uid = value;
        }
    }
}
