/*
 * Shows frames per second on this object's TMP text, refreshed every 0.2 s by a coroutine started
 * in Start.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class FPSTextScript : MonoBehaviour
{
    private TMP_Text _fpsText;

    // Use this for initialization
    void Start()
    {
        _fpsText = GetComponent<TMP_Text>();
        StartCoroutine(FramesPerSecond());
    }

    IEnumerator FramesPerSecond()
    {
        while (true)
        {
            // Uses only the latest frame's time, truncated: 0.03 s gives 33.
            int fps = (int)(1 / Time.deltaTime);
            DisplayFPS(fps);
            yield return new WaitForSeconds(.2f);
        }
    }

    private void DisplayFPS(float fps)
    {
        _fpsText.text = string.Format("{0} FPS", fps);
    }
}
