/*
 * Drives one marble from the cannon to its exit. It waits as a static body held under the cannon's
 * X until the cannon cooldown allows a launch. It then becomes dynamic with a downward velocity
 * and resets the cannon's patience and loaded flag. Pin hits change its tag, colour, size and
 * mass. A catch by the Player adds points and a collected count or costs health. Hitting the
 * ground, leaving the field bounds or the global restart flag destroys it.
 */
using UnityEngine;

public class MarbleScript : MonoBehaviour
{
    public PhysicsMaterial2D Ball;
    public static MarbleScript marblescript;
    private float MarbleX;
    private float MarbleY;
    private float MarbleXccel;
    private string MarbleDirection;
    private float MarbleRandomTranslate;
    private Vector2 MarbleShootLocation;
    private Vector2 MarbleVelocity;
    private bool HaveIBeenLaunched;
    // Start is called before the first frame update
    void Start()
    {
        HaveIBeenLaunched = false;
        gameObject.tag = "DefaultMarble";
        GetComponent<SpriteRenderer>().color = Color.white;
        // 0.18 is the default size. Green marbles use 2/3 of it (0.12) with mass 0.667 and blue
        // ones twice it (0.36) with mass 2, so mass follows scale.
        transform.localScale = new Vector3(0.18f, 0.18f, 0.0f);
        GetComponent<Rigidbody2D>().mass = 1;
        transform.position = new Vector2(CannonScript.cannonscript.CannonX, 3.0f);
        GetComponent<Rigidbody2D>().rotation = 0;
        transform.rotation = Quaternion.identity;
        // A static body is left alone by physics while Update pins it under the cannon at y = 3.
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        // The static refers to the most recently started marble.
        marblescript = this;
        MarbleXccel = 0.2f;
    }

