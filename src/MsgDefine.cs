/// <summary>
/// Message ids TechnologyView sends and listens on, the MsgCMD ids of the same messages, so they
/// meet the MsgID names the research and info views use.
/// </summary>
public enum MsgDefine
{
    UpdateTechStatus = MsgCMD.RequestTechnology,         //MsgID.SetTechnologySelect: row, config, state
    RefreshResearchVIew = MsgCMD.SetTechnologyResearch,  //MsgID.ShowTechnologyInfo: TechnologyItem
    ShowTechnologyInfoView = MsgCMD.SetTechnologyInfo,   //MsgID.ShowTechnologyDetail: TechnologyItem
}
