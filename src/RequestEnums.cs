/// <summary>
/// AccountLoginRequest.type when logging in; it differs from eRegisterType, the only thing that
/// tells a login from a registration on the same message id.
/// </summary>
public enum eLoginType
{
    SERVER = 1,
}

/// <summary>
/// AccountLoginRequest.type when registering an account.
/// </summary>
public enum eRegisterType
{
    GAMESERVER = 2,
}

/// <summary>
/// Yes/no flags of NameRequest. ITEM_YES is 0: a name check goes out with ready 0, and the reply's
/// ready 0 is what ClientReceiver treats as a check rather than a rename.
/// </summary>
public enum EItemUseType
{
    ITEM_YES = 0,
    ITEM_NO = 1,
}

/// <summary>
/// AllianceSettingRequest.setting_type, numbered in the order of the request's fields (short name
/// last, as it came last). The server echoes it as AllianceSettingResponse.set_type.
/// </summary>
public enum eAllianceSettingType
{
    NAME = 1,
    ICON = 2,
    DECLARATION = 3,
    CALLFORHELP = 4,
    APPLY_POWER = 5,
    LANGUAGE = 6,
    SHORT_NAME = 7,
}
