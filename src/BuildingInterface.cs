/// <summary>
/// Parameterless callback signature for building events.
/// </summary>
public delegate void BuildingCallBack();
