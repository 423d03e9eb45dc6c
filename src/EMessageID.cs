/// <summary>
/// Message ids of the city's building screens, the MsgCMD ids of the same messages.
/// </summary>
public enum EMessageID
{
    TopViewChanged = MsgCMD.CameraChange,     //the scene camera zoomed: BuildingView rescales its ring
    BackCastleView = MsgCMD.CancelLookBuild,  //leaving the castle defence screen stops looking at the castle (MsgConst.EXIT_LOOK_BUILD)
}
