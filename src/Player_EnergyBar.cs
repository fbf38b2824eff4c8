/*
 * Tracks player health out of 200 and mirrors it in the fill of the HUD health image. Each enemy
 * shot calls health(), which takes 10, so 20 shots end the game unless the scene is MenuLiveScene.
 */
using UnityEngine;

public class Player_EnergyBar : MonoBehaviour {
    public int player_health = 200;
    private static Player_EnergyBar instance;

    public static Player_EnergyBar Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start () {
        // Syncs the bar on start; full health gives 200 / 200 = 1, a full bar.
        Game_Manager.Instance.HealthImage.GetComponent<UnityEngine.UI.Image>().fillAmount = player_health / 200f;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Death()
    {

    }

    public void health()
    {
        player_health -= 10;
        Game_Manager.Instance.HealthImage.GetComponent<UnityEngine.UI.Image>().fillAmount = player_health / 200f;
        if (player_health <= 0 && Application.loadedLevelName != "MenuLiveScene")
        {
            Game_Manager.Instance.Gameover();

        }
    }

}
