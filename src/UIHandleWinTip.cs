/*
 * Shows a tip that plays its rotation tween and a text, and hides itself two seconds later.
 */
using UnityEngine;

public class UIHandleWinTip : MonoBehaviour
{

    UISprite mSprIcon;
    UILabel mLabShowDes;

    TweenRotation mTween;
    void Awake()
    {
        mSprIcon = transform.FindChild("Spr_ItemIcon").GetComponent<UISprite>();
        mLabShowDes = transform.FindChild("Lab_ShowDes").GetComponent<UILabel>();
        mTween = transform.GetComponent<TweenRotation>();
    }

    /// <summary>
    /// 发出动画、显示信息
    /// </summary>
    /// <param name="sprIcon"></param>
    /// <param name="des"></param>
    public void TipAndShowInfo(string sprIcon, string des)
    {
        mTween.PlayForward();
        mLabShowDes.text = des;
        Invoke("HideThis", 2f);
    }

    /// <summary>
    /// 隐藏自身
    /// </summary>
    void HideThis()
    {
        // Cancels any HideThis call that is still pending before reversing the tween and
        // deactivating.
        CancelInvoke("HideThis");
        mTween.PlayReverse();
        gameObject.SetActive(false);
    }
}
