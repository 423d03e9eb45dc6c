/// <summary>
/// 通知源
/// </summary>
public class Notifier : INotifier
{
    /**
     * @public
     * 发送通知
     * @param notificationName 通知名
     * @param args 附加参数，可以是多个
     */
    public void SendNotification(string notificationName, params object[] args)
    {
        UIManager.Instance.SendNotification(notificationName, args);
    }
}
