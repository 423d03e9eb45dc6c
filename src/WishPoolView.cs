/*
 * Lets the player pick one of four resources and send a wish to the server: a free wish while free
 * wishes remain, otherwise a paid one once MathUtil.CheckUpDiamond(price) passes. Start finds the
 * labels, wires the buttons and reads the first price from the wishPrice parameter. Enable sets
 * the title from the wish building and shows the resource title bar, whose callback hides this
 * view and opens the main UI. The server's answer arrives through RefreshWishCount, which replaces
 * counts and price, lists the gained resources and redraws through ShowCount.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

/// <summary>
/// 祈愿池：选一种资源许愿，先用当天的免费次数，用完后花钻石；显示许愿得到的资源和剩下的次数
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, CommandType = typeof(WishPoolViewCommand))]
public class WishPoolView : View
{
    private UILabel mLabTitle;
    private UILabel mLabFree;
    private UILabel mLabPrice;
    private UILabel mLabResult;

    // 剩余免费次数；在服务器第一次回复前，是登录时祈愿池建筑数据里的次数 (resLimit)
    private int freeTimes = -1;
    // 今天花钻石许愿的次数和下一次的价格
    private int payTimes = 0;
    private int price = 0;

    /// <summary>
    /// All buttons share OnClickWish, which looks up the pressed object here; Dictionary.Add throws
    /// if one object is added twice.
    /// </summary>
    private Dictionary<GameObject, eProperty> resButtons = new Dictionary<GameObject, eProperty>();

    protected override void Start()
    {
        mLabTitle = GetChild("Top/Title").GetComponent<UILabel>();
        mLabFree = GetChild("Center/Lab_Free").GetComponent<UILabel>();
        mLabPrice = GetChild("Center/Lab_Price").GetComponent<UILabel>();
        mLabResult = GetChild("Center/Lab_Result").GetComponent<UILabel>();

        AddResButton("Bottom/Btn_Gold", eProperty.Gold);
        AddResButton("Bottom/Btn_Wood", eProperty.Wood);
        AddResButton("Bottom/Btn_Stone", eProperty.Stone);
        AddResButton("Bottom/Btn_Iron", eProperty.IronOre);

        // int.Parse throws on a non-numeric parameter; this price stays until a reply carries pay.
        price = int.Parse(LanguageManager.Instance.GetParameter("wishPrice"));
        mLabResult.text = string.Empty;
    }

    private void AddResButton(string path, eProperty type)
    {
        GameObject btn = GetChild(path);
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetPropertyName((int)type);
        UIEventListener.Get(btn).onClick = OnClickWish;
        resButtons.Add(btn, type);
    }

    protected override void Enable()
    {
        BuildingData wish = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Wish);
        if (wish != null)
        {
            mLabTitle.text = wish.Name + " Lv." + wish.Level;
            // freeTimes starts at -1, so only the first Enable takes resLimit; later ones keep the
            // count from replies.
            if (freeTimes < 0)
            {
                freeTimes = wish.resLimit;
            }
        }
        ShowCount();

        UIManager.Instance.ShowView<ResourceTitleView>("ResourceTitleView");
        ResourceTitleCallback fun = delegate()
        {
            UIManager.Instance.HideView<WishPoolView>("WishPoolView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        };
        SendNotification("ShowResTitle", fun);
    }

    private void ShowCount()
    {
        // Mathf.Max shows 0 while the count is still -1, when no wish building was found.
        mLabFree.text = string.Format(LanguageManager.Instance.GetLanguage("WISH_FREE"), Mathf.Max(freeTimes, 0));
        // At 0 or -1 free wishes the price line shows price and payTimes; otherwise it is blank.
        mLabPrice.text = freeTimes > 0 ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage("WISH_PRICE"), price, payTimes);
    }

    private void OnClickWish(GameObject go)
    {
        eProperty type = resButtons[go];
        // Nothing is counted down here: the counts change only when RefreshWishCount runs.
        if (freeTimes > 0)
        {
            // 1 免费许愿
            Client.Instance.ClientSender.Wish(1, (int)type);
        }
        else if (MathUtil.CheckUpDiamond(price))
        {
            // 2 花钻石许愿
            Client.Instance.ClientSender.Wish(2, (int)type);
        }
    }

    /// <summary>
    /// 许愿的回复：剩余免费次数、付费次数和价格、得到的资源
    /// </summary>
    public void RefreshWishCount(int free, SuppTimes pay, ResourceData add)
    {
        freeTimes = free;
        // A null pay keeps the previous price and paid count.
        if (pay != null)
        {
            payTimes = pay.times;
            price = pay.price;
        }
        string result = string.Empty;
        if (add != null)
        {
            // Each finance entry appends one formatted WISH_GET text, so two entries give two; a
            // null add leaves the result empty.
            for (int i = 0; i < add.finance.Count; i++)
            {
                result += string.Format(LanguageManager.Instance.GetLanguage("WISH_GET"), add.finance[i].value, LanguageManager.Instance.GetPropertyName(add.finance[i].type));
            }
        }
        mLabResult.text = result;
        ShowCount();
    }
}
