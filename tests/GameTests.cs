/*
 * Tests the game through the same Scene the example runs. Each test builds a new Scene, drives it
 * with Scene.Step or bare Host.Frame calls, and fakes hits through Host.Contact and Host.Separate.
 * It then checks the scripts' static singletons, the HUD texts and Scene.Screen. Marble and Touch
 * let a test get a launched marble of any colour without waiting for real pin hits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    const float Frame = 1 / 60f;
    readonly Scene scene = new Scene();

    static Pin[] Pins() => Object.FindObjectsOfType<Pin>();

    /// <summary>A marble just launched from the cannon.</summary>
    GameObject Marble()
    {
        // The first step runs every Start and then every Update, and in that Update the loader
        // instantiates a marble; the clone's own scripts first run in the next step.
        scene.Step(Frame);
        CannonScript.cannonscript.FireRate = 0;
        scene.Step(Frame);
        // FindObjectsOfType keeps Host's creation order, so the last one with a Dynamic body is
        // the newest launched marble, while the one waiting in the cannon is still Static.
        return Object.FindObjectsOfType<MarbleScript>().Last(m => m.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Dynamic).gameObject;
    }

    static void Touch(GameObject marble, params string[] pinTags)
    {
        foreach (string tag in pinTags)
        {
            // The same first pin is retagged for each tag and touched then released, the way
            // Scene.Fall delivers a pin hit.
            GameObject pin = Pins()[0].gameObject;
            pin.tag = tag;
            Host.Contact(marble, pin);
            Host.Separate(marble, pin);
        }
    }

    [Fact]
    public void StartFillsThePinRowsAndShowsAnEmptyHud()
    {
        scene.Step(Frame);
        Pin[] pins = Pins();
        Assert.Equal(68 + 3, pins.Length);
        Assert.Equal(pins.Length, pins.Select(p => (p.transform.position.x, p.transform.position.y)).Distinct().Count());
        Assert.All(new[] { scene.Score, scene.Default, scene.Green, scene.Blue }, text => Assert.Equal("0", text.text));
        Assert.Contains("FPS", scene.Fps.text);
        Assert.Contains("hearts 3 |", scene.Screen());
        Assert.False(scene.YouDied.gameObject.activeSelf);
    }

    [Fact]
    public void CannonLaunchesWithTheLoadersVelocityReloadsAndTurnsAtTheEnds()
    {
        Rigidbody2D body = Marble().GetComponent<Rigidbody2D>();
        CannonLoaderScript loader = CannonLoaderScript.cannonloaderscript;
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        // The cannon's patience starts at 0, so its first Update picks a random speed s.
        // CannonScript sits before the loader on its object and moves first, so the loader reads
        // (s·dt − 0)/dt = s; for example, s = 2 and dt = 1/60 give 2.
        Assert.NotEqual(0, loader.CannonVelocityInfluence);
        Assert.Equal(new Vector2(loader.CannonVelocityInfluence, -4), body.velocity);
        Assert.False(loader.CannonLoaded);
        scene.Step(Frame);
        Assert.True(loader.CannonLoaded);
        Assert.Equal(2, Object.FindObjectsOfType<MarbleScript>().Length);

        CannonScript cannon = CannonScript.cannonscript;
        // 9.4 + 4 × 0.1 = 9.8 passes 9.5, so CannonX is clamped back to 9.5 and the speed flips to
        // −4; patience 10 keeps a random speed from being picked during the step.
        cannon.CannonX = 9.4f;
        cannon.CannonSpeed = 4;
        cannon.CannonPatience = 10;
        scene.Step(0.1f);
        Assert.Equal(9.5f, cannon.CannonX);
        Assert.Equal(-4, cannon.CannonSpeed);
        Assert.Equal(9.5f, cannon.transform.position.x);
    }

    [Fact]
    public void PinsSlideAlongTheirRowsLeaveAtTheEdgesAndUnlockColoursByTimeAlive()
    {
        scene.Step(Frame);
        Pin[] pins = Pins();
        float[] before = pins.Select(p => p.transform.position.x).ToArray();
        // The asserts below expect each pin to move 1 unit a second, the row at y = 1 to the left
        // and the others to the right, and to be gone once past −10.5 or 11.
        scene.Step(0.5f);
        Pin[] alive = Pins();
        for (int i = 0; i < pins.Length; i++)
        {
            bool middle = pins[i].transform.position.y == 1;
            float x = before[i] + (middle ? -0.5f : 0.5f);
            bool past = middle ? x <= -10.5f : x >= 11;
            Assert.Equal(!past, alive.Contains(pins[i]));
            Assert.Equal(x, pins[i].transform.position.x, 3);
        }
        Assert.True(alive.Length < pins.Length);

        Assert.All(Pins(), pin => Assert.Equal("DefaultPin", pin.gameObject.tag));
        // Each long step is one frame with a big deltaTime; the short step after it is one more
        // frame, in which objects made during the long one first run.
        scene.Step(11);
        scene.Step(Frame);
        Assert.Contains(Pins(), pin => pin.gameObject.tag == "BluePin");
        Assert.DoesNotContain(Pins(), pin => pin.gameObject.tag == "GreenPin" || pin.gameObject.tag == "RedPin");
        scene.Step(10);
        scene.Step(Frame);
        Assert.Contains(Pins(), pin => pin.gameObject.tag == "GreenPin");
        Assert.DoesNotContain(Pins(), pin => pin.gameObject.tag == "RedPin");
        scene.Step(25);
        scene.Step(Frame);
        Assert.Contains(Pins(), pin => pin.gameObject.tag == "RedPin");
    }

    [Fact]
    public void PinsRecolourMarbles()
    {
        GameObject marble = Marble();
        Touch(marble, "GreenPin");
        Assert.Equal("GreenMarble", marble.tag);
        Assert.Equal(Color.green, marble.GetComponent<SpriteRenderer>().color);
        Assert.Equal(0.12f, marble.transform.localScale.x);
        Touch(marble, "BluePin");
        Assert.Equal("DefaultMarble", marble.tag);
        Assert.Equal(Color.white, marble.GetComponent<SpriteRenderer>().color);
        Touch(marble, "RedPin", "BluePin");
        Assert.Equal("RedBlueMarble", marble.tag);
        Assert.Equal(Color.red, marble.GetComponent<SpriteRenderer>().color);
        Assert.Equal(2, marble.GetComponent<Rigidbody2D>().mass);
    }

    [Fact]
    public void CatchesScoreCostHeartsOrKill()
    {
        // 2 for the default marble, 1 for touching the player.
        Host.Contact(Marble(), scene.Player);
        PlayerController player = PlayerController.playercontroller;
        Assert.Equal(3, Main.main.Points);
        Assert.Equal(1, Main.main.DefaultMarblesCollected);

        GameObject red = Marble();
        Touch(red, "RedPin");
        Host.Contact(red, scene.Player);
        Assert.Equal(2, player.PlayerHealth);
        Assert.Equal(1, Main.main.RedMarblesCollected);
        scene.Step(Frame);
        Assert.True(EyeScript.script.GetComponent<Animator>().GetBool("Damaged"));

        red = Marble();
        Touch(red, "RedPin");
        // Set by hand after Marble's steps and just before the contact, because the spawner's
        // Update rewrites this flag from its timers every frame; the steps in the next Marble call
        // turn it off again for the red-blue catch.
        CollectableSpawnerScript.collectablespawnerscript.isPacManActive = true;
        Host.Contact(red, scene.Player);
        Assert.Equal(2, player.PlayerHealth);
        Assert.Equal(7, Main.main.Points);

        GameObject redBlue = Marble();
        Touch(redBlue, "RedPin", "BluePin");
        Host.Contact(redBlue, scene.Player);
        Assert.Equal(0, player.PlayerHealth);
    }

    [Fact]
    public void GroundValueScoresLandingMarbles()
    {
        GameObject marble = Marble();
        Host.Contact(marble, scene.Ground);
        Assert.Equal(0, Main.main.Points);
        // Destroy only queues the marble, so it is still found until a frame ends.
        scene.Step(Frame);
        Assert.DoesNotContain(marble.GetComponent<MarbleScript>(), Object.FindObjectsOfType<MarbleScript>());

        foreach ((string pin, int points) in new[] { ("DefaultPin", 3), ("GreenPin", 6), ("RedPin", 0) })
        {
            marble = Marble();
            Touch(marble, pin);
            int before = Main.main.Points;
            CollectableSpawnerScript.collectablespawnerscript.isGroundValueActive = true;
            Host.Contact(marble, scene.Ground);
            Assert.Equal(before + points, Main.main.Points);
        }
    }

    [Fact]
    public void PlayerFollowsTheMouseAndScoresAPointASecond()
    {
        // Scene.Step turns a world x into pixels as (x + 10) × 96, so 1248 px stands for x = 3,
        // where the player is expected after the frame.
        Input.mousePosition = new Vector3((3 + 10) * 96, 0, 0);
        Host.Frame(0.5f);
        Assert.Equal(3, scene.Player.transform.position.x, 3);
        Assert.Equal(0, Main.main.Points);
        Host.Frame(0.5f);
        Assert.Equal(1, Main.main.Points);
        // 5000 px would be 5000 / 96 − 10 ≈ 42.1, past the edge, so the player is expected to stop
        // at 9.5.
        Input.mousePosition = new Vector3(5000, 0, 0);
        Host.Frame(Frame);
        Assert.Equal(9.5f, scene.Player.transform.position.x);
    }

    [Fact]
    public void DeathShowsTheMessageAndAClickRestarts()
    {
        // This first frame runs the spawner's Start, which zeroes SpawnTimer, then its Update adds
        // 15, which reaches the 15 s mark, so exactly one collectable drops.
        scene.Step(15);
        Host.Contact(Object.FindObjectsOfType<CollectableScript>().Single().gameObject, scene.Player);
        Host.Contact(Marble(), scene.Player);
        PlayerController.playercontroller.PlayerHealth = 0;
        scene.Step(Frame);
        Assert.Equal("You died. You scored 4 points! Click anywhere to restart.", scene.YouDied.text);
        Assert.True(scene.YouDied.gameObject.activeSelf);
        Assert.Contains("hearts 0 |", scene.Screen());

        // Scene counts how long the message has been up: 0 for the frame that showed it, 0.5 here,
        // then 1 on the next step, which clicks before its frame, and that frame restarts.
        scene.Step(0.5f);
        scene.Step(0.5f);
        Assert.False(scene.YouDied.gameObject.activeSelf);
        Assert.Equal(3, PlayerController.playercontroller.PlayerHealth);
        Assert.Equal(-4.35f, scene.Player.transform.position.y);
        Assert.Equal(0, Main.main.Points);
        Assert.Equal(0, Main.main.DefaultMarblesCollected);
        Assert.Equal("", scene.PowerUp.text);
        Assert.Contains("hearts 3 |", scene.Screen());
        Assert.DoesNotContain(Pins(), pin => pin.GetComponent<SpriteRenderer>().sprite == PinSpawnScript.script.BluePin);
    }

    [Fact]
    public void ACaughtCollectableGivesAPowerUpForTenSeconds()
    {
        scene.Step(15);
        GameObject collectable = Object.FindObjectsOfType<CollectableScript>().Single().gameObject;
        Host.Contact(collectable, scene.Player);
        // The collectable's Destroy on contact only takes effect when a frame ends.
        scene.Step(Frame);
        Assert.Empty(Object.FindObjectsOfType<CollectableScript>());
        CollectableSpawnerScript spawner = CollectableSpawnerScript.collectablespawnerscript;
        Assert.Single(new[] { spawner.isPacManActive, spawner.isGroundValueActive, spawner.isZeroGravityActive }, on => on);
        Assert.NotEqual("", scene.PowerUp.text);
        Assert.Equal(spawner.isZeroGravityActive ? 0 : -9.81f, Physics2D.gravity.y);

        // The contact set one timer to 10 and the frame step left about 9.983, so this 10 s step
        // takes it below 0; every flag then reads off and gravity returns.
        scene.Step(10);
        Assert.False(spawner.isPacManActive || spawner.isGroundValueActive || spawner.isZeroGravityActive);
        Assert.Equal("", scene.PowerUp.text);
        Assert.Equal(-9.81f, Physics2D.gravity.y);
    }
}
