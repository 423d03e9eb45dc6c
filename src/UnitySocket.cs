using System.IO;

/// <summary>
/// Turns protobuf messages (namespace Dragon) into bytes and back, with protobuf-net.
/// </summary>
public class UnitySocket
{
    // A request without a body (MessageBody null) goes out as an empty message.
    public static byte[] Serialize(ProtoBuf.IExtensible message)
    {
        if (message == null)
            return new byte[0];
        using (MemoryStream stream = new MemoryStream())
        {
            // NonGeneric serializes by the runtime type; the static type is only IExtensible.
            ProtoBuf.Serializer.NonGeneric.Serialize(stream, message);
            return stream.ToArray();
        }
    }

    public static T Deserialize<T>(byte[] data)
    {
        using (MemoryStream stream = new MemoryStream(data))
        {
            return ProtoBuf.Serializer.Deserialize<T>(stream);
        }
    }
}
