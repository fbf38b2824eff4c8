using UnityEngine;
using UnityEngine.UI;

public class Score_Count : MonoBehaviour
{
    //Singleton
    private static Score_Count instance;
    public static Score_Count Instance
    {
        get
        {
            return instance;
        }
    }
    private void Awake()
    {
        instance = this;
    }

    public Text Score;
    public int score;

    public Text totalscore;
    public int TotalScore;

    void Start()
    {
        // The total persists across sessions under the "TotalScore" key and starts at 0 if it was
        // never saved.
        totalscore.text = PlayerPrefs.GetInt("TotalScore", 0).ToString();
        TotalScore = PlayerPrefs.GetInt("TotalScore", 0);
    }

    void Update()
    {
        Score.text = score.ToString();
    }
    /// <summary>
    /// Adds a kill's 20 points to the saved total and writes it out straight away.
    /// </summary>
    public void Add_Score()
    {
        TotalScore += 20;
        PlayerPrefs.SetInt("TotalScore", TotalScore);
        PlayerPrefs.Save();

    }
}
