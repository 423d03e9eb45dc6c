/*
 * Sends one required input field as raw bytes in field 1. The serializer applies no text encoding,
 * so the sender decides how the contents become bytes.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="SearchUserRequest")]
    [Serializable]
    public class SearchUserRequest : ProtoBuf.IExtensible
    {
        private byte[] _input;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="input", DataFormat=ProtoBuf.DataFormat.Default)]
        public byte[] input
        {
            get => 
                this._input;
            set => 
                this._input = value;
        }
    }
}
