/*
 * Wraps one army cell of a scrolling list. The constructor looks up the level label, the lock
 * label and the icon sprite under the cell's SoldierItem child. SetInfo fills them from an army
 * config and keeps the config and the unlock flag, which the owning view reads back.
 */
using UnityEngine;

public class ArmyItemUI
{
    private GameObject gameObject;
    private Transform transform;

    private UILabel mLabLevel;
    private UISprite mSprIcon;

    private UILabel mLabelLock;

    public bool IsUnlock = false;

    private ArmyConfig _ArmyConfig;

    public ArmyItemUI(GameObject go)
    {
        gameObject = go;
        transform = this.gameObject.transform;
        this.mLabLevel = transform.FindChild("SoldierItem/LabLevel").GetComponent<UILabel>();
        this.mLabelLock = transform.FindChild("SoldierItem/LabLock").GetComponent<UILabel>();
        this.mSprIcon = transform.FindChild("SoldierItem").GetComponent<UISprite>();
    }

    public ArmyConfig mArmyConfig{
        get {
            return this._ArmyConfig;
        }
    }

    public void SetInfo(ArmyConfig config, bool isUnlock)
    {
        IsUnlock = isUnlock;
		this._ArmyConfig = config;
        this.mSprIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
        // Locked armies use the same sprite name but draw it from the grey atlas, so both atlases
        // must hold every icon name.
        this.mSprIcon.atlas = ResourceManager.instance.GetAtlas("Army", isUnlock == false ? "ArmyAtlasGrey" : "ArmyAtlas");
        this.mLabLevel.gameObject.SetActive(isUnlock);
        this.mLabelLock.gameObject.SetActive(false);
		this.mLabLevel.text = string.Format("Level{0}", config.level);

    }
}
