/*
 * Converts raw configuration cell values into typed field values by reflection. A FieldInfoItem
 * wraps one field: its two-argument constructor classifies the field's declared type into an
 * eConfigDataType once, and SetValue later switches on that cached kind to parse a value into an
 * int, float, string, list or dictionary before writing it to a target object. Lists and lists of
 * single-entry dictionaries are parsed by bracket stripping and splitting, most dictionaries go
 * through MiniJSON, and three float-keyed dictionary kinds use a colon-and-comma text form.
 * GetValue reads a field back as an int. Type and Info must agree, and only the two-argument
 * constructor derives one from the other.
 */
using MiniJSON;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

/// <summary>
/// Pairs a reflected field with the parse kind derived from its declared type, so one instance can
/// fill that field on any number of target objects of the declaring type.
/// </summary>
public class FieldInfoItem
{
    /// <summary>
    /// Stored from the constructor argument; no method in this class reads it, so it can differ
    /// from Info.Name without effect here.
    /// </summary>
    public string Name;
    /// <summary>
    /// Cached result of GetPropertiesType; SetValue switches on this instead of re-inspecting Info,
    /// so if Info is replaced later Type must be recomputed or the wrong parser runs.
    /// </summary>
    public eConfigDataType Type;
    /// <summary>
    /// Reflection handle used for both the read in GetValue and the write in SetValue; it must be
    /// non-null before either is called.
    /// </summary>
    public FieldInfo Info;

    /// <summary>
    /// Leaves Info null and Type at the enum's default, so the caller must assign both before
    /// calling GetValue or SetValue.
    /// </summary>
    public FieldInfoItem() { }

    /// <summary>
    /// Type is derived from info immediately, and GetPropertiesType reads Info.FieldType, so a null
    /// info throws NullReferenceException here rather than later.
    /// </summary>
    public FieldInfoItem(string name, FieldInfo info)
    {
        this.Name = name;
        this.Info = info;
        this.Type = this.GetPropertiesType();
    }

