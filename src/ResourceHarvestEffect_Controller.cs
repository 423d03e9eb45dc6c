/*
 * Drives one pooled resource-harvest burst in which child sprites fly from a building to the
 * matching resource icon on the UI. SetEffect picks the icon and its tween and scatters end points
 * 3 units above the building. It then gives each child's ResourceHarvestBezierEffect a curve and
 * launches showItemNum children 0.1 s apart. Each child raises startItemIndex when its curve ends.
 * Update then moves the first startItemIndex children toward the icon, compensating for
 * main-camera scrolling. When the item at index showItemNum - 1 reaches the icon, the whole object
 * is handed back to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 资源收获特效的控制。
/// </summary>
public class ResourceHarvestEffect_Controller : MonoBehaviour {
    /// <summary>
    /// 特效每一帧的索引
    /// </summary>
    [HideInInspector]
    public int frameIndex = 7;
    /// <summary>
    /// 特效个数
    /// </summary>
    [HideInInspector]
    public int showItemNum;
    /// <summary>
    /// 开始索引
    /// </summary>
    [HideInInspector]
    public int startItemIndex;
    /// <summary>
    /// 图片索引名
    /// </summary>
    [HideInInspector]
    public string propertyName;
    #region 逻辑变量
    /// <summary>
    /// 每个物体的移动速度
    /// </summary>
    private float moveSpeed = 2.5f;
    /// <summary>
    /// 每个物体发射时间
    /// </summary>
    private float createDuration = 0.1f;
    #endregion
    #region 逻辑变量
    /// <summary>
    /// 全局变量Transform
    /// </summary>
    private Transform trans;
    /// <summary>
    /// mainCamera的Transform
    /// </summary>
    private Transform mainCameraTrans;
    /// <summary>
    /// 贝塞尔曲线起始点
    /// </summary>
    private Vector3 startBezierPos;
    /// <summary>
    /// 物体集合
    /// </summary>
    private Dictionary<GameObject, Vector3> effectItems;

    /// <summary>
    /// 原始物体
    /// </summary>
    private Transform original;
    /// <summary>
    /// 物体目标结点
    /// </summary>
    private Transform target;
    /// <summary>
    /// 3D空间 起点
    /// </summary>
    private Vector3 startPos3D;
    /// <summary>
    /// 3D空间 终点
    /// </summary>
    private Vector3 target3D;
    /// <summary>
    /// 资源图标TweenScale
    /// </summary>
    private TweenScale currentTween;

    /// <summary>
    /// 物体最大个数
    /// </summary>
    private int maxItemNum;

    /// <summary>
    /// 主相机的x偏移量
    /// </summary>
    private float mainCameraX;
    /// <summary>
    /// 主相机的y偏移量
    /// </summary>
    private float mainCameraY;
    #endregion
    /// <summary>
    /// Camera movement accumulated since SetEffect. Once it passes 8 units, ItemMotion stops
    /// tracking 3D positions and lerps straight to the icon in UI space.
    /// </summary>
    float sumOffSetX;
    float sumOffSetY;
    //创建额外计算量
    //判断时EFFECT在帧速率较低下，飞向目标时缓速飘逸曲线状的显示
    //计算结果时EFFECT的起始坐标与飞向目标位置的Y轴偏差值。
    //计算结果时EFFECT起始坐标与镜头的Y轴偏差值，当滚动条滚动到一定程度，造成的偏移。
    //计算结果时EFFECT的Y坐标开始复原，逐渐叠加镜头Y轴滚动偏差。
    #region MonoBehaviour函數
    void Awake()
    {
        // Every child is an effect item, and its dictionary value holds that item's current 3D
        // position, filled in by SetEffect. maxItemNum ends equal to the child count.
        trans = this.transform;
        effectItems = new Dictionary<GameObject, Vector3>();
        original = null;

        GameObject childItem = null;
        for (int i = 0; i < trans.childCount; i++)
        {
            childItem = trans.GetChild(i).gameObject;
            effectItems.Add(childItem, Vector3.zero);
            maxItemNum++;
        }
    }
    void Update()
    {
        // target stays null on a fresh object until SetPropertyShow matches one of the four
        // resource types, so no motion runs before then.
        if (target != null)
        {
            ExcuteEffectMotion();
        }
    }
    #endregion

    #region 全局方法
    /// <summary>
    /// 设置属性类型
    /// </summary>
    /// <param name="type">属性类型字符串</param>
    /// <param name="original">原始结点</param>
    /// <param name="index">个数</param>
    public void SetEffect(eProperty type, Transform original, int index)
    {
        // Must come before GetTarget3D, which reads the target chosen here.
        SetPropertyShow(type);
        GetTarget3D();
        sumOffSetX = 0;
        sumOffSetY = 0;
        // Baseline camera position, so that ExcuteEffectMotion measures scrolling from this
        // moment.
        mainCameraTrans = GameMain.MainCamera.transform;
        mainCameraX = mainCameraTrans.position.x;
        mainCameraY = mainCameraTrans.position.y;

        startBezierPos = original.position;

        Vector3 screen = GameMain.MainCamera.WorldToScreenPoint(startBezierPos);
        screen = UIManager.UICamera.ScreenToWorldPoint(screen);
        screen.z = 0;

        // Places the controller on the UI at the screen position of the building.
        trans.position = screen;
        startPos3D = startBezierPos + (Vector3.up * 3);


        List<GameObject> gameObjectKeys = new List<GameObject>(effectItems.Keys);
        ResourceHarvestBezierEffect bezierEffect = null;
        Vector3 endPosIn3D = Vector3.zero;

        for (int i = 0; i < gameObjectKeys.Count; i++)
        {
            gameObjectKeys[i].SetActive(false);

            float offsetX = Random.Range(-1.3f, 1.3f);
            endPosIn3D = startPos3D + (Vector3.right * offsetX);
            effectItems[gameObjectKeys[i]] = endPosIn3D;
            bezierEffect = gameObjectKeys[i].GetComponent<ResourceHarvestBezierEffect>();

            bezierEffect.SetBezierEffect(startBezierPos, endPosIn3D, this);
        }
        this.original = original;

        startItemIndex = 0;

        // Clamped to [1, maxItemNum]: index 0 gives 1, and index 5 with 4 children gives 4.
        showItemNum = 1;
        if (index > 1)
            showItemNum = index;
        if (showItemNum > maxItemNum)
            showItemNum = maxItemNum;


        StartCoroutine("ExcuteBezierMotion");
    }
    /// <summary>
    /// 贝塞尔曲线效果。
    /// </summary>
    /// <returns></returns>
    IEnumerator ExcuteBezierMotion()
    {
        List<GameObject> itemList = new List<GameObject>(effectItems.Keys);
        ResourceHarvestBezierEffect bezierEffect = null;
        // Launches the first showItemNum children in effectItems.Keys order, one every 0.1 s.
        for (int i = 0; i < showItemNum; i++)
        {
            bezierEffect = itemList[i].GetComponent<ResourceHarvestBezierEffect>();
            bezierEffect.ExcuteBezierMotion();
            yield return new WaitForSeconds(createDuration);
        }
    }
    /// <summary>
    /// 执行特效动画
    /// </summary>
    private void ExcuteEffectMotion()
    {
        List<GameObject> keys = new List<GameObject>(effectItems.Keys);
        // Refreshed every frame because the icon's UI position maps to a different main-camera
        // world point as the camera moves.
        GetTarget3D();

        float x, y, offset_x, offset_y;

        x = (this.mainCameraTrans.position).x;
        y = mainCameraTrans.position.y;
        
        // Per-frame camera delta. For example, camera x moving from 10.0 to 10.4 adds 0.4 to
        // sumOffSetX, and 10.4 becomes the new baseline.
        offset_x = (x - mainCameraX);
        offset_y = (y - mainCameraY);

        sumOffSetX += offset_x;
        sumOffSetY += offset_y;
        mainCameraX = x;
        mainCameraY = y;

        // Moves only the children counted by startItemIndex, that is, those whose curve has
        // finished.
        for (int i = 0; i < startItemIndex; i++)
        {
            ItemMotion(keys[i].transform, effectItems[keys[i]], i,offset_x);
        }
    }
    #endregion

    #region 功能方法
    /// <summary>
    /// 物体的移动
    /// </summary>
    /// <param name="itemTrans">物体轨迹</param>
    /// <param name="startPos">物体起始点</param>
    /// <param name="index">当前索引</param>
    private void ItemMotion(Transform itemTrans, Vector3 startPos, int index,float offsetX)
    {
        // Items already delivered, or not yet launched, are inactive and skipped.
        if (!itemTrans.gameObject.activeSelf)
            return;

        // Within 0.1 units the item snaps onto the icon, hides and replays the icon's tween. The
        // item at index showItemNum - 1 also returns the effect to the pool.
        if (Mathf.Abs(Vector3.Distance(itemTrans.position, target.position)) <= 0.1f)
        {
            itemTrans.position = target.position;
            itemTrans.gameObject.SetActive(false);

            currentTween.RePlay();
            if (index == showItemNum - 1)
            {
                DestroyEffect();
            }
            return;
        }
        //在需要进行特殊计算情况下，采用Lerp补间
        if (Mathf.Abs(sumOffSetX) > 8 || sumOffSetY > 8)
        {
            itemTrans.position = Vector3.Lerp(itemTrans.position, target.position, Time.deltaTime * moveSpeed);
        }
        else if (Mathf.Abs(target3D.y - startPos.y) > 5)
        {
            if (startPos.y > target3D.y)
            {
                // An item above the target is first brought down to the target's height.
                startPos.y = target3D.y;
            }
            // t is deltaTime × 2.5, so at 60 fps each frame closes about 4% of the remaining gap,
            // an easing rather than a fixed speed.
            startPos = Vector3.Lerp(startPos, target3D, Time.deltaTime * moveSpeed);
            // Written back because startPos is a value copy; the next frame continues from here.
            effectItems[itemTrans.gameObject] = startPos;
            Vector3 screen = GameMain.MainCamera.WorldToScreenPoint(startPos);
            screen = UIManager.UICamera.ScreenToWorldPoint(screen);
            screen.z = 0;

            itemTrans.position = screen;
        }
        else
        {
            // Once the item is near the target's height, it lerps directly in UI space.
            itemTrans.position = Vector3.Lerp(itemTrans.position, target.position, Time.deltaTime * moveSpeed);

        }
    }
    /// <summary>
    /// 销毁特效
    /// </summary>
    private void DestroyEffect()
    {
        // Returns this object to the pool under ResourceHarvestEffect and drops it from the
        // manager's list. The break stops after the first match, since Remove shifts the later
        // entries.
        List<GameObject> resourceHarvestItems = ResourceHarvestManager.Instance.listEffections;

        for (int i = 0; i < resourceHarvestItems.Count; i++)
        {
            if (resourceHarvestItems[i] == gameObject)
            {
                PoolManager.Instance.AddToPool("ResourceHarvestEffect", resourceHarvestItems[i]);
                resourceHarvestItems.Remove(resourceHarvestItems[i]);
                break;
            }
        }
    }
    /// <summary>
    /// 设置属性显示
    /// </summary>
    /// <param name="type"></param>
    private void SetPropertyShow(eProperty type)
    {
        // Types outside the four cases keep the Gold prefix and leave target and currentTween as
        // they were.
        propertyName = "Gold";

        switch (type)
        {
            case eProperty.Gold:
                propertyName = "Gold";
                target = ResourceHarvestManager.Instance.goldIcon_Trans;
                currentTween = ResourceHarvestManager.Instance.goldTween;
                break;
            case eProperty.Wood:
                propertyName = "Wood";
                target = ResourceHarvestManager.Instance.woodIcon_Trans;
                currentTween = ResourceHarvestManager.Instance.woodTween;
                break;
            case eProperty.Stone:
                propertyName = "Stone";
                target = ResourceHarvestManager.Instance.stoneIcon_Trans;
                currentTween = ResourceHarvestManager.Instance.stoneTween;
                break;
            case eProperty.IronOre:
                // Iron ore uses the sprite prefix Iron, not IronOre.
                propertyName = "Iron";
                target = ResourceHarvestManager.Instance.ironOreIcon_Trans;
                currentTween = ResourceHarvestManager.Instance.ironTween;
                break;
            default:
                break;
        }
        List<GameObject> gameObjectKeys = new List<GameObject>(effectItems.Keys);
        // Hides every child and resets its sprite to frame 0 of the chosen prefix, e.g. Wood0.
        for (int i = 0; i < gameObjectKeys.Count; i++)
        {
            gameObjectKeys[i].SetActive(false);
            gameObjectKeys[i].GetComponent<UISprite>().spriteName = propertyName + "0";
        }
    }
    /// <summary>
    /// 得到3D Target位置
    /// </summary>
    private void GetTarget3D()
    {
        if (target != null)
        {
            //因为target坐标全屏和镜头移动影响,必须要考虑他们的相对关系
            target3D = UIManager.UICamera.WorldToScreenPoint(target.position);
            // Goes from UI world to screen through the UI camera, then from screen to main-camera
            // world. The screen z, a depth from the UI camera, is reused as the depth from the
            // main camera.
            target3D = GameMain.MainCamera.ScreenToWorldPoint(target3D);
        }
    }
    #endregion
}
