/*
 * Carries a single required uid as field 1, always encoded as a varint, with the same bytes on the
 * wire as the other single-uid request messages.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="RemoveAllianceRequest")]
    [Serializable]
    public class RemoveAllianceRequest : ProtoBuf.IExtensible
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
