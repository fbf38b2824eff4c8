/*
 * Drives an enemy around a closed loop of four points, A to B to C to D and back to A, with the pA
 * to pD flags choosing the current target. Update also damages the player every 3 seconds while
 * the enemy is shooting. Hit lowers health, turns this enemy to shoot and alerts nearby tagged
 * enemies. Death scores the kill and may finish the level through LevelManager and Game_Manager.
 */
using UnityEngine;

public class Movement_11 : MonoBehaviour {

    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    public GameObject pointd;
    public CharacterController Controller;
    private Animator anim;
    public int enemyHealth;

    public GameObject[] Enemies;

    /// <summary>
    /// Start sets this to true, and pA is tested first in Update, so driving begins toward pointa.
    /// </summary>
    public bool pA = true;
    public bool pB ;
    public bool pC ;
    public bool pD;
    /// <summary>
    /// Turning rate per second: each frame closes deltaTime times smooth of the remaining angle.
    /// </summary>
    public float smooth = 2.0f;
    public float time;
    Vector3 targetPoint;
    Quaternion targetRotation;
    Vector3 targetPoint1;
    Quaternion targetRotation1;
    Vector3 targetPoint2;
    Quaternion targetRotation2;
    Vector3 targetPoint3;
    Quaternion targetRotation3;
    public float speed;
    /// <summary>
    /// Multiplier that SpeedUp applies to a base speed of 5.
    /// </summary>
    public float CurrentSpeed ;
    public bool isWalking;
    public bool isMoving;
    public bool isDriving;
    public bool isShooting;
    public bool isdead;
    /// <summary>
    /// When set, the truck halts at pointd by zeroing speed, although its target still switches
    /// back to pointa.
    /// </summary>
    public bool StopTruck;
    
    // Use this for initialization
    void Start () {

        isMoving = true;
        Controller = gameObject.GetComponent<CharacterController>();
        anim = gameObject.GetComponent<Animator>();


        pA = true;
	}
	
    
        // Update is called once per frame
        void Update () {
            if (isShooting)
            {
                // Seconds since the last damage tick, reset after each tick, so damage comes once
                // per 3 seconds of shooting and never in the scene named MenuLiveScene.
                time = time + Time.deltaTime;
                if (time >= 3f)
                {
                    if (Application.loadedLevelName != "MenuLiveScene")
                        Player_EnergyBar.Instance.health();
                    time = 0.0f;
                }
            }

            if (isMoving)
            {
                // State 3 is set on every moving frame and replaced by 1 when walking, and
                // shooting is cleared while moving.
                anim.SetInteger("enemy_state", 3);
                isShooting = false;
 if (isWalking)
 {
     anim.SetInteger("enemy_state", 1);
     isShooting = false;
 }

    // Driving only happens inside the moving branch, so Hit or Shooting, which clear isMoving,
    // also stop the vehicle.
    if (isDriving) { 



            // Only the active flag steers. Rotation eases toward the point at smooth times deltaTime,
            // and position moves speed units per second.
            if (pA)
            {

                targetPoint = pointa.transform.position;
                targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);

            }
            else if (pB)
            {

                targetPoint1 = pointb.transform.position;
                targetRotation1 = Quaternion.LookRotation(targetPoint1 - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation1, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);

            }
            else if (pC)
            {
                targetPoint2 = pointc.transform.position;
                targetRotation2 = Quaternion.LookRotation(targetPoint2 - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation2, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
            }
            else if (pD)
            {
                targetPoint3 = pointd.transform.position;
                targetRotation3 = Quaternion.LookRotation(targetPoint3 - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation3, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime * speed);
            }

            // Arrival means being within 1 unit of a point on both x and z, a 2 by 2 square that
            // ignores height. For example, at x 10.5 and z 4.2 near pointa at 10 and 5, the target
            // becomes pB. These checks ignore the current flag and run in order, so passing near
            // any point retargets to its successor, and points closer than 2 units can chain
            // switches in one frame.
            if (transform.position.x <= pointa.transform.position.x + 1)
            {

                if (transform.position.x >= pointa.transform.position.x - 1)
                {
                    if (transform.position.z <= pointa.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointa.transform.position.z - 1)

                        {

                            pB = true;
                            pA = false;
                            pC = false;
                            pD = false;


                        }

                    }
                }



            }
            if (transform.position.x <= pointb.transform.position.x + 1)
            {

                if (transform.position.x >= pointb.transform.position.x - 1)
                {
                    if (transform.position.z <= pointb.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointb.transform.position.z - 1)

                        {

                            pB = false;
                            pA = false;
                            pC = true;
                            pD = false;


                        }

                    }
                }


            }
            if (transform.position.x <= pointc.transform.position.x + 1)
            {

                if (transform.position.x >= pointc.transform.position.x - 1)
                {
                    if (transform.position.z <= pointc.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointc.transform.position.z - 1)

                        {

                            pB = false;
                            pA = false;
                            pC = false;
                            pD = true;


                        }

                    }
                }

            }


