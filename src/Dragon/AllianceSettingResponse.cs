/*
 * Returns the outcome of an alliance settings change together with setting values. result is the
 * only required field and comes first. The other nine fields are optional with null, 0 or false
 * defaults, so a reply may carry any subset of them and unset ones are left off the wire. The
 * nested Result and ResourceData values are encoded by their own contracts.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="AllianceSettingResponse")]
    [Serializable]
    public class AllianceSettingResponse : ProtoBuf.IExtensible
    {
        private Result _result;
        private byte[] _a_name;
        private int _flag;
        private byte[] _declaration;
        private bool _is_public_apply;
        private int _apply_power;
        private byte[] _language;
        private int _set_type;
        private ResourceData _cost;
        private byte[] _a_short_name;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Field 1 is required, so it is never skipped for matching a default.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get => 
                this._result;
            set => 
                this._result = value;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="a_name", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] a_name
        {
            get => 
                this._a_name;
            set => 
                this._a_name = value;
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="flag", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int flag
        {
            get => 
                this._flag;
            set => 
                this._flag = value;
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="declaration", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] declaration
        {
            get => 
                this._declaration;
            set => 
                this._declaration = value;
        }

        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="is_public_apply", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(false)]
        public bool is_public_apply
        {
            get => 
                this._is_public_apply;
            set => 
                this._is_public_apply = value;
        }

        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="apply_power", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int apply_power
        {
            get => 
                this._apply_power;
            set => 
                this._apply_power = value;
        }

        [ProtoBuf.ProtoMember(7, IsRequired=false, Name="language", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] language
        {
            get => 
                this._language;
            set => 
                this._language = value;
        }

        /// <summary>
        /// Optional with a default of 0, while the request's matching setting_type is required, so
        /// a reply with set_type 0 leaves the field off entirely.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired=false, Name="set_type", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int set_type
        {
            get => 
                this._set_type;
            set => 
                this._set_type = value;
        }

        /// <summary>
        /// Stays null unless field 9 is present, so a reader must check for null before using it.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=false, Name="cost", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public ResourceData cost
        {
            get => 
                this._cost;
            set => 
                this._cost = value;
        }

        /// <summary>
        /// Has no counterpart in AllianceSettingRequest. Like the other byte arrays, it stays null
        /// when absent.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired=false, Name="a_short_name", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] a_short_name
        {
            get => 
                this._a_short_name;
            set => 
                this._a_short_name = value;
        }
    }
}
