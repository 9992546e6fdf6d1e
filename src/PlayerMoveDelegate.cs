/// <summary>
/// Signature for player update steps that take a single stop flag.
/// </summary>
public delegate void PlayerMoveDelegate(bool stop);
