/*
 * Counts frames and sums timeScale divided by deltaTime over each updateInterval seconds, clearing
 * both totals when the interval ends.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5F;
    private float accum = 0.0F;
    private int frames = 0;
    private float timeleft; // Left time for current interval

    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
        ++frames;

        // Interval ended - start new interval
        if (timeleft <= 0.0)
        {
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