    /// <summary>
    /// Tests the field's declared type against each supported type in turn and returns the first
    /// match, or Unknown. The checks use IsAssignableFrom, so int, string and float match only
    /// those exact types, while a List or Dictionary check also accepts a field whose type derives
    /// from that closed generic type. For example, a List&lt;float&gt; field fails the
    /// List&lt;int&gt; and List&lt;string&gt; checks and returns LIST_FLOAT; an object or array
    /// field matches nothing. No two checked types overlap, so reordering the checks does not
    /// change any result.
    /// </summary>
    public eConfigDataType GetPropertiesType()
    {
        if (typeof(int).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.INT;
        if (typeof(string).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.STR;
        // A double or short field does not match INT or FLOAT, since IsAssignableFrom ignores
        // numeric conversions, and falls through to Unknown.
        if (typeof(float).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.FLOAT;
        if (typeof(List<int>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_INT;
        if (typeof(List<string>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_STR;
        if (typeof(List<float>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_FLOAT;
        if (typeof(List<Dictionary<int, int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_INT_INT;
        if (typeof(List<Dictionary<int, string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_INT_STR;
        if (typeof(List<Dictionary<int, float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_INT_FLOAT;
        if (typeof(List<Dictionary<string, string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_STR_STR;
        if (typeof(List<Dictionary<string, int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_STR_INT;
        if (typeof(List<Dictionary<string, float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_STR_FLOAT;
        if (typeof(List<Dictionary<float, float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_FLOAT_FLOAT;
        if (typeof(List<Dictionary<float, int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_FLOAT_INT;
        if (typeof(List<Dictionary<float, string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.LIST_DICT_FLOAT_STR;

        // Dictionary kinds follow, and SetValue parses them in two ways: int- and string-keyed
        // kinds and the float-keyed list kinds expect JSON, while DICT_FLOAT_FLOAT, DICT_FLOAT_INT
        // and DICT_FLOAT_STR expect a colon-separated text form.
        if (typeof(Dictionary<int, int>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_INT;
        if (typeof(Dictionary<int, string>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_STR;
        if (typeof(Dictionary<int, float>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_FLOAT;
        if (typeof(Dictionary<int, List<int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_LIST_INT;
        if (typeof(Dictionary<int, List<string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_LIST_STR;
        if (typeof(Dictionary<int, List<float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_INT_LIST_FLOAT;
        if (typeof(Dictionary<string, string>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_STR;
        if (typeof(Dictionary<string, int>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_INT;
        if (typeof(Dictionary<string, float>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_FLOAT;
        if (typeof(Dictionary<string, List<int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_LIST_INT;
        if (typeof(Dictionary<string, List<string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_LIST_STR;
        if (typeof(Dictionary<string, List<float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_STR_LIST_FLOAT;
        if (typeof(Dictionary<float, float>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_FLOAT;
        if (typeof(Dictionary<float, int>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_INT;
        if (typeof(Dictionary<float, string>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_STR;
        if (typeof(Dictionary<float, List<int>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_LIST_INT;
        if (typeof(Dictionary<float, List<string>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_LIST_STR;
        if (typeof(Dictionary<float, List<float>>).IsAssignableFrom(Info.FieldType))
            return eConfigDataType.DICT_FLOAT_LIST_FLOAT;
        // Unknown makes SetValue pass null to FieldInfo.SetValue, so an unsupported field type is
        // not rejected here.
        return eConfigDataType.Unknown;
    }

    /// <summary>
    /// Reads the field from obj and converts it to int by parsing its text form, so it works for an
    /// int field and for a string field holding integer text such as "42". A null field value
    /// throws NullReferenceException and non-numeric text throws FormatException. obj must be an
    /// instance of the field's declaring type, or null for a static field.
    /// </summary>
    public int GetValue(object obj)
    {
        var value = Info.GetValue(obj);
        int id = int.Parse(value.ToString());
        return id;
    }

    /// <summary>
    /// Parses obj according to Type and assigns the result to the field on t. obj is always
    /// converted with ToString first, so it may be a string or any value whose text form matches
    /// the expected format; a null obj throws NullReferenceException in every case except Unknown.
    /// Each case either builds a new value and breaks to the single assignment at the end, or
    /// returns early on empty text, which leaves the field on t unchanged.
    /// </summary>
    public void SetValue(System.Object t, object obj)
    {
        // Stays null for Unknown, so the assignment at the end writes null to the field.
        object value = null;

        switch (Type)
        {
            case eConfigDataType.Unknown:
                break;
            case eConfigDataType.INT:
                // Whitespace around the digits is accepted by int.Parse, but a decimal such as
                // "3.0" throws FormatException.
                value = int.Parse(obj.ToString());
                break;
            case eConfigDataType.STR:
                value = obj.ToString();
                break;
            case eConfigDataType.FLOAT:
                // InvariantCulture makes '.' the decimal separator whatever the device locale, so
                // "2.5" parses as 2.5 everywhere.
                value = float.Parse(obj.ToString(), CultureInfo.InvariantCulture);
                break;
            case eConfigDataType.LIST_INT:
                {
                    // Every '[' and ']' is removed, not just the outer pair, then the text is
                    // split on commas: "[1,2,3]" becomes "1,2,3" and then the list 1, 2, 3. Both
                    // "" and "[]" reduce to empty text and return before assignment, so an empty
                    // list never replaces the field's current value.
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    var valueArr = _value.Split(',');

                    List<int> _list = new List<int>();
                    foreach (var vt in valueArr)
                    {
                        // A trailing comma, as in "[1,2,]", yields an empty item and int.Parse
                        // throws FormatException; the field stays untouched because the assignment
                        // happens only after the switch.
                        _list.Add(int.Parse(vt));
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_STR:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    var valueArr = _value.Split(',');

                    List<string> _list = new List<string>();
                    foreach (var vt in valueArr)
                    {
                        // Items are kept verbatim, so "[a, b]" yields "a" and " b" with its
                        // leading space, and any quotes in the text stay part of each string.
                        _list.Add(vt);
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_FLOAT:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    var valueArr = _value.Split(',');

                    List<float> _list = new List<float>();
                    foreach (var vt in valueArr)
                    {
                        // Each item is parsed with InvariantCulture; since commas separate items,
                        // a decimal comma cannot appear in a value, and "[1,5]" gives two floats,
                        // 1 and 5.
                        _list.Add(float.Parse(vt, CultureInfo.InvariantCulture));
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_INT_INT:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // The list text is cut at every closing brace before each item is examined.
                    // Each item loses its braces and leading separator, is split on commas, and
                    // only items that yield exactly two parts become a one-entry dictionary. Items
                    // with any other part count are dropped without an error.
                    var valueArr = _value.Split('}');

                    // Worked example: "[{1,2},{3,4}]" loses its brackets to "{1,2},{3,4}" and
                    // splits on '}' into "{1,2", ",{3,4" and "", which become "1,2", "3,4" and ""
                    // after brace removal and trimming. The first two give the one-entry
                    // dictionaries {1:2} and {3:4}; the empty last piece splits into one part and
                    // is skipped.
                    List<Dictionary<int, int>> _list = new List<Dictionary<int, int>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<int, int> _dict = new Dictionary<int, int>();
                            _dict.Add(int.Parse(arr[0].ToString()), int.Parse(arr[1].ToString()));
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_INT_STR:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // Same item scheme as the int-to-int case; the value half is kept as raw text,
                    // so "[{1, a}]" maps 1 to " a" with its leading space, while the int key
                    // tolerates surrounding spaces.
                    var valueArr = _value.Split('}');

                    List<Dictionary<int, string>> _list = new List<Dictionary<int, string>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<int, string> _dict = new Dictionary<int, string>();
                            _dict.Add(int.Parse(arr[0].ToString()), arr[1].ToString());
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_INT_FLOAT:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // Same item scheme with the value parsed as an invariant-culture float:
                    // "[{2,0.5}]" gives one dictionary mapping 2 to 0.5.
                    var valueArr = _value.Split('}');

                    List<Dictionary<int, float>> _list = new List<Dictionary<int, float>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<int, float> _dict = new Dictionary<int, float>();
                            _dict.Add(int.Parse(arr[0].ToString()), float.Parse(arr[1].ToString(), CultureInfo.InvariantCulture));
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_STR_STR:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // Both halves stay raw text, so "[{a,b},{c,d}]" gives {"a":"b"} and {"c":"d"};
                    // a space after the comma inside an item stays in the value, and a key may
                    // repeat across items because each dictionary holds one entry.
                    var valueArr = _value.Split('}');

                    List<Dictionary<string, string>> _list = new List<Dictionary<string, string>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<string, string> _dict = new Dictionary<string, string>();
                            _dict.Add(arr[0].ToString(), arr[1].ToString());
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_STR_INT:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // The key is kept as raw text and the value parsed as int: "[{hp,10}]" gives
                    // one dictionary mapping "hp" to 10.
                    var valueArr = _value.Split('}');

                    List<Dictionary<string, int>> _list = new List<Dictionary<string, int>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<string, int> _dict = new Dictionary<string, int>();
                            _dict.Add(arr[0].ToString(), int.Parse(arr[1].ToString()));
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_STR_FLOAT:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // Float value parsed in InvariantCulture; an item written as "{a,1,5}" splits
                    // into three parts and is dropped rather than read as 1.5.
                    var valueArr = _value.Split('}');

                    List<Dictionary<string, float>> _list = new List<Dictionary<string, float>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<string, float> _dict = new Dictionary<string, float>();
                            _dict.Add(arr[0].ToString(), float.Parse(arr[1].ToString(), CultureInfo.InvariantCulture));
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_FLOAT_FLOAT:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // Both halves are invariant-culture floats, so "[{0.5,1.5}]" maps 0.5 to 1.5,
                    // and an integer-looking key such as "2" parses as 2.0.
                    var valueArr = _value.Split('}');

                    List<Dictionary<float, float>> _list = new List<Dictionary<float, float>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<float, float> _dict = new Dictionary<float, float>();
                            _dict.Add(float.Parse(arr[0].ToString(), CultureInfo.InvariantCulture), float.Parse(arr[1].ToString(), CultureInfo.InvariantCulture));
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_FLOAT_INT:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // Float key and int value: "[{0.5,3}]" maps 0.5 to 3, while a value of "3.0"
                    // throws FormatException from int.Parse.
                    var valueArr = _value.Split('}');

                    List<Dictionary<float, int>> _list = new List<Dictionary<float, int>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<float, int> _dict = new Dictionary<float, int>();
                            _dict.Add(float.Parse(arr[0].ToString(), CultureInfo.InvariantCulture), int.Parse(arr[1].ToString()));
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.LIST_DICT_FLOAT_STR:
                {
                    var _value = obj.ToString();
                    Debug.Log(_value);
                    _value = _value.Replace("[", string.Empty);
                    _value = _value.Replace("]", string.Empty);
                    if (_value.Equals(string.Empty))
                        return;
                    // Float key and raw-text value, so "[{1.5,x}]" maps 1.5 to "x".
                    var valueArr = _value.Split('}');

                    List<Dictionary<float, string>> _list = new List<Dictionary<float, string>>();
                    foreach (var vt in valueArr)
                    {
                        var _vt = vt.Replace("{", string.Empty);
                        _vt = _vt.Replace("}", string.Empty);
                        var arr = _vt.TrimStart(' ', ',').Split(',');
                        if (arr.Length == 2)
                        {
                            Dictionary<float, string> _dict = new Dictionary<float, string>();
                            _dict.Add(float.Parse(arr[0].ToString(), CultureInfo.InvariantCulture), arr[1].ToString());
                            _list.Add(_dict);
                        }
                    }
                    value = _list;
                }
                break;
            case eConfigDataType.DICT_INT_INT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    // The text must be a JSON object, whose keys come back as strings and are
                    // parsed to int: {"1":2,"3":4} gives {1:2, 3:4}. If the text parses to
                    // anything other than an object, the as cast yields null and the loop throws
                    // NullReferenceException. Two keys that parse to the same int, such as "1" and
                    // "01", make Dictionary.Add throw ArgumentException.
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<int, int> _dict = new Dictionary<int, int>();
                    foreach (var d in dict)
                    {
                        // Values come back from the JSON parser as objects, so each is converted
                        // through its text form; a fractional value such as 2.5 fails int.Parse.
                        _dict.Add(int.Parse(d.Key), int.Parse(d.Value.ToString()));
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_INT_STR:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<int, string> _dict = new Dictionary<int, string>();
                    foreach (var d in dict)
                    {
                        // Any JSON value is accepted and stored as its ToString text, so a JSON
                        // number 5 is stored as "5".
                        _dict.Add(int.Parse(d.Key), d.Value.ToString());
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_INT_FLOAT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<int, float> _dict = new Dictionary<int, float>();
                    foreach (var d in dict)
                    {
                        // Each JSON value is parsed as float from its text form: {"1":0.5} maps 1
                        // to 0.5.
                        _dict.Add(int.Parse(d.Key), float.Parse(d.Value.ToString()));
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_INT_LIST_INT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<int, List<int>> _dict = new Dictionary<int, List<int>>();
                    foreach (var d in dict)
                    {
                        // Each JSON value must be an array, which arrives as List<object>; any
                        // other value makes the as cast return null and the inner loop throw
                        // NullReferenceException. {"1":[2,3]} maps 1 to the list 2, 3, and an
                        // empty array gives an empty list.
                        var _list = d.Value as List<object>;
                        List<int> _newList = new List<int>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(int.Parse(vt.ToString()));
                        }
                        _dict.Add(int.Parse(d.Key), _newList);
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_INT_LIST_STR:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<int, List<string>> _dict = new Dictionary<int, List<string>>();
                    foreach (var d in dict)
                    {
                        // Array elements are stored as their text, so {"7":["a","b"]} maps 7 to a,
                        // b.
                        var _list = d.Value as List<object>;
                        List<string> _newList = new List<string>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(vt.ToString());
                        }
                        _dict.Add(int.Parse(d.Key), _newList);
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_INT_LIST_FLOAT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<int, List<float>> _dict = new Dictionary<int, List<float>>();
                    foreach (var d in dict)
                    {
                        // Same array handling with each element parsed as float: {"1":[0.5,2]}
                        // maps 1 to 0.5 and 2.
                        var _list = d.Value as List<object>;
                        List<float> _newList = new List<float>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(float.Parse(vt.ToString()));
                        }
                        _dict.Add(int.Parse(d.Key), _newList);
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_STR_STR:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<string, string> _dict = new Dictionary<string, string>();
                    foreach (var d in dict)
                    {
                        // JSON keys are used as they are, so unlike the int-keyed cases no
                        // collision can arise from key parsing; values are stored as their text
                        // form.
                        _dict.Add(d.Key, d.Value.ToString());
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_STR_INT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<string, int> _dict = new Dictionary<string, int>();
                    foreach (var d in dict)
                    {
                        // {"hp":10} maps "hp" to 10; a string value such as "ten" throws
                        // FormatException.
                        _dict.Add(d.Key, int.Parse(d.Value.ToString()));
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_STR_FLOAT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<string, float> _dict = new Dictionary<string, float>();
                    foreach (var d in dict)
                    {
                        // {"speed":1.5} maps "speed" to 1.5.
                        _dict.Add(d.Key, float.Parse(d.Value.ToString()));
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_STR_LIST_INT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<string, List<int>> _dict = new Dictionary<string, List<int>>();
                    foreach (var d in dict)
                    {
                        // Same array handling as DICT_INT_LIST_INT, keyed by the raw JSON key:
                        // {"ids":[1,2]} maps "ids" to 1, 2.
                        var _list = d.Value as List<object>;
                        List<int> _newList = new List<int>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(int.Parse(vt.ToString()));
                        }
                        _dict.Add(d.Key, _newList);
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_STR_LIST_STR:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<string, List<string>> _dict = new Dictionary<string, List<string>>();
                    foreach (var d in dict)
                    {
                        // Elements become their text: {"tags":["x","y"]} maps "tags" to x, y.
                        var _list = d.Value as List<object>;
                        List<string> _newList = new List<string>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(vt.ToString());
                        }
                        _dict.Add(d.Key, _newList);
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_STR_LIST_FLOAT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<string, List<float>> _dict = new Dictionary<string, List<float>>();
                    foreach (var d in dict)
                    {
                        var _list = d.Value as List<object>;
                        List<float> _newList = new List<float>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(float.Parse(vt.ToString()));
                        }
                        _dict.Add(d.Key, _newList);
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_FLOAT_FLOAT:
                {
                    var _value = obj.ToString();
                    // This float-keyed form is not JSON: braces are removed everywhere, entries
                    // are split on commas and each entry on ':'. "{0.5:1,2:3.5}" becomes
                    // "0.5:1,2:3.5" and then {0.5:1, 2:3.5}. Both "" and "{}" return before
                    // assignment, leaving the field unchanged.
                    _value = _value.Replace("{", string.Empty);
                    _value = _value.Replace("}", string.Empty);

                    if (_value.Equals(string.Empty))
                        return;
                    var _valueArr = _value.Split(',');

                    Dictionary<float, float> _dict = new Dictionary<float, float>();
                    foreach (var _vb in _valueArr)
                    {
                        var arr = _vb.Split(':');
                        // An entry without exactly one ':' is dropped without error, so "1:2:3" or
                        // the empty piece from a trailing comma adds nothing.
                        if (arr.Length == 2)
                        {
                            // Keys are not unquoted, so JSON-style text such as {"0.5":1} leaves a
                            // quoted key and float.Parse throws FormatException; a repeated key
                            // makes Dictionary.Add throw ArgumentException.
                            _dict.Add(float.Parse(arr[0].ToString(), CultureInfo.InvariantCulture), float.Parse(arr[1].ToString(), CultureInfo.InvariantCulture));
                        }
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_FLOAT_INT:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("{", string.Empty);
                    _value = _value.Replace("}", string.Empty);

                    if (_value.Equals(string.Empty))
                        return;
                    var _valueArr = _value.Split(',');

                    Dictionary<float, int> _dict = new Dictionary<float, int>();
                    foreach (var _vb in _valueArr)
                    {
                        var arr = _vb.Split(':');
                        if (arr.Length == 2)
                        {
                            // Same colon format with an int value: "{0.5:3}" maps 0.5 to 3, while
                            // "3.0" as a value throws FormatException.
                            _dict.Add(float.Parse(arr[0].ToString(), CultureInfo.InvariantCulture), int.Parse(arr[1].ToString()));
                        }
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_FLOAT_STR:
                {
                    var _value = obj.ToString();
                    _value = _value.Replace("{", string.Empty);
                    _value = _value.Replace("}", string.Empty);

                    if (_value.Equals(string.Empty))
                        return;
                    var _valueArr = _value.Split(',');

                    Dictionary<float, string> _dict = new Dictionary<float, string>();
                    foreach (var _vb in _valueArr)
                    {
                        var arr = _vb.Split(':');
                        if (arr.Length == 2)
                        {
                            // The value is kept as raw text: "{1:a, 2:b}" maps 1 to "a" and 2 to
                            // "b", since float.Parse accepts the space before the second key, but
                            // a space after a colon would stay in the value.
                            _dict.Add(float.Parse(arr[0].ToString(), CultureInfo.InvariantCulture), arr[1].ToString());
                        }
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_FLOAT_LIST_INT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<float, List<int>> _dict = new Dictionary<float, List<int>>();
                    foreach (var d in dict)
                    {
                        var _list = d.Value as List<object>;
                        List<int> _newList = new List<int>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(int.Parse(vt.ToString()));
                        }
                        // JSON keys are strings, so each is parsed to float with InvariantCulture:
                        // {"0.5":[1,2]} maps 0.5 to 1, 2. Keys such as "1" and "1.0" parse to the
                        // same float and make Dictionary.Add throw ArgumentException.
                        _dict.Add(float.Parse(d.Key, CultureInfo.InvariantCulture), _newList);
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_FLOAT_LIST_STR:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<float, List<string>> _dict = new Dictionary<float, List<string>>();
                    foreach (var d in dict)
                    {
                        var _list = d.Value as List<object>;
                        List<string> _newList = new List<string>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(vt.ToString());
                        }
                        // {"1.5":["a"]} maps 1.5 to the single-item list a.
                        _dict.Add(float.Parse(d.Key, CultureInfo.InvariantCulture), _newList);
                    }
                    value = _dict;
                }
                break;
            case eConfigDataType.DICT_FLOAT_LIST_FLOAT:
                {
                    var _value = obj.ToString();
                    if (_value.Equals(string.Empty))
                        return;
                    var dict = Json.Deserialize(_value) as Dictionary<string, object>;
                    Dictionary<float, List<float>> _dict = new Dictionary<float, List<float>>();
                    foreach (var d in dict)
                    {
                        var _list = d.Value as List<object>;
                        List<float> _newList = new List<float>();

                        foreach (var vt in _list)
                        {
                            _newList.Add(float.Parse(vt.ToString()));
                        }
                        // {"2":[0.5]} maps 2.0 to a list holding 0.5.
                        _dict.Add(float.Parse(d.Key, CultureInfo.InvariantCulture), _newList);
                    }
                    value = _dict;
                }
                break;
        }
        // Runs only when a case breaks; early returns on empty text and any exception thrown while
        // parsing skip it, so a failed or empty cell never overwrites the field's previous value.
        // For Unknown this writes null.
        Info.SetValue(t, value);
    }
}
