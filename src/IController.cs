/// <summary>
/// Maps notification names to commands, which can be run, checked by name, or removed by name, by
/// instance or all at once.
/// </summary>
public interface IController
{
	void RegisterCommand(string notificationName, ICommand command);
	void ExecuteCommand(string notificationName, params object[] args);
	void RemoveCommand(string notificationName);
	void RemoveCommand(ICommand command);
	void RemoveCommandAll();
	bool HasCommand(string notificationName);
}
