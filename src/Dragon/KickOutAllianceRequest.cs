/*
 * Names one user by the required uid in field 1, written as a two's-complement varint even when 0;
 * the layout matches the other single-uid requests.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="KickOutAllianceRequest")]
    [Serializable]
    public class KickOutAllianceRequest : ProtoBuf.IExtensible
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
