using System;

/// <summary>
/// One row of Configs/LanguageConfigCN or EN, read by LanguageManager.
/// </summary>
[Serializable]
public class LanguageConfig
{
    public string id;
    public string value;
}
