/*
 * Pairs a required result with a required cost, so neither field is skipped for matching a
 * default.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="ReplaceLeaderResponse")]
    [Serializable]
    public class ReplaceLeaderResponse : ProtoBuf.IExtensible
    {
        private Result _result;
        private ResourceData _cost;
        private ProtoBuf.IExtension extensionObject;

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

        /// <summary>
        /// AllianceSettingResponse.cost is optional, but this cost is required and has no
        /// DefaultValue, so it is never omitted for holding a default.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="cost", DataFormat=ProtoBuf.DataFormat.Default)]
        public ResourceData cost
        {
            get => 
                this._cost;
            set => 
                this._cost = value;
        }
    }
}
