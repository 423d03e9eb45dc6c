using System.Collections.Generic;
using Dragon;

/// <summary>
/// The local player: identity, level, alliance, map position and resources, filled from the login
/// reply and kept up to date by the replies and pushes that change them.
/// The Player instance is made once and never replaced, because the resource observers keep it.
/// </summary>
public class PlayerDatabase
{
    public Player Player { get; private set; }
    /// 设备号(openid of a device account)
    public string deviceId;
    /// Seconds left below which a build or research may be finished for free.
    public int freeTime = 300;
    /// The rename was started from the rank board, so its success reopens the rank board.
    public bool isRankChangeName;

    private int battle;                          //战斗力
    private List<Dragon.AccountType> accountTypes;     //绑定的账号
    private GameConstans.eCurrentBindOps currentBindOp;

    public PlayerDatabase()
    {
        Player = new Player();
        accountTypes = new List<Dragon.AccountType>();
    }

    /// The operation (bind or switch) the pending platform login was started for.
    public GameConstans.eCurrentBindOps CurrentBindOp { get { return currentBindOp; } }

    public void SetPlayer(BaseInfo info)
    {
        Player.uid = info.uid;
        Player.nickName = GameUtils.BytesToString(info.nickname);
        Player.level = info.level;
        Player.exp = info.exp;
        Player.icon = info.icon;
        Player.mflag = info.mflag;
        Player.language = GameUtils.BytesToString(info.language);
    }

    /// <summary>
    /// Without a flag the values are the new totals (login, finance push); with a flag they are
    /// added (true) or taken off (false).
    /// </summary>
    public void SetPropertys(List<FinanceInfo> finance)
    {
        SetPropertys(finance, 0);
    }

    public void SetPropertys(List<FinanceInfo> finance, bool isAdd)
    {
        SetPropertys(finance, isAdd ? 1 : -1);
    }

    /// The values of data are the player's new totals of those resources.
    public void SetResourceData(ResourceData data)
    {
        if (data != null)
        {
            SetPropertys(data.finance, 0);
        }
    }

    /// Gain (true) or cost (false).
    public void SetResourceData(ResourceData data, bool isAdd)
    {
        if (data != null)
        {
            SetPropertys(data.finance, isAdd ? 1 : -1);
        }
    }

    private void SetPropertys(List<FinanceInfo> finance, int state)
    {
        if (finance == null)
        {
            return;
        }
        for (int i = 0; i < finance.Count; i++)
        {
            Player.SetPropertyValue((eProperty)finance[i].type, finance[i].value, state);
        }
        RefreshProperty();
        // A gain or cost is also shown by its amount on the HUD.
        for (int i = 0; state != 0 && i < finance.Count; i++)
        {
            UIManager.Instance.SendNotification("MainView_RefreshVar", finance[i].type, finance[i].value, state > 0);
        }
    }

    /// Pushes the new values to the resource labels and bars that show them.
    private void RefreshProperty()
    {
        ResourceInfo_Subject.GetInstance().NotifyObservers();
        Message.instance.Send(9006);
        UIManager.Instance.SendNotification("MainUIView_ChangeProperty");
    }

    /// A rise of level shows the level-up reward: the rewards row of the level left behind
    /// (PlayerExpConfig), which the server adds to the player's resources.
    public void SetLevelExp(int level, int exp)
    {
        int oldLevel = Player.level;
        Player.level = level;
        Player.exp = exp;
        UIManager.Instance.SendNotification("MainUIView_ChangeProperty");
        if (oldLevel > 0 && level > oldLevel)
        {
            ResourceData rewards = new ResourceData();
            PlayerExpConfig cfg = ConfigManager.Instance.GetConfig<PlayerExpConfig>(oldLevel);
            if (cfg.rewards != null)
            {
                foreach (List<int> reward in cfg.rewards.Values)
                {
                    FinanceInfo info = new FinanceInfo();
                    info.type = reward[1];
                    info.value = reward[2];
                    rewards.finance.Add(info);
                }
            }
            UIManager.Instance.ShowView("ThaneLevelUpRewardView");
            UIManager.Instance.SendNotification("LevelUp", rewards);
        }
    }

    public void SetBattle(int battle)
    {
        this.battle = battle;
    }

    public void SetPlayerAllianceId(string allianceId)
    {
        Player.allianceId = allianceId;
    }

    public void SetPlayerAllianceName(string allianceName)
    {
        Player.allianceName = allianceName;
    }

    public void SetPlayerAllianceFlag(int flag)
    {
        Player.allianceFlag = flag;
    }

    public void SetMapPosition(Position pos)
    {
        if (pos != null)
        {
            Player.posX = pos.x;
            Player.posY = pos.y;
        }
    }

    public void SetAccountStatus(List<Dragon.AccountType> types)
    {
        accountTypes = types ?? new List<Dragon.AccountType>();
    }

    /// True when one of the account's logins is bound.
    public bool IsAccountBind()
    {
        for (int i = 0; i < accountTypes.Count; i++)
        {
            if (accountTypes[i].bind != 0)
            {
                return true;
            }
        }
        return false;
    }

    public void SetCurrentBindOp(GameConstans.eCurrentBindOps op)
    {
        currentBindOp = op;
    }

    /// The level table row of the player's current level.
    public PlayerExpConfig GetCurrentPlayExpCfg()
    {
        return ConfigManager.Instance.GetConfig<PlayerExpConfig>(Player.level);
    }

    /// Starts or stops the background music after the music switch changed.
    public void CheckMusic()
    {
        if (SoundManager.instance.IsMusic)
        {
            SoundManager.instance.Play(SoundType.Music);
        }
        else
        {
            SoundManager.instance.Pause(SoundType.Music);
        }
    }
}
