/*
 * Controls a scene camera that looks at a focus point from a set distance along its own facing
 * direction. Update sends input to UseTouch whenever any touch exists and to UseMouse otherwise.
 * Drags pan targetPoint using ground hits from MapUtils.GetClickPosition, while the wheel or a
 * two-finger pinch changes the distance. Any change sets isChange, and LateUpdate then calls
 * SetCameraPosition, which eases point and distance toward their targets, clamps the camera to
 * rect, moves touchCollider and fires one-shot MoveCallBack callbacks once motion ends. SetCamera
 * must run before input arrives, since the input paths call mouseEventCallBack and read
 * touchCollider.
 */
using UnityEngine;

/// <summary>
/// 场景相机控制器
/// </summary>
public class SceneController : MonoBehaviour
{
    /// <summary>
    /// 鼠标事件
    /// </summary>
    public enum MouseEvent
    {
        /// <summary>
        /// 按下
        /// </summary>
        Down,
        /// <summary>
        /// 移动
        /// </summary>
        Move,
        /// <summary>
        /// 抬起
        /// </summary>
        Up,
        /// <summary>
        /// 单击
        /// </summary>
        Click,
    }

    /// <summary>
    /// 鼠标事件回调
    /// </summary>
    /// <param name="type"></param>
    public delegate void MouseEventCallBack(MouseEvent type);

    /// <summary>
    /// 移动回调
    /// </summary>
    public delegate void MoveCallBack();

    /// <summary>
    /// 相机距离步长
    /// </summary>
    private float cameraDistanceDelta = 0.8f;

    /// <summary>
    /// Easing factor per second for cameraDistance toward targetCameraDistance; multiplied by
    /// Time.deltaTime it is the Lerp fraction, about 0.17 per frame at 60 fps.
    /// </summary>
    private float cameraDistanceSpeed = 10;
    /// <summary>
    /// Same easing factor, used for moving point toward targetPoint.
    /// </summary>
    private float cameraMoveSpeed = 10;

    /// <summary>
    /// While true, LateUpdate reapplies the camera every frame; SetCameraPosition recomputes it
    /// from the two tween flags, and a release only counts as a click when it is false.
    /// </summary>
    public bool isChange;
    private Camera mCamera;
    private Transform cameraTf;
    private Transform touchCollider;
    private MouseEventCallBack mouseEventCallBack;

    /// <summary>
    /// Current distance from point to the camera; targetCameraDistance is where the distance tween
    /// ends.
    /// </summary>
    private float cameraDistance;
    private float targetCameraDistance;

    /// <summary>
    /// Bounds applied by SetCameraDistance; cameraMinDistance is also the reference distance in
    /// GetScale.
    /// </summary>
    private float cameraMinDistance;
    private float cameraMaxDistance;

    /// <summary>
    /// Layer mask and ray length passed to MapUtils.GetClickPosition when screen positions are
    /// turned into hit points.
    /// </summary>
    private int layerMask;

    private float maxDistance;

    /// <summary>
    /// Camera position limits in world x/z as read by RectLimit: x is min x, y is min z, z is max
    /// x, w is max z.
    /// </summary>
    private Vector4 rect;

    /// <summary>
    /// Focus point the camera looks at and touchCollider sits on; targetPoint is where it eases
    /// toward.
    /// </summary>
    private Vector3 point;
    private Vector3 targetPoint;

    /// <summary>
    /// Finger positions at the last recognized pinch step, the baseline GetGesture compares
    /// against.
    /// </summary>
    private Vector2 oTouch0;
    private Vector2 oTouch1;

    /// <summary>
    /// Real time of the last release; IsTouch treats input as still active for a timeout after it.
    /// </summary>
    private float prevTouchTime;

    private bool isDown;
    /// <summary>
    /// downTime is the press time for IsClick; downPos starts as the press position and is then
    /// advanced to each processed drag position, so OnMove measures per-step deltas.
    /// </summary>
    private float downTime;
    private Vector3 downPos;

