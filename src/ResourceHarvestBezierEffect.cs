/*
 * Moves one harvest-effect sprite along a randomized Bezier curve while cycling its frame
 * animation. SetBezierEffect must run first: it stores the owning controller, samples the curve in
 * main-camera world space and sets the atlas. ExcuteBezierMotion then shows the object and starts
 * two coroutines. One steps the sprite along the projected points, and the other swaps frames
 * named after controller.propertyName. When the curve ends, the controller's startItemIndex is
 * raised, which hands the item to the controller's per-frame flight toward the icon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResourceHarvestBezierEffect : MonoBehaviour {

    List<Vector3> bezierVecs;
    /// <summary>
    /// 90 samples taken at t steps of 0.01 cover t from 0 to 0.89.
    /// </summary>
    private int bezierPointNum = 90;

    Bezier bezier;

    ResourceHarvestEffect_Controller controller;

    int index;

    UISprite sprite;
    int startIndex;

    void Awake()
    {
        bezierVecs = new List<Vector3>();
       
        sprite = GetComponent<UISprite>();
        startIndex = 0;
    }
    /// <summary>
    /// 设置贝塞尔曲线
    /// </summary>
    /// <param name="startPos"></param>
    /// <param name="endPos"></param>
    /// <param name="controller"></param>
    public void SetBezierEffect(Vector3 startPos, Vector3 endPos, ResourceHarvestEffect_Controller controller)
    {
        index = 0;
        this.controller = controller;
        bezierVecs = DrawBezier(startPos, endPos);

        sprite.atlas = ResourceManager.instance.GetAtlas("HarvestEffection", "HarvestEffection");
    }
    /// <summary>
    /// 给World Space effect 使用 ， 让特效先走曲线，后由Controller 控制特效的直线运动。
    /// </summary>
    public void ExcuteBezierMotion()
    {
        sprite.spriteName = controller.propertyName + startIndex;

        gameObject.SetActive(true);
        StartCoroutine("BezierMotion");
        StartCoroutine("PlayFrameAnimation");
    }
    /// <summary>
    /// 播放特效的帧动画
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayFrameAnimation()
    {
        yield return new WaitForSeconds(0.03f);

        sprite.spriteName = controller.propertyName + startIndex;

        // With frameIndex 7, the sprite suffix cycles 0, 1, ..., 7 and then wraps back to 0.
        if (startIndex > controller.frameIndex-1)
            startIndex = 0;
        else
            startIndex++;

        // Starts a fresh copy of itself instead of looping, so frames change every 0.03 s until
        // the object is disabled or the coroutines are stopped.
        StartCoroutine("PlayFrameAnimation");

    }
    /// <summary>
    /// 特效贝塞尔点移动
    /// </summary>
    /// <returns></returns>
    IEnumerator BezierMotion()
    {
        Vector3 bezierPoint = Vector3.zero;
        int index = 0;

        while (index < bezierVecs.Count)
        {
            bezierPoint = bezierVecs[index];
            // Projecting from main-camera world to screen, then back through the UI camera, puts
            // the sprite over the same spot on the UI; z is then flattened to 0.
            bezierPoint = GameMain.MainCamera.WorldToScreenPoint(bezierPoint);
            bezierPoint = UIManager.UICamera.ScreenToWorldPoint(bezierPoint);

            bezierPoint.z = 0;
            transform.position = bezierPoint;
            // Taking every third of the 90 points moves the sprite over 30 frames, visiting
            // indices 0, 3, ..., 87.
            index += 3;
            yield return null;
        }
        // The controller moves only its first startItemIndex items, and this cap keeps the count
        // at or below showItemNum.
        if (controller.startItemIndex < controller.showItemNum)
            controller.startItemIndex++;
    }
    private List<Vector3> DrawBezier(Vector3 startPos, Vector3 endPos)
    {
        float max_x, min_x;
        max_x = startPos.x > endPos.x ? startPos.x : endPos.x;
        min_x = startPos.x > endPos.x ? endPos.x : startPos.x;

        float offsetRangeMaxX = max_x - min_x;
        offsetRangeMaxX = Random.Range(-offsetRangeMaxX, offsetRangeMaxX);

        float max_y, min_y;
        max_y = startPos.y > endPos.y ? startPos.y : endPos.y;
        min_y = startPos.y > endPos.y ? endPos.y : startPos.y;

        float offsetRangeMaxY = max_y - min_y;
        // With the controller's end point 3 units above the start, this vertical bulge falls in
        // [0.5, 3]. The horizontal one falls within plus or minus the x gap, e.g. [-1, 1] for a
        // gap of 1.0.
        offsetRangeMaxY = Random.Range(0.5f, offsetRangeMaxY);

        Vector3 control_1 = startPos + Vector3.right * offsetRangeMaxX + Vector3.up * offsetRangeMaxY;

        // The second control argument is control_1 relative to startPos, which is just the two
        // random offsets.
        float control_2_offsetX = control_1.x - startPos.x;
        float control_2_offsetY = control_1.y - startPos.y;
        float control_2_offsetZ = control_1.z - startPos.z;
        bezier = new Bezier(startPos, new Vector3(control_2_offsetX, control_2_offsetY, control_2_offsetZ),
               Vector3.zero, endPos);

        List<Vector3> beizerVecs = new List<Vector3>();

        for (int i = 0; i < bezierPointNum; i++)
        {
            Vector3 bPos = bezier.GetPointAtTime((float)(i * 0.01f));
            beizerVecs.Add(bPos);
        }
        return beizerVecs;
    }
}
