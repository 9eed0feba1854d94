/// <summary>
/// Declares no values; only casts such as (Themes)0 yield one.
/// </summary>
public enum Themes
{
}