    /// <summary>
    /// One-shot callbacks with their tween flags: the position callback fires when all motion has
    /// stopped, the distance callback when the distance tween is done.
    /// </summary>
    private MoveCallBack movePositionCallBack;
    private bool isMovePosition;

    private MoveCallBack moveDistanceCallBack;
    private bool isMoveDistance;

    private void Awake()
    {
        // Starting at the current time means IsTouch reports true for its timeout right after the
        // object wakes.
        prevTouchTime = Time.realtimeSinceStartup;
    }

    private void Update()
    {
        // Any active touch takes priority, so mouse input is not read on frames with touches.
        if (Input.touchCount > 0)
        {
            UseTouch();
        }
        else
        {
            UseMouse();
        }
    }

    private void LateUpdate()
    {
        if (isChange)
        {
            SetCameraPosition();
        }
    }

    /// <summary>
    /// 设置相机
    /// </summary>
    /// <param name="mCamera"></param>
    /// <param name="touchCollider"></param>
    /// <param name="cameraMinDistance"></param>
    /// <param name="cameraMaxDistance"></param>
    /// <param name="maxDistance"></param>
    /// <param name="rect"></param>
    public void SetCamera(Camera mCamera, Transform touchCollider, MouseEventCallBack callBack, float cameraMinDistance, float cameraMaxDistance, int layerMask, float maxDistance, Vector4 rect)
    {
        this.mCamera = mCamera;
        cameraTf = mCamera.transform;
        this.touchCollider = touchCollider;
        this.mouseEventCallBack = callBack;
        this.cameraMinDistance = cameraMinDistance;
        this.cameraMaxDistance = cameraMaxDistance;
        // Initial distance is the camera's distance from the world origin; point is still its zero
        // default, so the two agree.
        cameraDistance = cameraTf.position.magnitude;
        targetCameraDistance = cameraDistance;
        this.layerMask = layerMask;
        this.maxDistance = maxDistance;
        this.rect = rect;
    }

    /// <summary>
    /// 设置相机距离
    /// </summary>
    /// <param name="distance"></param>
    public void SetCameraDistance(float distance)
    {
        // Clamp to the configured range, e.g. with bounds 5 and 20 a request of 25 becomes 20.
        if (distance < cameraMinDistance)
        {
            distance = cameraMinDistance;
        }
        if (distance > cameraMaxDistance)
        {
            distance = cameraMaxDistance;
        }
        targetCameraDistance = distance;
        // Setting both the target and the current distance makes the zoom jump at once instead of
        // easing.
        cameraDistance = distance;
        isChange = true;
    }

    /// <summary>
    /// 设置相机位置
    /// </summary>
    public void SetCameraPosition(bool isTween = true)
    {
        if (isMoveDistance)
        {
            // Ease the distance; it snaps to the target once within 0.01 so the tween flag can
            // clear.
            cameraDistance = Mathf.Lerp(cameraDistance, targetCameraDistance, Time.deltaTime * cameraDistanceSpeed);
            if (Mathf.Abs(targetCameraDistance - cameraDistance) <= 0.01f)
            {
                cameraDistance = targetCameraDistance;
                isMoveDistance = false;
            }
        }
        // Camera offset from the focus: cameraDistance units backwards along the camera's own
        // forward axis, so the camera keeps facing point whatever its rotation.
        Vector3 offset = cameraTf.rotation * Vector3.back * cameraDistance;
        if (isTween)
        {
            point = Vector3.Lerp(point, targetPoint, Time.deltaTime * cameraMoveSpeed);
            // Compares the camera's current position with this frame's point plus offset; once
            // that remaining step is 0.01 or less, point snaps to the target and the position
            // tween ends.
            if ((cameraTf.position - point - offset).magnitude <= 0.01f)
            {
                point = targetPoint;
                isMovePosition = false;
            }
        }
        else
        {
            // Without tweening, any pending pan target is dropped and the current point is kept.
            targetPoint = point;
            isMovePosition = false;
        }
        Vector3 pos = point + offset;
        // Clamping may also shift point and targetPoint, keeping the focus consistent with the
        // clamped camera.
        RectLimit(ref pos, ref offset);
        cameraTf.position = pos;

        // The collider whose name OnMove passes to MapUtils.GetClickPosition is kept on the focus
        // point.
        touchCollider.position = point;

        // LateUpdate keeps calling this until both tweens have finished.
        isChange = isMoveDistance || isMovePosition;
        if (!isMoveDistance)
        {
            // Callbacks go through MoveCall so each fires once: the distance one as soon as the
            // distance tween is idle, the position one only when nothing is moving.
            MoveCall(ref moveDistanceCallBack);
        }
        if (!isChange)
        {
            MoveCall(ref movePositionCallBack);
        }

        // Message 1004 is sent through Message.instance on every camera update, including
        // intermediate tween frames.
        Message.instance.Send(1004);
    }

