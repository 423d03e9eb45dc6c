/*
 * Queues tip strings and shows them one per timer tick. InitData builds localized text from build,
 * tech and train notices. MessageTips starts a repeating timer only when none is running. Each
 * tick moves one message into a pooled TextTipItem, and an empty queue stops the timer and resets
 * timeID so that the next MessageTips restarts it.
 */
using UnityEngine;
using System.Collections;
using Dragon;
using System.Collections.Generic;

public class TextTipsDatabase
{

    /// <summary>
    /// Id of the running display timer; 0 means no timer is active.
    /// </summary>
    private int timeID;
    private Queue<string> msgStrs = new Queue<string>();
    public TextTipsDatabase()
    {


    }

    public void InitData(NotifyMessage data)
    {
        string msg = string.Empty;
        if (data != null)
        {
            // A build notice of an unlisted type enqueues an empty string.
            if (data.buildNotify != null)
            {
                // A building id with no config queues nothing.
                BuildingConfig building = ConfigManager.Instance.GetConfig<BuildingConfig>(data.buildNotify.bid);
                if (building != null)
                {
                    switch ((BuildNotifyType)data.buildNotify.type)
                    {
                        case BuildNotifyType.Build:
                            msg = string.Format((string)LanguageManager.Instance.GetLanguage("ConstructionComplete"), (string)LanguageManager.Instance.GetLanguage(building.name.ToString()));
                            break;
                        case BuildNotifyType.LvUp:
                            msg = string.Format((string)LanguageManager.Instance.GetLanguage("LevelCompleteTo"), (string)LanguageManager.Instance.GetLanguage(building.name.ToString()), building.level.ToString());
                            break;
                        case BuildNotifyType.Destroy:
                            msg = string.Format((string)LanguageManager.Instance.GetLanguage("DestoryComplete"), (string)LanguageManager.Instance.GetLanguage(building.name.ToString()));
                            break;

                    }
                    msgStrs.Enqueue(msg);
                }
            }

            if (data.techNotify != null)
            {
                ArmyConfig armyConfig = ConfigManager.Instance.GetConfig<ArmyConfig>(data.techNotify.armyID);
                if (armyConfig != null)
                {
                    // Tech notices reuse the "LevelCompleteTo" text with the army name and level.
                    msg = string.Format(LanguageManager.Instance.GetLanguage("LevelCompleteTo"), (string)LanguageManager.Instance.GetLanguage(armyConfig.name.ToString()), armyConfig.level.ToString());
                    msgStrs.Enqueue(msg);
                }
            }
            if (data.trainNotify != null)
            {
                string armyName = DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)(int)data.trainNotify.armyType);
                msg = string.Format((string)LanguageManager.Instance.GetLanguage("TrainComplete"), armyName, data.trainNotify.armyNum);
                msgStrs.Enqueue(msg);
            }
        }
    }

    public void MessageTips()
    {
        if (timeID == 0)
        {
            // The timer keeps firing until TimeCallback removes it on an empty queue.
            timeID = TimerManager.instance.Add(TimeCallback, 1, int.MaxValue, true);
        }
    }

    private void TimeCallback(int value)
    {
        if (msgStrs.Count > 0)
        {
            string msg = msgStrs.Dequeue();
            GameObject go = PoolManager.Instance.GetAtPool("View", "TextTipsItem", UIManager.UIRoot.transform);
            TextTipItem item = new TextTipItem(go);
            item.SetData(msg);
        }
        else
        {
            // Resetting to 0 lets MessageTips start a new timer for later messages.
            TimerManager.instance.Remove(timeID);
            timeID = 0;
        }
    }


    /// <summary>
    /// Returns the tip object to the "TextTipsItem" pool once its countdown ends.
    /// </summary>
    public void EndTip(TextTipItem item)
    {
        PoolManager.Instance.AddToPool("TextTipsItem", item.gameobject);
        item = null;
    }
}
