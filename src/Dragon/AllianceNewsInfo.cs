/*
 * Defines the protobuf-net wire contract for one alliance news entry as a flat message of fifteen
 * numbered fields plus an extension slot. Required fields are written even at their default value.
 * Optional fields are skipped whenever they equal their declared default, which here is always the
 * CLR default, so a reader gets null, 0 or false for anything absent. AllianceNewsPush nests this
 * type once and AllianceNewsResponse repeats it, so changing a field number or format changes the
 * bytes of all three messages.
 */
namespace Dragon
{
    using System;

    /// <summary>
    /// The wire carries only field numbers, never the C# member names, so renaming a property is
    /// harmless while renumbering one breaks every peer that reads the message.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="AllianceNewsInfo")]
    [Serializable]
    public class AllianceNewsInfo : ProtoBuf.IExtensible
    {
        private int _new_type;
        private byte[] _a_name;
        private long _a_uid;
        private byte[] _b_name;
        private long _b_uid;
        private bool _battle_res;
        private int _apply_res;
        private int _time;
        private string _allianceid;
        private byte[] _apply_msg;
        private int _honor;
        private int _x;
        private int _y;
        private byte[] _shortname;
        private int _btype;
        /// <summary>
        /// Holds fields read from the wire that have no matching member, so they are written back
        /// out when the object is serialized again.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Creates the extension object through the ref only when createIfMissing is true; with
        /// false it returns the current value, which may still be null.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Required, so a value of 0 is still written. TwosComplement is a plain varint, so small
        /// non-negative values take one byte and any negative value takes ten.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="new_type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int new_type
        {
            get => 
                this._new_type;
            set => 
                this._new_type = value;
        }

        /// <summary>
        /// The serializer passes these bytes through with no text encoding, and a null array is
        /// left off the wire, so it decodes back as null.
        /// </summary>
        [System.ComponentModel.DefaultValue((object) null), ProtoBuf.ProtoMember(2, IsRequired=false, Name="a_name", DataFormat=ProtoBuf.DataFormat.Default)]
        public byte[] a_name
        {
            get => 
                this._a_name;
            set => 
                this._a_name = value;
        }

        /// <summary>
        /// A value of 0 matches the default and is omitted, and the reader leaves the field at 0,
        /// so the round trip still gives 0. Larger ids widen the varint: 300 encodes as the two
        /// bytes 0xAC 0x02.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="a_uid", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public long a_uid
        {
            get => 
                this._a_uid;
            set => 
                this._a_uid = value;
        }

        [System.ComponentModel.DefaultValue((object) null), ProtoBuf.ProtoMember(4, IsRequired=false, Name="b_name", DataFormat=ProtoBuf.DataFormat.Default)]
        public byte[] b_name
        {
            get => 
                this._b_name;
            set => 
                this._b_name = value;
        }

        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="b_uid", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public long b_uid
        {
            get => 
                this._b_uid;
            set => 
                this._b_uid = value;
        }

        /// <summary>
        /// Because false is the default and is omitted, a receiver cannot tell an explicit false
        /// from a field that was never set.
        /// </summary>
        [System.ComponentModel.DefaultValue(false), ProtoBuf.ProtoMember(6, IsRequired=false, Name="battle_res", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool battle_res
        {
            get => 
                this._battle_res;
            set => 
                this._battle_res = value;
        }

        [ProtoBuf.ProtoMember(7, IsRequired=false, Name="apply_res", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int apply_res
        {
            get => 
                this._apply_res;
            set => 
                this._apply_res = value;
        }

        /// <summary>
        /// Required, like new_type, so it is written even when it is 0.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="time", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get => 
                this._time;
            set => 
                this._time = value;
        }

        /// <summary>
        /// Unlike the byte[] fields, this is a string, so the serializer does its text encoding.
        /// Being required, it has no DefaultValue to be skipped against.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="allianceid", DataFormat=ProtoBuf.DataFormat.Default)]
        public string allianceid
        {
            get => 
                this._allianceid;
            set => 
                this._allianceid = value;
        }

        [ProtoBuf.ProtoMember(10, IsRequired=false, Name="apply_msg", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] apply_msg
        {
            get => 
                this._apply_msg;
            set => 
                this._apply_msg = value;
        }

        [ProtoBuf.ProtoMember(11, IsRequired=false, Name="honor", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int honor
        {
            get => 
                this._honor;
            set => 
                this._honor = value;
        }

        /// <summary>
        /// x and y both default to 0, so the position (0, 0) writes neither field and reads back
        /// the same as a message that never set them.
        /// </summary>
        [ProtoBuf.ProtoMember(12, IsRequired=false, Name="x", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int x
        {
            get => 
                this._x;
            set => 
                this._x = value;
        }

        [ProtoBuf.ProtoMember(13, IsRequired=false, Name="y", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int y
        {
            get => 
                this._y;
            set => 
                this._y = value;
        }

        [ProtoBuf.ProtoMember(14, IsRequired=false, Name="shortname", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((object) null)]
        public byte[] shortname
        {
            get => 
                this._shortname;
            set => 
                this._shortname = value;
        }

        /// <summary>
        /// 15 is the highest field number whose tag fits in one byte (15 shifted left by 3 is 120,
        /// under 128). Any new member numbered 16 or above needs a two-byte tag.
        /// </summary>
        [ProtoBuf.ProtoMember(15, IsRequired=false, Name="btype", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
        public int btype
        {
            get => 
                this._btype;
            set => 
                this._btype = value;
        }
    }
}
