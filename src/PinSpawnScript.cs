/*
 * Fills the three pin rows at startup and then feeds new pins in at the row ends. It also holds
 * the four pin sprites that Pin reads through the static script.
 */
using UnityEngine;

public class PinSpawnScript : MonoBehaviour
{
    [SerializeField] private GameObject PinPrefab;
    private int PinNumber = 0;
    /// <summary>
    /// Starting far above any threshold makes each row spawn on the first Update.
    /// </summary>
    private float PinSpawner1Timer = 99f;
    private float PinSpawner2Timer = 99f;
    private float PinSpawner3Timer = 99f;
    public static PinSpawnScript script;
    public Sprite DefaultPin;
    public Sprite BluePin;
    public Sprite GreenPin;
    public Sprite RedPin;

    float PinWaitThreshold;
    // Start is called before the first frame update
    void Start()
    {
        script = this;
        // 68 pins: i 0-21 at y 2 from x -10 to 11, i 22-42 at y 1 from -9.5 to 10.5, and i 43-67
        // at y 0 from -10 to 14.
        for(int i = 0; i < 68; i++)
        {
            if(i < 22)
            {
                Instantiate(PinPrefab, new Vector2(i - 10, 2.0f), Quaternion.identity);
            }
            //middle
            else if(i >= 22 && i < 43)
            {
                Instantiate(PinPrefab, new Vector2(i-31.5f, 1.0f), Quaternion.identity);
            }
            else
            {
                Instantiate(PinPrefab, new Vector2(i-53f, 0.0f), Quaternion.identity);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Main.main.RESTART == true)
        {

        }
        PinSpawner1Timer += Time.deltaTime;
        PinSpawner2Timer += Time.deltaTime;
        PinSpawner3Timer += Time.deltaTime;
        // Pins move PinSpeed/10 units per second, so one spawn every 10/PinSpeed seconds keeps
        // them 1 unit apart, matching the startup spacing; PinSpeed 20 gives 0.5 s.
        PinWaitThreshold = 10f / Main.main.PinSpeed;
        if (PinSpawner1Timer >= PinWaitThreshold)
        {
            Instantiate(PinPrefab, new Vector2(-11, 2.0f), Quaternion.identity);
            PinSpawner1Timer = 0f;
        }
        if(PinSpawner2Timer >= PinWaitThreshold)
        {
            Instantiate(PinPrefab, new Vector2(11.5f, 1.0f), Quaternion.identity);
            PinSpawner2Timer = 0f;
        }
        if(PinSpawner3Timer >= PinWaitThreshold)
        {
            Instantiate(PinPrefab, new Vector2(-11f, 0.0f), Quaternion.identity);
            PinSpawner3Timer = 0f;
        }
    }
}
