using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    public GUIText easyText;

    public float updateInterval = 0.5f;

    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        // Each frame adds its instantaneous FPS scaled by timeScale; the shown value is the mean
        // of these over updateInterval.
        timeleft -= Time.deltaTime;
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            // With accum 300 over 5 frames this shows "60.00 FPS".
            easyText.text = System.String.Format("{0:F2} FPS", fps);
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
