/// <summary>
/// Declares a class with no fields, methods or state.
/// </summary>
public class StatusInGame
{
}
