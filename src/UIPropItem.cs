/*
 * One icon cell of the bag grid; it shows the item count and a "new" marker, and a click hands the
 * cell to its detail bar.
 */
using UnityEngine;

public class UIPropItem : MonoBehaviour
{
    public ItemData mPropData;
    UIPropBarItem mOwnBar;

    UISprite mSprIcon;
    UILabel mLabNum;
    GameObject mShowNew;
    public Transform mTargetPos;

    void Awake()
    {
        mSprIcon = transform.FindChild("Spr_Icon").GetComponent<UISprite>();
        mLabNum = transform.FindChild("Lab_Num").GetComponent<UILabel>();
        mShowNew = transform.FindChild("Spr_New").gameObject;
        // Pos is where the detail bar places its arrow.
        mTargetPos = transform.FindChild("Pos");
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="itemData"></param>
    /// <param name="Own"></param>
    public void Init(ItemData itemData, GameObject Own)
    {
        mPropData = itemData;

        mOwnBar = Own.GetComponent<UIPropBarItem>();

        ShowItemInfo();
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="itemData"></param>
    public void UpdataData(ItemData itemData)
    {
        // Only the data is replaced; the count label is not redrawn here.
        mPropData = itemData;
    }

    void ShowItemInfo()
    {
        mLabNum.text = mPropData.Number.ToString();

        if (!mPropData.IsNew)
        {
            mShowNew.SetActive(false);
        }
        else
        {
            mShowNew.SetActive(true);
            // The flag is cleared on the first display, so the marker appears only once.
            mPropData.IsNew = false;
        }
    }

    /// <summary>
    /// NGUI calls this on click; Init must have run first so that mOwnBar is set.
    /// </summary>
    void OnClick()
    {
        mOwnBar.ShowInfo(this);
    }
}
