/*
 * One row of a quick-purchase list, showing either an owned item with a Use button or a shop good
 * with a priced Buy button. SetItem stores the quick-shop type and both data objects, then redraws
 * the row. Use opens the item-use panel with the item and the FastShop use type. Buy checks
 * diamonds and asks for confirmation, then sends a FasterBuy request whose arguments depend on the
 * shop type.
 */
using UnityEngine;

public class UIFastShopItem : MonoBehaviour
{

    UISprite mSprIcon;
    UILabel mLabName, mLabNumber, mLabDes;
    UIButton mBtnUse;
    UIButton mBtnBuy;
    UILabel mLabPrice;

    /// <summary>
    /// Decides which FasterBuy arguments OnClickBuy sends.
    /// </summary>
    eShopType ownFastShop;

    ItemData itemData;
    GoodsData goodsData;

    void Awake()
    {

        mSprIcon = transform.FindChild("Spr_icon").GetComponent<UISprite>();
        mLabName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        mLabNumber = mSprIcon.transform.FindChild("Lab_Num").GetComponent<UILabel>();
        mLabDes = transform.FindChild("Lab_Des").GetComponent<UILabel>();
        mBtnUse = transform.FindChild("Btn_Use").GetComponent<UIButton>();
        mBtnBuy = transform.FindChild("Btn_Buy").GetComponent<UIButton>();
        mLabPrice = mBtnBuy.transform.GetComponentInChildren<UILabel>();

        UIEventListener.Get(mBtnUse.gameObject).onClick += OnClickUse;
        UIEventListener.Get(mBtnBuy.gameObject).onClick += OnClickBuy;
    }

    /// <summary>
    /// 设置物品
    /// </summary>
    public void SetItem(eShopType shopType,GoodsData good,ItemData item)
    {
        // Both fields are replaced on every call, so callers pass null for the side that should
        // not be shown.
        itemData = null;
        goodsData = null;

        itemData = item;
        goodsData = good;

        ownFastShop = shopType;

        ShowInfo();
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    void ShowInfo()
    {
        // If both objects are set, the item branch runs second, so the Use button and the item's
        // text are what remain.
        if (goodsData != null)
        {
            mBtnBuy.gameObject.SetActive(true);
            mBtnUse.gameObject.SetActive(false);

            mLabName.text = goodsData.Name;
            mLabDes.text = goodsData.Description;
            mLabPrice.text = goodsData.Expend.ToString();


            // Goods have no count; the label is emptied so that a reused row does not keep an old
            // number.
            mLabNumber.text = string.Empty;
        }
        if (itemData != null)
        {
            mBtnBuy.gameObject.SetActive(false);
            mBtnUse.gameObject.SetActive(true);

            mLabName.text = itemData.Name;
            mLabDes.text = itemData.Description;

            mLabNumber.text = itemData.Number.ToString();
        }
    }

    /// <summary>
    /// 点击使用道具
    /// </summary>
    void OnClickUse(GameObject go)
    {
        UIManager.Instance.ShowView<UIUseItemPanelView>("UIUseItemPanelView");
        UIManager.Instance.SendNotification(ApplicationFacade.PopupUseTipAndSetItem, new object[] { itemData,eItemUseType.FastShop});
    }

    /// <summary>
    /// 快速购买按钮
    /// </summary>
    void OnClickBuy(GameObject go)
    {
        // If the diamond check fails, nothing further happens here.
        bool _canBought = MathUtil.CheckUpDiamond(goodsData.Expend);

        if (_canBought)
        {
            string name = string.Empty;
            string content = LanguageManager.Instance.GetLanguage("IsBuy");
            // The lambda runs only after confirmation and reads ownFastShop and goodsData at that
            // moment.
            DialogCallBack cb = new DialogCallBack(() =>
                {
                    switch (ownFastShop)
                    {
                        case eShopType.FastShopGold:
                            // The four resource shops pass 1, a fixed code per shop and
                            // goodsData.lackNumber.
                            Client.Instance.ClientSender.FasterBuy(1, 101, goodsData.lackNumber);
                            break;
                        case eShopType.FastShopWood:
                            Client.Instance.ClientSender.FasterBuy(1, 102, goodsData.lackNumber);
                            break;
                        case eShopType.FastShopStone:
                            Client.Instance.ClientSender.FasterBuy(1, 103, goodsData.lackNumber);
                            break;
                        case eShopType.FastShopIronOre:
                            Client.Instance.ClientSender.FasterBuy(1, 104, goodsData.lackNumber);
                            break;
                        case eShopType.FastShopMnst:
                        case eShopType.FastShopWarHorn:
                            // These two shops pass 2, the good's Id and 0.
                            Client.Instance.ClientSender.FasterBuy(2, goodsData.Id, 0);
                            break;
                        // The remaining three types send nothing.
                        case eShopType.FastShopProtectTower:
                            break;
                        case eShopType.FastShopVIPTime:
                            break;
                        case eShopType.FastShopVIPCount:
                            break;
                    }
                });
            UIManager.Dialog(name, content, null, cb, true);
        }
    }
}
