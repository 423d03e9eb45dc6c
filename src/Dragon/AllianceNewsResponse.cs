/*
 * Carries a list of AllianceNewsInfo entries as repeated field 1.
 */
namespace Dragon
{
    using System;
    using System.Collections.Generic;

    [ProtoBuf.ProtoContract(Name="AllianceNewsResponse")]
    [Serializable]
    public class AllianceNewsResponse : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net appends decoded entries into
        /// it. It is never null, and an empty list writes nothing.
        /// </summary>
        private readonly List<AllianceNewsInfo> _info = new List<AllianceNewsInfo>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, DataFormat=ProtoBuf.DataFormat.Default, Name="info")]
        public List<AllianceNewsInfo> info =>
            this._info;
    }
}
