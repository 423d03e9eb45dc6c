using Dragon;

/// <summary>
/// The last person ranking reply, sorted by rank; praising a player edits it in place.
/// </summary>
public class RankboardDatabase
{
    public UserRankRes UserRankData { get; set; }
}
