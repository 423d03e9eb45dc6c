/*
 * Names one help entry by two required int fields, help_id in field 1 and help_type in field 2.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="SendAllianceHelpRequest")]
    [Serializable]
    public class SendAllianceHelpRequest : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both fields are required two's-complement varints, so 0 is still sent and a negative
        /// value costs ten bytes.
        /// </summary>
        private int _help_id;
        private int _help_type;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="help_id", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int help_id
        {
            get => 
                this._help_id;
            set => 
                this._help_id = value;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="help_type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int help_type
        {
            get => 
                this._help_type;
            set => 
                this._help_type = value;
        }
    }
}
