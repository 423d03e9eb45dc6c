/*
 * Schedules Android local notifications through ExtendManager's ShowNotification method. It sets
 * three fixed reminders, plus one each for a running upgrade, army training and the building
 * queue, with each delay computed from the game clock. The six calls pass distinct final ids 1 to
 * 6, and ClearNotification asks the Java side to clear notifications. Message text comes from
 * LanguageManager keys, formatted with a count, a name or a level.
 */
using UnityEngine;

public class LocalNotifactionManager : MonoBehaviour
{
    public static LocalNotifactionManager instance;

    void Awake()
    {
        instance = this;
    }

    public void SendUserLocalNotifaction()
    {
        // Arguments are product name, title, formatted content, delay in seconds, false, and an
        // id. 24*60*60 = 86400 seconds, so the three reminders fire after 86400, 259200 and 604800
        // seconds.
        ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION, Application.productName, LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"), string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_CONTENT"), 1), 24 * 60 * 60, false, 1);  /// 1 day
        ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION, Application.productName, LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"), string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_CONTENT"), 3), 24 * 60 * 60 * 3, false, 2);  /// 3 day
        ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION, Application.productName, LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"), string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_CONTENT"), 7), 24 * 60 * 60 * 7, false, 3);  /// 7 day

        if (DatabaseManager.TechnologyDatabase != null && DatabaseManager.TechnologyDatabase.endTimer > 0)
        {
            // The level shown is one above the current config level, found by casting
            // curUpgradeType to an army type.
            int level = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)DatabaseManager.TechnologyDatabase.curUpgradeType).level + 1;
            string content = string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_TECH_DONE"),
                DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)DatabaseManager.TechnologyDatabase.curUpgradeType), level);
            // Remaining seconds come from the stored end time. Example: endTimer 5000 with SysTime
            // 4400 gives a 600-second delay.
            int lastTime = DatabaseManager.TechnologyDatabase.endTimer - DatabaseManager.SysTime;

            ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION, Application.productName, LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"), content, lastTime, false, 4);
        }

        // Skipped when no army is training or when its end time is not positive.
        if (DatabaseManager.ArmyDatabase.trainingArmy != null && DatabaseManager.ArmyDatabase.trainingArmy.trainEndTime > 0)
        {
            ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION, Application.productName, LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_TRAIN_DONE"), DatabaseManager.ArmyDatabase.trainingArmy.Name), DatabaseManager.ArmyDatabase.trainingArmy.trainEndTime - DatabaseManager.SysTime, false, 5);
        }

        if (DatabaseManager.BuildingDatabase.buildQueue != null && DatabaseManager.BuildingDatabase.buildQueue.lastTime > 0)
        {
            // The building config comes from the queue's bid, while the displayed name comes from
            // the building at its areaID.
            int level = DatabaseManager.BuildingDatabase.GetBuildingConfig(DatabaseManager.BuildingDatabase.buildQueue.bid).level + 1;
            string content = string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_TECH_DONE"),
                DatabaseManager.BuildingDatabase.GetBuilding(DatabaseManager.BuildingDatabase.buildQueue.areaID).Name, level);
            int lastTime = DatabaseManager.BuildingDatabase.buildQueue.lastTime - DatabaseManager.SysTime;
            Debug.Log("建筑推送," + content + "," + lastTime);
            ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION, Application.productName, LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"), content, lastTime, false, 6);
        }
    }

    public void ClearNotification()
    {
        ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_CLEAR_NOTIFICATION);
    }
}
