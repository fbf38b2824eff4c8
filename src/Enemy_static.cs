/*
 * Runs one enemy's health, shooting and death. Each call to Hit takes 30 health and either starts
 * this enemy shooting or speeds up the truck it rides in. Hit also makes every "staticbody" object
 * within 12 units start shooting. While shooting, Update calls Player_EnergyBar.Instance.health()
 * every 3 seconds. When health reaches zero or below, Death adds score, stops the truck and
 * reports the kill to LevelManager, which completes the level once kills equal its enemy count.
 */
using UnityEngine;

public class Enemy_static : MonoBehaviour
{
    //components
    private Animator anim;
    private CharacterController controller;

    #region <Variables>
    //Variables
    public int enemyHealth = 50;
    public int currentHealth;
    public GameObject[] enemies;
    /// <summary>
    /// Seconds built up while shooting. It is reset only when it reaches 3, so progress carries
    /// over if shooting stops and starts again.
    /// </summary>
    public float time;
    #endregion

    #region <Booleans>
    //Booleans
    public bool isshooting;
    public bool isdead;
    public bool intruck;
    public bool isIdle;
    #endregion

    #region <UnityMethods>
    //Unity methods
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        controller = gameObject.GetComponent<CharacterController>();
    }
    void Update()
    {
        if (isshooting == true)
        {
            time += Time.deltaTime;
            // At 60 frames per second, about 180 frames pass between calls to health().
            if (time >= 3f)
            {
                Player_EnergyBar.Instance.health();
                time = 0;
            }
        }
        if (isIdle)
        {
            // The Animator's "enemy_state" integer selects the pose: 2 here for idle, 4 in Death,
            // 7 in Shooting.
            anim.SetInteger("enemy_state", 2);
            isIdle = true;
            isshooting = false;
        }

    }
    #endregion

    #region <User_Defined_Methods>
    //User defined Methods
    public void Death()
    {
        anim.SetInteger("enemy_state", 4);
        isdead = true;
        Score_Count.Instance.Add_Score();
        Score_Count.Instance.score += 20;
        if (intruck)
        {
            // A truck enemy's parent must have a Movement_11, and its child at index 8 must have a
            // TyreRotation, so the parent's child order matters.
            transform.parent.gameObject.GetComponent<Movement_11>().speed = 0;
            transform.parent.GetChild(8).gameObject.GetComponent<TyreRotation>().enabled = false;
        }
        isshooting = false;
        gameObject.GetComponent<CharacterController>().enabled = false;
        LevelManager.Instance.EnemiesKill++;

        // Enemiesnum is set by the chosen LevelManager level method. For example, in level 1 it is
        // 3, so the third kill completes the level.
        if (LevelManager.Instance.Enemiesnum == LevelManager.Instance.EnemiesKill)
        {
            Game_Manager.Instance.LevelComplete();
        }
    }
    public void Shooting()
    {
        if (!isdead)
        {
            anim.SetInteger("enemy_state", 7);
            isIdle = false;
            isshooting = true;
            // Needs an object tagged "Player" in the scene.
            transform.LookAt(GameObject.FindGameObjectWithTag("Player").gameObject.transform);

        }
    }
    #endregion


    public void Hit()
    {
        isIdle = false;
        if (!intruck)
        {
            Shooting();
        }
        else
        {
            transform.parent.gameObject.GetComponent<Movement_11>().SpeedUp();
        }
        // Health starts at 50, so the first hit leaves 20 and the second leaves -10, which
        // triggers Death.
        enemyHealth -= 30;
        // The scan runs on every hit and includes this enemy itself. Every object tagged
        // "staticbody" must carry Enemy_static, and Shooting does nothing for dead ones.
        enemies = GameObject.FindGameObjectsWithTag("staticbody");
        float Distance;
        for (int i = 0; i < enemies.Length; i++)
        {
            Distance = Vector3.Distance(enemies[i].gameObject.transform.position, gameObject.transform.position);
            Debug.Log("Distance of" + gameObject.name + Distance + "with" + enemies[i].gameObject.name);
            if (Distance <= 12)
            {
                Debug.Log("IN IF");
                enemies[i].gameObject.GetComponent<Enemy_static>().Shooting();
            }
        }
        if (enemyHealth <= 0)
        {
            Death();

        }

    }
}
