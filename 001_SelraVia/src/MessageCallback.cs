/// <summary>
/// Reports an outcome: whether it succeeded, plus a message text.
/// </summary>
public delegate void MessageCallback(bool success, string message);
