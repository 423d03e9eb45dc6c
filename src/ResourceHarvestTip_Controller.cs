/*
 * Shows a floating +amount label over a building and returns itself to the pool when its fade
 * ends. SetTip colours the text by resource type, records the building and replays the alpha,
 * scale and label-position tweens from their start. Each frame, Update keeps the tip over the
 * building by projecting through the main camera and then the UI camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceHarvestTip_Controller : MonoBehaviour {

    TweenAlpha tweenAlpha;
    TweenScale tweenScale;
    TweenPosition lableTweenPos;
    UILabel Lbl_Tip;

    Transform target;
    Vector3 mPos;
    void Awake()
    {
        tweenAlpha = GetComponent<TweenAlpha>();
        tweenScale = GetComponent<TweenScale>();
        Lbl_Tip = transform.FindChild("Lbl_Tip").GetComponent<UILabel>();
        lableTweenPos = transform.FindChild("Lbl_Tip").GetComponent<TweenPosition>();
        target = null;

        // The tweens stay off until SetTip runs, and the alpha tween finishing triggers
        // DestroyTip.
        tweenAlpha.enabled = false;
        tweenScale.enabled = false;
        EventDelegate.Add(tweenAlpha.onFinished, DestroyTip);
    }

    public void SetTip(eProperty type, string value, Transform buildTrans)
    {
        // NGUI colour tags wrap the value, so 250 for gold becomes [FFCB17]+250[-]. Types outside
        // the four cases leave the label text unchanged.
        value = "+" + value;
        switch (type)
        {
            case eProperty.Gold:
                Lbl_Tip.text = string.Format("[FFCB17]{0}[-]", value);
                break;
            case eProperty.Wood:
                Lbl_Tip.text = string.Format("[D9C3B3]{0}[-]", value);
                break;
            case eProperty.Stone:
                Lbl_Tip.text = string.Format("[D6D6D6]{0}[-]", value);
                break;
            case eProperty.IronOre:
                Lbl_Tip.text = string.Format("[BACCDE]{0}[-]", value);
                break;
            default:
                break;
        }
        target = buildTrans;

        // Reset before playing so that a reused tip replays from the beginning.
        tweenAlpha.ResetToBeginning();
        tweenScale.ResetToBeginning();
        lableTweenPos.ResetToBeginning();

        tweenAlpha.PlayForward();
        tweenScale.PlayForward();
        lableTweenPos.PlayForward();
    }
    void Update()
    {
        if (target != null)
            mPos = GameMain.MainCamera.WorldToScreenPoint(target.position);
        mPos = UIManager.UICamera.ScreenToWorldPoint(mPos);
        mPos.z = 0;
        transform.position = mPos;
    }

    void DestroyTip()
    {
        List<GameObject> listTips = ResourceHarvestManager.Instance.listTips;

        // Finds this object in the manager's listTips, returns it to the pool under
        // ResourceHarvestTip and removes it, stopping after the first match.
        for (int i = 0; i < listTips.Count; i++)
        {
            if (listTips[i] == gameObject)
            {
                PoolManager.Instance.AddToPool("ResourceHarvestTip", listTips[i]);
                listTips.Remove(listTips[i]);
                break;
            }
        }
    }
}
