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
}
