/*
 * Binds one RecommendUser to a player row: SetData stores the user and fills name and power, and
 * the Invite button, wired once in Awake, sends an invite for the stored uid.
 */
using Dragon;
using UnityEngine;

/// <summary>
/// One player row of AddAllianceMemberView (recommended or found); its button invites the player.
/// </summary>
public class UIInviteItem : MonoBehaviour
{
    private RecommendUser _user;

    void Awake()
    {
        // Awake runs once per row object, so each row gets exactly one handler.
        UIEventListener.Get(transform.FindChild("Btn_Invite").gameObject).onClick += OnClickInvite;
    }

    public void SetData(RecommendUser user)
    {
        _user = user;
        gameObject.name = "Player_" + user.uid;
        transform.FindChild("Lab_Name").GetComponent<UILabel>().text = user.user_name.BytesToString();
        transform.FindChild("Lab_Power").GetComponent<UILabel>().text = user.user_power.ToString();
    }

    private void OnClickInvite(GameObject go)
    {
        // Before any SetData the row has no user, so a click sends nothing.
        if (_user != null)
        {
            Client.Instance.ClientSender.RequestInvitePlayer(_user.uid);
        }
    }
}
