/// <summary>
/// A level is played until it is won or lost.
/// </summary>
public enum EGameState
{
    Playing,
    GameOver,
}
