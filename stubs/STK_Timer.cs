// Stand-in for the STK_Timer asset: a stopwatch on the engine's clock.
using UnityEngine;

public class STK_Timer : MonoBehaviour
{
    float seconds;
    bool running;

    void Update()
    {
        if (running) seconds += Time.deltaTime;
    }

    public void RestartTimer() { seconds = 0; }
    public void StartTimer() { running = true; }
    public void StopTimer() { running = false; }
    public float GetTimerValue() { return seconds; }
}
