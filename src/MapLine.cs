/*
 * Draws one march line from a battle's start to end position as a row of pooled tile objects
 * spaced 0.32 apart. SetData records the battle and whether the local player is the attacker,
 * defender or neither, which selects the tile prefab; SetTile then places tiles, keyed by their
 * index along the line, reusing those already placed and returning the rest to MapLineLogic's
 * pools. Clear hands every tile back.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapLine : MonoBehaviour {

	private BattleData battleData;
	private MapLineLogic mapLineLogic;
	private Transform mTransform;
	

	/// <summary>
	/// Maps a tile's index along the line to its tile object, so repeated SetTile calls move
	/// existing tiles instead of replacing them.
	/// </summary>
	private Dictionary<int,GameObject> tileDic;
	//type:0-自己的，1-敌人的
	private MapLineType type;

	void Awake(){
		mTransform = transform;
		tileDic = new Dictionary<int, GameObject>();
	}

	public static MapLine Create(){
		GameObject obj = new GameObject();
		return obj.AddComponent<MapLine>();
	}

	public void SetData(BattleData battleData,MapLineLogic mapLineLogic,Transform parent){
		this.battleData = battleData;
		this.mapLineLogic = mapLineLogic;

		long uid = DatabaseManager.PlayerDatabase.Player.uid;
		if(battleData.attacker==uid){
			type = MapLineType.Attack;
		}else if(battleData.defencer==uid){
			type = MapLineType.Defend;
		}else{
			type = MapLineType.Normal;
		}
		mTransform.parent = parent;
	}

	public void SetTile(){
		GameObject tileObj;
		Transform tileTf;

		Vector3 p,v;
		int i,l;
		List<int> removeKeys = new List<int>();
		foreach(var pair in tileDic){
			removeKeys.Add(pair.Key);
		}

		v = battleData.endPos - battleData.startPos;
		Vector3 normal = v.normalized;
		// Keeps the line's heading but forces the x rotation to 90 so each tile lies flat on the
		// map.
		Quaternion rotation = Quaternion.LookRotation(v,Vector3.up);
		Vector3 euler = rotation.eulerAngles;
		euler.x = 90;
		rotation.eulerAngles = euler;
		
		// Tile count rounds up: a length of 1.0 gives 4 tiles at 0, 0.32, 0.64 and 0.96.
		l = Mathf.CeilToInt(v.magnitude/0.32f);
		for(i=0;i<l;i++){
			p = battleData.startPos;
			p += normal*i*0.32f;
			// Tiles outside the map rectangle are skipped, and any tile from an earlier call at
			// such an index stays in removeKeys and is pooled below.
			if(MapUtils.IsPointRect(p.x,p.z,MapUtils.rectLeftTopX,MapUtils.rectLeftTopY,MapUtils.rectRightBottomX,MapUtils.rectRightBottomY)){
				if(tileDic.TryGetValue(i,out tileObj)){
					tileTf = tileObj.transform;
					removeKeys.Remove(i);
				}else{
					tileObj = mapLineLogic.GetAtPool(type);
					tileObj.name = "Tile_"+i;
					tileTf = tileObj.transform;
					tileTf.parent = mTransform;
					tileDic.Add(i,tileObj);
				}
				p.y = 0.35f;
				tileTf.position = p;
				tileTf.rotation = rotation;
			}
		}

		l = removeKeys.Count;
		for(i=0;i<l;i++){
			if(tileDic.TryGetValue(removeKeys[i],out tileObj)){
				tileDic.Remove(removeKeys[i]);
				mapLineLogic.AddToPool(type,tileObj);
			}
		}
	}

	/// <summary>
	/// Tiles go back to the pool under the current type; the caller destroys this object
	/// afterwards.
	/// </summary>
	public void Clear(){
		if(tileDic!=null){
			GameObject tileObj;
			foreach(var pair in tileDic){
				tileObj = pair.Value;
				mapLineLogic.AddToPool(type,tileObj);
			}
			tileDic.Clear();
			tileDic = null;
		}
		battleData = null;
		mapLineLogic = null;
		mTransform = null;
	}



	private void CreateMesh(float width,float height,int segmentWidth,int segmentHeight){
		int l = Mathf.FloorToInt((segmentWidth+1)*(segmentHeight+1));
		float segw = width / segmentWidth;       // segment width
		float segh = height / segmentHeight;       // segment height
		float usegw = 1f / segmentWidth;       // uv segment width
		float usegh = 1f / segmentHeight;       // uv segment height
		int i,j; 
		int x,w,b,c;
		
		Vector3[] vertices = new Vector3[l];

		Vector2[] uv = new Vector2[l];
		
		x = 0;
		for (j = 0; j <= segmentHeight; j++) 
		{ 
			for (i = 0; i <= segmentWidth; i++) { 
				vertices[x] = new Vector3((i * segw ) , 0,(j * segh ) ); 
				uv[x] = new Vector2(i * usegw, j  * usegh); 
				x++; 
			} 
		}
		
		l = Mathf.FloorToInt(segmentWidth * segmentHeight * 6);
		
		int[] triangles = new int[l];
		x = 0;
		for (j = 0; j < segmentHeight; j++) 
		{ 
			for (i = 0; i < segmentWidth; i++) 
			{ 
				w = (segmentWidth + 1); 
				b = (i + j * w); 
				c = (i + (j + 1) * w); 
				triangles[x] = (b); 
				triangles[x + 1] = (c + 1); 
				triangles[x + 2] = (b + 1); 
				triangles[x + 3] = (b); 
				triangles[x + 4] = (c); 
				triangles[x + 5] = (c + 1); 
				x += 6; 
			} 
		} 
	}
}
