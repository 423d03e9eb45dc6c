/*
 * Fills a set of UILabels with the player's current resource values and registers itself with the
 * shared ResourceInfo_Subject. The constructor expects args[0] to be a Dictionary from label to
 * eProperty. It keeps that dictionary as its label map and exposes it through Lable_ResourceList.
 */
using System.Collections.Generic;

/// <summary>
/// 观察者模式中的***具体观察者***（此类）
/// 不仅要管理文字信息，还要管理图片等信息
/// </summary>
public class ResourceInfo_Observer : Observer
{
    /*Lable_ResourceDic —— Lable集合容器
     *（Lable->***观察目标***）
     *负责描述***观察目标***与***观察目标的特征***所建立的键值对
     *key：存储被观察的UILable
     *value：存储与键相绑定的UILable具体指向的资源类
    */
    Dictionary<UILabel, eProperty> lable_ResourceList;

    #region 观察者的调用
    Player player;
    /// <summary>
    /// 观察者被调用
    /// </summary>
    public ResourceInfo_Observer(params object[] args)
    {
        // Replaced by args[0] below, which keeps a reference to the caller's dictionary.
        lable_ResourceList = new Dictionary<UILabel, eProperty>();
        #region 第一次加载显示数值
        player = DatabaseManager.PlayerDatabase.Player;

        lable_ResourceList = (Dictionary<UILabel, eProperty>)args[0];
        List<UILabel> tempLable = new List<UILabel>(lable_ResourceList.Keys);


        for (int i = 0; i < tempLable.Count; i++)
        {
            // Currency text is formatted with MathUtil.SetDiamondNum, and every other property
            // with MathUtil.ResourceCountConversion.
            if (lable_ResourceList[tempLable[i]] == eProperty.Currency)
            {
                tempLable[i].text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Currency));
            }
            else
            {
                tempLable[i].text = MathUtil.ResourceCountConversion(player.GetPropertyValue(lable_ResourceList[tempLable[i]]));
            }
        }

        sub = ResourceInfo_Subject.GetInstance();
        Register(sub);

        #endregion
    }


    /// <summary>
    /// 记录需要通知的对象到此类中的Subject对象
    /// </summary>
    public void Register(Subject sub)
    {
        sub.AddObserver(this);
    }
    #endregion

    #region 使用到的属性与容器
    /// <summary>
    /// 返回需要被观察的对象
    /// 与下面的Update一起使用
    /// </summary>
    public Dictionary<UILabel, eProperty> Lable_ResourceList
    {
        get { return lable_ResourceList; }
    }

    /// <summary>
    /// 观察的对象，用于区分观察者
    /// </summary>
    Subject sub;
    #endregion


}