    // Update is called once per frame
    void Update()
    {
        if(Main.main.RESTART == true)
        {
            // Destroy takes effect at the end of the frame, so the rest of Update still runs this
            // frame.
            Destroy(gameObject);
        }
        MarbleVelocity = GetComponent<Rigidbody2D>().velocity;
        MarbleX = transform.position.x;
        MarbleY = transform.position.y;
        if (HaveIBeenLaunched == false)
        {
            transform.position = new Vector2(CannonScript.cannonscript.CannonX, 3.0f);
        }
        // Field bounds: x outside ±10.11, or y below -7.72 or above 5.72.
        if((MarbleX < -10.11f || MarbleX > 10.11f || MarbleY < -7.72f) || MarbleY > 5.72f)
        {
            Destroy(gameObject);
        }
        // Launch happens once the cannon's cooldown stopwatch reaches FireRate. Restarting it
        // below makes any other waiting marble wait a further FireRate.
        if(CannonScript.cannonscript.CannonCooldown.ElapsedMilliseconds >= CannonScript.cannonscript.FireRate && HaveIBeenLaunched == false)
        {
            HaveIBeenLaunched = true;
            CannonScript.cannonscript.CannonPatience = CannonScript.cannonscript.CannonMaxPatience;
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            GetComponent<Rigidbody2D>().simulated = true;
            // Horizontal speed comes from the loader's CannonVelocityInfluence; the vertical speed
            // is a fixed 4 units per second downward.
            GetComponent<Rigidbody2D>().velocity = new Vector2(CannonLoaderScript.cannonloaderscript.CannonVelocityInfluence, -4.0f);
            CannonLoaderScript.cannonloaderscript.CannonLoaded = false;
            CannonScript.cannonscript.CannonCooldown.Restart();
        }
    }
    /// <summary>
    /// Pin collisions act as a colour state machine keyed on the current tag. The else-if chain
    /// runs only the branch for the tag held at entry, so one collision changes the tag at most
    /// once. Catching with the Player scores or hurts depending on colour, then destroys the
    /// marble.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(gameObject.tag == "DefaultMarble")
        {
            if (collision.gameObject.name == "Player")
            {
                Main.main.Points += 2;
                Main.main.DefaultMarblesCollected += 1;
                Destroy(gameObject);
            }
            if (collision.gameObject.tag == "DefaultPin")
            {
            }
            if (collision.gameObject.tag == "RedPin")
            {
                // Red keeps the default size and mass; only colour and tag change.
                gameObject.tag = "RedMarble";
                GetComponent<SpriteRenderer>().color = Color.red;
            }
            if (collision.gameObject.tag == "GreenPin")
            {
                gameObject.tag = "GreenMarble";
                GetComponent<SpriteRenderer>().color = Color.green;
                transform.localScale = new Vector3(0.12f, 0.12f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 0.667f;
            }
            if (collision.gameObject.tag == "BluePin")
            {
                gameObject.tag = "BlueMarble";
                GetComponent<SpriteRenderer>().color = Color.blue;
                transform.localScale = new Vector3(0.36f, 0.36f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 2;
            }
        }
        else if(gameObject.tag == "RedMarble")
        {
            if (collision.gameObject.name == "Player")
            {
                // With the pac-man power-up active a red marble scores instead of hurting.
                // Otherwise it costs one health and starts the eye damage animation.
                if (CollectableSpawnerScript.collectablespawnerscript.isPacManActive) //pacman marble
                {
                    Main.main.Points += 2;
                    Main.main.RedMarblesCollected += 1;
                }
                else //regular red marble
                {
                    PlayerController.playercontroller.PlayerHealth -= 1;
                    Main.main.RedMarblesCollected += 1;
                    EyeScript.script.Damaged = true;
                }
                Destroy(gameObject);
            }
            if (collision.gameObject.tag == "DefaultPin")
            {
            }
            if (collision.gameObject.tag == "RedPin")
            {
                //stay red
            }
            if (collision.gameObject.tag == "GreenPin")
            {
                // Only the tag and the green size and mass change; the colour is left as it is,
                // red.
                gameObject.tag = "RedGreenMarble";
                transform.localScale = new Vector3(0.12f, 0.12f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 0.667f;
            }
            if (collision.gameObject.tag == "BluePin")
            {
                // Same for blue: the red colour is kept, with size 0.36 and mass 2.
                gameObject.tag = "RedBlueMarble";
                transform.localScale = new Vector3(0.36f, 0.36f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 2;
            }
        }
        else if (gameObject.tag == "GreenMarble")
        {
            if (collision.gameObject.name == "Player")
            {
                Main.main.Points += 6;
                Main.main.GreenMarblesCollected += 1;
                Destroy(gameObject);
            }
            if (collision.gameObject.tag == "DefaultPin")
            {
            }
            if (collision.gameObject.tag == "RedPin")
            {
                // Stays small and light, only turning red.
                gameObject.tag = "RedGreenMarble";
                GetComponent<SpriteRenderer>().color = Color.red;
            }
            if (collision.gameObject.tag == "GreenPin")
            {
                //Marble is already green
            }
            if (collision.gameObject.tag == "BluePin")
            {
                // Green and blue cancel. A green marble hitting a blue pin returns to the default
                // tag, colour, size and mass, as does a blue marble on a green pin.
                gameObject.tag = "DefaultMarble";
                GetComponent<SpriteRenderer>().color = Color.white;
                transform.localScale = new Vector3(0.18f, 0.18f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 1;
            }
        }
        else if (gameObject.tag == "BlueMarble")
        {
            if (collision.gameObject.name == "Player")
            {
                Main.main.Points += 6;
                Main.main.BlueMarblesCollected += 1;
                Destroy(gameObject);
            }
            if (collision.gameObject.tag == "DefaultPin")
            {
            }
            if (collision.gameObject.tag == "RedPin")
            {
                // Keeps the blue size and mass while turning red.
                GetComponent<SpriteRenderer>().color = Color.red;
                gameObject.tag = "RedBlueMarble";
                transform.localScale = new Vector3(0.36f, 0.36f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 2;
            }
            if (collision.gameObject.tag == "GreenPin")
            {
                gameObject.tag = "DefaultMarble";
                GetComponent<SpriteRenderer>().color = Color.white;
                transform.localScale = new Vector3(0.18f, 0.18f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 1;
            }
            if (collision.gameObject.tag == "BluePin")
            {
                //still blue
            }
        }
        else if (gameObject.tag == "RedGreenMarble")
        {
            if (collision.gameObject.name == "Player")
            {
                if (CollectableSpawnerScript.collectablespawnerscript.isPacManActive) //pacman marble
                {
                    // A red-green marble scores 6 under pac-man, against 2 for plain red.
                    Main.main.Points += 6;
                    Main.main.RedMarblesCollected += 1;
                }
                else //regular red marble
                {
                    PlayerController.playercontroller.PlayerHealth -= 1;
                    Main.main.RedMarblesCollected += 1;
                    EyeScript.script.Damaged = true;
                }
                Destroy(gameObject);
            }
            if (collision.gameObject.tag == "DefaultPin")
            {
            }
            if (collision.gameObject.tag == "RedPin")
            {
                //stay red
            }
            if (collision.gameObject.tag == "GreenPin")
            {
                //stay green
            }
            if (collision.gameObject.tag == "BluePin")
            {
                // Blue undoes green: back to plain red at default size and mass.
                gameObject.tag = "RedMarble";
                GetComponent<SpriteRenderer>().color = Color.red;
                transform.localScale = new Vector3(0.18f, 0.18f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 1;
            }
        }
        else if (gameObject.tag == "RedBlueMarble")
        {
            if (collision.gameObject.name == "Player")
            {
                if (CollectableSpawnerScript.collectablespawnerscript.isPacManActive) //pacman marble
                {
                    Main.main.Points += 6;
                    Main.main.RedMarblesCollected += 1;
                }
                else //regular red marble
                {
                    // Without pac-man, a red-blue catch sets health to 0, ending the run at once,
                    // and does not increment RedMarblesCollected.
                    PlayerController.playercontroller.PlayerHealth = 0;
                    EyeScript.script.Damaged = true;
                }
                Destroy(gameObject);
            }
            if (collision.gameObject.tag == "DefaultPin")
            {
            }
            if (collision.gameObject.tag == "RedPin")
            {
                //stay red
            }
            if (collision.gameObject.tag == "GreenPin")
            {
                // Green undoes blue: plain red at default size and mass.
                gameObject.tag = "RedMarble";
                transform.localScale = new Vector3(0.18f, 0.18f, 0.0f);
                GetComponent<Rigidbody2D>().mass = 1;
            }
            if (collision.gameObject.tag == "BluePin")
            {
                //stay consistent
            }
        }
        // Runs after the colour block, so it sees any tag set by this same collision. With the
        // ground-value power-up, default marbles add 3 and green or blue add 6, while red ones add
        // nothing. With or without it the marble is destroyed.
        if((collision.gameObject.name == "Ground" || collision.gameObject.name == "PlayerDownCollision") && CollectableSpawnerScript.collectablespawnerscript.isGroundValueActive == true) //ground/bottom collision points
        {
            if (gameObject.tag == "DefaultMarble")
            {
                Main.main.Points += 3;
            }
            else if (gameObject.tag == "GreenMarble" || gameObject.tag == "BlueMarble")
            {
                Main.main.Points += 6;
            }
            Destroy(gameObject);
        }
        else if (collision.gameObject.name == "Ground" || collision.gameObject.name == "PlayerDownCollision") //ground/bottom collision points
        {
            Destroy(gameObject);
        }
    }
}
