/// <summary>
/// Sender of named notifications carrying untyped arguments.
/// </summary>
public interface INotifier
{
	void SendNotification(string notificationName, params object[] args);
}
