/// <summary>
/// Declares no values, so only its default, zero, exists.
/// </summary>
public enum GameState
{
}
