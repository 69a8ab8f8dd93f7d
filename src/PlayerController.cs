/*
 * Moves the player with the mouse, tracks health and time alive, and awards score: one point per
 * full second alive and one per collision with an object named Marble(Clone). Other scripts read
 * the static playercontroller for health, TimeAlive and PlayerPosition.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController playercontroller;
    public float PlayerSpeed;
    public float PlayerAcc;
    public float PlayerJumpForce;
    public int PlayerHealth;
    public float TimeAlive;

    public float TimeAlivePointRedeemer;
    public string PlayerDirection;
    public Vector3 PlayerPosition;
    // Start is called before the first frame update
    void Start()
    {
        TimeAlive = 0f;
        playercontroller = this;
        PlayerSpeed = 20;
        PlayerAcc = 2;
        PlayerJumpForce = 5;
        PlayerHealth = 3;
    }

    // Update is called once per frame
    void Update()
    {
        if(Main.main.RESTART == true)
        {
            PlayerHealth = 3;
            TimeAlive = 0;
            TimeAlivePointRedeemer = 0;
            transform.position = new Vector3(0, -4.35f, 0);
            PlayerPosition = new Vector3(0, -4.35f, 0);
        }
        // With no health left the player is moved to y -14.35, below the field, and the block
        // below stops moving and scoring it.
        if (PlayerHealth < 1)
        {
            transform.position = new Vector3(0, -14.35f, 0);
        }
        if(PlayerHealth > 0)
        {
            TimeAlive += Time.deltaTime;
            TimeAlivePointRedeemer += Time.deltaTime;
            if (TimeAlivePointRedeemer >= 1 && PlayerHealth > 0)
            {
                Main.main.Points += 1;

                // Resetting to 0 rather than subtracting 1 drops the extra fraction of that frame.
                TimeAlivePointRedeemer = 0;
            }

            //mouse controls
            transform.position = new Vector2((Input.mousePosition.x / 96) - 10, transform.position.y); //convert P to X cord for mouse position
            // Screen pixel x maps to world x as px/96 - 10, so pixel 0 gives -10, 960 gives 0 and
            // 1920 gives 10. The result is then clamped to ±9.5.
            if (transform.position.x < -9.5f)
            {
                transform.position = new Vector2(-9.5f, transform.position.y);
            }
            else if (transform.position.x > 9.5f)
            {
                transform.position = new Vector2(9.5f, transform.position.y);
            }
        }
        // A wider ±10 clamp is applied even while dead.
        if (transform.position.x < -10f)
        {
            transform.position = new Vector2(-10f, transform.position.y);
        }
        else if (transform.position.x > 10f)
        {
            transform.position = new Vector2(10f, transform.position.y);
        }
        PlayerPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.name == "Marble(Clone)" && PlayerHealth > 0)
        {
            Main.main.Points += 1;
        }
    }
}
