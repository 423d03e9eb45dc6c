/*
 * Keeps the set of visible MapGrid objects in step with the camera and the map database. SetGrid
 * rebuilds the cells around the camera's focus point, reusing existing grids where the prefab type
 * still matches and returning the rest to per-type stacks; the second SetGrid overload applies one
 * server update; ClickGrid moves the highlight effect and opens the matching view. Grids live
 * either in gridDic, keyed "x_y", or in gridPool, never both.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapGridLogic 
{
	private SceneController sceneCtl;
	private MapOperate mapOperate;

	private Transform container;

	private Dictionary<string,Stack<MapGrid>> gridPool;
	private Dictionary<string,MapGrid> gridDic;
	private MapDatabase mapDatabase;

	//地块触摸显示特效
	private MapGridEffect mapGridEffect;

	public MapGridLogic(SceneController sceneCtl, MapOperate mapOperate,Transform container){
		this.sceneCtl = sceneCtl;
		this.mapOperate = mapOperate;
		this.container = container;

		gridPool = new Dictionary<string, Stack<MapGrid>>();
		gridDic = new Dictionary<string, MapGrid>();
		mapOperate = new MapOperate();

		mapDatabase = DatabaseManager.MapDatabase;
		mapGridEffect = MapGridEffect.Create();
		mapGridEffect.transform.parent = container;
		mapGridEffect.gameObject.SetActive(false);
	}

	public void SetGrid(){
		// Every currently shown key starts as a removal candidate; keys found in the visible area
		// are struck off, and whatever remains is pooled at the end.
		List<string> removeGridKeys = new List<string>();
		foreach(var pair in gridDic){
			removeGridKeys.Add(pair.Key);
		}
		Vector3 point = sceneCtl.Point;
		int cx,cy;
		MapUtils.WorldToGrid(point.x,point.z,out cx,out cy);
		int minX,maxX,minY,maxY;
		GetGridArea(cx,cy,out minX,out maxX,out minY,out maxY);

		int i,j,rl;
		string gridKey;
		MapData mapData;
		MapGrid mapGrid;
		for(j=minY;j<=maxY;j++){
			for(i=minX;i<=maxX;i++){
				gridKey = i+"_"+j;
				mapData = mapDatabase.GetMapData(i,j);
				if(mapData!=null){	//视野范围内地块需要显示
					removeGridKeys.Remove(gridKey);
					// Player cells use a prefab chosen by their floor value, all other cells use
					// floor 0; a shown grid whose prefab type differs is pooled and replaced.
					int floor = mapData.type==eMapType.User?mapData.mapUser.floor:0;
					if(gridDic.TryGetValue(gridKey,out mapGrid) && mapGrid.type!="MapGrid"+floor){
						gridDic.Remove(gridKey);
						AddToPool(mapGrid);
					}
					if(!gridDic.TryGetValue(gridKey,out mapGrid)){
						mapGrid = GetAtPool("MapGrid"+floor);
						mapGrid.name = "Grid_"+gridKey;
						gridDic.Add(gridKey,mapGrid);
					}
					// SetData runs on every pass even for unchanged grids, refreshing sprite,
					// labels and owner marker.
					mapGrid.SetData(mapData,container);
				}	
			}
		}

		rl = removeGridKeys.Count;
		for(i=0;i<rl;i++){
			if(gridDic.TryGetValue(removeGridKeys[i],out mapGrid)){
				gridDic.Remove(removeGridKeys[i]);
				AddToPool(mapGrid);
			}
		}
		// Broadcasts the focus cell after the visible set is rebuilt.
		Message.instance.Send(2103,cx,cy);
	}
	//接受到服务器返回单个地块数据，刷新地块
	public void SetGrid(MapData mapData,bool isRemove){
		if(mapData!=null){
			MapGrid mapGrid;
			string gridKey = mapData.posX+"_"+mapData.posY;
			gridDic.TryGetValue(gridKey,out mapGrid);
			// With isRemove the grid is only pooled; a key that was not shown is ignored.
			if(isRemove){
				if(mapGrid!=null){
					gridDic.Remove(gridKey);
					AddToPool(mapGrid);
				}
			}else{
				int floor = mapData.type==eMapType.User?mapData.mapUser.floor:0;
				if(mapGrid!=null && mapGrid.type!="MapGrid"+floor){
					gridDic.Remove(gridKey);
					AddToPool(mapGrid);
					mapGrid = null;
				}
				if(mapGrid==null){
					mapGrid = GetAtPool("MapGrid"+floor);
					mapGrid.name = "Grid_"+gridKey;
					gridDic.Add(gridKey,mapGrid);
				}
				mapGrid.SetData(mapData,container);
			}
		}

	}
	public void ClickGrid(int gx,int gy){
		// Coordinates outside 0 to 599 hide both map views and leave the highlight where it was.
		if(gx<0 || gy<0 || gx>599 || gy>599){
			UIManager.Instance.HideView("MapMoveCityView");
			UIManager.Instance.HideView("MapOperateView");
			return;
		}
		mapGridEffect.SetPosition(gx,gy);
		//判断是否有地块，是则显示操作按钮，否就显示迁移城池按钮
		MapData md = mapDatabase.GetMapData(gx,gy);
		if(md!=null){
			mapOperate.SetPosition(md);//显示UI
		}else{
			UIManager.Instance.ShowView("MapMoveCityView");
			Message.instance.Send(2108,gx,gy);
		}
	}

	public void Dispose(){
		sceneCtl = null;
		mapOperate = null;
		container = null;
		mapDatabase = null;
		if(gridPool!=null){
			MapGrid[] mapGrids;
			// Pooled grids were already cleared when pooled, so they are only destroyed; shown
			// grids are cleared first to release their UI panels and message registration.
			foreach(var stack in gridPool.Values){
				mapGrids = stack.ToArray();
				for(int i=0,l=mapGrids.Length;i<l;i++){
					GameObject.Destroy(mapGrids[i].gameObject);
				}
			}
			gridPool.Clear();
			gridPool = null;
		}
		if(gridDic!=null){
			MapGrid mapGrid;
			foreach(var pair in gridDic){
				mapGrid = pair.Value;
				mapGrid.Clear();
				GameObject.Destroy(mapGrid.gameObject);
			}
			gridDic.Clear();
			gridDic = null;
		}
		if(mapGridEffect!=null){
			mapGridEffect.Dispose();
			mapGridEffect = null;
		}
	}


	private void GetGridArea(int gx,int gy,out int minX,out int maxX,out int minY,out int maxY){
		int x,y,yy;
		// Closer cameras load a smaller window. For example distance 6.5 gives x 5, y 9, yy 3;
		// with focus (100, 2) that yields X 95 to 105 and Y 0 (clamped from -7) to 5.
		float d = sceneCtl.CameraDistance;
		if(d>=7){
			x = 5;//左右
			y = 10;//上
			yy = 3;//下
		}else if(d>=6){
			x = 5;
			y = 9;
			yy =3;
		}else if(d>=4){
			x = 3;
			y = 5;
			yy = 2;
		}else{
			x = 3;
			y = 4;
			yy = 2;
		}
		minX = (gx-x)<0?0:(gx-x);
		maxX = (gx+x)>599?599:(gx+x);
		maxX = maxX<=0?0:maxX;
		minY = (gy-y)<0?0:(gy-y);
		maxY = (gy+yy)>599?599:(gy+yy);
		maxY = maxY<=0?0:maxY;
	}

	/// <summary>
	/// Pooled by the grid's own prefab type so GetAtPool hands back an instance of the same prefab;
	/// Clear also deactivates it.
	/// </summary>
	private void AddToPool(MapGrid mapGrid){
		Stack<MapGrid> pool;
		if(!gridPool.TryGetValue(mapGrid.type,out pool)){
			pool = new Stack<MapGrid>();
			gridPool.Add(mapGrid.type,pool);
		}
		mapGrid.Clear();
		pool.Push(mapGrid);
	}

	private MapGrid GetAtPool(string type){
		Stack<MapGrid> pool;
		if(gridPool.TryGetValue(type,out pool)){
			if(pool.Count>0){
				return pool.Pop();
			}
		}
		// An empty or missing stack falls back to instantiating a fresh prefab of that type.
		return MapGrid.Create(type);
	}
}
