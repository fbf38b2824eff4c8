/*
 * Walks an enemy along one of two waypoint lists, picked at random in Start from the object tagged
 * waypoints, and ends the game at the last point outside build index 1. Hits switch it to
 * shooting, which damages the player every 3 seconds. Its Death scores the kill and raises the
 * EnemyManager death count that drives new waves.
 */
using UnityEngine;
using UnityEngine.UI;

public class movement : MonoBehaviour {
	
	public  Transform 	target;	
	public float 		speed;	
	public float 		rotationSpeed;	
	public GameObject   points;
	public GameObject[] Path;
	/// <summary>
	/// Index in Path of the current target, advancing from 0 to 5.
	/// </summary>
	public int			currentDestination;
	public Slider Health_bar;
	public int enemyhealth=50;
	
	private float		dist;
	public bool  isMoving;
	private Animator     anim;
	private CharacterController controller;
	public int pathNumber;
    public bool isShooting;
    public float tim;
	
	void Start()
	    
    {
		 
		anim = gameObject.GetComponent<Animator>();
		controller = gameObject.GetComponent<CharacterController>();
       points = GameObject.FindGameObjectWithTag("waypoints");
		// The integer Random.Range excludes its upper bound, so this gives 0 or 1.
		pathNumber = Random.Range(0, 2);
		
		if (pathNumber == 0 )
		{
			Path = points.gameObject.GetComponent<WayPoints>().waypoints2;
		}
		else
		{
			Path = points.gameObject.GetComponent<WayPoints>().waypoints;
		}
		// Path needs at least six entries, since Update reads up to Path[5].
		target = Path[0].transform;
		currentDestination = 0;

	}
	
	//Main movement function defines where the enemy tank is to go.	
	void Update () 	
    {


        if (isShooting)
        {
            tim = tim + Time.deltaTime;
            if (tim >= 3f)
            {
                if (Application.loadedLevelName != "MenuLiveScene")
                    Player_EnergyBar.Instance.health();
                tim = 0.0f;
            }
        }

        if (isMoving) {


			
		anim.SetInteger ("enemy_state", 3);

        isShooting = false;
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		// SimpleMove takes a velocity in units per second and applies gravity itself, so speed is
		// not scaled by deltaTime here.
		controller.SimpleMove(forward * speed);
			//Checks the distance between the enemy and the target to give enemy a new target.
			
			dist = Vector3.Distance(target.position,transform.position);
		
			transform.LookAt(target);
			    // Within 6 units of the target the next waypoint is chosen. At index 5 the game
			    // ends instead, except in build index 1, and Gameover is called again every frame
			    // while the enemy stays near that point.
			    if (dist <= 6 ){
				
				if (currentDestination == 0) {
					
					target = Path[1].transform;
					currentDestination = 1;
					
					
					
				}
					
				else if (currentDestination == 1){
					
					target = Path[2].transform;	
					currentDestination = 2;	
					
					
					
				}
				
				else if (currentDestination == 2){
					
					target = Path[3].transform;	
					currentDestination = 3;
					
					
				}
				
				else if (currentDestination == 3){
					
					target = Path[4].transform;	
					currentDestination = 4;
					
					
				}
				else if (currentDestination == 4){
					
					target = Path[5].transform;	
					currentDestination = 5;
					
					
				}
				else if (currentDestination ==5 && Application.loadedLevel != 1)
				{
					Game_Manager.Instance.Gameover();
				}
			}
			
			
		}
	}
	/// <summary>
	/// Runs without checking health, and it also feeds the EnemyManager wave death count. Level
	/// kills are counted only outside the scenes flagged Isscene1 or Isscene2.
	/// </summary>
	public void Death()
	{ 
	   
	    anim.SetInteger("enemy_state", 4);
        isShooting = false;

	    gameObject.GetComponent<CharacterController>().enabled = false;
	    EnemyManager.Instance.deathcount++;
        Score_Count.Instance.Add_Score();
        Score_Count.Instance.score += 20;

        if (!Game_Manager.Instance.Isscene1 && !Game_Manager.Instance.Isscene2)
        {
            LevelManager.Instance.EnemiesKill++;
            if (LevelManager.Instance.Enemiesnum == LevelManager.Instance.EnemiesKill)
            {
                Game_Manager.Instance.LevelComplete();
            }
        }
	}
    public void Shooting()
    {
        anim.SetInteger ("enemy_state", 7);
        isShooting = true;
        transform.LookAt(GameObject.FindGameObjectWithTag("Player").gameObject.transform);
   }
   
    /// <summary>
    /// From the default 50 health, the first hit leaves 20 and the second leaves -10, which
    /// triggers Death.
    /// </summary>
    public void Hit()
    {
	    isMoving = false;
        Shooting();


        enemyhealth -= 30;

		if(enemyhealth<=0)
        {
	        Death();
        }

    }

    /// <summary>
    /// Takes 60 health and then kills whatever health remains, without starting to shoot.
    /// </summary>
    public void Hit2()
    {
        isMoving = false;
        

        enemyhealth -= 60;
        Death();

    }
    
    
    
}
