/// <summary>
/// Message ids of the research and info views, the MsgCMD ids of the same messages, so they meet
/// the MsgDefine names TechnologyView uses and Msg.FORGINGCOMPLETE the technology database sends.
/// </summary>
public enum MsgID
{
    SetTechnologySelect = MsgCMD.RequestTechnology,      //MsgDefine.UpdateTechStatus
    ShowTechnologyInfo = MsgCMD.SetTechnologyResearch,   //MsgDefine.RefreshResearchVIew
    SetInfoRecvData = MsgCMD.RefreshTechnologyResearch,  //Msg.FORGINGCOMPLETE: the new ArmyConfig
    ShowTechnologyDetail = MsgCMD.SetTechnologyInfo,     //MsgDefine.ShowTechnologyInfoView
}
