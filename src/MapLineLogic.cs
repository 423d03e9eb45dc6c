/*
 * Owns every MapLine on the map, keyed by battle id, and one stack of reusable tile objects per
 * MapLineType. Lines ask it for tiles through GetAtPool and return them through AddToPool; pooled
 * tiles are deactivated and parked under the container's "TileContainer" child.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapLineLogic {

	private Transform container;
	private Transform tileContainer;
	private Dictionary<MapLineType,Stack<GameObject>> pools;
	private Dictionary<string,MapLine> lineDic;
	public MapLineLogic(Transform container){
		this.container = container;
		this.tileContainer = container.FindChild("TileContainer");
		lineDic = new Dictionary<string, MapLine>();
		// All three types get a stack up front; AddToPool silently drops an object whose type has
		// no stack.
		pools = new Dictionary<MapLineType,Stack<GameObject>>();
		pools.Add(MapLineType.Attack,new Stack<GameObject>());
		pools.Add(MapLineType.Defend,new Stack<GameObject>());
		pools.Add(MapLineType.Normal,new Stack<GameObject>());
	}
	
	public void SetLine(BattleData battleData){
		MapLine mapLine;
		// An existing line for the same battle id is reused and re-tiled, so repeated updates do
		// not create duplicates.
		if(!lineDic.TryGetValue(battleData.gfbID,out mapLine)){
			mapLine = MapLine.Create();
			lineDic.Add(battleData.gfbID,mapLine);
		}
		mapLine.name = "Line_"+battleData.startX+"_"+battleData.startY+"-"+battleData.endX+"_"+battleData.endY;
		mapLine.SetData(battleData,this,container);
		mapLine.SetTile();
	}

	public void RemoveLine(string gfbID){
		MapLine mapLine;
		if(lineDic.TryGetValue(gfbID,out mapLine)){
			lineDic.Remove(gfbID);
			mapLine.Clear();
			GameObject.Destroy(mapLine.gameObject);
			mapLine = null;
		}
	}

	/// <summary>
	/// The caller's list is emptied and refilled with the current battle ids.
	/// </summary>
	public void GetLines(ref List<string> lines){
		lines.Clear();
		foreach(var key in lineDic.Keys){
			lines.Add(key);
		}
	}

	public void Dispose(){
		if(lineDic!=null){
			MapLine mapLine;
			foreach(var pair in lineDic){
				mapLine = pair.Value;
				mapLine.Clear();
				GameObject.Destroy(mapLine.gameObject);
			}
			lineDic.Clear();
			lineDic = null;
		}
		if(pools!=null){
			Stack<GameObject> pool;
			foreach(var p in pools){
				pool = p.Value;
				while(pool.Count>0){
					GameObject.Destroy(pool.Pop());
				}
				pool.Clear();
			}
			pools.Clear();
			pools = null;
		}
		container = null;
		tileContainer = null;
	}

	public void AddToPool(MapLineType type,GameObject obj){
		Stack<GameObject> pool;
		if(pools.TryGetValue(type,out pool)){
			pool.Push(obj);
			obj.SetActive(false);
			obj.transform.parent = tileContainer;
		}
	}

	public GameObject GetAtPool(MapLineType type){
		Stack<GameObject> pool;
		if(pools.TryGetValue(type,out pool) && pool.Count>0){
			GameObject obj = pool.Pop();
			obj.SetActive(true);
			return obj;
		}
		// With no pooled tile, a new one is loaded from the prefab whose name ends in the type's
		// integer value.
		GameObject nObj = GameObject.Instantiate(Resources.Load("Prefabs/Map/MapLine"+(int)type)) as GameObject;
		return nObj;
	}
}
