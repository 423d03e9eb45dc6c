/*
 * A shop card that shows a good's price, name and discount tag, and opens the buy view for that
 * good. UIShopPanel creates the card and gives it the good, the index of the page it sits on and
 * the panel itself. Dragging the card far enough sideways asks that panel to change page.
 */
using System;
using UnityEngine;




public class UIGoodsItem : MonoBehaviour {

    UIButton mBtn_BuyGoods;
    UILabel mLab_Expend, mLab_GoodsName;

    UISprite mSpr_GoodsIcon;

    UILabel mLab_Discount;

    GoodsData mGoodsData;

    /// <summary>
    /// Page index, equal to the index of the table this card was placed in.
    /// </summary>
    int Index;
    UIShopPanel Owner;
	void Awake () {

        mBtn_BuyGoods = transform.FindChild("Btn_Buy").GetComponent<UIButton>();
        mLab_Expend = mBtn_BuyGoods.transform.FindChild("Lab_Expend").GetComponent<UILabel>();
        mLab_GoodsName = transform.FindChild("Lab_GoodsName").GetComponent<UILabel>();
        mSpr_GoodsIcon = transform.FindChild("Spr_GoodsIcon").GetComponent<UISprite>();
        mLab_Discount = transform.FindChild("Lab_Discount").GetComponent<UILabel>();
        UIEventListener.Get(mBtn_BuyGoods.gameObject).onClick += OnClickBuy;
	}

    /// <summary>
    /// buy按钮
    /// </summary>
    void OnClickBuy(GameObject go )
    {
        UIManager.Instance.ShowView<UIBuyGoodsView>("UIBuyGoodsView");
        UIManager.Instance.SendNotification(ApplicationFacade.BuyGoods,
            new object[] {mGoodsData });
    }

    /// <summary>
    /// 显示界面信息
    /// </summary>
    public void ShowInfo(GoodsData data,int index,UIShopPanel own)
    {
        mGoodsData = data;
        Index = index;
        Owner = own;
        mLab_Expend.text = data.Expend.ToString();
        mLab_GoodsName.text = data.Name;

        // A green price marks an Expend lower than the list Price.
        if (data.Expend<data.Price)
        {
            mLab_Expend.color = Color.green;
        }

        if (data.DiscountType==eDiscountType.NoOffs)
        {
            mLab_Discount.gameObject.SetActive(false);
        }
        else
        {
            mLab_Discount.gameObject.SetActive(true);
            // The tag shows the enum member's name.
            mLab_Discount.text = data.DiscountType.ToString();
        }
    }
    int _index;
	/// <summary>
	/// 拖拽状态
	/// </summary>
	/// <param name="delta"></param>
    void OnDrag(Vector2 delta)
    {
        // Each drag event's own delta is tested: more than 30 to the right goes back one page, and
        // more than 30 to the left goes forward. From page 0, -1 is clamped to 0 by ChangePage.
        if (delta.x>30)
        {
            _index = Index - 1;
            Owner.ChangePage(_index);
        }
        if (delta.x<-30)
        {
            _index = Index + 1;
            Owner.ChangePage(_index);
        }
    }
}
