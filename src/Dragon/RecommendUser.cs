/*
 * Describes one user entry with four fields: uid, name bytes, and two int values. Every field is
 * required, so all four are written even when they hold 0. The same type is the list element of
 * the recommend and user-list responses and is the type of JoinAllianceResponse.user_info.
 */
namespace Dragon
{
    using System;

    [ProtoBuf.ProtoContract(Name="RecommendUser")]
    [Serializable]
    public class RecommendUser : ProtoBuf.IExtensible
    {
        private long _uid;
        /// <summary>
        /// The name is raw bytes, and the serializer applies no text encoding to it.
        /// </summary>
        private byte[] _user_name;
        private int _user_icon;
        private int _user_power;
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get => 
                this._uid;
            set => 
                this._uid = value;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="user_name", DataFormat=ProtoBuf.DataFormat.Default)]
        public byte[] user_name
        {
            get => 
                this._user_name;
            set => 
                this._user_name = value;
        }

        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="user_icon", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int user_icon
        {
            get => 
                this._user_icon;
            set => 
                this._user_icon = value;
        }

        /// <summary>
        /// With TwosComplement, a negative value is sign-extended and takes ten bytes, while values
        /// from 0 to 127 fit in one.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="user_power", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int user_power
        {
            get => 
                this._user_power;
            set => 
                this._user_power = value;
        }
    }
}
