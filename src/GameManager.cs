using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the stars and the game's panels; RewardAds reaches it for revives, stars and the start.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public static GameManager instance => Instance;

    public int score;
    public Text scoreText;
    public GameObject startPanel;
    public GameObject gameOverPanel;
    public GameObject notCoinPanel;

    /// <summary>
    /// Sets the stars and shows them.
    /// </summary>
    public int Score
    {
        set
        {
            score = value;
            scoreText.text = value.ToString();
        }
    }

    private void Start()
    {
        // The same key that RewardAds saves and ShopManager shows.
        Score = PlayerPrefs.GetInt("score", 0);
    }

    public void StartGame()
    {
        startPanel.SetActive(false);
    }

    public void Revive()
    {
        gameOverPanel.SetActive(false);
    }

    public void NotCionClosePanel()
    {
        notCoinPanel.SetActive(false);
    }
}
