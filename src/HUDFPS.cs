using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows average FPS over each updateInterval seconds of unscaled frame count.
/// </summary>
public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5f;
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    public Text text;

    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.unscaledDeltaTime;
        // Sums per-frame FPS scaled by timeScale, so a paused game (timeScale 0) reads 0.
        accum += Time.timeScale / Time.unscaledDeltaTime;
        ++frames;
        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            text.text = string.Format("{0:F2} FPS", fps);
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
}
