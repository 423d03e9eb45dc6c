/*
 * Screen that shows the castle wall's defence value, fire state and repair cooldown, refreshed
 * once a second. Enable adds a repeating timer that calls SetData, and Dormancy removes it.
 * SetData reads the shared wall status and castle building from the building database. A wall
 * below its maximum or burning gets a red bar with the repair and fire panels; otherwise it gets a
 * blue bar and the not-attacked message. The two buttons check the same data before sending a
 * repair or extinguish request.
 */
using Dragon;

using UnityEngine;

/// <summary>
/// 城堡防御
/// </summary>
[UI(Layer = UILayer.Default)]
public class CastleDefenceView : View
{
    private UIWidget redWidget;
    private UIWidget blueWidget;
    private UILabel numLab;

    private UILabel fireMsg;
    private UILabel normalMsg;
    
    private GameObject addDefence;
    private GameObject burning;

    private UILabel addDefenceDesc;
    private UILabel addDefenceMsg;
    private UILabel burningDesc;
    private UILabel outFireLab;

    private UISprite repairBtn;
    private UISprite outFireBtn;

    /// <summary>
    /// -1 means no refresh timer is running. Enable adds one only then, and Dormancy sets the field
    /// back.
    /// </summary>
    private int timeId = -1;
	protected override void Start()
	{
        UITexture bg = GetChild("Top/Texture").GetComponent<UITexture>();
        bg.mainTexture = Resources.Load<Texture2D>("Texture/jianzhuzhezhao");

        UILabel label = GetChild("Top/Title").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("DEFENCEWALL");

        label = GetChild("Bottom/AddDefence/Title").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("WallValueTitle");
        label = GetChild("Bottom/Burning/Title").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("WallFrieTime");
        label = GetChild("Bottom/Burning/Msg").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("DESTROYEDFIRE");

        label = GetChild("Bottom/AddDefence/RepairBtn/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("ADDDEFENCEWALL");

        redWidget = GetChild("Bottom/Defence/RedBg").GetComponent<UIWidget>();
        blueWidget = GetChild("Bottom/Defence/BlueBg").GetComponent<UIWidget>();
        numLab = GetChild("Bottom/Defence/Num").GetComponent<UILabel>();

        fireMsg = GetChild("Bottom/FireMsg").GetComponent<UILabel>();
        normalMsg = GetChild("Bottom/NormalMsg").GetComponent<UILabel>();

        addDefence = GetChild("Bottom/AddDefence");
        addDefenceDesc = GetChild("Bottom/AddDefence/Desc").GetComponent<UILabel>();
        addDefenceMsg = GetChild("Bottom/AddDefence/Msg").GetComponent<UILabel>();

        burning = GetChild("Bottom/Burning");
        burningDesc = GetChild("Bottom/Burning/Desc").GetComponent<UILabel>();
        outFireLab = GetChild("Bottom/Burning/OutFireBtn/Label").GetComponent<UILabel>();

        GameObject obj = GetChild("Bottom/AddDefence/RepairBtn");
        repairBtn = obj.GetComponent<UISprite>();
        UIEventListener.Get(obj).onClick = OnClickRepair;

        obj = GetChild("Bottom/Burning/OutFireBtn");
        outFireBtn = obj.GetComponent<UISprite>();
        UIEventListener.Get(obj).onClick = OnClickOutFire;


        obj = GetChild("Top/BackBtn");
        UIEventListener.Get(obj).onClick = OnClickBack;
	}

	protected override void Enable()
	{
        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add(SetData, 1, int.MaxValue, true);
        }
	}

	protected override void Dormancy()
	{
        TimerManager.instance.Remove(timeId);
        timeId = -1;
	}

