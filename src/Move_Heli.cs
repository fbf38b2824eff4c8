/*
 * Flies a helicopter through four waypoints, a to d, and drops paratroopers at the first three. At
 * most one of the flags pA to pD is set; Update turns and moves toward that waypoint. Within 1
 * unit on x and z, Update clears the flags and schedules drops with Invoke. The scheduled Bactive,
 * Cactive or Dactive then sets the next flag, so the flight pauses at each stop. Each drop spawns
 * a Paratrooper instance and gives it the next entry of trooperpoints as its landing point.
 */
using UnityEngine;

public class Move_Heli : MonoBehaviour {
    public GameObject Paratrooper;
    /// <summary>
    /// Starts true so the first leg heads to pointa.
    /// </summary>
    public bool pA = true;
    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    public GameObject pointd;
    public bool pB;
    public bool pC;
    public bool pD;
    public float time;
    private static Move_Heli instance;
    public float speed;

    /// <summary>
    /// Index of the next landing point in trooperpoints, starting from its Inspector value; each
    /// drop increments it, so the whole flight uses 2 + 4 + 4 = 10 entries.
    /// </summary>
    public int EnemyNumber;
    public float CurrentSpeed;
    /// <summary>
    /// Set true in Start; Update does nothing while it is false.
    /// </summary>
    public bool isMoving;

    private Vector3 targetPoint;
    private Quaternion targetRotation;
    private Vector3 targetPoint1;
    private Quaternion targetRotation1;
    private Vector3 targetPoint2;
    private Quaternion targetRotation2;
    private Vector3 targetPoint3;
    private Quaternion targetRotation3;

    public bool isShooting;
    public bool isDeath;
    /// <summary>
    /// Turn rate for Slerp: each frame covers Time.deltaTime * smooth of the remaining angle, e.g.
    /// about 0.033 at 60 fps.
    /// </summary>
    public float smooth = 2.0f;

    public static Move_Heli Instance
    {
        get { return instance; }
    }

    public GameObject trooper;
    public GameObject[] trooperpoints;

    // Use this for initialization
    public Animator anim;
    void Start()
    {
        isMoving = true;
    }

    void Update()
    {
        if (isMoving)
        {
            if (pA == true)
            {
                // The leg to pointa snaps its facing with LookAt, so the Slerp after it starts
                // already aligned; the other legs only turn gradually.
                transform.LookAt(pointa.transform);
                targetPoint = pointa.transform.position;
                targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
                // MoveTowards advances at most speed units per second and stops exactly at the
                // waypoint without overshooting.
                transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
            }
            if (pB == true)
            {
                targetPoint1 = pointb.transform.position;
                targetRotation1 = Quaternion.LookRotation(targetPoint1 - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation1, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);
            }
            if (pC == true)
            {
                targetPoint2 = pointc.transform.position;
                targetRotation2 = Quaternion.LookRotation(targetPoint2 - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation2, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
            }
            if (pD == true)
            {
                targetPoint3 = pointd.transform.position;
                targetRotation3 = Quaternion.LookRotation(targetPoint3 - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation3, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime * speed);
            }

            
            // Arrival test: a 2 by 2 box on x and z around the waypoint, ignoring height, so the
            // helicopter counts as arrived while still above or below it.
            if (pA == true)
            {
                if (transform.position.x <= pointa.transform.position.x + 1f)
                {
                    if (transform.position.x >= pointa.transform.position.x - 1f)
                    {
                        if (transform.position.z <= pointa.transform.position.z + 1f)
                        {
                            if (transform.position.z >= pointa.transform.position.z - 1f)
                            {
                                pB = false;
                                pA = false;
                                pC = false;
                                pD = false;
                                // Clearing every flag first keeps this test from passing on later
                                // frames and queuing the drops again; two troopers drop at 3 and 6
                                // seconds, and the leg to B starts at 8.
                                Invoke("GenerateParatroper", 3.0f);
                                Invoke("GenerateParatroper", 6);
                                Invoke("Bactive", 8);
                                
                            }
                        }

                    }

                }
            }
            if (pB == true)
            {
                if (transform.position.x <= pointb.transform.position.x + 1f)
                {
                    if (transform.position.x >= pointb.transform.position.x - 1f)
                    {
                        if (transform.position.z <= pointb.transform.position.z + 1f)
                        {
                            if (transform.position.z >= pointb.transform.position.z - 1f)
                            {
                                pB = false;
                                pA = false;
                                pC = false;
                                pD = false;
                                // At B four troopers drop by 11 seconds, and the leg to C starts
                                // at 12.
                                Invoke("GenerateParatroper", 3.0f);
                                Invoke("GenerateParatroper", 6);
                                Invoke("GenerateParatroper", 8);
                                Invoke("GenerateParatroper", 11);
                                Invoke("Cactive", 12);
                                
                            }
                        }

                    }

                }
            }
            if (pC == true)
            {
                if (transform.position.x <= pointc.transform.position.x + 1f)
                {
                    if (transform.position.x >= pointc.transform.position.x - 1f)
                    {
                        if (transform.position.z <= pointc.transform.position.z + 1f)
                        {
                            if (transform.position.z >= pointc.transform.position.z - 1f)
                            {
                                pB = false;
                                pA = false;
                                pC = false;
                                pD = false;
                                // At C four more drop by 12 seconds, and the last leg, to D,
                                // starts at 13.
                                Invoke("GenerateParatroper", 3.0f);
                                Invoke("GenerateParatroper", 6);
                                Invoke("GenerateParatroper", 9);
                                Invoke("GenerateParatroper", 12);
                                Invoke("Dactive", 13);
                                
                            }
                        }

                    }

                }
            }
            if (pD == true)
            {
                if (transform.position.x <= pointd.transform.position.x + 1f)
                {
                    if (transform.position.x >= pointd.transform.position.x - 1f)
                    {
                        if (transform.position.z <= pointd.transform.position.z + 1f)
                        {
                            if (transform.position.z >= pointd.transform.position.z - 1f)
                            {
                                // Reaching D schedules nothing, so the helicopter stays there.
                                pB = false;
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
    /// Invoked to start the next leg; it, Cactive and Dactive each leave exactly one flag set.
    /// </summary>
    public void Bactive()
    {
        pB = true;
        pA = false;
        pC = false;
        pD = false;
    }
    public void Cactive()
    {
        pB = false;
        pA = false;
        pC = true;
        pD = false;
    }

    public void Dactive()
    {
        pB = false;
        pA = false;
        pC = false;
        pD = true;
    }

    /// <summary>
    /// Spawns a trooper at the helicopter's position and rotation and gives it its landing
    /// waypoint; the prefab must carry Paratroper_Rotation.
    /// </summary>
    public void GenerateParatroper()
    {
        trooper = Instantiate(Paratrooper, transform.position, transform.rotation);
        trooper.gameObject.GetComponent<Paratroper_Rotation>().pointa = trooperpoints[EnemyNumber];
        EnemyNumber++;
    }

    /// <summary>
    /// Sets enemy_state to 7, the value Paratroper_Rotation also sets while firing; Death sets 4,
    /// as Paratroper_Rotation's Death does.
    /// </summary>
    public void shooting()
    {
        anim.SetInteger("enemy_state", 7);
        isShooting = true;
    }
    public void Death()
    {
        anim.SetInteger("enemy_state", 4);
        isShooting = false;
    }
}
