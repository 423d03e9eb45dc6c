/*
 * Describes a request to change alliance settings as seven numbered fields. Only setting_type is
 * required; every other field is optional with a default of null, 0 or false, so a sender can fill
 * in just the values that apply and the rest stay off the wire. The field set mirrors
 * AllianceSettingResponse, but there each matching field sits one number higher because result
 * takes number 1.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="AllianceSettingRequest")]
    [Serializable]
    public class AllianceSettingRequest : ProtoBuf.IExtensible
    {
        /// <summary>
        /// a_name, declaration and language are byte arrays, so their bytes pass through unchanged
        /// and a null one is omitted.
        /// </summary>
        private byte[] _a_name;
        private int _flag;
        private byte[] _declaration;
        /// <summary>
        /// Because false is the default, an explicit false is never sent, and the receiver sees
        /// false and absent as the same.
        /// </summary>
        private bool _is_public_apply;
        private int _apply_power;
        private byte[] _language;
        private int _setting_type;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="a_name", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] a_name
        {
            get => 
                this._a_name;
            set => 
                this._a_name = value;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="flag", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int flag
        {
            get => 
                this._flag;
            set => 
                this._flag = value;
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="declaration", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] declaration
        {
            get => 
                this._declaration;
            set => 
                this._declaration = value;
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="is_public_apply", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(false)]
        public bool is_public_apply
        {
            get => 
                this._is_public_apply;
            set => 
                this._is_public_apply = value;
        }

        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="apply_power", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int apply_power
        {
            get => 
                this._apply_power;
            set => 
                this._apply_power = value;
        }

        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="language", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] language
        {
            get => 
                this._language;
            set => 
                this._language = value;
        }

        /// <summary>
        /// This is the only required member, so it is written even when 0. It is field 7 here,
        /// while the response's set_type is optional at field 8.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="setting_type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int setting_type
        {
            get => 
                this._setting_type;
            set => 
                this._setting_type = value;
        }
    }
}
