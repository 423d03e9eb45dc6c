/*
 * A detail bar for the selected bag item, showing its name, its description and either a Use or a
 * Compound button, with an arrow moved to the clicked cell. Each bar registers its tween in the
 * shared TweenData dictionary. Opening one bar closes every other registered bar that is active,
 * so at most one stays open.
 */
using UnityEngine;

public class UIPropBarItem : MonoBehaviour
{


    TweenScale mTween;
    Transform mTweenGo;

    UILabel mPropName;
    UILabel mDes;
    UIButton mBtnUse;
    UIButton mBtnCompound;
    Transform mArrowGo;
    void Start()
    {
        mTween = transform.GetComponentInChildren<TweenScale>(true);
        mTweenGo = mTween.transform;

        mPropName = mTweenGo.FindChild("Lab_PropName").GetComponent<UILabel>();
        mDes = mTweenGo.FindChild("Lab_Des").GetComponent<UILabel>();
        mBtnUse = mTweenGo.FindChild("Btn_Use").GetComponent<UIButton>();
        mBtnCompound = mTweenGo.FindChild("Btn_Compound").GetComponent<UIButton>();
        mArrowGo = mTweenGo.FindChild("Spr_Arrow");

        // The entry is keyed by the tweened child object so that other bars can find and close it.
        TweenData.Instance.mTweens.Add(mTweenGo.gameObject, mTween);

        UIEventListener.Get(mBtnUse.gameObject).onClick += OnUseItem;
        UIEventListener.Get(mBtnCompound.gameObject).onClick += OnCompoundItem;
    }

    ItemData mSelectItemData;
    ItemData mLastItemData;

    /// <summary>
    /// 显示信息
    /// </summary>
    public void ShowInfo(UIPropItem propItem)
    {
        mSelectItemData = propItem.mPropData;
  

        mPropName.text = mSelectItemData.Name;
        mDes.text = mSelectItemData.Description;

        // Usable items show the Use button, the others (materials) the Compound button.
        if (mSelectItemData.isUsage)
        {
            mBtnUse.gameObject.SetActive(true);
            mBtnCompound.gameObject.SetActive(false);
        }
        else
        {
            mBtnUse.gameObject.SetActive(false);
            mBtnCompound.gameObject.SetActive(true);
        }

        //箭头显示
        mArrowGo.position=propItem.mTargetPos.position;

        PlayTween();
    }

    void PlayTween()
    {
        foreach (var item in TweenData.Instance.mTweens)
        {
            if (item.Key != mTweenGo.gameObject&& item.Key.activeSelf)
            {
                item.Value.PlayReverse();
                item.Key.SetActive(false);
            }
        } 
        // The bar opens only when it is closed; choosing another item while it is open just
        // updates the text and the arrow.
        if (!mTweenGo.gameObject.activeSelf)
        {
            mTweenGo.gameObject.SetActive(true);
            mTween.PlayForward();
        }

        mLastItemData = mSelectItemData;
       
    }

    void OnUseItem(GameObject go)
    {
        UIManager.Instance.ShowView<UIUseItemPanelView>("UIUseItemPanelView");
        // The use type None keeps UseWin from sending the shop refresh.
        UIManager.Instance.SendNotification(ApplicationFacade.PopupUseTipAndSetItem, new object[] { mSelectItemData, eItemUseType.None });
    }

    void OnCompoundItem(GameObject go)
    {
        UIManager.Instance.SendNotification(ApplicationFacade.PopupCompoundTipAndSetItem, new object[] { mSelectItemData });
    }
}
