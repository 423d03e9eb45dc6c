/*
 * Holds the widgets of one player comparison row, with one panel per side. Awake gathers the
 * labels into index-ordered lists that WarInfoDetailView fills by position. Start localizes the
 * column titles and hooks clicks on the castle-position labels. The view writes each side's map
 * coordinates into player1XY and player2XY, and a click on a position label jumps the map there.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarInfoDetailView_PlayerInfo : MonoBehaviour
{
	#region 玩家信息
	[HideInInspector]
	public GameObject playerInfo1;
	[HideInInspector]
	public GameObject playerInfo2;

	/// <summary>
	/// Interleaved by side: even indices belong to the first panel and odd ones to the second,
	/// pairing dispatch, die, hurt and revival titles.
	/// </summary>
	[HideInInspector]
	public List<UILabel> titleList;
	/// <summary>
	/// Seven labels in fixed order: name, castle position, fight, dispatch, die, hurt, revival.
	/// SetPlayerInfoShow produces its strings in this same order.
	/// </summary>
	[HideInInspector]
	public List<UILabel> player1Values;
	[HideInInspector]
	public List<UILabel> player2Values;
	[HideInInspector]
	public GameObject player1Pos;
	[HideInInspector]
	public GameObject player2Pos;
	/// <summary>
	/// Set by WarInfoDetailView through a ref parameter when the row is filled, and read when the
	/// position label is clicked.
	/// </summary>
	[HideInInspector]
	public Vector2 player1XY;
	[HideInInspector]
	public Vector2 player2XY;
	#endregion
	/// <summary>
	/// Every named child must exist under both panels, since each lookup result is used without a
	/// check.
	/// </summary>
	void Awake()
	{
		playerInfo1 = transform.FindChild("PlayerInfo1").gameObject;
		playerInfo2 = transform.FindChild("PlayerInfo2").gameObject;

		titleList = new List<UILabel>();
		titleList.Add(playerInfo1.transform.FindChild("Lbl_DispatchTitle").GetComponent<UILabel>());
		titleList.Add(playerInfo2.transform.FindChild("Lbl_DispatchTitle").GetComponent<UILabel>());
		titleList.Add(playerInfo1.transform.FindChild("Lbl_DieTitle").GetComponent<UILabel>());
		titleList.Add(playerInfo2.transform.FindChild("Lbl_DieTitle").GetComponent<UILabel>());
		titleList.Add(playerInfo1.transform.FindChild("Lbl_HurtTitle").GetComponent<UILabel>());
		titleList.Add(playerInfo2.transform.FindChild("Lbl_HurtTitle").GetComponent<UILabel>());
		titleList.Add(playerInfo1.transform.FindChild("Lbl_RevivalTitle").GetComponent<UILabel>());
		titleList.Add(playerInfo2.transform.FindChild("Lbl_RevivalTitle").GetComponent<UILabel>());

		player1Values = new List<UILabel>();
		player1Values.Add(playerInfo1.transform.FindChild("Lbl_PlayerName").GetComponent<UILabel>());
		player1Values.Add(playerInfo1.transform.FindChild("Lbl_PlayerCastlePos").GetComponent<UILabel>());
		player1Values.Add(playerInfo1.transform.FindChild("Lbl_PlayerFight").GetComponent<UILabel>());
		player1Values.Add(playerInfo1.transform.FindChild("Lbl_DispatchValue").GetComponent<UILabel>());
		player1Values.Add(playerInfo1.transform.FindChild("Lbl_DieValue").GetComponent<UILabel>());
		player1Values.Add(playerInfo1.transform.FindChild("Lbl_HurtValue").GetComponent<UILabel>());
		player1Values.Add(playerInfo1.transform.FindChild("Lbl_RevivalValue").GetComponent<UILabel>());
		player2Values = new List<UILabel>();
		player2Values.Add(playerInfo2.transform.FindChild("Lbl_PlayerName").GetComponent<UILabel>());
		player2Values.Add(playerInfo2.transform.FindChild("Lbl_PlayerCastlePos").GetComponent<UILabel>());
		player2Values.Add(playerInfo2.transform.FindChild("Lbl_PlayerFight").GetComponent<UILabel>());
		player2Values.Add(playerInfo2.transform.FindChild("Lbl_DispatchValue").GetComponent<UILabel>());
		player2Values.Add(playerInfo2.transform.FindChild("Lbl_DieValue").GetComponent<UILabel>());
		player2Values.Add(playerInfo2.transform.FindChild("Lbl_HurtValue").GetComponent<UILabel>());
		player2Values.Add(playerInfo2.transform.FindChild("Lbl_RevivalValue").GetComponent<UILabel>());

		player1Pos = playerInfo1.transform.FindChild("Lbl_PlayerCastlePos").gameObject;
		player2Pos = playerInfo2.transform.FindChild("Lbl_PlayerCastlePos").gameObject;
	}

	void Start()
	{
		titleList[0].text = LanguageManager.Instance.GetLanguage("Dispatch");
		titleList[1].text = LanguageManager.Instance.GetLanguage("Dispatch");
		titleList[2].text = LanguageManager.Instance.GetLanguage("Die");
		titleList[3].text = LanguageManager.Instance.GetLanguage("Die");
		titleList[4].text = LanguageManager.Instance.GetLanguage("Hurt");
		titleList[5].text = LanguageManager.Instance.GetLanguage("Hurt");
		titleList[6].text = LanguageManager.Instance.GetLanguage("Revival");
		titleList[7].text = LanguageManager.Instance.GetLanguage("Revival");

		UIEventListener.Get(player1Pos).onClick = OnclickToTarget;
		UIEventListener.Get(player2Pos).onClick = OnclickToTarget;
	}

	/// <summary>
	/// Uses the first side's coordinates unless the second position label was clicked. It sends the
	/// jump with both coordinates converted to int, which drops any fraction. It then closes both
	/// report views and shows the main UI.
	/// </summary>
	private void OnclickToTarget(GameObject go)
	{
		Vector2 target = player1XY;
		if(go == player2Pos)
		{
			target = player2XY;
		}
		Message.instance.Send((int)MessageId.MSG_JumpMap, JumpType.MapPos, (int)target.x, (int)target.y);

		UIManager.Instance.HideView<WarInfoDetailView>("WarInfoDetailView");
		UIManager.Instance.HideView<WarInfoView>("WarInfoView");
		UIManager.Instance.ShowView<MainUIView>("MainUIView");
	}
}
