namespace GameConstans
{
    /// <summary>
    /// Which account operation a pending platform login was started for.
    /// </summary>
    public enum eCurrentBindOps
    {
        bindAccount,
        swichAccount,
    }

    /// <summary>
    /// The alliance setting a request changes; numbered as the server's set_type and the
    /// ALLIANCE_SETTING_SUCCESS_n texts.
    /// </summary>
    public enum eAllianceSettingType
    {
        Name = 1,
        Flag = 2,
        Declar = 3,
        Public = 4,
        Power = 5,
        Language = 6,
        ShortName = 7,
    }

    /// <summary>
    /// Which alliance text ModifyDeclarationView edits.
    /// </summary>
    public enum eModifySettingViewType
    {
        ModifyName,
        ModifyDeclar,
        ModifyShortName,
    }

    /// <summary>
    /// The languages an alliance can name as its own (ModifyLanguageView lists 0-9); the member name is the
    /// value sent in the setting and the key of its text.
    /// </summary>
    public enum eLanguageType
    {
        English,
        Chinese,
        French,
        German,
        Spanish,
        Russian,
        Japanese,
        Korean,
        Portuguese,
        Arabic,
    }
}