    /// <summary>
    /// 获取中心点
    /// </summary>
    public Vector3 Point
    {
        get { return this.point; }
        // Sets the focus directly without touching targetPoint; a following
        // SetCameraPosition(false) adopts it as the target, while a tweened call eases back toward
        // the old target.
        set { this.point = value; }
    }

    /// <summary>
    /// 获取相机距离
    /// </summary>
    public float CameraDistance
    {
        get { return cameraDistance; }
    }

    /// <summary>
    /// 移动位置
    /// </summary>
    /// <param name="position"></param>
    public void MoveTo(Vector3 position, MoveCallBack moveCallBack)
    {
        // Replaces any pending position callback; it runs from SetCameraPosition after both tweens
        // end.
        this.movePositionCallBack = moveCallBack;
        isMovePosition = true;
        targetPoint = position;
        isChange = true;
    }

    /// <summary>
    /// 移动距离
    /// </summary>
    /// <param name="distance"></param>
    public void MoveTo(float distance, MoveCallBack moveCallBack)
    {
        // Eases the distance toward the given value, which is used as passed; the callback runs
        // once the distance tween ends.
        this.moveDistanceCallBack = moveCallBack;
        isMoveDistance = true;
        targetCameraDistance = distance;
        isChange = true;
    }

    /// <summary>
    /// 判断是否在touch状态
    /// </summary>
    /// <returns></returns>
    public bool IsTouch(float timeout)
    {
        // True while pressed, or when the last release was less than timeout seconds ago, e.g.
        // timeout 0.5 with a release 0.3 s ago gives true.
        return isDown || Time.realtimeSinceStartup - timeout < prevTouchTime;
    }

    /// <summary>
    /// 获取缩放
    /// </summary>
    /// <returns></returns>
    public float GetScale()
    {
        // Square root of minimum over current distance: 1 at the minimum, and with min 10 and
        // current 40 it is sqrt(0.25) = 0.5.
        return Mathf.Sqrt(cameraMinDistance / cameraDistance);
    }

    /// <summary>
    /// 资源释放
    /// </summary>
    public void Dispose()
    {
        // Releases the camera, collider and callback references held by this controller.
        mCamera = null;
        cameraTf = null;
        touchCollider = null;
        mouseEventCallBack = null;
        movePositionCallBack = null;
        moveDistanceCallBack = null;
    }

