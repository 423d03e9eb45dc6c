/// <summary>
/// Load outcomes, resource kinds stored as bytes, and source locations for loading, plus two
/// parameterless loading callbacks.
/// </summary>
public enum LoadState
{
	Success,
	Fail,
	Progress
}
public enum ResourceType : byte
{
	Object,
	AssetBundle,
	DependObject,
	SpriteAtlas
}
public enum LoadPathType : byte
{
	StreamingAssetsPath,
	PersistentDataPath,
	Web
}
public delegate void LoadCallBack();
public delegate void ResourceTitleCallback();
