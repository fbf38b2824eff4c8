/*
 * Controls a dropped paratrooper: it glides to pointa facing the object tagged Player and drops
 * its parachute four seconds after arriving. It then fires, costing the player 10 health every 3
 * seconds outside build scene 1. Each hit takes 35 of its 50 health, so the second hit kills it
 * (50, 15, -20). A kill adds score and raises the level's kill count, and the last kill completes
 * the level.
 */
using UnityEngine;

public class Paratroper_Rotation : MonoBehaviour {

    public GameObject[] ParatroperPoints;
    public GameObject pointa;
    public GameObject pointb;
        public GameObject pointc;
        public GameObject pointd;
        public bool pA = true;
        public bool pB;
        public bool pC;
        public bool pD;
        public float time;

        private Vector3 targetPoint;
        private Quaternion targetRotation;
        private Vector3 targetPoint1;
        private Quaternion targetRotation1;
    private Vector3 targetPoint2;
    private Quaternion targetRotation2;
    private Vector3 targetPoint3;
    private Quaternion targetRotation3;


        public float smooth = 2.0f;
        public float speed = 2;
        public GameObject Parachut;
        public GameObject paratroper;
        public Animator anim;
        public bool IsShooting;
        public bool Isdead;
        public bool Menu_Level;


    public int enemyhealth = 50;
    // Use this for initialization
    void Start()
    {
        pA = true;
        speed = 2;
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Isdead)
        {
            IsShooting = false;
        }
        if (IsShooting == true)
        {
           
            anim.SetInteger("enemy_state", 7);
            time += Time.deltaTime;
            // Time spent shooting accumulates; every 3 seconds it makes one health() call and
            // restarts from 0.
            if (time >= 3)
            {
                if (Application.loadedLevel != 1)
                {
                    Player_EnergyBar.Instance.health();
                }
                time = 0;

            }
        }

        if (pA == true)
        {
            targetPoint = pointa.transform.position;
            transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * smooth);
            transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
            // LookAt runs last, so the paratrooper ends each frame facing the player whatever the
            // Slerp did.
            transform.LookAt(GameObject.FindGameObjectWithTag("Player").gameObject.transform);
        }
        if (transform.position.x <= pointa.transform.position.x + 1f)
        {
            if (transform.position.x >= pointa.transform.position.x - 1f)
            {
                if (transform.position.z <= pointa.transform.position.z + 1f)
                {
                    if (transform.position.z >= pointa.transform.position.z - 1f)
                    {
                        // Once within 1 unit of pointa on x and z, Parachuate is scheduled for 4
                        // seconds later.
                        Invoke("Parachuate", 4);
                    }
                }

            }

        }
        
    }

    public void Parachuate()
    {
        Destroy(Parachut);
        Shooting();
    }
    public void Shooting()
    {
        if (Isdead)
        {
            IsShooting = false;

        }
        else
        {
            anim.SetInteger("enemy_state", 7);
            IsShooting = true;
        }

    }

    public void Hit()
    {
        enemyhealth -= 35;
        // Being hit also makes it start shooting back.
        IsShooting = true;
        if (enemyhealth <= 0)
        {
            Death();

        }
    }
    public void Death()
    {
        anim.SetInteger("enemy_state", 4);
        GetComponent<BoxCollider>().enabled = false;
        Isdead = true;
        IsShooting = false;
        Score_Count.Instance.Add_Score();
        LevelManager.Instance.EnemiesKill++;
        // The level completes only when the kill count equals Enemiesnum exactly.
        if (LevelManager.Instance.Enemiesnum == LevelManager.Instance.EnemiesKill)
        {

            Game_Manager.Instance.LevelComplete();

        }

    }

}
