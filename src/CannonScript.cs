using System.Diagnostics;
using UnityEngine;

/// <summary>
/// The cannon slides along the top, keeping a heading picked at random until its patience runs out
/// and turning at the ends. MarbleScript fires from it and refills its patience at each launch.
/// </summary>
public class CannonScript : MonoBehaviour
{
    public static CannonScript cannonscript;
    public float CannonX;
    public float CannonSpeed;
    public float CannonPatience;
    public float CannonMaxPatience;
    public int FireRate;
    public Stopwatch CannonCooldown;
    // Start is called before the first frame update
    void Start()
    {
        cannonscript = this;
        CannonX = 0;
        CannonMaxPatience = 0.5f;
        FireRate = 1000;
        CannonCooldown = new Stopwatch();
        CannonCooldown.Start();
    }

    // Update is called once per frame
    void Update()
    {
        CannonPatience -= Time.deltaTime;
        if (CannonPatience <= 0)
        {
            CannonSpeed = Random.Range(-4f, 4f);
            CannonPatience = CannonMaxPatience;
        }
        CannonX += CannonSpeed * Time.deltaTime;
        if (CannonX < -9.5f || CannonX > 9.5f)
        {
            CannonX = CannonX < 0 ? -9.5f : 9.5f;
            CannonSpeed = -CannonSpeed;
        }
        if (Main.main.RESTART == true)
        {
            CannonX = 0;
        }
        transform.position = new Vector2(CannonX, 3.0f);
    }
}
