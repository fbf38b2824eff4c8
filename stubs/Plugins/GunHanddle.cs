// Replacement for the gun plug-in on the Player: shoots along the player's view and toggles the zoom.
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    private static GunHanddle instance;

    public static GunHanddle Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>The object the ray from the gun meets first takes the shot through its own Hit().</summary>
    public void Shoot()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            hit.collider.gameObject.SendMessage("Hit");
        }
    }

    public void Zoom()
    {
        Game_Manager.Instance.Iszoom = !Game_Manager.Instance.Iszoom;
    }
}
