/// <summary>
/// Four modes of control a player can be in.
/// </summary>
public enum PlayerMode
{
    Manual,
    ManualAI,
    AI,
    Lisener
}
