// Stand-in for the Everyplay replay recorder (global namespace), a plain stand-in: it records
// nothing and only keeps whether a recording is running.
using UnityEngine;

public static class Everyplay
{
    static bool recording;

    public static void StartRecording() { recording = true; }
    public static void StopRecording() { recording = false; }
    public static bool IsRecording() { return recording; }
}

public class EveryplayRecButtons : MonoBehaviour
{
    public void StopRecording()
    {
        Everyplay.StopRecording();
    }
}