    /// <summary>
    /// 鼠标事件
    /// </summary>
    private void UseMouse()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isDown = true;
            downTime = Time.realtimeSinceStartup;
            downPos = Input.mousePosition;
            // Resetting targetPoint to point stops any pan tween in progress where it is.
            targetPoint = point;
            // Events are reported only when the pointer is not over UI, though the press state
            // above is recorded either way.
            if (!IsUI())
            {
                mouseEventCallBack(MouseEvent.Down);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isDown = false;
            prevTouchTime = Time.realtimeSinceStartup;
            if (!IsUI())
            {
                // Click needs a press of at most 0.2 s with no camera motion in progress, and it
                // is sent before Up.
                if (!isChange && IsClick())
                {
                    mouseEventCallBack(MouseEvent.Click);
                }
                mouseEventCallBack(MouseEvent.Up);
            }
        }
        else if (Input.GetMouseButton(0))
        {
            // While the button is held, each frame pans toward the new pointer position.
            OnMove(Input.mousePosition);
        }
        if (!IsUI())
        {
            float delta = Input.GetAxis("Mouse ScrollWheel");
            if (delta != 0)
            {
                // Each wheel event moves a fixed 0.8 whatever its magnitude: a positive delta
                // brings the camera closer, a negative one moves it away, clamped by
                // SetCameraDistance.
                SetCameraDistance(cameraDistance - (delta > 0 ? cameraDistanceDelta : -cameraDistanceDelta));
            }
        }
    }

    /// <summary>
    /// 触屏事件
    /// </summary>
    private void UseTouch()
    {
        Touch touch = Input.GetTouch(0);
        // Two or more fingers are read as a pinch using only the first two.
        if (Input.touchCount >= 2)
        {
            Touch touch1 = Input.GetTouch(1);
            if (touch.phase == TouchPhase.Began)
            {
                isDown = true;
                oTouch0 = touch.position;
                downTime = Time.realtimeSinceStartup;
                downPos = touch.position;
                targetPoint = point;
            }
            // A second finger landing resets both baselines so the pinch starts from the current
            // spread.
            if (touch1.phase == TouchPhase.Began)
            {
                isDown = true;
                oTouch0 = touch.position;
                oTouch1 = touch1.position;
            }
            // Release is recorded here only when both fingers end on the same frame.
            if (touch.phase == TouchPhase.Ended && touch1.phase == TouchPhase.Ended)
            {
                isDown = false;
                prevTouchTime = Time.realtimeSinceStartup;
            }
            if (!IsUI() && (touch.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Moved))
            {
                // Zoom steps by the fixed delta per recognized frame, then the baselines move to
                // the current positions; unrecognized frames keep the old baselines, so small
                // motion accumulates.
                int gesture = GetGesture(touch.position, touch1.position);
                if (gesture != 0)
                {
                    if (gesture == 1)
                    {
                        SetCameraDistance(cameraDistance - cameraDistanceDelta);
                    }
                    else if (gesture == -1)
                    {
                        SetCameraDistance(cameraDistance + cameraDistanceDelta);
                    }
                    oTouch0 = touch.position;
                    oTouch1 = touch1.position;
                }
                // Returning here keeps the first finger from also panning during a pinch; frames
                // with no Moved phase, or over UI, fall through to single-touch handling of finger
                // 0.
                return;
            }
        }
        // Single-touch handling mirrors UseMouse for press, release and click.
        if (touch.phase == TouchPhase.Began)
        {
            isDown = true;
            downTime = Time.realtimeSinceStartup;
            downPos = touch.position;
            targetPoint = point;
            if (!IsUI())
            {
                mouseEventCallBack(MouseEvent.Down);
            }
        }
        else if (touch.phase == TouchPhase.Ended)
        {
            isDown = false;
            prevTouchTime = Time.realtimeSinceStartup;
            if (!IsUI())
            {
                if (!isChange && IsClick())
                {
                    mouseEventCallBack(MouseEvent.Click);
                }
                mouseEventCallBack(MouseEvent.Up);
            }
        }
        else if (touch.phase == TouchPhase.Moved && touch.deltaPosition != Vector2.zero)
        {
            // Moved phases reporting a zero delta are skipped.
            OnMove(touch.position);
        }
    }

    /// <summary>
    /// 范围限定
    /// </summary>
    /// <param name="pos"></param>
    private void RectLimit(ref Vector3 pos, ref Vector3 offset)
    {
        // Clamp camera x to [rect.x, rect.z] and z to [rect.y, rect.w], moving point and
        // targetPoint by the same correction so the pan tween does not push past the edge again;
        // e.g. rect.x -50, pos.x -60, offset.x -5 gives pos.x -50 and point.x -45.
        if (pos.x < rect.x)
        {
            pos.x = rect.x;
            point.x = pos.x - offset.x;
            targetPoint.x = point.x;
        }
        else if (pos.x > rect.z)
        {
            pos.x = rect.z;
            point.x = pos.x - offset.x;
            targetPoint.x = point.x;
        }
        if (pos.z < rect.y)
        {
            pos.z = rect.y;
            point.z = pos.z - offset.z;
            targetPoint.z = point.z;
        }
        else if (pos.z > rect.w)
        {
            pos.z = rect.w;
            point.z = pos.z - offset.z;
            targetPoint.z = point.z;
        }
    }

    /// <summary>
    /// 判断是否是UI区域
    /// </summary>
    private bool IsUI()
    {
        // Over UI means the UI camera hovers any object except the one named UI Root.
        return UICamera.hoveredObject != null && UICamera.hoveredObject.name != "UI Root";
    }

    /// <summary>
    /// 判断是否是单击
    /// </summary>
    private bool IsClick()
    {
        // A press counts as a click when released within 0.2 seconds of real time.
        return Time.realtimeSinceStartup - downTime <= 0.2f;
    }

    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="screenPos"></param>
    private void OnMove(Vector3 screenPos)
    {
        // Panning is ignored while a distance tween runs.
        if (isMoveDistance)
        {
            return;
        }
        Vector3 pos;
        // Both the current and the previous screen position must produce a hit, or this step does
        // nothing.
        if (MapUtils.GetClickPosition(mCamera, screenPos, out pos, touchCollider.name, maxDistance, layerMask))
        {
            Vector3 pos1;
            if (MapUtils.GetClickPosition(mCamera, downPos, out pos1, touchCollider.name, maxDistance, layerMask))
            {
                // Subtracting the world hit difference keeps the hit point under the pointer: a
                // hit that moved +3 in x moves targetPoint -3 in x. Only x and z are used, so
                // height is unchanged.
                Vector3 val = pos - pos1;
                if (val.x != 0 || val.z != 0)
                {
                    targetPoint.x -= val.x;
                    targetPoint.z -= val.z;

                    // Advancing downPos makes the next call measure only the new movement.
                    downPos = screenPos;

                    // Over UI the target still shifts, but no tween is started and no Move event
                    // is sent.
                    if (!IsUI())
                    {
                        isChange = true;
                        isMovePosition = true;

                        mouseEventCallBack(MouseEvent.Move);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取手势
    /// </summary>
    /// <param name="touch0"></param>
    /// <param name="touch1"></param>
    private int GetGesture(Vector2 touch0, Vector2 touch1)
    {
        Vector2 oVect2 = oTouch0 - touch0;
        Vector2 oVect3 = oTouch1 - touch1;
        // Angle in degrees between the two fingers' movement vectors; a finger that did not move
        // gives a zero vector, a dot of 0 and 90 degrees, so no pinch.
        float dot = Vector2.Dot(oVect2.normalized, oVect3.normalized);
        float angle = Mathf.Acos(dot) * 57.29578f;
        Debug.Log("angle=" + angle);
        // Below 135 degrees the fingers are not moving roughly opposite each other, so there is no
        // gesture.
        if (angle < 135f)
        {
            return 0;
        }
        float oDis = Mathf.Sqrt(((oTouch0.x - oTouch1.x) * (oTouch0.x - oTouch1.x)) + ((oTouch0.y - oTouch1.y) * (oTouch0.y - oTouch1.y)));
        float disChange = Mathf.Sqrt(((touch0.x - touch1.x) * (touch0.x - touch1.x)) + ((touch0.y - touch1.y) * (touch0.y - touch1.y)));
        // 1 when the spread grew, else -1; e.g. fingers going from (100,0)/(200,0) to
        // (90,0)/(210,0) move at 180 degrees and spread from 100 to 120, giving 1 so UseTouch
        // zooms in.
        return oDis < disChange ? 1 : -1;
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="callBack"></param>
    private void MoveCall(ref MoveCallBack callBack)
    {
        if (callBack != null)
        {
            MoveCallBack call = callBack;
            // The field is cleared before the call, so each callback runs once and may register a
            // new one without it being wiped.
            callBack = null;
            call();
        }
    }
}