            if (transform.position.x <= pointd.transform.position.x + 1)
            {

                if (transform.position.x >= pointd.transform.position.x - 1)
                {
                    if (transform.position.z <= pointd.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointd.transform.position.z - 1)

                        {
                            // Speed then stays zero and later frames only turn; SpeedUp cannot
                            // restore it because it needs speed 5.
                            if (StopTruck)
                            {
                                speed = 0f;
                            }
                            pB = false;
                            pA = true;
                            pC = false;
                            pD = false;


                        }

                    }
                }


            }
                }
            }
        }
        /// <summary>
        /// Does nothing once dead. Otherwise it sets state 7, clears walking and moving so Update
        /// drives no further, starts the damage timer and faces the object tagged Player.
        /// </summary>
        public void Shooting()
        {
            if (!isdead)
            {
                anim.SetInteger ("enemy_state", 7);
                isShooting = true;
                isWalking = false;
                isMoving = false;
          
                transform.LookAt(GameObject.FindGameObjectWithTag("Player").gameObject.transform);
            }
            

    
        }
        /// <summary>
        /// Each hit costs 30 health, so 100 health dies on the fourth hit: 70, 40, 10, then -20.
        /// Shooting runs before the health check, so the killing hit first sets state 7, and Death
        /// then replaces it with state 4.
        /// </summary>
        public void Hit()
        {
            isMoving = false;
            isWalking = false;
            Shooting();
            enemyHealth -= 30;
            // Every object tagged movingbody within 20 units is told to shoot, and each one found
            // needs a Movement_11 for that call. This enemy, if tagged so, is at distance 0 and is
            // alerted again.
            Enemies = GameObject.FindGameObjectsWithTag("movingbody");
			for (int i=0;i<Enemies.Length;i++){
				
				float dist = Vector3.Distance(Enemies[i].gameObject.transform.position, gameObject.transform.position);
				Debug.Log("Distance of" +gameObject.name +dist+ "with" + Enemies[i].gameObject.name);
				
				if (dist <=20)
				{
				
				Debug.Log("IN IF");
				Enemies[i].gameObject.GetComponent<Movement_11>().Shooting();
				
			}
        }
       
			if (enemyHealth <= 0)

			{
				Death();
			}
	    }
	
		

    /// <summary>
    /// Sets state 4, stops damage ticks and disables the controller, then scores through Add_Score
    /// plus 20 points. Outside the scenes flagged Isscene1 and Isscene2 the kill is counted, and
    /// the level completes only when the count equals Enemiesnum exactly. Unlike movement.Death, it
    /// leaves EnemyManager's death count unchanged.
    /// </summary>
    public void Death()
    {
        anim.SetInteger("enemy_state", 4);
        isShooting = false;
        isdead = true;
        Controller.enabled = false;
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

    /// <summary>
    /// Only a speed of exactly 5 is scaled, so CurrentSpeed 2 gives 10. After that speed is no
    /// longer 5, so repeated calls do not compound unless CurrentSpeed is 1.
    /// </summary>
    public void SpeedUp ()
    {

        if (speed == 5)
        {
            speed = CurrentSpeed * speed;
        }
    }
}
