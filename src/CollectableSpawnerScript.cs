using UnityEngine;

/// <summary>
/// Drops a collectable every 15 s. Catching one turns on a random power-up for 10 s; each power-up
/// keeps its own time, so several can be on at once.
/// </summary>
public class CollectableSpawnerScript : MonoBehaviour
{
    public static CollectableSpawnerScript collectablespawnerscript;
    public GameObject Collectable;
    public bool isPacManActive;
    public bool isGroundValueActive;
    public bool isZeroGravityActive;
    private float SpawnTimer;
    private float[] PowerUpTimers = new float[3];
    // Start is called before the first frame update
    void Start()
    {
        collectablespawnerscript = this;
        SpawnTimer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // RESTART removes every collectable and turns every power-up off.
        if (Main.main.RESTART == true)
        {
            foreach (CollectableScript collectable in FindObjectsOfType<CollectableScript>())
            {
                Destroy(collectable.gameObject);
            }
            SpawnTimer = 0;
            PowerUpTimers = new float[3];
        }
        SpawnTimer += Time.deltaTime;
        if (SpawnTimer >= 15)
        {
            Instantiate(Collectable, new Vector2(Random.Range(-9.5f, 9.5f), 4.0f), Quaternion.identity);
            SpawnTimer = 0;
        }
        for (int i = 0; i < PowerUpTimers.Length; i++)
        {
            PowerUpTimers[i] -= Time.deltaTime;
        }
        isPacManActive = PowerUpTimers[0] > 0;
        isGroundValueActive = PowerUpTimers[1] > 0;
        isZeroGravityActive = PowerUpTimers[2] > 0;
        Physics2D.gravity = isZeroGravityActive ? new Vector2(0, 0) : new Vector2(0, -9.81f);
    }

    public void ActivatePowerUp()
    {
        PowerUpTimers[Random.Range(0, PowerUpTimers.Length)] = 10;
    }
}
