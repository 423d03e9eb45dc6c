/*
 * Names one user by the required uid in field 1, so a uid of 0 is still written, and a negative
 * uid takes ten bytes as a two's-complement varint.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="CancelViceLeaderRequest")]
    [Serializable]
    public class CancelViceLeaderRequest : ProtoBuf.IExtensible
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
