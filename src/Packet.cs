/*
 * Builds one outgoing frame: a 10-byte header followed by the protobuf-serialized body after AES
 * encryption. The caller must set Serial before calling GetBuffer, because that is the only place
 * it is read.
 */
using System;
using System.Net.Sockets;

public class Packet  
{
	
	public Packet (byte version, short encryption, short messageId, ProtoBuf.IExtensible messageBody = default(ProtoBuf.IExtensible))
	{
		Version = version;
		Encryption = 1;
		MessageId = messageId;
		MessageBody = messageBody;
	}
	
	public short Serial {
		
		get;
		
		set;
	}
	
	public byte Version {
		
		get;
		
		private set;
	}
	
	public byte Encryption {
		
		get;
		
		private set;
	}
	
	public short MessageId {
		
		get;
		
		private set;
	}
	
	public ProtoBuf.IExtensible MessageBody {
		
		get;
		
		private set;
	}
	
	public Socket Socket {
		
		get;
		
		set;
	}
	
	public bool IsStart {
		
		get;
		
		set;
	}
	
	public byte[] GetBuffer()
	{
		// Header layout: bytes 0-3 hold the total length, 4-5 Serial, 6 Version, 7 Encryption and
		// 8-9 MessageId, and the body starts at 10.
		int dataStartPosition = 10;
		
		byte[] buffer = null;
		
		byte[] messageBodyBuffer = UnitySocket.Serialize(MessageBody);
		
		byte[] encryptedMessageBodyBuffer = Cryptography.AESEncrypt(messageBodyBuffer, Cryptography.AESKEY);
		
		if (encryptedMessageBodyBuffer != null)
		{
			// The length counts the header too. A 32-byte encrypted body gives 42, which is
			// written as 00 00 00 2A.
			int bufferLength = encryptedMessageBodyBuffer.Length + dataStartPosition; //数据长度
			byte[] bufferLengthBuffer = BitConverter.GetBytes(bufferLength);
			// BitConverter uses host byte order, so reversing gives big-endian bytes on a
			// little-endian host. Serial and MessageId below are reversed the same way.
			Array.Reverse(bufferLengthBuffer);
			
			byte[] serialBuffer = BitConverter.GetBytes(Serial);
			Array.Reverse(serialBuffer);
			
			byte[] messageIdBuffer = BitConverter.GetBytes(MessageId);
			Array.Reverse(messageIdBuffer);
			
			buffer = new byte[bufferLength];
			Array.Copy(bufferLengthBuffer, buffer, 4);
			Array.Copy(serialBuffer, 0, buffer, 4, 2);
			buffer[6] = Version;
			buffer[7] = Encryption;
			Array.Copy(messageIdBuffer, 0, buffer, 8, 2);
			Array.Copy(encryptedMessageBodyBuffer, 0, buffer, dataStartPosition, encryptedMessageBodyBuffer.Length);
		}
		// Stays null when encryption returns null, so callers must check the result before
		// sending.
		return buffer;
	}
}
