using UnityEngine;

public class WheelScript : MonoBehaviour
{
    float PlayerPositionTracker;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins by 200 degrees per unit the player moved since last frame. Moving right turns it
        // clockwise.
        gameObject.transform.Rotate(0, 0, -(PlayerController.playercontroller.PlayerPosition.x - PlayerPositionTracker) * 200);
        PlayerPositionTracker = PlayerController.playercontroller.PlayerPosition.x;
    }
}
