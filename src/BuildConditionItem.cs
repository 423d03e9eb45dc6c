/*
 * Fills one pooled row of a building's requirement list and wires the row's action button. The
 * constructor looks up the row's child widgets once. The view then fills the row through SetQueue,
 * SetPreviaBuild or SetPropetyAndItem, which show a requirement as met (black background, button
 * hidden) or unmet (red background, red text, button shown). Each unmet case points the button at
 * its own handler. SpeedUp sends a free or paid finish request for the current build queue,
 * skipToThat jumps to the prerequisite building or to a grid for it, and getMoreRes opens the fast
 * shop for the missing resource.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildConditionItem {

    /// <summary>
    /// The row's root object as handed in by the view, which returns it to the pool through this
    /// property.
    /// </summary>
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }

    private UISprite icon;
    private UILabel count;
    private UISprite state;
    private GameObject btn_go;
    private UISprite mSpr_go;
    private UILabel btn_label;
    private UISprite red_bg;
    private UISprite black_bg;
    
    /// <summary>
    /// Every child path must exist under the row. Transform.FindChild returns null for a missing
    /// child, so a missing widget fails here with a NullReferenceException on GetComponent.
    /// </summary>
    public BuildConditionItem(GameObject go) {
        gameObject = go;
        transform = gameObject.transform;
        icon = transform.FindChild("icon").GetComponent<UISprite>();
        count = transform.FindChild("num").GetComponent<UILabel>();
        state = transform.FindChild("state").GetComponent<UISprite>();
        btn_go = transform.FindChild("btn_go").gameObject;
        mSpr_go = btn_go.GetComponent<UISprite>();
        btn_label = transform.FindChild("btn_go/btn_label").GetComponent<UILabel>();
        red_bg = transform.FindChild("bg_red").GetComponent<UISprite>();
        black_bg = transform.FindChild("bg_Balck").GetComponent<UISprite>();
    }

    private BuildConditionType condType;

    /// <summary>
    /// 条件为建造队列
    /// </summary>
    public void SetQueue(BuildConditionType type,Dragon.UpdateBuilding buildQueue, int time) {
        string bName = string.Empty;
        string label = string.Empty;
        BuildingConfig buildConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(buildQueue.bid);
        bName = LanguageManager.Instance.GetLanguage(buildConfig.name.ToString());
        if (buildQueue.type == (int)eCBuildingType.NEW) {
            label = string.Format("[FF0000]{0}[-]", LanguageManager.Instance.GetLanguage("BUILDINGINGLABEL"));
        } else if (buildQueue.type == (int)eCBuildingType.LEVELUP) {
            label = string.Format("[FF0000]{0}[-]", LanguageManager.Instance.GetLanguage("GRADING"));
        } else if (buildQueue.type == (int)eCBuildingType.DESTROY) {
            label = string.Format("[FF0000]{0}[-]", LanguageManager.Instance.GetLanguage("BUILDINGDESTROYLABEL"));
        }

        // Seconds left on the queue, taken from the server-side end time, e.g. lastTime 1000 and
        // SysTime 940 give 60.
        int lastTime = buildQueue.lastTime - DatabaseManager.SysTime;
        // The formatting slots come from the localized label text: argument 0 is the building name
        // and argument 1 is the formatted remaining time.
        count.text = string.Format(label, bName, TimerUtil.SecondsToFormatTime(lastTime));
        icon.spriteName = "Icon_TiSu";
        state.spriteName = "kuang-fouren";

        // time is the seconds left as passed by the view's timer. For example, with freeTime 300
        // and 120 seconds left the button reads FREE, and with 400 left it reads SPEEDUP.
        if (time < DatabaseManager.PlayerDatabase.freeTime) {
            btn_label.text = LanguageManager.Instance.GetLanguage("FREE");
            mSpr_go.spriteName = "bt_lv";
        } else {
            btn_label.text = LanguageManager.Instance.GetLanguage("SPEEDUP");
            mSpr_go.spriteName = "bt_hong";
        }
        btn_go.SetActive(true);
        // Assigning with = rather than += matters because the view calls SetQueue on every timer
        // tick; each call replaces the handler instead of stacking another one.
        UIEventListener.Get(btn_go).onClick = SpeedUp;
        black_bg.gameObject.SetActive(false);
        red_bg.gameObject.SetActive(true);
    }
    /// <summary>
    /// The queue and its building are read again at click time, so a queue that finished meanwhile,
    /// or a building that can't be found, sends nothing.
    /// </summary>
    private void SpeedUp(GameObject obj) {
        mSpr_go.spriteName = "bt_hong";
        Dragon.UpdateBuilding buildQueue = DatabaseManager.BuildingDatabase.buildQueue;
        if (buildQueue != null) {
            BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(buildQueue.areaID);
            if (building != null) {
                // building.IsFree decides which request goes out at the moment of the click.
                if (building.IsFree) {
                    DatabaseManager.BuildingDatabase.ReqsBuildFree(building);
                } else {
                    DatabaseManager.BuildingDatabase.ReqsBuildSpeedRef(building);
                }
            }
        }
    }

    /// <summary>
    /// 条件为前置建筑
    /// </summary>
    public string SetPreviaBuild(BuildConditionType type, int index, int level) {
        // Returns null when the prerequisite is met, otherwise a localized tip naming the required
        // level and building.
        mSpr_go.spriteName = "bt_hong";
        string bResult;
        string bName = string.Empty;
        string bLevel = string.Empty;

        // The highest-level building of the required type; null when the player owns none, which
        // counts as unmet below.
        BuildingData data = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding((eBuildingType)index);

        BuildingConfig buildConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig((eBuildingType)index);
        bName = LanguageManager.Instance.GetLanguage(buildConfig.name.ToString());
        bLevel = LanguageManager.Instance.GetLanguage("LEVEL".ToString());
        string preBuilding = string.Format("{0} {1}{2}", bName, bLevel, level);

        icon.spriteName = "qiancheng";
        // For example, when level 5 is required, a highest building of level 5 or more passes,
        // while level 4 or no building at all leaves the row unmet.
        if (data != null && data.Level >= level) {
            count.text = preBuilding;
            state.spriteName = "kuang-queren";
            btn_go.SetActive(false);
            red_bg.gameObject.SetActive(false);
            black_bg.gameObject.SetActive(true);
            return null;
        } else {
            count.text = string.Format("[FF0000]{0} {1}{2}[-]", bName, bLevel, level);
            state.spriteName = "kuang-fouren";
            btn_go.SetActive(true);
            red_bg.gameObject.SetActive(true);
            black_bg.gameObject.SetActive(false);
            btn_label.text = LanguageManager.Instance.GetLanguage("SKIP".ToString());
            UIEventListener.Get(btn_go).onClick = skipToThat;
            // Stored because the click handler receives only the button's GameObject, so
            // skipToThat has to read the target type from this field.
            buildingType = (eBuildingType)buildConfig.buildingType;
            bResult = string.Format(LanguageManager.Instance.GetLanguage("NeedBuildLevelTip"), level, bName);
        }
        return bResult;
    }

    private eBuildingType buildingType;

    private void skipToThat(GameObject obj) {
        // If a building of that type is owned, the jump targets the building; otherwise it targets
        // a grid where one can be placed.
        bool bHas = DatabaseManager.BuildingDatabase.HasBuilding(buildingType);
        if (bHas)
        {
            Message.instance.Send(2008, new object[] {JumpType.Building, buildingType, false});
        }
        else
        {
            Message.instance.Send(2008, new object[] {JumpType.BuildingGrid,buildingType});
        }
    }

    /// <summary>
    /// 条件为材料与道具
    /// </summary>
    /// <param name="index"></param>
    public void SetPropetyAndItem(BuildConditionType type, BuildingConfig config, int index, BuildingData building = null) {
        string eName;
        string eIconName = string.Empty;

        List<int> items;
        int costType, costBid, costValue;

        Player player = DatabaseManager.PlayerDatabase.Player;

        // Expend entries are keyed by the 1-based index as a string and hold [consume type,
        // property id, amount]. A missing key leaves the row exactly as the pool handed it over.
        if (config.buildingExpend.TryGetValue(index.ToString(), out items)) {
            costType = items[0];
            costBid = items[1];
            costValue = items[2];

            if (costType == (int)eBuildConsumeType.Material) {
                eName = LanguageManager.Instance.GetPropertyName(costBid);
                eIconName = LanguageManager.Instance.GetPropertyIcon(costBid);
                icon.spriteName = eIconName;

                // For example, holding 800 of the property against a cost of 1000 takes the unmet
                // branch.
                if (player.GetPropertyValue((eProperty)costBid) >= costValue) {
                    state.spriteName = "kuang-queren";
                    count.text = MathUtil.SetDiamondNum(costValue);
                    red_bg.gameObject.SetActive(false);
                    black_bg.gameObject.SetActive(true);
                    btn_go.SetActive(false);
                } else {
                    /// 材料不足
                    state.spriteName = "kuang-fouren";
                    count.text = string.Format("[FF0000]{0}[-]", MathUtil.SetDiamondNum(costValue));
                    red_bg.gameObject.SetActive(true);
                    black_bg.gameObject.SetActive(false);
                    // The get-more button opens the fast shop of the lacking resource.
                    btn_go.SetActive(true);
                    btn_label.text = LanguageManager.Instance.GetLanguage("GETMORERES".ToString());
                    // The lambda captures this row's property, amount, config and building, so
                    // each row's button opens the shop for its own shortfall; = replaces any
                    // handler left from an earlier use of the pooled row.
                    UIEventListener.Get(btn_go).onClick = go => getMoreRes(costBid, costValue, config, building);
                }
            } else if (costType == (int)eBuildConsumeType.Item) {
                /// 道具
            }
        }
    }

    /// <summary>
    /// The fast shop of the resource (410 gold to 413 iron) with the amount needed; on closing it
    /// hands the level-up screen its building, or the construction screen its config.
    /// </summary>
    private void getMoreRes(int lackProperty, int needValue, BuildingConfig expendConfig, BuildingData expendBuilding) {
        Debug.Log("打开快捷商店");
        UIManager.Instance.ShowView<FastShopView>("FastShopView");
        // The shop type is an offset from FastShopGold by the property's distance from Gold: if
        // lackProperty equals (int)eProperty.Gold the offset is 0, and the next property id
        // selects the next shop type.
        UIManager.Instance.SendNotification(FastShopViewCommand.OPEN_SHOP, (int)eShopType.FastShopGold + lackProperty - (int)eProperty.Gold,
            needValue, expendBuilding == null ? expendConfig : null, expendBuilding);
    }
}
