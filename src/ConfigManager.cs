using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Loads a config table on first use and keeps it per type. A table is the text asset
/// Resources "Configs/" + tableName: row 1 the field names, row 2 their types (skipped), then one
/// record a row, cells separated by '|' and bound to the fields of the same name by FieldInfoItem.
/// Records are keyed by their id field.
/// </summary>
public class ConfigManager
{
    public static readonly ConfigManager Instance = new ConfigManager();

    private Dictionary<Type, object> configDic = new Dictionary<Type, object>();

    /// <summary>
    /// An unknown id gives an empty record (all fields default), as callers read it at once.
    /// </summary>
    public T GetConfig<T>(int id) where T : Config, new()
    {
        T config;
        if (GetConfigs<T>().TryGetValue(id, out config))
        {
            return config;
        }
        Debug.LogWarning(typeof(T).Name + " has no id " + id);
        return new T();
    }

    public Dictionary<int, T> GetConfigs<T>() where T : Config, new()
    {
        object dic;
        if (!configDic.TryGetValue(typeof(T), out dic))
        {
            dic = LoadConfig<T>();
            configDic.Add(typeof(T), dic);
        }
        return (Dictionary<int, T>)dic;
    }

    private Dictionary<int, T> LoadConfig<T>() where T : Config, new()
    {
        Dictionary<int, T> dic = new Dictionary<int, T>();
        string tableName = new T().tableName;
        TextAsset csv = Resources.Load("Configs/" + tableName) as TextAsset;
        if (csv == null)
        {
            Debug.LogError("Config table not found: " + tableName);
            return dic;
        }
        string[] rowArray = csv.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        if (rowArray.Length <= 2)
        {
            return dic;
        }

        // Columns without a field of that name are left out.
        string[] names = rowArray[0].Split('|');
        FieldInfoItem[] items = new FieldInfoItem[names.Length];
        FieldInfoItem idItem = null;
        for (int i = 0; i < names.Length; i++)
        {
            string name = names[i].Trim();
            FieldInfo info = typeof(T).GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (info != null)
            {
                items[i] = new FieldInfoItem(name, info);
                if (name == "id")
                {
                    idItem = items[i];
                }
            }
        }
        if (idItem == null)
        {
            Debug.LogError("Config table has no id column: " + tableName);
            return dic;
        }

        for (int rc = 2; rc < rowArray.Length; rc++)
        {
            string[] cellArray = rowArray[rc].Split('|');
            T record = new T();
            for (int i = 0; i < items.Length && i < cellArray.Length; i++)
            {
                if (items[i] != null)
                {
                    items[i].SetValue(record, cellArray[i]);
                }
            }
            int id = idItem.GetValue(record);
            // As in the language tables, the first row of an id wins.
            if (dic.ContainsKey(id))
            {
                Debug.Log(rowArray[rc]);
            }
            else
            {
                dic.Add(id, record);
            }
        }
        return dic;
    }
}
