using UnityEngine;

/// <summary>
/// Keeps a UI node over a point of the scene: the target's position when there is a target, else
/// the fixed world position, through the main camera to the screen and the UI camera back.
/// </summary>
public class FollowPosition : MonoBehaviour
{
    public Transform target;
    public Vector3 position;

    void LateUpdate()
    {
        Vector3 pos = GameMain.MainCamera.WorldToScreenPoint(target != null ? target.position : position);
        pos = UIManager.UICamera.ScreenToWorldPoint(pos);
        pos.z = 0;
        transform.position = pos;
    }
}
