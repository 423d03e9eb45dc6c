/// <summary>
/// The kind of account the game logs in with (PlayerPrefs "accountType"): the device's own
/// account, or a Facebook account. Dragon.AccountType is the server's message for one bound account.
/// </summary>
public enum AccountType
{
    ClearTest = 0,
    FB = 1,
}
