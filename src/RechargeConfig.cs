/*
 * Serializable config row for a recharge tier: one float price per currency code, a gem reward,
 * extra gifts, and hot and isView values, with its table name set in the constructor.
 */
using System;

[Serializable]
public class RechargeConfig : Config
{
    public int id;
    public string platform;
    public int level;
    public float CNY;
    public float USD;
    public float EUR;
    public float HKD;
    public float AUD;
    public float NZD;
    public float SGD;
    public float MYR;
    public float PHP;
    public float IDR;
    public float CAD;
    public int rewardGem;
    public int fristGive; //首充额外赠送
    public int everydayGive;  
    public int hot;
    public int isView;
    public RechargeConfig()
	{
		tableName = "RechargeConfig";
	}
}
