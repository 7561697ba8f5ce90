using UnityEngine;

/// <summary>
/// App-wide actions of the game.
/// </summary>
public class Main : Singleton<Main>
{
    /// <summary>
    /// Opens this game's page in the store; nothing is bought here.
    /// </summary>
    public void OpenCurGameOnMarket()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
