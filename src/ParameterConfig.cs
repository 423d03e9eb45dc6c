using System;

/// <summary>
/// One row of Configs/ParameterConfig, read by LanguageManager.GetParameter.
/// </summary>
[Serializable]
public class ParameterConfig
{
    public string id;
    public string value;
}
