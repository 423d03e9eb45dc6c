/// <summary>
/// What a member asks the alliance to help with; the values are the server's help_type.
/// </summary>
public enum eAllianceHelpType
{
    Build = 1,
    Tech = 2,
}
