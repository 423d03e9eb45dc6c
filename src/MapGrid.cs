/*
 * Shows one occupied map cell (a player's castle or a resource) as a pooled prefab instance.
 * SetData places it at its grid position, picks the building sprite and its offset, attaches
 * pooled UI panels for the name and resource owner, and subscribes to message 1004 so any such
 * message rescales those panels. LateUpdate turns the building sprite to match the camera's facing
 * and moves the UI panels onto the cell each frame. Clear undoes SetData: it unsubscribes, returns
 * the panels to PoolManager and deactivates the object so it can be reused by another cell.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The type string is the prefab name loaded in Create, and pool logic compares it against
/// "MapGrid" plus a floor number to decide whether an instance can be reused.
/// </summary>
public class MapGrid: MonoBehaviour,IMessage
{
	public string type;
	public MapData mapData;
	
	/// <summary>
	/// These references are all set by SetData and nulled by Clear; the three UI transforms stay
	/// null whenever the cell's data does not need them.
	/// </summary>
	private Transform mTransform;
	private Transform cameraTf;
	private Transform buildTf;
	private SpriteRenderer buildSp;
	private Transform castleNameTf;
	private Transform resNameTf;
	private Transform resOwnerTf;


	/// <summary>
	/// The name panels sit slightly below the cell's world position and the owner marker slightly
	/// above it before conversion to UI space.
	/// </summary>
	private static Vector3 nameOffset = new Vector3(0,0,-0.49f);
	private static Vector3 resOwnerOffset = new Vector3(0,0,0.9f);

	/// <summary>
	/// LateUpdate is not called while the object is inactive, so after Clear nulls mapData these
	/// reads are not reached.
	/// </summary>
	void LateUpdate(){
		if(buildTf!=null){
			buildTf.forward = cameraTf.forward;
		}
		if(castleNameTf!=null){
			castleNameTf.position = GameUtils.World2UIPosition(mTransform.position+nameOffset);
		}
		if(resNameTf!=null){
			resNameTf.position = GameUtils.World2UIPosition(mTransform.position+nameOffset);
		}
		// Also drops the owner marker as soon as the resource loses its owner, without waiting for
		// the next SetData.
		CheckResOwner();		
	}

	public static MapGrid Create(string type){
		GameObject obj = GameObject.Instantiate(Resources.Load("Prefabs/Map/"+type)) as GameObject;
		MapGrid mapGrid = obj.AddComponent<MapGrid>();
		mapGrid.type = type;
		return mapGrid;
	}
	/// <summary>
	/// The command and payload are ignored; every message this object is registered for just
	/// recomputes the panel scale.
	/// </summary>
	public void RecvMsg(int cmd ,params object[] data ){
		SetScale();
	}

	public void SetData(MapData mapData, Transform parent){
		this.mapData = mapData;
		// mTransform must be cached before the Set calls below, since SetName and SetResOwner
		// position their panels from it.
		mTransform = transform;
		mTransform.parent = parent;
		mTransform.localRotation = Quaternion.identity;
		mTransform.localScale = Vector3.one;

		float gx,gy;
		MapUtils.GridToWorld(mapData.posX,mapData.posY,out gx,out gy);
		mTransform.position = new Vector3(gx,0,gy);
		
		// The prefab must contain a child named "Building" with a SpriteRenderer, or the next line
		// fails.
		buildTf = mTransform.FindChild("Building");
		buildSp = buildTf.GetComponent<SpriteRenderer>();
		cameraTf = GameMain.MainCamera.transform;


		SetBuild();
		SetName();
		SetResOwner();
		SetScale();

		gameObject.SetActive(true);
		// Registration happens after the panels exist so the first rescale from a message has
		// something to act on.
		Message.instance.Add(1004,this);
	}
	public void Clear(){

		// Pooled panels are detached from the UI first so they are not left under the scene layer.
		Message.instance.Remove(1004,this);
		mapData = null;
		mTransform = null;
		buildTf = null;
		buildSp = null;
		cameraTf = null;
		if(castleNameTf!=null){
			UIManager.Instance.RemoveChild(castleNameTf);
			PoolManager.Instance.AddToPool("MapCastleName",castleNameTf.gameObject);
			castleNameTf = null;
		}
		if(resNameTf!=null){
			UIManager.Instance.RemoveChild(resNameTf);
			PoolManager.Instance.AddToPool("MapResourceName",resNameTf.gameObject);
			resNameTf = null;
		}
		RemoveResOwner();
		gameObject.SetActive(false);
	}

	//类型贴图
	private void SetBuild(){
		string texName = string.Empty;
		Vector3 pos = Vector3.zero;
		Vector3 bs = Vector3.one;
		if(mapData.type==eMapType.User){
			// Castle levels above 10 reuse the level 10 texture; the switch then chooses a
			// hand-tuned vertical offset per level, and any level outside 1 to 10 keeps y at 0.
			int level = mapData.mapUser.tlevel>10?10:mapData.mapUser.tlevel;
			texName = "Tex_Castle_"+level;
			bs.x = 0.55f;
			bs.y = 0.55f;

			pos.x = 0.45f;
			switch(level){
				case 1: pos.y = 1.37f;break;
				case 2: pos.y = 1.45f;break;
				case 3: pos.y = 1.46f;break;
				case 4: pos.y = 1.47f;break;
				case 5: pos.y = 1.38f;break;
				case 6: pos.y = 1.43f;break;
				case 7: pos.y = 1.20f;break;
				case 8: pos.y = 1.23f;break;
				case 9: pos.y = 1.30f;break;
				case 10: pos.x = 0.5f; pos.y = 1.3f;break;
			}
			pos.z = -0.4f;

		}else if(mapData.type==eMapType.Resource){
			bs.x = 0.4f;
			bs.y = 0.4f;

			pos.x = 0.7f;
			pos.z = -0.4f;
			switch(mapData.mapRes.type){
				case eResourceType.GoldMine:texName = "Tex_ResGold";pos.y = 1.1f;break;
				case eResourceType.Sawmill:texName = "Tex_ResSawmill";pos.y = 1.25f;break;
				case eResourceType.Quarry:texName = "Tex_ResQuarry";pos.y = 1.3f;break;
				case eResourceType.IronOre:texName = "Tex_ResIronOre";pos.y = 1.23f;break;
				case eResourceType.DiamondMine:texName = "Tex_ResDiamond"; pos.x = 0.6f;pos.y=1.2f;break;
			}
		}

		Sprite sp;
		SpriteData data;
		ResourceManager.instance.GetSpriteAndData("MapBuild",texName,out sp,out data);
		// When no sprite or data is found the previous sprite, scale and position are left as they
		// were.
		if(sp!=null && data!=null){
			buildSp.sprite = sp;
			buildTf.localScale = bs;
			// The sprite data shifts the base position: for example ox 20 and sw 100 give 0.2 -
			// 0.5 = -0.3 added to x.
			pos.x += data.ox*0.01f-data.sw*0.005f;
			pos.y += data.oy*0.01f-data.sh*0.005f;
			buildTf.localPosition = pos;
		}
	}
	//名称
	private void SetName(){
		if(mapData.type==eMapType.User){
			//主城名字
			if(castleNameTf==null){
				GameObject castleNamePanel = PoolManager.Instance.GetAtPool("View","MapCastleName");
				castleNameTf = castleNamePanel.transform;
				UIManager.Instance.AddChild(castleNameTf,UILayer.Scene);
				castleNameTf.position = GameUtils.World2UIPosition(mTransform.position+nameOffset);
			}
			UILabel castleNameLabel = castleNameTf.FindChild("Label").GetComponent<UILabel>();
			MapUserData mapUser = mapData.mapUser;
			Player player = DatabaseManager.PlayerDatabase.Player;
			// Own castle gets a fixed localized label; others show "(alliance name) nickname" when
			// in an alliance, colored by whether that alliance matches the player's.
			if(mapUser.uid==player.uid){
				castleNameLabel.text = LanguageManager.Instance.GetLanguage("MapMyCastle");
				castleNameLabel.color = ColorWordData.mapMy;
			}else if(!string.IsNullOrEmpty(mapUser.gid)){
				castleNameLabel.text = "("+mapUser.gname+") "+mapUser.nickname;
				castleNameLabel.color = mapUser.gid==player.allianceId?ColorWordData.mapAlliancePlayer:ColorWordData.mapPlayer;
			}else{
				castleNameLabel.text = mapUser.nickname;
				castleNameLabel.color = ColorWordData.mapPlayer;
			}
		}else if(mapData.type == eMapType.Resource){
			//资源名字
			if(resNameTf==null){
				GameObject resourceNamePanel = PoolManager.Instance.GetAtPool("View","MapResourceName");
				resNameTf = resourceNamePanel.transform;
				UIManager.Instance.AddChild(resNameTf,UILayer.Scene);
				resNameTf.position = GameUtils.World2UIPosition(mTransform.position+nameOffset);
			}
			UILabel resourNameLabel = resNameTf.FindChild("Label").GetComponent<UILabel>();
			resourNameLabel.text = "Lv."+mapData.mapRes.config.level;
		}
	}
	//资源归属
	private void CheckResOwner(){
		// The owner marker exists only for resources whose uid is above 0; any other cell loses it
		// here.
		if(mapData.type==eMapType.Resource && mapData.mapRes.uid>0){
			if(resOwnerTf!=null){
				resOwnerTf.position = GameUtils.World2UIPosition(mTransform.position+resOwnerOffset);
			}
		}else{
			RemoveResOwner();
		}
	}
	private void SetResOwner(){
		if(mapData.type==eMapType.Resource){
			MapResData mapRes = mapData.mapRes;
			if(mapRes.uid>0){
				if(resOwnerTf==null){
					GameObject resOwnerPanel = PoolManager.Instance.GetAtPool("View","MapResourceOwner");
					resOwnerTf = resOwnerPanel.transform;
					UIManager.Instance.AddChild(resOwnerTf,UILayer.Scene);
					resOwnerTf.position = GameUtils.World2UIPosition(mTransform.position+resOwnerOffset);
				}
				UISprite sp = resOwnerTf.GetComponent<UISprite>();
				Player player = DatabaseManager.PlayerDatabase.Player;
				if(player.uid==mapRes.uid){
					sp.spriteName = "spr_kongxian";
				}else if(!string.IsNullOrEmpty(mapRes.gid) && mapRes.gid==player.allianceId){
					sp.spriteName = "spr_mengyou";
				}else{
					sp.spriteName = "spr_diren";
				}
			}
		}
	}
	private void RemoveResOwner(){
		if(resOwnerTf!=null){
			UIManager.Instance.RemoveChild(resOwnerTf);
			PoolManager.Instance.AddToPool("MapResourceOwner",resOwnerTf.gameObject);
			resOwnerTf = null;
		}
	}

	/// <summary>
	/// All three panels share the scene controller's current scale, read fresh each time so zoom
	/// changes take effect.
	/// </summary>
	private void SetScale(){
		if(castleNameTf!=null){
			float sc = GameMain.instance.SceneCtl.GetScale();
			castleNameTf.localScale = Vector3.one * sc;
		}
		if(resNameTf!=null){
			float sc = GameMain.instance.SceneCtl.GetScale();
			resNameTf.localScale = Vector3.one * sc;
		}
		if(resOwnerTf!=null){
			float sc = GameMain.instance.SceneCtl.GetScale();
			resOwnerTf.localScale = Vector3.one * sc;
		}
	}

}
