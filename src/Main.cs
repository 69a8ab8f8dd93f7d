using UnityEngine;

/// <summary>
/// Holds the game's shared state: the score, the collected counts, the pin speed, which pin colours
/// have appeared, and the one-frame RESTART flag.
/// </summary>
public class Main : MonoBehaviour
{
    public static Main main;
    public int Points;
    public int DefaultMarblesCollected;
    public int BlueMarblesCollected;
    public int GreenMarblesCollected;
    public int RedMarblesCollected;
    public bool RESTART;
    public float PinSpeed;
    public bool RedIntroduced;
    public bool GreenIntroduced;
    public bool BlueIntroduced;
    // Start is called before the first frame update
    void Start()
    {
        main = this;
        PinSpeed = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // The RESTART frame puts the score, the counts and the pin colours back to their starting values.
        if (RESTART == true)
        {
            Points = 0;
            DefaultMarblesCollected = 0;
            BlueMarblesCollected = 0;
            GreenMarblesCollected = 0;
            RedMarblesCollected = 0;
            RedIntroduced = false;
            GreenIntroduced = false;
            BlueIntroduced = false;
        }
    }
}
