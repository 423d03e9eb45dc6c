/*
 * Returns the result of a join attempt in required field 1, plus four optional members: an
 * AllianceInfo, a ResourceData, the apply message bytes and a RecommendUser. Each optional member
 * defaults to null and is written only when set. After decoding, a caller must therefore treat
 * info, add, apply_msg and user_info as possibly null.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="JoinAllianceResponse")]
    [Serializable]
    public class JoinAllianceResponse : ProtoBuf.IExtensible
    {
        private Result _result;
        private AllianceInfo _info;
        private ResourceData _add;
        private byte[] _apply_msg;
        private RecommendUser _user_info;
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
        /// Left null when field 2 is absent from the reply.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="info", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public AllianceInfo info
        {
            get => 
                this._info;
            set => 
                this._info = value;
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="add", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public ResourceData add
        {
            get => 
                this._add;
            set => 
                this._add = value;
        }

        /// <summary>
        /// Shares its name and byte[] type with JoinAllianceRequest.apply_msg, but here it is field
        /// 4, while in the request it is field 2.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="apply_msg", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] apply_msg
        {
            get => 
                this._apply_msg;
            set => 
                this._apply_msg = value;
        }

        /// <summary>
        /// Reuses the RecommendUser message that the user-list responses repeat, so its four
        /// required fields apply inside this nested value too.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="user_info", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public RecommendUser user_info
        {
            get => 
                this._user_info;
            set => 
                this._user_info = value;
        }
    }
}
