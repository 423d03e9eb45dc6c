/*
 * Asks to join the alliance named by the required string a_id, with an optional apply_msg.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="JoinAllianceRequest")]
    [Serializable]
    public class JoinAllianceRequest : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because a_id is a string, the serializer encodes its text, unlike the byte[] apply_msg,
        /// whose bytes pass through untouched.
        /// </summary>
        private string _a_id;
        private byte[] _apply_msg;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="a_id", DataFormat=ProtoBuf.DataFormat.Default)]
        public string a_id
        {
            get => 
                this._a_id;
            set => 
                this._a_id = value;
        }

        /// <summary>
        /// A null apply_msg is omitted, so the receiver reads it back as null.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="apply_msg", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] apply_msg
        {
            get => 
                this._apply_msg;
            set => 
                this._apply_msg = value;
        }
    }
}
