/*
 * Singleton subject that holds observers. On NotifyObservers it writes the player's current
 * property values into every label each observer maps to a property, formatting Currency with
 * SetDiamondNum and other properties with ResourceCountConversion.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceInfo_Subject : Subject
{
    private ResourceInfo_Observer resourceInfo_Observer;
    private Player player = DatabaseManager.PlayerDatabase.Player;
    private List<Observer> resourceInfoList = new List<Observer>();
    private Dictionary<UILabel, eProperty> dictResourceLabels = new Dictionary<UILabel, eProperty>();

    private static volatile ResourceInfo_Subject instance;
    private static readonly object staticSyncRoot = new object();
    /// <summary>
    /// Double-checked locking: the volatile field and the lock stop concurrent first calls from
    /// creating two instances.
    /// </summary>
    public static ResourceInfo_Subject GetInstance()
    {
        if (instance == null)
        {
            lock (staticSyncRoot)
            {
                if (instance == null)
                    instance = new ResourceInfo_Subject();
            }
        }
        return instance;
    }

    private ResourceInfo_Subject() { }


    public void AddObserver(Observer obs)
    {
        // Null and already registered observers are ignored.
        if (obs != null && !resourceInfoList.Contains(obs))
        {
            resourceInfoList.Add(obs);
        }
    }

    public void RemoveObserver(Observer obs)
    {
        if (obs != null && resourceInfoList.Contains(obs))
        {
            resourceInfoList.Remove(obs);
        }
    }

    public void NotifyObservers()
    {
        for (int i = 0; i < resourceInfoList.Count; i++)
        {
            // Each registered observer must be a ResourceInfo_Observer; otherwise this cast throws
            // InvalidCastException.
            resourceInfo_Observer = (ResourceInfo_Observer)resourceInfoList[i];
            dictResourceLabels = resourceInfo_Observer.Lable_ResourceList;
            // The keys are copied to a list so the labels can be read by index.
            List<UILabel> labelList = new List<UILabel>(dictResourceLabels.Keys);

            for (int j = 0; j < labelList.Count; j++)
            {
                labelList[j].text = MathUtil.ResourceCountConversion(player.GetPropertyValue(dictResourceLabels[labelList[j]]));
                if(dictResourceLabels[labelList[j]] == eProperty.Currency)
                {
                    labelList[j].text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Currency));
                }
                else
                {
                    labelList[j].text = MathUtil.ResourceCountConversion(player.GetPropertyValue(dictResourceLabels[labelList[j]]));
                }
            }
        }
    }


    public void ClearObservers()
    {
        resourceInfoList.Clear();
        // dictResourceLabels refers to the last notified observer's own label map, so this also
        // empties that observer's map.
        dictResourceLabels.Clear();
    }
}
