/*
 * Spawns the cube prefab at this object's position in waves, and each wave raises the spawn quota
 * by two. Update tries one spawn every 3 seconds until the quota is met. A new wave starts once
 * deathcount, which movement.Death raises, reaches the spawned count. Setting scence2 turns
 * automatic waves off.
 */
using UnityEngine;


public class EnemyManager : MonoBehaviour {
	private static EnemyManager instance;
	
	public GameObject cube;
	public float time;
    public int objectsGenerated;
    public int CurrentWave;
    public int deathcount;
    public int objectsToGenerate;
    public bool scence2;
    public static EnemyManager Instance
	{
		get { return instance;  }
	}

	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}
	void Start () { 


        if (!scence2)
        {
            GenerateWaves();
        }
	}
	
	// Update is called once per frame
	void Update () { 

			time = time + Time.deltaTime;
			
			if(time>= 3f){
				GenerateEnemy();
				time = 0.0f;
				
			}

        if (deathcount >= objectsGenerated && !scence2)
        {
            GenerateWaves();
        }

	}

    void GenerateEnemy()
    {
        if (objectsGenerated < objectsToGenerate)
        {

            objectsGenerated++;
            Object.Instantiate(cube, this.transform.position, this.transform.rotation);
            
            Debug.Log("newssssssss");
        }
    }

    public void  GenerateWaves()
    {
      
            

                objectsToGenerate += 2;

            
            GenerateEnemy();
            // The count is reset to the one spawn just made, so with a quota of 4 the timer adds
            // three more, taking the count 1 to 2 to 3 to 4.
            objectsGenerated = 1;
            deathcount = 0;
            Debug.Log("new waveeeee");
    

    }


}
