using UnityEngine;

/// <summary>
/// Puts the next marble in the cannon once the last one is launched, and tracks the cannon's
/// horizontal speed, which MarbleScript gives a marble at launch.
/// </summary>
public class CannonLoaderScript : MonoBehaviour
{
    public static CannonLoaderScript cannonloaderscript;
    public GameObject Marble;
    public bool CannonLoaded;
    public float CannonVelocityInfluence;
    private float LastCannonX;
    // Start is called before the first frame update
    void Start()
    {
        cannonloaderscript = this;
        CannonLoaded = false;
    }

    // Update is called once per frame
    void Update()
    {
        CannonVelocityInfluence = (CannonScript.cannonscript.CannonX - LastCannonX) / Time.deltaTime;
        LastCannonX = CannonScript.cannonscript.CannonX;
        // The waiting marble destroys itself on RESTART, so the cannon is empty again from the next frame.
        if (Main.main.RESTART == true)
        {
            CannonLoaded = false;
        }
        else if (CannonLoaded == false)
        {
            Instantiate(Marble, new Vector2(CannonScript.cannonscript.CannonX, 3.0f), Quaternion.identity);
            CannonLoaded = true;
        }
    }
}
