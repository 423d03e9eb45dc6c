/*
 * On Awake, makes a Simple-type sprite pixel perfect and then, when the screen aspect differs from
 * a 640 by 1136 reference, enlarges its x and y scale; other sprite types are left untouched.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UIBackgrouandAjustor : MonoBehaviour
{
    private float device_width;
    private float device_height;
    private float standard_width = 640f;
    private float standard_height = 1136f;

    void Awake ()
    {
        device_width = Screen.width;
        device_height = Screen.height;
        SetBackgrouandSize ();
    }

    private void SetBackgrouandSize ()
    {
        UISprite backgrounadSprite = GetComponent<UISprite> ();
        if (backgrounadSprite != null && backgrounadSprite.type == UISprite.Type.Simple) {
            backgrounadSprite.MakePixelPerfect ();
            float scaleX, scaleY, standardAspect, deviceAspect, extdndAspect = 0, scale = 0;
            scaleX = backgrounadSprite.transform.localScale.x;
            scaleY = backgrounadSprite.transform.localScale.y;
            standardAspect = standard_width / standard_height;
            deviceAspect = device_width / device_height;
            extdndAspect = 0;
            scale = 0;
            Debug.Log ("deviceAspect==="+deviceAspect+"standardAspect==="+standardAspect);
            // scale is the larger aspect divided by the smaller, so it is at least 1; a 768 by
            // 1024 screen gives 0.75 / 0.563, about 1.33. extdndAspect is the current x scale (y
            // in the other branch) divided by the reference size.
            if (deviceAspect > standardAspect) {
                scale = deviceAspect / standardAspect;
                extdndAspect = scaleX / standard_width;
                Debug.Log ("scale=="+scale+"extendAspect==="+extdndAspect);
            } else { 
                scale = standardAspect / deviceAspect;
                extdndAspect = scaleY / standard_height;
                Debug.Log ("scale=="+scale+"extendAspect==="+extdndAspect);
            }
            if (extdndAspect < scale) { //若图片透明区域大于当前缩放比例的透明区域
                // The applied factor is scale / extdndAspect, multiplied into x and y; z is then
                // reset to 1.
                scale /= extdndAspect;
                backgrounadSprite.transform.localScale *= scale;
                backgrounadSprite.transform.localScale = new Vector3 (backgrounadSprite.transform.localScale.x, backgrounadSprite.transform.localScale.y, 1);
            }
        }
    }

}
