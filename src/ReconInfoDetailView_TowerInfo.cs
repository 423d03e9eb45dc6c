/*
 * Shows up to three defence towers in a recon report. Awake caches the header labels and sets
 * their localized texts. It then registers Tower1 to Tower3, in that order, in itemList. Each row
 * is also added to dictItem, keyed by its object, together with its three labels bundled by GetUI.
 * SetTowerInfo pairs each tower id with the row at the same index, looks up the building config
 * and writes the row's name, level and attack figure.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the name, level and attack labels of one tower row. The fields are references, so a copy
/// read from the dictionary still writes to the real labels.
/// </summary>
public struct TowerItem
{
    public UILabel Lbl_Name;
    public UILabel Lbl_Level;
    public UILabel Lbl_ATK;

    public TowerItem(UILabel Lbl_Name, UILabel Lbl_Level, UILabel Lbl_ATK)
    {
        this.Lbl_Name = Lbl_Name;
        this.Lbl_Level = Lbl_Level;
        this.Lbl_ATK = Lbl_ATK;
    }

}

/// <summary>
/// 侦查报告，迎战信息"防御信息-箭塔"
/// </summary>
public class ReconInfoDetailView_TowerInfo : MonoBehaviour {

    private Transform trans;
    private UILabel Lbl_TowerTitle;
    private UILabel Lbl_TowerLevel;
    private UILabel Lbl_TowerATK;
    private GameObject Tower1;
    private GameObject Tower2;
    private GameObject Tower3;

    /// <summary>
    /// itemList gives the row order and dictItem gives each row's labels. Awake fills both with the
    /// same three rows, so any index in itemList is a valid key here.
    /// </summary>
    private Dictionary<GameObject, TowerItem> dictItem = new Dictionary<GameObject, TowerItem>();
    private List<GameObject> itemList = new List<GameObject>();

    void Awake()
    {
        trans = transform;
        Lbl_TowerTitle = trans.Find("BgTitle").Find("Lbl_TowerTitle").GetComponent<UILabel>();
        Lbl_TowerLevel = trans.Find("BgTitle").Find("Lbl_TowerLevel").GetComponent<UILabel>();
        Lbl_TowerATK = trans.Find("BgTitle").Find("Lbl_TowerATK").GetComponent<UILabel>();
        Tower1 = trans.Find("Tower1").gameObject;
        itemList.Add(Tower1);
        dictItem.Add(Tower1,GetUI("Tower1"));
        Tower2 = trans.Find("Tower2").gameObject;
        itemList.Add(Tower2);
        dictItem.Add(Tower2, GetUI("Tower2"));
        Tower3 = trans.Find("Tower3").gameObject;
        itemList.Add(Tower3);
        dictItem.Add(Tower3, GetUI("Tower3"));

        //赋值
        Lbl_TowerTitle.text = LanguageManager.Instance.GetLanguage("2011401");
        Lbl_TowerLevel.text = LanguageManager.Instance.GetLanguage("TowerLevel");
        //攻 击
        Lbl_TowerATK.text = LanguageManager.Instance.GetLanguage("20");
    }
    private TowerItem GetUI(string parentName)
    {
        Transform parentTrans = trans.Find(parentName);
        UILabel Lbl_Name = parentTrans.Find("Lbl_Name").GetComponent<UILabel>();
        UILabel Lbl_Level = parentTrans.Find("Lbl_Level").GetComponent<UILabel>();
        UILabel Lbl_ATK= parentTrans.Find("Lbl_ATK").GetComponent<UILabel>();

        return new TowerItem(Lbl_Name, Lbl_Level, Lbl_ATK);
    }

    /// <summary>
    /// 设置箭塔信息
    /// </summary>
    /// <param name="towerIds">Tower ids.</param>
    public void SetTowerInfo(List<int> towerIds)
    {
        for (int i = 0; i < towerIds.Count; i++)
        {
            // Ids past the third are dropped, so five ids fill three rows. Rows with no id keep
            // their earlier texts.
            if (i > itemList.Count-1)
            {
                break;
            }
            TowerItem towerItem= dictItem[itemList[i]];
            BuildingConfig building=DatabaseManager.BuildingDatabase.GetBuildingConfig(towerIds[i]);

            // The building's name value is turned into a string and used as a language key.
            towerItem.Lbl_Name.text = LanguageManager.Instance.GetLanguage( building.name.ToString());
            towerItem.Lbl_Level.text = building.level.ToString();
            // The attack figure is the second entry of the building's parameter collection.
            towerItem.Lbl_ATK.text = building.parameter[1].ToString();
        }
    }
}
