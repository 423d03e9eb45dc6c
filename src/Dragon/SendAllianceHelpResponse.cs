/*
 * Returns a required result together with two repeated lists of allianceHelp entries in fields 2
 * and 3.
 */
namespace Dragon
{
    using System;
    using System.Collections.Generic;

    [ProtoBuf.ProtoContract(Name="SendAllianceHelpResponse")]
    [Serializable]
    public class SendAllianceHelpResponse : ProtoBuf.IExtensible
    {
        private Result _result;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Both lists are readonly and built up front, so they are never null. An empty list adds
        /// nothing to the wire, and protobuf-net fills each list by appending decoded items.
        /// </summary>
        private readonly List<allianceHelp> _a_build_helps = new List<allianceHelp>();
        private readonly List<allianceHelp> _a_tech_helps = new List<allianceHelp>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get => 
                this._result;
            set => 
                this._result = value;
        }

        [ProtoBuf.ProtoMember(2, DataFormat=ProtoBuf.DataFormat.Default, Name="a_build_helps")]
        public List<allianceHelp> a_build_helps =>
            this._a_build_helps;

        /// <summary>
        /// This list shares its element type with a_build_helps but not its field number, so
        /// entries decoded from field 3 land only here.
        /// </summary>
        [ProtoBuf.ProtoMember(3, DataFormat=ProtoBuf.DataFormat.Default, Name="a_tech_helps")]
        public List<allianceHelp> a_tech_helps =>
            this._a_tech_helps;
    }
}
