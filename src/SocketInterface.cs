/// <summary>
/// Socket callbacks: message handlers take a short message id and raw body bytes, and the
/// completion handler takes a connection state.
/// </summary>
public delegate void SocketCallBackHandler (short messageId, byte[] body, SocketMessageHandler handler);
public delegate void SocketMessageHandler (short messageId, byte[] body);
public delegate void SocketCompleteHandler(ConnectState state);
