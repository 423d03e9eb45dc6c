/*
 * Extension helpers for parsing strings and checking them with regexes for Chinese characters and
 * allowed characters, for setting only the x of a Transform position, for emptying an NGUI grid,
 * and for shortening alliance names with the Chinese-character checks.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public static class Expand
{
    public static int ToInt(this string str)
    {
        return int.Parse(str);
    }
    public static void SetPositionX(this Transform transform, float x)
    {
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    public static void SetLocalPositionX(this Transform transform, float x)
    {
        transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
    }

    public static bool HasChinese(this string str)
    {
        return Regex.IsMatch(str, @"[\u4e00-\u9fa5]");
    }

    public static bool HasChineseOfFirstThree(this string str)
    {
        var length = str.Length;
        if (length >= 3)
        {
            // Only the first three characters are checked, or all of them when the string is
            // shorter.
            str = str.Substring(0,3);
        }
        else
        {
            str = str.Substring(0, length);
        }
        return Regex.IsMatch(str, @"[\u4e00-\u9fa5]");
    }

    public static string ExtractChinese(this string str)
    {//创建表达式：
        Regex re = new Regex("[一-龥]+");
        string chinese = string.Empty;

        //调用表达式匹配满足条件的全部字符
        foreach (Match match in re.Matches(str))
        {
            // Runs of CJK ideographs are joined with no separator, so "ab中c文" yields "中文".
            chinese += match.Value;
        }
        return chinese;
    }

    public static bool IsLegal(this string str)
    {
        // Returns false as soon as any one of the listed punctuation characters appears anywhere
        // in the string.
        Regex re = new Regex("[*&^%$#@!~.,?/+=;']+");
        Match m = re.Match(str);
        return !m.Success;
    }
    /// <summary>
    /// 正则表达式是否匹配英文
    /// </summary>
    public static bool IsLegalEn(this string str)
    {
        Regex re = new Regex(@"^[A-Za-z0-9\s]+$");
        Match m = re.Match(str);
        return m.Success;
    }

    /// <summary>
    /// 正则表达式是否匹配英文
    /// </summary>
    public static bool IsLegalEnAndNum(this string str)
    {
        Regex re = new Regex(@"^[A-Za-z0-9]+$");
        Match m = re.Match(str);
        return m.Success;
    }

    public static void DestroyAllItemImmediately(this UIGrid grid)
    {
        // DestroyImmediate removes the child at once, so childCount drops on each pass and index 0
        // is always the next remaining child.
        while(grid.transform.childCount > 0)
        {
            MonoBehaviour.DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
    }

    public static string GetAllianceShortName(this string str)
    {
        // If any of the first three characters is Chinese, the short name is the first Chinese
        // character, so "ab中国" gives "中". Otherwise it is the first three characters, so "Dragon"
        // gives "Dra"; this case needs at least three characters.
        str = str.HasChineseOfFirstThree() ? str.ExtractChinese().Substring(0, 1) : str.Substring(0, 3);
        return str;
    }
}
