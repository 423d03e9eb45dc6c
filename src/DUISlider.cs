/*
 * Turns thumb drags into a value from 0 to 1 between Left and Right and calls OnChange; SetValue
 * places the thumb from a value without calling OnChange.
 */
using UnityEngine;

public class DUISlider : MonoBehaviour 
{
	public float value;
	public float Left;
	public float Right;
	public UISprite Background;
	public Transform Thumb;
	public UIEventListener.VoidDelegate OnChange;
	// Use this for initialization
	void Start () 
	{
		if(Thumb!=null)
		{
			UIEventListener.Get(Thumb.gameObject).onDrag += this.OnDragThumb;
		}
	}
	
	void OnDragThumb(GameObject go, Vector2 delta)
	{
		if(Thumb==null)
			return;
		// The pointer x is measured from the screen centre and clamped; with Left -100 and Right
		// 100, a pointer 50 px right of centre gives value 150 / 200 = 0.75.
		float mouseVec = UnityEngine.Input.mousePosition.x-Screen.width/2;
		if(mouseVec<Left)
		{
			mouseVec = Left;
		}
		if(mouseVec>Right)
		{
			mouseVec = Right;
		}
		Thumb.localPosition = new Vector3(mouseVec,0,0);
		float Width = Right - Left;
		value = (mouseVec-Left)/Width;
		if(OnChange!=null)
		{
			OnChange(gameObject);
		}
	}

	//val[0,1.0f]
	public void SetValue(float val)
	{
		if(Thumb==null)
			return;

		value = val;
		float Width = Right - Left;		
		float offset = value*Width+Left;		
		Thumb.localPosition = new Vector3(offset,0,0);
	}
	

}
