/*
 * Returns a repeated list of RecommendUser entries in field 1, and keeps unknown fields in the
 * extension object.
 */
namespace Dragon
{
    using System;
    using System.Collections.Generic;

    [ProtoBuf.ProtoContract(Name="AllianceRefreshRecommendUserListResponse")]
    [Serializable]
    public class AllianceRefreshRecommendUserListResponse : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is readonly and built up front, so callers never see null. Deserializing into
        /// an existing instance adds to the entries it already holds rather than replacing them.
        /// </summary>
        private readonly List<RecommendUser> _info = new List<RecommendUser>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, DataFormat=ProtoBuf.DataFormat.Default, Name="info")]
        public List<RecommendUser> info =>
            this._info;
    }
}
