/*
 * Activates one of six level objects according to Game_Manager.levelNum and gives it an enemy
 * count and a countdown in seconds. Every frame, Update shows the remaining time as mm:ss in
 * Game_Manager.Tim, counts down while IslevelCleared is true, and calls Gameover once when time
 * runs out. Enemy_static increments EnemiesKill and compares it against Enemiesnum.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    // singleton
    private static LevelManager instance;
    public static LevelManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // Unity runs Awake before any Start, so Instance is ready when Enemy_static and Start use
        // it.
        instance = this;
    }

    // reference
    public GameObject Level1;
    public GameObject Level2;
    public GameObject Level3;
    public GameObject Level4;
    public GameObject Level5;
    public GameObject Level6;


    /// <summary>
    /// Start resets this to 0. If levelNum is not between 1 and 6, no level method runs and it
    /// stays 0.
    /// </summary>
    public int Enemiesnum;
    public int EnemiesKill;
    /// <summary>
    /// The countdown runs only while this is true.
    /// </summary>
    public bool IslevelCleared = true;
    /// <summary>
    /// Seconds remaining, set by the level methods.
    /// </summary>
    public float waqt;
    public bool isGameOver;
    private string timeString;
    private void Start()
    {
        Enemiesnum = 0;
        isGameOver = false;

        int num = Game_Manager.Instance.levelNum;
        if(num==1)
        {
            level1();
        }
        else if(num==2)
        {
            level2();
        }
        else if(num==3)
        {
            level3();
        }
        else if(num==4)
        {
            level4();
        }
        else if(num==5)
        {
            level5();
        }
        else if(num==6)
        {
            level6();
        }
    }

    /// <summary>
    /// Pads minutes and seconds below 10 with a leading zero. For example, 125 gives 2 minutes and
    /// 5 seconds, shown as "02:05", and 600 gives "10:00".
    /// </summary>
    public string GetTimeString(int time)
    {
        int minutes =time/60;
        int seconds = time % 60;

        if(seconds<10 && minutes<10)
        {
            timeString = "0" + minutes.ToString() + ":0" + seconds.ToString();
        }
        else if(seconds>9 && minutes<10)
        {
            timeString = "0" + minutes.ToString() + ":" + seconds.ToString();

        }
        else if (seconds < 10 && minutes > 9)
        {
            timeString = minutes.ToString() + ":0" + seconds.ToString();

        }
        else
        {
            timeString = minutes.ToString() + ":" + seconds.ToString();

        }

        return timeString;
    }

    private void Update()
    {
        // The cast drops the fraction, so 119.7 seconds shows as "01:59".
        Game_Manager.Instance.Tim.text = LevelManager.Instance.GetTimeString( (int)waqt);

        if (IslevelCleared)
        {
            waqt -= Time.deltaTime; 
        }
        
        if(waqt <=0f && !isGameOver)
        {
            Game_Manager.Instance.Gameover();
            // Setting the flag keeps Gameover from being called again on later frames.
            isGameOver = true;
        }
    }
    ///////////////////// Levels//////////////////////////
    public void level1()
    {
        // Deactivating all six first leaves only the chosen level active.
        DeactiveLevels();
        Level1.SetActive(true);
        Enemiesnum = 3;
        waqt = 120;
    }
    public void level2()
    {
        DeactiveLevels();
        Level2.SetActive(true);
        Enemiesnum = 6;
        waqt = 180;
    }
    public void level3()
    {
        DeactiveLevels();
        Level3.SetActive(true);
        Enemiesnum = 7;
        waqt = 240;
    }
    public void level4()
    {
        DeactiveLevels();
        Level4.SetActive(true);
        Enemiesnum = 2;
        waqt = 60;
    }
    public void level5()
    {
        DeactiveLevels();
        Level5.SetActive(true);
        Enemiesnum = 14;
        waqt = 240;
    }
    public void level6()
    {
        DeactiveLevels();
        Level6.SetActive(true);
        Enemiesnum = 10;
        waqt = 300;
    }
    public void DeactiveLevels()
    {
        // All six level references must be assigned in the Inspector.
        Level1.SetActive(false);
        Level2.SetActive(false);
        Level3.SetActive(false);
        Level4.SetActive(false);
        Level5.SetActive(false);
        Level6.SetActive(false);

    }
    /////////////////////////////////////////////////////////
}
