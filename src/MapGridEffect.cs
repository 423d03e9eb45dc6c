/*
 * Marks the touched map cell with a sprite whose alpha pulses between roughly 0.1 and 0.6,
 * stepping 0.02 per frame; SetPosition moves it to a grid cell and shows it.
 */
using UnityEngine;

public class MapGridEffect: MonoBehaviour
{
	private Transform mTransform;
	private SpriteRenderer spriteRenderer;
	private Color color;
	private float alpha;
	private bool isAdd;

	void Awake(){
		mTransform = transform;
		spriteRenderer = GetComponent<SpriteRenderer>();
		color = new Color(1f,1f,1f,0.6f);
	}

	private void LateUpdate(){
		// Alpha starts at 0 with isAdd false, so the first frame drops it to -0.02, flips to
		// rising, then it climbs to 0.6 and falls back to 0.1.
		if(isAdd){
			alpha += 0.02f;
			if(alpha>=0.6f){
				isAdd = false;
			}
		}else{
			alpha -= 0.02f;
			if(alpha<=0.1f){
				isAdd = true;
			}
		}
		color.a = alpha;
		spriteRenderer.color = color;
	}

	public static MapGridEffect Create(){
		GameObject obj = GameObject.Instantiate(Resources.Load("Prefabs/Map/MapGridEffect")) as GameObject;
		MapGridEffect mapGridEffect = obj.AddComponent<MapGridEffect>();
		return mapGridEffect;
	}
	public void SetPosition(int gx,int gy){
		float x,y;
		MapUtils.GridToWorld(gx,gy,out x,out y);
		// Raised to y 0.22 so it draws above the cell.
		mTransform.position = new Vector3(x,0.22f,y);
		gameObject.SetActive(true);
	}

	public void Dispose(){
		spriteRenderer = null;
		mTransform = null;
		Destroy(gameObject);
	}
}
