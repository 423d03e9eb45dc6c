using System.Collections.Generic;
using Dragon;

/// <summary>
/// The player's items: the login reply's list, then each count that the item and shop replies send
/// (the count held now). An item whose count falls to 0 leaves the backpack.
/// </summary>
public class ItemDatabase
{
    private Dictionary<int, ItemData> mItems = new Dictionary<int, ItemData>();

    public void SetItems(List<Item> items)
    {
        mItems.Clear();
        for (int i = 0; i < items.Count; i++)
        {
            SetItem(items[i]);
        }
    }

    public void SetItem(Item item)
    {
        if (item == null)
        {
            return;
        }
        ItemData data;
        if (item.item_num <= 0)
        {
            // The backpack then drops its last cell and fills the others from the shorter list.
            if (mItems.Remove(item.item_id))
            {
                UIManager.Instance.SendNotification("DeleteItem");
            }
            return;
        }
        if (!mItems.TryGetValue(item.item_id, out data))
        {
            data = new ItemData();
            data.config = ConfigManager.Instance.GetConfig<ItemConfig>(item.item_id);
            mItems.Add(item.item_id, data);
        }
        data.ResetItem(data.config, item.item_num);
    }

    /// <summary>
    /// The held item of that id, or null.
    /// </summary>
    public ItemData GetItem(int id)
    {
        ItemData data;
        mItems.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// The items held, in the config's rank order.
    /// </summary>
    public List<ItemData> GetPropList()
    {
        List<ItemData> list = new List<ItemData>(mItems.Values);
        list.Sort();
        return list;
    }
}
