/*
 * Drives the menu flow and round state: public methods wired to UI buttons switch which panel
 * objects are active, set Time.timeScale and pick a build scene to load. Progress lives in the
 * PlayerPrefs keys LockLevel and gunlock, read in Start to hide lock overlays and written by
 * LevelComplete and the Equiplook purchase methods. Other scripts reach this class through the
 * static Instance set in Awake; enemies call LevelComplete and the energy bar calls Gameover. The
 * mode flags IsAttack, Isscene1 and Isscene2, set by AttackMode, Scene1 or Scene2, decide which
 * scene Equiplook1 loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Game_Manager : MonoBehaviour {
    /// <summary>
    /// Set in Awake and read through Instance; each Awake overwrites it, so the last Game_Manager
    /// to wake is the one other scripts see.
    /// </summary>
    private static Game_Manager instance;
    public GameObject LevelCleared;
    public GameObject GameOverobj;
    public GameObject PauseMenu;
    public GameObject Loading;
    public GameObject MainMenu;
    public GameObject ModeSelection;
    public GameObject LevelSelection;
    public GameObject SceneSelection;
    public GameObject GunSelection;
    public GameObject GamePlay;
    public GameObject Sorrypanel;
    public GameObject Discription;
    public GameObject ShootButton;
    public GameObject LockLevel1;
    public GameObject LockLevel2;
    public GameObject LockLevel3;
    public GameObject LockLevel4;
    public GameObject LockLevel5;
    public GameObject gunLock2;
    public GameObject gunLock3;
    public GameObject gunLock4;
    public GameObject gunLock5;
    public GameObject sliderGameObject;
    public Slider Slider;
    public Sprite Soundon;
    public Sprite Sound0ff;
    public GameObject soundbutton;
    /// <summary>
    /// Gun models shown one at a time during gun selection, indexed by currentGun; Next stops at
    /// index 4, so five entries are expected.
    /// </summary>
    public GameObject[] Guns;
    public bool Isscene1;
    public bool Isscene2;
    public bool IsAttack;
    private int LevelIndex;
    /// <summary>
    /// Index into Guns of the displayed gun; Proceed resets it to 0, and Next and Previous keep it
    /// within 0 to 4.
    /// </summary>
    public int currentGun;
    /// <summary>
    /// Only SoundButton changes this, flipping it between 0 and 1 and mirroring it into the sound
    /// key.
    /// </summary>
    public int sound;
    public Text discriptiontxt;
    public Text Tim;
    public GameObject time;
    public GameObject daymsg;
    public GameObject nightmsg;
    public bool Iszoom;
    public bool menu;
    public bool game;
    /// <summary>
    /// Guards Gameover and LevelComplete so each end screen shows at most one ad; Resume, Menu,
    /// Retry and NextLevel set it back to true.
    /// </summary>
    public bool isshowads;
    public GameObject HealthImage;
    public GameObject quitDialog;
    /// <summary>
    /// Latch that lets Gameover run its body once per round; Gameover clears it, and Equiplook1 or
    /// a delayed iscallgameover sets it again.
    /// </summary>
    public bool iscallonce_gameover;
    /// <summary>
    /// Last level picked on the level list, 1 to 6; LevelComplete uses it to decide which lock to
    /// save.
    /// </summary>
    public int levelNum=6;
	public static Game_Manager Instance
	{
		get { return instance; }
	}	
    void Awake()
    {
        instance = this;
          
    }
void Start()
    {

        iscallonce_gameover = true;
        isshowads = true;

        // Unity Ads is initialized only where the platform supports it, while the Advertisements
        // wrapper below is initialized on every platform.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
        else {

            Debug.Log("Platform not supported");
        }


		Advertisements.Instance.Initialize ();
		// Resets the saved Pause, GameOver and LevelClear flags and the round score each time this
		// scene starts.
		PlayerPrefs.SetInt ("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
        Score_Count.Instance.score = 0;

        // LockLevel holds the highest unlocked level, default 1; a value of N hides the first N-1
        // level locks, e.g. 4 hides LockLevel1 to LockLevel3.
        if(PlayerPrefs.GetInt("LockLevel", 1) >= 2)
        {
            LockLevel1.SetActive(false);
        }
        if(PlayerPrefs.GetInt("LockLevel", 1) >= 3)
        {
            LockLevel2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 4)
        {
            LockLevel3.SetActive(false);
        }
        if(PlayerPrefs.GetInt("LockLevel", 1) >= 5)
        {
            LockLevel4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 6)
        {
            LockLevel5.SetActive(false);
        }
        // gunlock works the same way for guns 2 to 5; e.g. a saved 3 hides gunLock2 and gunLock3.
        if (PlayerPrefs.GetInt("gunlock", 1) >= 2)
        {
            gunLock2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("gunlock", 1) >= 3)
        {
            gunLock3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("gunlock", 1) >= 4)
        {
            gunLock4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("gunlock", 1) >= 5)
        {
            gunLock5.SetActive(false);
        }

    }

    void Update()
    {

        // Escape, which is also the mobile back key, swaps the main menu for the quit dialog;
        // GetKey repeats while held, but the menu is inactive after the first frame, so this runs
        // once.
        if (Input.GetKey(KeyCode.Escape) && MainMenu.activeSelf)
        {
            quitDialog.SetActive(true);
            MainMenu.SetActive(false);
        }

    }

    public void Exit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Undoes the swap made in Update.
    /// </summary>
    public void NoExit()
    {
        quitDialog.SetActive(false);
        MainMenu.SetActive(true);
    }
    /// <summary>
    /// These four methods each open a store page in the external browser.
    /// </summary>
    public void Moreapps() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
    }
    public void RateUS() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.Commando.Sniper.Base.strike");
    }
    public void Fishhunter() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplegames.underwater.sea.fish.hunting.game");
    }
    public void DinojeepSim()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.demostudio.Offroad.jeep.Drive.Dino.simulator.freefull.common&hl=en");
    }
    /// <summary>
    /// Opens mode selection with a top banner, and makes sure time runs, because pause and end
    /// screens leave timeScale at 0.
    /// </summary>
    public void Play()
    {
        ModeSelection.SetActive(true);
        MainMenu.SetActive(false);
        Advertisements.Instance.ShowBanner(BannerPosition.TOP);
        game = true;
		Time.timeScale = 1;
    }
    /// <summary>
    /// The Back methods each hide the current panel and show the one before it.
    /// </summary>
    public void backMode() {
        ModeSelection.SetActive(false);
        MainMenu.SetActive(true);
        game = false;
    }
    public void BackScence()
    {
        ModeSelection.SetActive(true);
        SceneSelection.SetActive(false);
        game = false;
    }
    public void BackLevel()
    {
        ModeSelection.SetActive(true);
        LevelSelection.SetActive(false);
        game = false;
    }
    public void BackDiscription()
    {
        LevelSelection.SetActive(true);
        Discription.SetActive(false);
    }
    public void BackGunselection()
    {
        GunSelection.SetActive(false);
        ModeSelection.SetActive(true);
        game = false;
    }
    public void Weapons()
    {
		Time.timeScale = 1;
        GunSelection.SetActive(true);
        SceneSelection.SetActive(false);
        LevelSelection.SetActive(false);
        MainMenu.SetActive(false);
        game = false;
    }
    /// <summary>
    /// Hides the gun model shown earlier, then opens the scene list, where Scene1 or Scene2 sets
    /// the mode flags.
    /// </summary>
    public void DefendMode()
    {
        Guns[currentGun].SetActive(false);
		Time.timeScale = 1;
        SceneSelection.SetActive(true);
        ModeSelection.SetActive(false);
        MainMenu.SetActive(false);
        GamePlay.SetActive(false);
        game = false;

    }
    /// <summary>
    /// Chooses attack mode and clears both scene flags, so Equiplook1 loads only the attack scene,
    /// then shows the level list.
    /// </summary>
    public void AttackMode()
    {
		Time.timeScale = 1;
        IsAttack = true;
        Isscene1 = false;
        Isscene2 = false;
        LevelSelection.SetActive(true);
        GamePlay.SetActive(false);
        ModeSelection.SetActive(false);
        MainMenu.SetActive(false);
        game = false;

    }
    /// <summary>
    /// Chooses the first defend scene and shows the current gun; afterwards Isscene1 is the only
    /// mode flag set. Scene2 mirrors this for the second scene.
    /// </summary>
    public void Scene1()
    {
        Guns[currentGun].SetActive(true);
        GunSelection.SetActive(true);
        SceneSelection.SetActive(false);
        Isscene1 = true;
        IsAttack = false;
        Isscene2 = false;
        game = false;
    }
    public void Scene2()
    {
        Guns[currentGun].SetActive(true);
        GunSelection.SetActive(true);
        SceneSelection.SetActive(false);
        Isscene2 = true;
        IsAttack = false;
        Isscene1 = false;
        game = false;
    }
    /// <summary>
    /// Sets attack mode and clears Isscene1 only; Isscene2 keeps its value.
    /// </summary>
    public void Level()
    {
		Time.timeScale = 1;
        IsAttack = true;
        Isscene1 = false;
    }
    /// <summary>
    /// Each LevelN method stores N in levelNum and shows that level's briefing; Proceed then moves
    /// on to gun selection.
    /// </summary>
    public void Level1()
    {
        levelNum = 1;
        Discription.SetActive(true);
        discriptiontxt.text = "Attack The Enemy Base And kill the 3 Enemies in Base.2 Men are on the tower and Other 1 is in Front of Tent";
    }
    public void Level2()
    {
        levelNum = 2;
        Discription.SetActive(true);
        discriptiontxt.text = "Find And Kill The 6 Enemies In the Base..Be Quick when You are Firing The Enemies";
    }
    public void Level3()
    {
        levelNum = 3;
        Discription.SetActive(true);
        discriptiontxt.text = "Kill The All Enemies Soldiers They are Trained Commandoes And 9 in Numbers..!!";
    }
    public void Level4()
    {
        levelNum = 4;
        Discription.SetActive(true);
        discriptiontxt.text = "Kill The Truck Driver and Stop The Truck..Be quick when you Fire..On first Fire Driver Will Alert..!!!";
    }
    public void Level5()
    {
        levelNum = 5;
        Discription.SetActive(true);
        discriptiontxt.text = "Kill The Enemies Troops they are Coming In Army Truck and Be Quick they are approaching You....!!";

    }
    public void Level6()
    {
        levelNum = 6;
        Discription.SetActive(true);
        discriptiontxt.text = "Paratropers Are Coming in Helicopter..kill the all Paratropers before their Landing...If they Landed They Will Fire You..!!!";
    }
    /// <summary>
    /// Gun selection always restarts from the first gun.
    /// </summary>
    public void Proceed()
    {
		Time.timeScale = 1;
        currentGun = 0;
        LevelSelection.SetActive(false);
        MainMenu.SetActive(false);
        Discription.SetActive(false);
        GunSelection.SetActive(true);
        Guns[currentGun].SetActive(true);
    }
    /// <summary>
    /// Steps to the next gun model, hiding the old one first, so only one is visible; at index 4 it
    /// does nothing.
    /// </summary>
    public void Next()
    {
		Time.timeScale = 1;
        Sorrypanel.SetActive(false);
        if (currentGun < 4)
        {
            Guns[currentGun].SetActive(false);
            currentGun++;
            Guns[currentGun].SetActive(true);
        }
    }
    /// <summary>
    /// Steps back toward index 0; at 0 it does nothing.
    /// </summary>
    public void Previous()
    {

        Sorrypanel.SetActive(false);

        if (currentGun > 0)
        {
            Guns[currentGun].SetActive(false);
            currentGun--;
            Guns[currentGun].SetActive(true);
        }
    }

    /// <summary>
    /// Shows an interstitial, mutes audio, swaps gameplay for the pause menu and freezes time; in
    /// attack mode IslevelCleared stays false until Resume sets it back.
    /// </summary>
    public void Pause()
    {
		Advertisements.Instance.ShowInterstitial ();
		PlayerPrefs.SetInt ("Pause", 1);
        game = false;
        AudioListener.pause = true;
        // Invoke runs on scaled time, so once timeScale is set to 0 below, this call waits until
        // time resumes.
        Invoke("adsCall",1);
        GamePlay.SetActive(false);
        PauseMenu.SetActive(true);
        if (IsAttack)
        {
            LevelManager.Instance.IslevelCleared = false;
        }
		Time.timeScale = 0;
    }

    /// <summary>
    /// Reverses Pause and re-arms the ad guard.
    /// </summary>
    public void Resume()
    {
		
        isshowads = true;
        if (IsAttack)
        {
            LevelManager.Instance.IslevelCleared = true;
        }
        AudioListener.pause = false;
		Time.timeScale = 1f;
        GamePlay.SetActive(true);
        PauseMenu.SetActive(false);
        MainMenu.SetActive(false);
        AudioListener.pause = false;
        game = true;
    }

    /// <summary>
    /// Body runs once per round thanks to iscallonce_gameover; it shows a Unity Ads video if one is
    /// ready, or else the wrapper's interstitial, and shows no ad if isshowads is already false.
    /// </summary>
    public void Gameover()
    {
        if(iscallonce_gameover)
        {
            if (IsAttack)
            {
                LevelManager.Instance.IslevelCleared = false;
            }
            if (isshowads)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else
                {
                    Advertisements.Instance.ShowInterstitial();
                }

                isshowads = false;
            }
            Debug.Log("i am cumingggggggg");
            GameOverobj.SetActive(true);
            Invoke("adsCall",1);
            GamePlay.SetActive(false);
            game = false;
            // Freezes the scene behind the game-over panel.
            Time.timeScale = 0;
            iscallonce_gameover = false;
        }
    }
    /// <summary>
    /// Starts the round with the chosen gun: it re-arms the game-over latch, then loads build scene
    /// 3, 2 or 4 for attack mode, the first defend scene or the second. LoadLevel takes effect at
    /// the end of the frame, so the label changes after each call still run.
    /// </summary>
    public void Equiplook1()
    {
		Advertisements.Instance.ShowInterstitial ();
        iscallonce_gameover = true;
		Time.timeScale = 1;
        game = true;
        Guns[currentGun].SetActive(false);
		Time.timeScale = 1;
        MainMenu.SetActive(false);
        GunSelection.SetActive(false);
        GamePlay.SetActive(true);
        if (IsAttack)
        {
            // Attack mode shows the timer and hides both the day and night messages.
            Application.LoadLevel(3);
            time.SetActive(true);
            daymsg.SetActive(false);
            nightmsg.SetActive(false);
        }
        if (Isscene1)
        {
            Application.LoadLevel(2);
            time.SetActive(false);
            daymsg.SetActive(true);
            nightmsg.SetActive(false);
        }
        if (Isscene2)
        {
            Application.LoadLevel(4);
            time.SetActive(false);
            daymsg.SetActive(false);
            nightmsg.SetActive(true);
        }
    }
    /// <summary>
    /// Buys gun 2 for 500 total score, but only while it is the displayed gun. For example, 620
    /// leaves 120 and saves gunlock 2; short funds only open the sorry panel.
    /// </summary>
    public void Equiplook2()
    {
        if (currentGun == 1)
        {
            Sorrypanel.SetActive(false);
			if (Score_Count.Instance.TotalScore >= 500)
			{
				// The price is taken from TotalScore in memory; Menu or the next kill's Add_Score
				// writes it to PlayerPrefs.
				Score_Count.Instance.TotalScore -= 500;
				gunLock2.SetActive (false);
				PlayerPrefs.SetInt ("gunlock", 2);
			}
            else 
            {
                Sorrypanel.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as Equiplook2: gun 3 costs 1000, gun 4 costs 2500 and gun 5 costs
    /// 5000, and each purchase saves gunlock as that gun's number.
    /// </summary>
    public void Equiplook3()
    {
        if (currentGun == 2)
        {
            Sorrypanel.SetActive(false);
			if (Score_Count.Instance.TotalScore >= 1000)
			{
				Score_Count.Instance.TotalScore -= 1000;
				gunLock3.SetActive (false);
				PlayerPrefs.SetInt ("gunlock", 3);
			}
            else 
            {
                Sorrypanel.SetActive(true);
            }
        }
    }
    public void Equiplook4()
    {
        if (currentGun == 3)
        {
            Sorrypanel.SetActive(false);
            if (Score_Count.Instance.TotalScore >= 2500)
            {
                Score_Count.Instance.TotalScore -= 2500;
				gunLock4.SetActive (false);
				PlayerPrefs.SetInt ("gunlock", 4);
			}
            else {
                Sorrypanel.SetActive(true);
            }
        }
    }
    public void Equiplook5()
    {
        if (currentGun == 4)
        {
			Sorrypanel.SetActive(false);
            if (Score_Count.Instance.TotalScore >= 5000)
            {
                Score_Count.Instance.TotalScore -= 5000;
				gunLock5.SetActive (false);
				PlayerPrefs.SetInt ("gunlock", 5);
			}
            else {
                Sorrypanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns to build scene 1: writes TotalScore to PlayerPrefs, clears the round score and hides
    /// every end panel. timeScale is set back to 1 before the delayed Invoke, so the game-over
    /// latch is re-armed a second later.
    /// </summary>
    public void Menu()
    {
        isshowads = true;
		Advertisements.Instance.ShowInterstitial ();
		GameOverobj.SetActive (false);//fail
        AudioListener.pause = false;
        GamePlay.SetActive(false);
        MainMenu.SetActive(true);
        PauseMenu.SetActive(false);
		LevelCleared.SetActive (false);//level win
		Time.timeScale = 1f;
        if (IsAttack)
        {
            LevelManager.Instance.IslevelCleared = true;
        }
        Guns[currentGun].SetActive(false);
        PlayerPrefs.SetInt("TotalScore", Score_Count.Instance.TotalScore);
        Application.LoadLevel(1);
        Score_Count.Instance.totalscore.text = Score_Count.Instance.TotalScore.ToString();
        Score_Count.Instance.score = 0;
		Invoke("iscallgameover",1);

    }
    /// <summary>
    /// Called through Invoke one second after Menu or Retry so Gameover can run again.
    /// </summary>
    public void iscallgameover()
    {
        iscallonce_gameover = true;
    }
    /// <summary>
    /// Reloads the current scene and re-arms the latch like Menu, but does not write TotalScore.
    /// </summary>
    public void Retry()
    {
        isshowads = true;
		Advertisements.Instance.ShowInterstitial ();
        AudioListener.pause = false;
        GamePlay.SetActive(true);
        PauseMenu.SetActive(false);
		LevelCleared.SetActive (false);
		GameOverobj.SetActive (false);
        if (IsAttack)
        {
            LevelManager.Instance.IslevelCleared = true;
        }
        Application.LoadLevel(Application.loadedLevel);
        game = true;
		Time.timeScale = 1f;
        Score_Count.Instance.score = 0;
		Invoke("iscallgameover",1);
    }

    public void SorryExit()
    {
        Sorrypanel.SetActive(false);
    }

    /// <summary>
    /// Flips sound between 0 and 1, then applies it: 1 unpauses AudioListener and shows the on
    /// sprite, 0 pauses it and shows the off sprite. Either choice is saved at once with
    /// PlayerPrefs.Save.
    /// </summary>
    public void SoundButton()
    {

        if (sound == 1)
        {
            sound = 0;
        }
        else {
            sound = 1;
        }
        if (sound == 1)
        {
            AudioListener.pause = false;
            soundbutton.GetComponent<Image>().sprite = Soundon;
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();
        }
        else {
            AudioListener.pause = true;
            soundbutton.GetComponent<Image>().sprite = Sound0ff;
            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Chains Menu, Play and AttackMode, so it loads the menu scene and ends on the level list in
    /// attack mode with a top banner.
    /// </summary>
    public void NextLevel()
    {
        isshowads = true;
        Advertisements.Instance.ShowInterstitial();
        Time.timeScale = 1;
        Menu();
        Play();
        AttackMode();
        Score_Count.Instance.score = 0;
        game = true;
    }
    /// <summary>
    /// Target of the delayed Invoke in Pause and Gameover; it only logs.
    /// </summary>
    public void adsCall() { 
		Debug.Log ("LevelCompleteadsssssssss");
    }
    /// <summary>
    /// Called by enemy scripts when the kill count reaches the target: shows at most one ad,
    /// freezes time, swaps gameplay for the level-cleared panel, then saves progress.
    /// </summary>
    public void LevelComplete()
    {
        if (isshowads)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else 
            {
                Advertisements.Instance.ShowInterstitial();
            }

            isshowads = false;
        }
        game = false;
        Time.timeScale = 0;
        LevelCleared.SetActive(true);
        GamePlay.SetActive(false);
		LevelManager.Instance.IslevelCleared = false;
        // Clearing level N saves LockLevel N+1, e.g. level 3 saves 4; replaying an earlier level
        // keeps the higher saved value.
        if (levelNum == 1)
        {
            Debug.Log("check level lock");
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(2, PlayerPrefs.GetInt("LockLevel", 1)));
            LockLevel1.SetActive(false);
        }
        else if (levelNum == 2)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(3, PlayerPrefs.GetInt("LockLevel", 1)));
            LockLevel2.SetActive(false);
        }
        else if (levelNum == 3)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(4, PlayerPrefs.GetInt("LockLevel", 1)));
            LockLevel3.SetActive(false);
        }
        else if (levelNum == 4)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(5, PlayerPrefs.GetInt("LockLevel", 1)));
            LockLevel4.SetActive(false);
        }
        else if (levelNum == 5)
        {
            PlayerPrefs.SetInt("LockLevel", Mathf.Max(6, PlayerPrefs.GetInt("LockLevel", 1)));
            LockLevel5.SetActive(false);
        }
    }


    /// <summary>
    /// Fire button: makes sure time runs, then hands off to GunHanddle's Shoot; Onzoom does the
    /// same for Zoom.
    /// </summary>
    public void Onshoot()
    {
		Time.timeScale = 1;
        GunHanddle.Instance.Shoot();
    }
    public void Onzoom()
    {
		Time.timeScale = 1;
        GunHanddle.Instance.Zoom();
    }
    /// <summary>
    /// Shows the lock of the displayed gun and hides those of higher guns, without reading the
    /// saved gunlock; e.g. currentGun 2 shows gunLock3, hides locks 4 and 5, and leaves gunLock2 as
    /// it was.
    /// </summary>
    public void GunSlection()
    {

        if (currentGun == 0)
        {
            gunLock2.SetActive(false);
            gunLock3.SetActive(false);
            gunLock4.SetActive(false);
            gunLock5.SetActive(false);
        }
        else if (currentGun == 1)
        {
            gunLock2.SetActive(true);
            gunLock3.SetActive(false);
            gunLock4.SetActive(false);
            gunLock5.SetActive(false);
        }
        else if (currentGun == 2)
        {
            gunLock3.SetActive(true);
            gunLock4.SetActive(false);
            gunLock5.SetActive(false);
        }
        else if (currentGun == 3)
        {
            gunLock4.SetActive(true);
            gunLock5.SetActive(false);
        }
        else if (currentGun == 4)
        {
            gunLock5.SetActive(true);
        }

    }

}
