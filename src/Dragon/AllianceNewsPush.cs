/*
 * Wraps a single AllianceNewsInfo as required field 1, written as a length-prefixed nested
 * message, and keeps any unknown fields in the extension object so they survive re-serialization.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="AllianceNewsPush")]
    [Serializable]
    public class AllianceNewsPush : ProtoBuf.IExtensible
    {
        private AllianceNewsInfo _one_news;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="one_news", DataFormat=ProtoBuf.DataFormat.Default)]
        public AllianceNewsInfo one_news
        {
            get => 
                this._one_news;
            set => 
                this._one_news = value;
        }
    }
}
