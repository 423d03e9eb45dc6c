using UnityEngine;

/// <summary>
/// World-map geometry: cell (gx, gy) of the 600x600 map is centred at world (gx, -gy) * cellSize on
/// the ground (x, z): the map camera looks along +z, so rows run down the screen and (0, 0) is the
/// left top, and the far side of the view, where MapGridLogic shows more rows, is above the centre.
/// </summary>
public static class MapUtils
{
    public const float cellSize = 1f;

    /// <summary>
    /// The part of the map (world x, z) that march lines are drawn in; the whole map until the map
    /// scene narrows it.
    /// </summary>
    public static float rectLeftTopX = -cellSize / 2;
    public static float rectLeftTopY = cellSize / 2;
    public static float rectRightBottomX = 599.5f * cellSize;
    public static float rectRightBottomY = -599.5f * cellSize;

    public static void GridToWorld(int gx, int gy, out float x, out float y)
    {
        x = gx * cellSize;
        y = -gy * cellSize;
    }

    public static void WorldToGrid(float x, float z, out int gx, out int gy)
    {
        gx = Mathf.RoundToInt(x / cellSize);
        gy = Mathf.RoundToInt(-z / cellSize);
    }

    /// <summary>
    /// The player property a resource field yields: gold, wood, stone and iron from their mines,
    /// diamonds (Currency) from the diamond mine.
    /// </summary>
    public static eProperty ToProperty(eResourceType type)
    {
        return type == eResourceType.DiamondMine ? eProperty.Currency : (eProperty)((int)eProperty.Currency + (int)type);
    }

    public static bool IsPointRect(float x, float y, float leftTopX, float leftTopY, float rightBottomX, float rightBottomY)
    {
        return x >= leftTopX && x <= rightBottomX && y <= leftTopY && y >= rightBottomY;
    }

    /// <summary>
    /// Where the ray from the camera through a screen point meets the touch collider named
    /// colliderName, a flat plane that SceneController keeps under the camera target; false when
    /// it is not met within maxDistance. With a single plane to hit, layerMask selects nothing.
    /// </summary>
    public static bool GetClickPosition(Camera camera, Vector3 screenPos, out Vector3 hit, string colliderName, float maxDistance, int layerMask)
    {
        hit = Vector3.zero;
        GameObject plane = GameObject.Find(colliderName);
        Ray ray = camera.ScreenPointToRay(screenPos);
        if (plane == null || ray.direction.y == 0)
            return false;
        float distance = (plane.transform.position.y - ray.origin.y) / ray.direction.y;
        if (distance < 0 || distance > maxDistance)
            return false;
        hit = ray.origin + ray.direction * distance;
        return true;
    }
}
