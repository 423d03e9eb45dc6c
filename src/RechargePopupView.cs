/*
 * Popup for a recharge purchase. Start caches the title, price labels, grid and item template,
 * makes the mask and choose button hide the view, and wires the buy button to OnClickBuy. Dormancy
 * destroys every GameObject held in items and empties the list, so that list should hold only
 * objects this view owns. PopupItem wraps one item transform and finds its icon, info and number
 * widgets by child name.
 */
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Pupop, CommandType = typeof(RechargePopupViewCommand))]
public class RechargePopupView : View
{
    private GameObject m_Mask;

    private UIButton m_Btn_Buy;

    private UIButton m_Btn_Choose;

    private GameObject m_ResultGroup;

    private GameObject m_InfoGroup;

    private UILabel m_Lab_Title;

    private UILabel m_Lab_Consume;

    private UILabel m_Lab_Price;

    private UILabel m_Lab_ActualPrice;

    private UIGrid m_Grid;

    private GameObject m_Item;

    /// <summary>
    /// Objects destroyed and cleared by DestroyItems when the view goes dormant.
    /// </summary>
    private List<GameObject> items = new List<GameObject>();

    protected override void Start()
    {
        m_Mask = GetChild("Center/Mask");
        m_Btn_Buy = GetChild<UIButton>("Btn_Buy");
        m_Btn_Choose = GetChild<UIButton>("Btn_Choose");
        m_ResultGroup = GetChild("Center/Background/ResultGroup");
        m_ResultGroup = GetChild("Center/Background/InfoGroup");
        m_Lab_Title = GetChild<UILabel>("Lab_Title");
        m_Lab_Consume = GetChild<UILabel>("Lab_Consume");
        m_Lab_Price = GetChild<UILabel>("Lab_Price");
        m_Lab_ActualPrice = GetChild<UILabel>("Lab_ActualPrice");
        m_Grid = GetChild<UIGrid>("Grid");
        m_Item = GetChild("Center/Background/Item");

        // Tapping the mask acts like the choose button and closes the popup.
        UIEventListener.Get(m_Mask).onClick += OnClickChoose;
        UIEventListener.Get(m_Btn_Buy.gameObject).onClick += OnClickBuy;
        UIEventListener.Get(m_Btn_Choose.gameObject).onClick += OnClickChoose;
    }

    protected override void Enable()
    {
        base.Enable();
    }

    protected override void Dormancy()
    {
        DestroyItems();
    }

    void DestroyItems()
    {
        if (items.Count > 0)
        {
            foreach (var item in items)
            {
                // Unity defers Destroy to the end of the frame, so the list is emptied right away
                // while the objects disappear later.
                GameObject.Destroy(item);
            }
            items.Clear();
        }
    }

    void OnClickBuy(GameObject go)
    {

    }

    void OnClickChoose(GameObject go)
    {
        // Hides this popup by type and registered name.
        UIManager.Instance.HideView<RechargePopupView>("RechargePopupView");
    }

    class PopupItem
    {
        /// <summary>
        /// The setter is private, so only the constructor sets Tran.
        /// </summary>
        public Transform Tran { get; private set; }
        UISprite Icon;
        UILabel Info;
        UILabel Num;

        /// <summary>
        /// Expects children named Icon, Lab_Info and Lab_Num; if one is missing, GetComponent on
        /// the null result throws.
        /// </summary>
        public PopupItem(Transform tran)
        {
            Tran = tran;
            Icon = Tran.FindChild("Icon").GetComponent<UISprite>();
            Info = Tran.FindChild("Lab_Info").GetComponent<UILabel>();
            Num = Tran.FindChild("Lab_Num").GetComponent<UILabel>();
        }
    }
}