    private void SetData(int value)
    {
        WallStatus defence = DatabaseManager.BuildingDatabase.castleDefenceData;
        BuildingData building = DatabaseManager.BuildingDatabase.CastleBuilding;

        if (building != null && defence != null)
        {
            // The wall maximum is the second entry of the castle config's parameters.
            int defenceMax = (int)building.config.parameter[1];
            numLab.text = string.Format(LanguageManager.Instance.GetLanguage("DEFENCENUM"), defence.wallValue, defenceMax);
            
            // Damaged or burning walls get the detailed view.
            if (defence.wallValue < defenceMax || defence.burning)
            {
                normalMsg.text = string.Empty;
                int now = DatabaseManager.SysTime;
                // A fire counts only while its end time is still ahead. For example, a fire ending
                // 90 seconds from now shows a 90-second countdown and the yellow button.
                if (defence.burning && defence.last > now)
                {
                    fireMsg.text = LanguageManager.Instance.GetLanguage("NOTFIRESTATE");
                    string burningMsg = LanguageManager.Instance.GetLanguage("WallFrieTime") + "\r\n";
                    burningMsg += TimerUtil.SecondsToFormatTime(defence.last - now) + "\r\n";
                    burningMsg += LanguageManager.Instance.GetLanguage("WallFrieSpeed") + "\r\n";
                    burningMsg += string.Format(LanguageManager.Instance.GetLanguage("WallFrieSpeed1"), defence.perDown);
                    burningDesc.text = burningMsg;
                    outFireBtn.spriteName = "bt_huang";
                }
                else
                {
                    // An expired fire is cleared in the shared wall status itself, so later ticks
                    // and OnClickOutFire treat the wall as not burning.
                    defence.burning = false;
                    fireMsg.text = LanguageManager.Instance.GetLanguage("FIXWALL");
                    burningDesc.text = LanguageManager.Instance.GetLanguage("YOURWALLNOTFRIE");
                    outFireBtn.spriteName = "bt_hui";
                }

                // Bar width is 490 pixels scaled by the fill ratio, so 300 of 600 gives 245. The
                // float cast keeps the division from truncating to 0.
                redWidget.width = (int)((float)defence.wallValue / defenceMax * 490);
                redWidget.gameObject.SetActive(true);
                blueWidget.gameObject.SetActive(false);

                // Until modifyWall passes, repair is on cooldown and a countdown with a grey
                // button is shown. Otherwise the green button and the repair text appear.
                if (defence.modifyWall > now)
                {
                    addDefenceDesc.text = TimerUtil.SecondsToFormatTime(defence.modifyWall - now);
                    repairBtn.spriteName = "bt_hui";
                }
                else
                {
                    addDefenceDesc.text = string.Format(LanguageManager.Instance.GetLanguage("ADDDEFENCE"), 1, LanguageManager.Instance.GetParameter("wallRepairTime"));
                    repairBtn.spriteName = "bt_lv";
                }

                addDefenceMsg.text = string.Format(LanguageManager.Instance.GetLanguage("ADDDEFENCESTR"), LanguageManager.Instance.GetParameter("wallRepairValue"));
                outFireLab.text = LanguageManager.Instance.GetParameter("outfirePrice");

                addDefence.SetActive(true);
                burning.SetActive(true);
            }
            else
            {
                normalMsg.text = LanguageManager.Instance.GetLanguage("NOTATK");
                fireMsg.text = string.Empty;
                redWidget.gameObject.SetActive(false);
                blueWidget.gameObject.SetActive(true);

                addDefence.SetActive(false);
                burning.SetActive(false);
            }
        }
    }
    private void OnClickOutFire(GameObject obj)
    {
        WallStatus defence = DatabaseManager.BuildingDatabase.castleDefenceData;
        if (defence != null)
        {
            if (defence.burning)
            {
                // int.Parse throws if the outfirePrice parameter is not an integer. The request
                // goes out only when MathUtil.CheckUpDiamond accepts that price.
                if (MathUtil.CheckUpDiamond(int.Parse(LanguageManager.Instance.GetParameter("outfirePrice"))))
                {
                    Client.Instance.ClientSender.SendOutFire();
                }
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("DEFENCENOTFIRE"));
            }
        }
    }
    private void OnClickRepair(GameObject obj)
    {
        WallStatus defence = DatabaseManager.BuildingDatabase.castleDefenceData;
        BuildingData building = DatabaseManager.BuildingDatabase.CastleBuilding;
        if (building != null && defence != null)
        {
            // A full wall and a running cooldown each show a notice and return before any request
            // is sent.
            if (defence.wallValue >= building.config.parameter[1])
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("DEFENCEFULL"));
                return;
            }

            if (defence.modifyWall >= DatabaseManager.SysTime)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("DEFENCEREPAIRCOOLING"));
                return;
            }

            Client.Instance.ClientSender.SendModifyWall();
        }
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.HideView<CastleDefenceView>("CastleDefenceView");
        // Tells listeners that the castle view is being returned to, between hiding this screen
        // and showing the main UI.
        Message.instance.Send((int)EMessageID.BackCastleView);
        UIManager.Instance.ShowView<MainUIView>("MainUIView");
    }
}
