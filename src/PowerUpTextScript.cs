/*
 * Shows the name of the active power-up from CollectableSpawnerScript each frame, or an empty
 * string when none is active.
 */
using TMPro;
using UnityEngine;

public class PowerUpTextScript : MonoBehaviour
{
    public TextMeshProUGUI PowerUpText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // If more than one flag is set, only the first in this order is shown: ground value, zero
        // gravity, then pac-man.
        if (CollectableSpawnerScript.collectablespawnerscript.isGroundValueActive == true)
        {
            PowerUpText.text = "Ground Value Active!";
        }
        else if (CollectableSpawnerScript.collectablespawnerscript.isZeroGravityActive == true)
        {
            PowerUpText.text = "Zero Gravity Active!";
        }
        else if (CollectableSpawnerScript.collectablespawnerscript.isPacManActive == true)
        {
            PowerUpText.text = "Pac Man Mode Active!";
        }
        else
        {
            PowerUpText.text = "";
        }
    }
}
