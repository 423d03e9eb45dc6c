using System.Collections.Generic;

/// <summary>
/// The notification bus behind UIManager.SendNotification: commands register for the notification
/// names they list, and ExecuteCommand runs every command registered for a name.
/// </summary>
public class ViewControl : IController
{
    public static readonly ViewControl Instance = new ViewControl();

    private Dictionary<string, List<ICommand>> commandDic = new Dictionary<string, List<ICommand>>();

    public void RegisterCommand(string notificationName, ICommand command)
    {
        List<ICommand> list;
        if (!commandDic.TryGetValue(notificationName, out list))
        {
            list = new List<ICommand>();
            commandDic.Add(notificationName, list);
        }
        if (!list.Contains(command))
            list.Add(command);
    }

    public void ExecuteCommand(string notificationName, params object[] args)
    {
        List<ICommand> list;
        if (commandDic.TryGetValue(notificationName, out list))
        {
            // A copy, so a command that registers or removes commands while it runs does not break the loop.
            foreach (ICommand command in list.ToArray())
                command.Execute(notificationName, args);
        }
    }

    public void RemoveCommand(string notificationName)
    {
        commandDic.Remove(notificationName);
    }

    public void RemoveCommand(ICommand command)
    {
        if (command == null)
            return;
        foreach (List<ICommand> list in commandDic.Values)
            list.Remove(command);
    }

    public void RemoveCommandAll()
    {
        commandDic.Clear();
    }

    public bool HasCommand(string notificationName)
    {
        List<ICommand> list;
        return commandDic.TryGetValue(notificationName, out list) && list.Count > 0;
    }
}
