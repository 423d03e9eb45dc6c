using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the resource bar (ResourceTitleView) with its four resource icons and their bounce
/// tweens; a harvest flies resource sprites from the building to the icon and floats the amount
/// over the building.
/// </summary>
public class ResourceHarvestManager : MonoBehaviour
{
    public static ResourceHarvestManager Instance;

    public Transform goldIcon_Trans;
    public Transform woodIcon_Trans;
    public Transform stoneIcon_Trans;
    public Transform ironOreIcon_Trans;
    public TweenScale goldTween;
    public TweenScale woodTween;
    public TweenScale stoneTween;
    public TweenScale ironTween;

    public List<GameObject> listEffections = new List<GameObject>();
    public List<GameObject> listTips = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The more of the limit was harvested, the more sprites fly: one per tenth, at least one.
    /// </summary>
    public void CreateResourceHarvest(eProperty type, int value, int limit, Transform buildTrans)
    {
        // The flights live on the top layer, so they run while the bar itself is hidden.
        Transform layer = UIManager.Instance.GetLayerTransform(UILayer.TipAndWraning);

        GameObject tip = PoolManager.Instance.GetAtPool(PoolManager.PoolType.View, "ResourceHarvestTip", layer);
        tip.GetComponent<ResourceHarvestTip_Controller>().SetTip(type, MathUtil.ResourceCountConversion(value), buildTrans);
        listTips.Add(tip);

        GameObject effect = PoolManager.Instance.GetAtPool(PoolManager.PoolType.View, "ResourceHarvestEffect", layer);
        int count = limit > 0 ? Mathf.CeilToInt(value * 10f / limit) : 1;
        effect.GetComponent<ResourceHarvestEffect_Controller>().SetEffect(type, buildTrans, count);
        listEffections.Add(effect);
    }
}
