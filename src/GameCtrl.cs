using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level being played and its result; what the player has won is kept in PlayerPrefs.
/// </summary>
public class GameCtrl : Singleton<GameCtrl>
{
    public EGameState gameState = EGameState.Playing;
    public bool GameResult;
    public bool GetGift;
    public GameObject curUnit;
    public UnitAnimation curUnitAnimation;
    public GameLevel curGameLevel;
    private PlayPanel m_playPanel;

    /// <summary>
    /// Made once and kept across level loads, so the replay count outlives each reload.
    /// </summary>
    public PlayPanel playPanel
    {
        get
        {
            if (!m_playPanel)
            {
                GameObject panelObj = new GameObject("PlayPanel");
                Object.DontDestroyOnLoad(panelObj);
                m_playPanel = panelObj.AddComponent<PlayPanel>();
            }
            return m_playPanel;
        }
    }

    /// <summary>
    /// A win after the gift was taken records the level's gift.
    /// </summary>
    public void GameOver(bool result)
    {
        gameState = EGameState.GameOver;
        GameResult = result;
        if (result && GetGift)
        {
            PlayerPrefs.SetInt("LevelGift" + curGameLevel.levelId, 1);
        }
    }

    public int GetLevelGift(int levelId)
    {
        return PlayerPrefs.GetInt("LevelGift" + levelId);
    }

    /// <summary>
    /// Loads the level anew, so every object of it starts again.
    /// </summary>
    public void ResetCurLevel()
    {
        playPanel.replayCount++;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void AddHaveHats(int hatId)
    {
        PlayerPrefs.SetInt("HaveHat" + hatId, 1);
    }

    public Sprite GetCurHatSprite()
    {
        return Resources.Load<Sprite>("Hats/" + PlayerPrefs.GetInt("CurHat"));
    }
}
