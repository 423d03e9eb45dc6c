/*
 * Drives HospitalView. Select_CureButton initializes it with the BuildingData in args[0], and
 * allCureComRef asks it to refresh its data.
 */
using System.Collections.Generic;

public class HospitalViewCommand : SimpleCommand
{
	public const string SELECT_CUREBUTTON = "Select_CureButton";
	public const string ALLCURECOMREF = "allCureComRef";
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>(){SELECT_CUREBUTTON,ALLCURECOMREF};
	}
	
	public override void Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SELECT_CUREBUTTON:
			(View as HospitalView).initData ((BuildingData)args [0]);
			break;
		case ALLCURECOMREF:
			(View as HospitalView).RefreshData();
			break;
		
		}
	}
	
}
