/*
 * Sends a bool answer in apply_res for the user named by uid. Both fields are required, so false
 * and 0 are still written.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="AllowAllianceApplyRequest")]
    [Serializable]
    public class AllowAllianceApplyRequest : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Here apply_res is a bool, while AllianceNewsInfo.apply_res is an int. Both encode as
        /// varints, but they belong to separate messages and are not interchangeable.
        /// </summary>
        private bool _apply_res;
        private long _uid;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="apply_res", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool apply_res
        {
            get => 
                this._apply_res;
            set => 
                this._apply_res = value;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="uid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get => 
                this._uid;
            set => 
                this._uid = value;
        }
    }
}
