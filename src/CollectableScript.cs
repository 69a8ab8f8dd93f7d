using UnityEngine;

public class CollectableScript : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Caught by the player it gives a power-up; either way it is gone once it lands.
        if (collision.gameObject.name == "Player")
        {
            CollectableSpawnerScript.collectablespawnerscript.ActivatePowerUp();
            Destroy(gameObject);
        }
        else if (collision.gameObject.name == "Ground" || collision.gameObject.name == "PlayerDownCollision")
        {
            Destroy(gameObject);
        }
    }
}
