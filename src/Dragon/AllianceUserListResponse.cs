/*
 * Returns a repeated list of RecommendUser entries in field 1, the same layout as
 * AllianceRefreshRecommendUserListResponse, so both types decode the same bytes the same way.
 */
namespace Dragon
{
    using System;
    using System.Collections.Generic;

    [ProtoBuf.ProtoContract(Name="AllianceUserListResponse")]
    [Serializable]
    public class AllianceUserListResponse : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Never null; an empty list writes no bytes at all.
        /// </summary>
        private readonly List<RecommendUser> _info = new List<RecommendUser>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, DataFormat=ProtoBuf.DataFormat.Default, Name="info")]
        public List<RecommendUser> info =>
            this._info;
    }
}
