/// <summary>
/// Timer callback signatures, one without arguments and one taking an integer.
/// </summary>
public delegate void CommonTimeCallBack();
public delegate void TimerCallBack(int value);
