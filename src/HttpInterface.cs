/// <summary>
/// Callback signature for HTTP results, passing the data as an untyped object.
/// </summary>
public delegate void HttpCallBack(object data);
