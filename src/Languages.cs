/// <summary>
/// Languages that UI text has a font setting for.
/// </summary>
public enum Languages
{
    English,
    Russian
}
