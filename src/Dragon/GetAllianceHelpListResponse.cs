/*
 * Returns a repeated list of AllianceHelpInfo entries in field 1, and keeps unknown fields in the
 * extension object.
 */
namespace Dragon
{
    using System;
    using System.Collections.Generic;

    [ProtoBuf.ProtoContract(Name="GetAllianceHelpListResponse")]
    [Serializable]
    public class GetAllianceHelpListResponse : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is built up front and is get-only, so a response with no entries still exposes
        /// an empty list rather than null.
        /// </summary>
        private readonly List<AllianceHelpInfo> _help_info = new List<AllianceHelpInfo>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, DataFormat=ProtoBuf.DataFormat.Default, Name="help_info")]
        public List<AllianceHelpInfo> help_info =>
            this._help_info;
    }
}
