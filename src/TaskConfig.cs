/*
 * Serializable config row for a task: condition, building type, count, next id, reward table, name
 * and skip, tagged with its table name.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TaskConfig : Config
{
    public int id;
    public int condition;
    public int buildingType;
    public int num;
    public int next;
    public Dictionary<string, List<int>> reward;
    public int name;
    public int skip;
    public TaskConfig()
    {
        tableName = "TaskConfig";
    }
}
