/// <summary>
/// Receiver for messages identified by an integer command with untyped arguments.
/// </summary>
public interface IMessage
{
	void RecvMsg(int cmd,params object[] data);
}
