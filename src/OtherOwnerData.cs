/*
 * Plain record of a name, experience values and two ID lists that start empty rather than null.
 */
using System.Collections.Generic;

public class OtherOwnerData
{
    public string name;
    public int currExp;
    public int totleExp;
    public List<int> equipList = new List<int>();
    public List<int> lightIconList = new List<int>();
}
