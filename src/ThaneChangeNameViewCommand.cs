/*
 * Routes four notifications to a ThaneChangeNameView. Checking passes args[0] as a bool to
 * ReceiveLegalInfo. ChangeName calls ChangeNameSucceed, FROM_RANKBOARD calls SetFromRank and
 * ShowKeyboard calls ShowKeyboard. Only Checking reads args, and each listed name has exactly one
 * case.
 */
using System.Collections.Generic;
using Dragon;

public class ThaneChangeNameViewCommand : SimpleCommand
{ 
	public const string FROM_RANKBOARD = "FROM_RANKBOARD";
	public const string CHECKING = "Checking";
    public const string CHANGENAME = "ChangeName";
    
    public const string SHOW_KEYBOARD = "ShowKeyboard";

    public ThaneChangeNameViewCommand()
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> notiList = new List<string>();
		notiList.Add(CHECKING);
        notiList.Add(CHANGENAME);
		notiList.Add(FROM_RANKBOARD);
        notiList.Add(SHOW_KEYBOARD);
        return notiList;
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
			case CHECKING:
                (this.View as ThaneChangeNameView).ReceiveLegalInfo((bool)args[0]);
                break;			
		    case CHANGENAME:
			    (this.View as ThaneChangeNameView).ChangeNameSucceed();
			    break;
			
			case FROM_RANKBOARD:
				(this.View as ThaneChangeNameView).SetFromRank();
				break;
            case SHOW_KEYBOARD:
                (this.View as ThaneChangeNameView).ShowKeyboard();
                break;
        }
    }
}
