using TMPro;
using UnityEngine;

public class DefaultMarblesCollectedScript : MonoBehaviour
{
    public TextMeshProUGUI DefaultMarblesCollectedText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the default count again every frame.
        DefaultMarblesCollectedText.text = System.Convert.ToString(Main.main.DefaultMarblesCollected);
    }
}
