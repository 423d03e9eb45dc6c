/// <summary>
/// The direction ScrollViewUtil lays its rows out in.
/// </summary>
public enum eScrollViewType
{
    Vertical,
    Horizontal,
}
