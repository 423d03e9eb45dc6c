using UnityEngine;

/// <summary>
/// Debug build only: shows the frames per second, measured over each second.
/// </summary>
public class FPS : MonoBehaviour
{
    private int frames;
    private float lastTime;
    private float fps;

    void Update()
    {
        frames++;
        float now = Time.realtimeSinceStartup;
        if (now - lastTime >= 1f)
        {
            fps = frames / (now - lastTime);
            frames = 0;
            lastTime = now;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 100, 20), fps.ToString("F1"));
    }
}
