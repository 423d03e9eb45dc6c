/*
 * Opens ModifyDeclarationView on Modify_Name, in the mode given by args[0]. That argument must be
 * a boxed int, which is converted to eModifySettingViewType.
 */
using System.Collections.Generic;
using Dragon;
using GameConstans;

public class ModifyDeclarationViewCommand : SimpleCommand
{
	public const string MODIFY_NAME = "Modify_Name";
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){MODIFY_NAME};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case MODIFY_NAME:
			(View as ModifyDeclarationView).ShowView ((eModifySettingViewType)(int)args[0]);
			break;
		}
	}
}
