/// <summary>
/// A member's rank in an alliance (AllianceMember.position); 0 means no alliance
/// (AllianceDatabase.getMyAlliancePosition).
/// </summary>
public enum eAllianceStatus
{
    Leader = 1,
    Assistant = 2,
    Member = 3,
}
