/*
 * One selectable entry in the speed-up item list. SetItem stores the item and its list position
 * and shows its name and count. A click or a SelectThis call posts both through the
 * SetSpeedUpSelectItem notification, so SetItem must come first because both paths read itemData.
 */
using Dragon;
using UnityEngine;


public class UISpeedUpItem : MonoBehaviour
{
    private UISprite mSprItem;
    private UILabel mLabNum;
    private UILabel mLabName;

    private ItemData itemData;

    public int index;


    private void Awake()
    {
        mSprItem = transform.GetComponent<UISprite>();
        mLabName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        mLabNum = transform.FindChild("Lab_Num").GetComponent<UILabel>();
        
    }

    /// <summary>
    /// NGUI sends this message when the entry is clicked.
    /// </summary>
    private void OnClick()
    {
        Debug.Log("选择的加速道具：" + itemData.Name);
        UIManager.Instance.SendNotification("SetSpeedUpSelectItem", itemData, index);
    }


    public void SelectThis()
    {
        Debug.Log("选择的加速道具：" + itemData.Name);
        UIManager.Instance.SendNotification("SetSpeedUpSelectItem", itemData, index);
    }

    public void SetItem(ItemData data, int pos)
    {
        itemData = data;
        index = pos;
        
        mLabName.text = data.Name;
        mLabNum.text = data.Number.ToString();
    }

}
