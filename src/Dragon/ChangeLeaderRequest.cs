/*
 * Carries a single required uid as field 1, encoded as a varint of its two's-complement value,
 * with the same wire layout as the other single-uid requests such as KickOutAllianceRequest.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="ChangeLeaderRequest")]
    [Serializable]
    public class ChangeLeaderRequest : ProtoBuf.IExtensible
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
