/*
 * Serves localized text and parameter values loaded from '|'-separated text assets under
 * Resources/Configs, plus names and icons for property ids taken from ConfigManager. Init picks a
 * language and loads its table; GetLanguage and the property helpers need that table to be loaded,
 * and ChangeLanguage swaps it. Parameters load lazily on the first GetParameter and stay loaded
 * across language changes. Lookups that miss return the key itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LanguageManager
{
    public static readonly LanguageManager Instance = new LanguageManager();

    public string language { get; set; }

    Dictionary<string, LanguageConfig> languageDic;
    Dictionary<string, ParameterConfig> parameterDic;
    private Dictionary<int, PropertyConfig> propertyDic;

    public LanguageManager()
    {
        // Runs when the static Instance is first created, so ConfigManager must already be able to
        // return PropertyConfig entries at that point.
        propertyDic = ConfigManager.Instance.GetConfigs<PropertyConfig>();
    }

    public void ChangeLanguage(string language)
    {
        // languageDic is null until Init or an earlier load has run. The language property is
        // updated only after the new table has loaded.
        languageDic.Clear();
        LoadLanguageConfig(language);
        this.language = language;
    }

    public void Init()
    {
        string language = PlayerPrefs.GetString("language"); //内存中当前语言
        SystemLanguage sysLanguage = Application.systemLanguage; //当前系统语言
        if (sysLanguage == SystemLanguage.Chinese)
        {
            this.language = "CN";
        }
        else
        {
            this.language = "EN";
        }

        // A saved choice wins over the system language. Example: system language French with no
        // saved value gives "EN"; a saved "CN" gives "CN" whatever the system language.
        this.language = !string.IsNullOrEmpty(language) ? language : this.language;
        LoadLanguageConfig(this.language);
    }

    public string GetPropertyName(int propertyId)
    {
        PropertyConfig config = null;
        if (propertyDic.TryGetValue(propertyId, out config))
        {
            // The property's name field is used as a language key, so the text comes from the
            // current language table.
            return GetLanguage(config.name.ToString());
        }
        return propertyId.ToString();
    }

    public string GetPropertyIcon(int propertyId)
    {
        PropertyConfig config = null;
        if (propertyDic.TryGetValue(propertyId, out config))
        {
            return ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon).pathWithName;
        }
        return propertyId.ToString();
    }

    public string GetLanguage(string id)
    {
        LanguageConfig data;
        if (languageDic.TryGetValue(id, out data))
        {
            return data.value;
        }

        // A missing key returns itself, so an absent "NOTIFICATION_TITLE" shows as that literal
        // text.
        return id;
    }

    public string GetParameter(string id)
    {
        LoadParameterConfig();
        ParameterConfig data;
        if (parameterDic.TryGetValue(id, out data))
        {
            return data.value;
        }

        return id;
    }

    private void LoadLanguageConfig(string language)
    {
        // Saving the code here makes the next Init start in this language.
        PlayerPrefs.SetString("language", language);
        languageDic = new Dictionary<string, LanguageConfig>();

        // The language code is appended directly, so "EN" loads Configs/LanguageConfigEN.
        TextAsset csv = Resources.Load("Configs/LanguageConfig" + language) as TextAsset;
        // Splitting on both CR and LF with empty entries removed handles either line ending
        // without producing blank rows.
        string[] rowArray = csv.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        int rowCount = rowArray.Length;

        if (rowCount > 2)
        {
            // The first two rows are skipped as headers. Each later row needs at least one '|':
            // column 0 is the key and column 1 is the text.
            for (int rc = 2; rc < rowCount; rc++)
            {
                string[] cellArray = rowArray[rc].Split('|');
                if (languageDic.ContainsKey(cellArray[0]))
                {
                    // On a duplicate key the first row is kept and the repeat is only logged.
                    Debug.Log(rowArray[rc]);
                }
                else
                {
                    LanguageConfig data = new LanguageConfig();
                    data.id = cellArray[0];
                    data.value = cellArray[1];
                    languageDic.Add(data.id, data);
                }
            }
        }
    }

    private void LoadParameterConfig()
    {
        if (parameterDic == null)
        {
            parameterDic = new Dictionary<string, ParameterConfig>();

            TextAsset csv = Resources.Load("Configs/ParameterConfig") as TextAsset;
            string[] rowArray = csv.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            int rowCount = rowArray.Length;

            if (rowCount > 2)
            {
                for (int rc = 2; rc < rowCount; rc++)
                {
                    string[] cellArray = rowArray[rc].Split('|');
                    if (parameterDic.ContainsKey(cellArray[0]))
                    {
                        Debug.Log(rowArray[rc]);
                    }
                    else
                    {
                        ParameterConfig data = new ParameterConfig();
                        // Parameter keys are trimmed, unlike language keys, so trailing spaces in
                        // this file do not break lookups.
                        data.id = cellArray[0].Trim();
                        data.value = cellArray[1];
                        parameterDic.Add(data.id, data);
                    }
                }
            }
        }
    }
}
