/*
 * Holds one inventory item. ResetItem copies a localized name and description, an icon path, the
 * count, type, quality and usage flag from an ItemConfig, and CompareTo orders items by config
 * rank.
 */
using System;

public class ItemData : IComparable<ItemData>
{
    public string Name;
    public string Description;
    public int Number;
    public ItemConfig config;
    public string Icon;
    public eItemType Type;
    public eQuality Quality;
    public bool IsNew;
    public bool isUsage;
    public ItemData()
    {
        // New items start flagged as new.
        IsNew = true;
    }

    /// <summary>
    /// 重置物品
    /// </summary>
    /// <param name="cfg">配置</param>
    /// <param name="num">数量</param>
    public void ResetItem(ItemConfig cfg, int num)
    {
        Name = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        Description = LanguageManager.Instance.GetLanguage(cfg.description.ToString());
        Icon = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon).pathWithName;
        Number = num;
        Type = (eItemType)cfg.type;
        Quality = (eQuality)cfg.quality;
        // Only a usage value of exactly 1 counts as usable.
        isUsage = cfg.usage == 1;
    }

    public int CompareTo(ItemData other)
    {
        if (other == null)
        {
            // A null other sorts first.
            return 1;
        }
        // Reads config on both items, and ResetItem does not assign it, so config must be set
        // before sorting.
        return config.rank.CompareTo(other.config.rank);
    }
}
