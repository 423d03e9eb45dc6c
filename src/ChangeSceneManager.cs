using UnityEngine;

/// <summary>
/// Holds the cloud animation that ChangeSceneView plays on the next scene change.
/// </summary>
public class ChangeSceneManager : MonoBehaviour
{
    public static ChangeSceneManager instance;

    public eChangeAnim animType = eChangeAnim.UnWorking;

    void Awake()
    {
        instance = this;
    }
}
