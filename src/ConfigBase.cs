using System;

/// <summary>
/// Base of every config record. Each subclass names its table in its constructor; ConfigManager loads
/// Resources "Configs/" + tableName. The constants are view names shown through Config.X.
/// </summary>
[Serializable]
public class Config
{
    public const string MainUIView = "MainUIView";
    public const string AccountSettingsView = "AccountSettingsView";
    public const string AccountDetailsSetting = "AccountDetailsSetting";
    public const string TechnologyView = "TechnologyView";
    public const string TechnologyResearchView = "TechnologyResearchView";
    public const string TechnologyInfoView = "TechnologyInfoView";

    public string tableName;
}
