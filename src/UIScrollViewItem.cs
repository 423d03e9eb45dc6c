/*
 * Base component for scroll list items holding a serialized ePrefabItemType; the empty virtual
 * Unity callbacks are override points.
 */
using UnityEngine;

/// <summary>
/// 滚动列表Item基类
/// </summary>
public class UIScrollViewItem : MonoBehaviour
{
    /// <summary>
    /// Editable in the inspector; itemType exposes it read-only.
    /// </summary>
    [SerializeField]
    private ePrefabItemType _ItemType;

    /// <summary>
    /// item类型
    /// </summary>
    public ePrefabItemType itemType { get { return _ItemType; } }

    /// <summary>
    /// 设置预制item类型
    /// </summary>
    /// <param name="type"></param>
    public void SetItemType(ePrefabItemType type)
    {
        _ItemType = type;
    }

    protected virtual void Awake()
    {

    }

    protected virtual void Start()
    {

    }
    protected virtual void Update()
    {

    }
}
