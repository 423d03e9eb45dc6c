/*
 * Shows one row of an invite list with a player's name, battle power and an invite button. SetData
 * binds a user and hides the button when that user's invite field is nonzero. Clicking sends an
 * invite request for the bound user's uid.
 */
using Dragon;
using UnityEngine;

public class UIAllianceInviteItem : MonoBehaviour
{

    private UILabel _NameLab;
    private UILabel _LabPower;
    private UILabel _LabInvitedBtn;
    private UILabel _LabHasInvited;
    private GameObject _BtnInvite;

    private InviteUser _userInfo;

	void Awake () 
    {
        _NameLab = this.transform.FindChild("NameLab").gameObject.GetComponent<UILabel>();
        _LabPower = this.transform.FindChild("LabPower").gameObject.GetComponent<UILabel>();
        _LabInvitedBtn = this.transform.FindChild("BtnInvite/LabInvitedBtn").gameObject.GetComponent<UILabel>();
        _LabHasInvited = this.transform.FindChild("LabHasInvited").gameObject.GetComponent<UILabel>();
        _BtnInvite = this.transform.FindChild("BtnInvite").gameObject;
        _LabInvitedBtn.text = LanguageManager.Instance.GetLanguage("INVITE_JOIN");
        _LabHasInvited.text = LanguageManager.Instance.GetLanguage("INVITE_JOIN_SENDED");
        UIEventListener.Get(_BtnInvite).onClick += OnClickInvite;
	}

    void OnClickInvite(GameObject go)
    {
        // Guards against clicks that arrive before SetData has bound a user.
        if (_userInfo != null)
        {
            Client.Instance.ClientSender.RequestInvitePlayer(_userInfo.uid);
        }
    }
	
	void OnDestroy () 
    {
	
	}

    public void SetData(InviteUser info)
    {
        _userInfo = info;
        _NameLab.text = info.nickname.BytesToString();
        _LabPower.text = info.battle.ToString();

        // The button shows only when invite is 0; any other value hides it.
        if (info.invite == 0)
        {
            _BtnInvite.SetActive(true);
        }
        else
        {
            _BtnInvite.SetActive(false);
        }
    }
}
