using UnityEngine;

/// <summary>
/// Shop entry built from GoodsConfig.
/// </summary>
public class GoodsData : Inventory
{
    public int Id;
    public eShopType ShopType;//货架类型
    public int Rank;
    public int Price;//价格
    public eDiscountType DiscountType;//折扣类型
    public int Expend;//消耗类型
    public ItemConfig GetItemCfg;
    public string Icon;
    public bool IsUse;
    public int ItemId;
    public eGoodsViewType viewType;
    public int lackNumber;//差额数量
    /// <summary>
    /// The same good as GoodsData(config, price) with price 0.
    /// </summary>
    public GoodsData(GoodsConfig config) : this(config, 0)
    {
	}
	
    /// <summary>
    /// A good of the goods shop: the item's name and icon; Price is the item's own price, Expend what
    /// the shop asks, and the discount is how far Expend is under Price, in whole tenths.
    /// </summary>
    public GoodsData(GoodsConfig config,int price)
    {
        Id = config.id;
        // Enum.Parse on the numeric string accepts any number, even one with no named member.
        ShopType = (eShopType)System.Enum.Parse(typeof(eShopType), config.shop.ToString());
        Rank = config.rank;
        Price = price;
        
        // Expend is the third value of entry "1" and is only read when expend has entries;
        // otherwise it stays 0.
        if (config.expend.Count > 0)
        {
			Expend = config.expend["1"][2];
			
        }
        ItemId = config.item;
        // Any nonzero use value counts as true.
        IsUse = System.Convert.ToBoolean(config.use);//使用状态
		viewType = (eGoodsViewType)System.Enum.Parse(typeof(eGoodsViewType), config.isView.ToString());//是否显示
        GetItemCfg = ConfigManager.Instance.GetConfig<ItemConfig>(config.item);
        Name = LanguageManager.Instance.GetLanguage(GetItemCfg.name.ToString());
        Description = LanguageManager.Instance.GetLanguage(GetItemCfg.description.ToString());
        Icon = ConfigManager.Instance.GetConfig<ArtsConfig>(GetItemCfg.icon).pathWithName;
        if (GetItemCfg.price.Count > 0)
        {
            Price = GetItemCfg.price["1"][2];
        }
        DiscountType = Expend < Price ? (eDiscountType)((Price - Expend) * 10 / Price) : eDiscountType.NoOffs;
    }
}
