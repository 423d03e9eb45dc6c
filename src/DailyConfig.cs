/*
 * Holds one row of the daily task table as public int fields, and its constructor sets the
 * inherited tableName so the row carries the name of its table.
 */
using System;

[Serializable]
public class DailyConfig : Config
{
    public int id;              //编号                        
    public int name;            //任务名称（文本）            
    public int desc;            //任务描述（文本）            
    public int unlock;          //解锁等级                    
    public int type;            //任务类型                    
    public int condition;       //完成条件                    
    public int score;           //每日活跃度                  
    public int times;           //可跳过次数                  
    public int skip;            //跳过价格（钻石，碎片钻石）  
    public int icon;            //任务图标                    

    /// <summary>
    /// Every field stays zero after construction; only tableName gets a value here.
    /// </summary>
    public DailyConfig()
    {
        tableName = "DailyConfig";
    }
}
