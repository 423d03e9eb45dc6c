/*
 * Carries one required uid in field 1, so even 0 is sent. A negative value takes ten bytes in
 * two's-complement varint form.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="ReplaceLeaderRequest")]
    [Serializable]
    public class ReplaceLeaderRequest : ProtoBuf.IExtensible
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
