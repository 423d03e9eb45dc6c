/// <summary>
/// How ChangeSceneView covers a scene change: not at all, clouds standing, clouds moving in, or clouds fading.
/// </summary>
public enum eChangeAnim
{
    UnWorking,
    Stand,
    Move,
    Alpha,
}
