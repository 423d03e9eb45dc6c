/// <summary>
/// Which of ScrollViewUtil's item templates a row uses: the index of the template, Type0 the first.
/// </summary>
public enum ePrefabItemType
{
    Type0,
}
