/// <summary>
/// The player's items. The login reply's item list is not read in this version (ClientReceiver
/// leaves that branch empty), and no code asks this store for items, so it holds none.
/// </summary>
public class ItemDatabase
{
}
