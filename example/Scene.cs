// The engine's part, done in code: the scene wired as the scripts expect, plain rules in place of
// physics and of the user, and a line of what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public readonly GameObject Player, Ground;
    public readonly GameObject[] Hearts;
    public readonly TextMeshProUGUI Score, Default, Green, Blue, PowerUp, Fps, YouDied;
    readonly Dictionary<GameObject, float> falling = new Dictionary<GameObject, float>();
    readonly HashSet<GameObject> seen = new HashSet<GameObject>();
    float time, deadTime;

    public Scene()
    {
        Host.Clear();
        // First in the frame, so that every script sees the RESTART it sets in that same frame.
        YouDied = Text("YouDiedText");
        new GameObject("YouDied").AddComponent<YouDiedTextScript>().YouDiedText = YouDied;
        new GameObject("Main").AddComponent<Main>();
        Player = new GameObject("Player");
        Player.transform.position = new Vector2(0, -4.35f);
        Player.AddComponent<PlayerController>();
        Ground = new GameObject("Ground");
        Ground.transform.position = new Vector2(0, -5);

        GameObject marble = Prefab("Marble");
        marble.AddComponent<SpriteRenderer>();
        marble.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        marble.AddComponent<MarbleScript>();
        GameObject cannon = new GameObject("Cannon");
        cannon.AddComponent<CannonScript>();
        cannon.AddComponent<CannonLoaderScript>().Marble = marble;

        GameObject collectable = Prefab("Collectable");
        collectable.AddComponent<SpriteRenderer>();
        collectable.AddComponent<CollectableScript>();
        new GameObject("CollectableSpawner").AddComponent<CollectableSpawnerScript>().Collectable = collectable;

        GameObject pin = Prefab("Pin");
        pin.AddComponent<SpriteRenderer>();
        pin.AddComponent<Pin>();
        PinSpawnScript pinSpawner = new GameObject("PinSpawner").AddComponent<PinSpawnScript>();
        typeof(PinSpawnScript).GetField("PinPrefab", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(pinSpawner, pin);
        pinSpawner.DefaultPin = new Sprite();
        pinSpawner.RedPin = new Sprite();
        pinSpawner.GreenPin = new Sprite();
        pinSpawner.BluePin = new Sprite();

        Score = Text("PointsText");
        Score.gameObject.AddComponent<ScoreText>().PointsText = Score;
        Default = Text("DefaultMarblesCollectedText");
        Default.gameObject.AddComponent<DefaultMarblesCollectedScript>().DefaultMarblesCollectedText = Default;
        Green = Text("GreenMarblesCollectedText");
        Green.gameObject.AddComponent<GreenMarblesCollectedScript>().GreenMarblesCollectedText = Green;
        Blue = Text("BlueMarblesCollectedText");
        Blue.gameObject.AddComponent<BlueMarblesCollectedScript>().BlueMarblesCollectedText = Blue;
        PowerUp = Text("PowerUpText");
        PowerUp.gameObject.AddComponent<PowerUpTextScript>().PowerUpText = PowerUp;
        Fps = Text("FPSText");
        Fps.gameObject.AddComponent<FPSTextScript>();
        Hearts = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            Hearts[i] = new GameObject("HeartImage" + (i + 1));
            Hearts[i].AddComponent<Image>();
            Hearts[i].AddComponent<HeartImagesUIScript>();
        }
        GameObject eye = new GameObject("Eye");
        eye.AddComponent<Animator>();
        eye.AddComponent<EyeScript>();
        GameObject pupil = new GameObject("Pupil");
        pupil.AddComponent<SpriteRenderer>();
        pupil.AddComponent<Rigidbody2D>();
        pupil.AddComponent<PupilScript>();
        new GameObject("Wheel").AddComponent<WheelScript>();
    }

    static TextMeshProUGUI Text(string name) => new GameObject(name).AddComponent<TextMeshProUGUI>();

    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        Host.KeepOut(prefab);
        return prefab;
    }

    /// <summary>The physics and the user for this moment, then one frame.</summary>
    public void Step(float deltaTime)
    {
        time += deltaTime;
        Fall();
        // The mouse goes under the next thing to land, else follows the cannon.
        GameObject next = falling.OrderBy(f => f.Value).Select(f => f.Key).FirstOrDefault();
        float x = next != null ? next.transform.position.x : CannonScript.cannonscript?.CannonX ?? 0;
        Input.mousePosition = new Vector3((x + 10) * 96, 0, 0);
        // A second after the death message shows, the user clicks.
        deadTime = YouDied.gameObject.activeSelf ? deadTime + deltaTime : 0;
        if (deadTime >= 1)
        {
            Host.Click();
        }
        Host.Frame(deltaTime);
    }

    /// <summary>
    /// A launched marble or a new collectable falls for a second, then touches and leaves the
    /// nearest pin of each row and lands on the Player, if that is within a unit of it, else on the
    /// Ground.
    /// </summary>
    void Fall()
    {
        List<GameObject> things = UnityEngine.Object.FindObjectsOfType<MarbleScript>()
            .Where(m => m.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Dynamic).Select(m => m.gameObject)
            .Concat(UnityEngine.Object.FindObjectsOfType<CollectableScript>().Select(c => c.gameObject)).ToList();
        seen.IntersectWith(things);
        foreach (GameObject thing in things.Where(seen.Add))
        {
            falling[thing] = time + 1;
        }
        foreach (GameObject gone in falling.Keys.Except(things).ToList())
        {
            falling.Remove(gone);
        }
        foreach (GameObject thing in falling.Where(f => f.Value <= time).Select(f => f.Key).ToList())
        {
            falling.Remove(thing);
            float x = thing.transform.position.x;
            Pin[] pins = UnityEngine.Object.FindObjectsOfType<Pin>();
            foreach (float row in new[] { 2f, 1f, 0f })
            {
                Pin pin = pins.Where(p => Math.Abs(p.transform.position.y - row) < 0.5f).OrderBy(p => Math.Abs(p.transform.position.x - x)).FirstOrDefault();
                if (pin != null)
                {
                    Host.Contact(thing, pin.gameObject);
                    Host.Separate(thing, pin.gameObject);
                }
            }
            // A dead player is below the screen, out of the way.
            bool caught = Math.Abs(Player.transform.position.x - x) <= 1 && Player.transform.position.y > -5;
            Host.Contact(thing, caught ? Player : Ground);
        }
    }

    /// <summary>What the screen shows.</summary>
    public string Screen() =>
        $"score {Score.text} | default {Default.text} green {Green.text} blue {Blue.text} | hearts {Hearts.Count(h => h.activeSelf && h.GetComponent<Image>().enabled)}"
        + $" | {PowerUp.text} | {Fps.text}" + (YouDied.gameObject.activeSelf ? " | " + YouDied.text : "");
}
