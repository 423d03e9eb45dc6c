/// <summary>
/// Three information categories, numbered 0 to 2: world, alliance and investigation.
/// </summary>
public enum InformationType
{
    WorldInfo,
    AllianceInfo,
    InvestigationInfo
}
