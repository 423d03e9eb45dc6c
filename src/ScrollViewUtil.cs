/*
 * Recycles a small set of item views inside an NGUI scroll panel, so a long data list scrolls
 * without one view per entry. SetData stores the entries and their prefab types. Init then sets up
 * the panel and creates only enough views to cover the viewport, runs the init callbacks and hooks
 * OnClickPanelMove to clip movement. On each move, views that drift too far from the panel center
 * jump by the total view height and are refreshed for the row they land on. Rows are laid out
 * top-down, with entry i at y = (_MaxIndex - i) * pitch, so SetData must come before Init.
 */
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

[RequireComponent(typeof(UIScrollView))]
[RequireComponent(typeof(UIPanel))]
public class ScrollViewUtil : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it holds the most recently awakened instance.
	/// </summary>
	public static ScrollViewUtil Instance;
	/// <summary>
	/// prefab类型种类
	/// </summary>
	[SerializeField]
	private int _PrefabKind = 3;
	[SerializeField]
	private float _Padding = 0f;
	[SerializeField]
	private eScrollViewType _ScrollViewType = eScrollViewType.Vertical;
	[SerializeField]
	private GameObject _Template;
	[SerializeField]
	private GameObject[] _TemplateKinds = new GameObject[10];
	
	/// <summary>
	/// Views created by Templates; a non-empty list marks Init as done.
	/// </summary>
	private List<object> _DataList = new List<object>();
	private List<ePrefabItemType> _PrefabTypeList = new List<ePrefabItemType>();
	private List<GameObject> _TemplateList = new List<GameObject>();

	/// <summary>
	/// Summed pitch of the created views: OnClickPanelMove uses half of it as the wrap threshold
	/// and the whole of it as the jump distance.
	/// </summary>
	private float _PanelRealHeght;
	private Transform _Child;
	private UIScrollView _ScrollView;
	private UIPanel _Panel;
	private int _MinIndex = 0;
	/// <summary>
	/// Count - 1 of the data list, so an empty list gives -1 and no row passes the range checks.
	/// </summary>
	private int _MaxIndex;
	
	/// <summary>
	/// key prefab类型
	/// value 从池子取出来的cached gomeObject
	/// </summary>
	private Dictionary<ePrefabItemType, Stack<GameObject>> _GameObjectsPool = new Dictionary<ePrefabItemType, Stack<GameObject>>();

	/// <summary>
	/// Init delegates get the data and the created views; refresh delegates get the view now
	/// showing an entry and, in the first and third forms, that entry's index counted from the top.
	/// </summary>
	public delegate void InitDelegate(List<object> dataList, List<GameObject> templates);
	public delegate void RefreshDelegate(List<object> dataList, Transform transform, int idx);

	public delegate void InitDelegate2(List<object> dataList, List<ePrefabItemType> typeList, List<GameObject> templates);
	public delegate void RefreshDelegate2(List<object> dataList, ePrefabItemType type,Transform transform);

	public delegate void RefreshDelegate3(List<object> dataList, ePrefabItemType type, Transform transform, int idx);

	public InitDelegate initCallback;
	public InitDelegate2 initCallback2;
	public RefreshDelegate refreshCallback;
	public RefreshDelegate2 refreshCallback2;
	public RefreshDelegate3 refreshCallback3;

	public delegate void CallbackDelegate(GameObject go);

	private Transform _PoolRoot;
	/// <summary>
	/// Read only by GetItemRealHeight to size its bounds arrays.
	/// </summary>
	private int columns = 1;

	void Awake() {
		Instance = this;
	}

	public int prefabKind {
		get {
			return this._PrefabKind;
		}
		set {
			this._PrefabKind = value;
		}
	}
	public float padding {
		get {
			return this._Padding;
		}
		set {
			this._Padding = value;
		}
	}
	public eScrollViewType scrollViewType {
		get {
			return this._ScrollViewType;
		}
		set {
			this._ScrollViewType = value;
		}
	}
	public GameObject[] templateKinds {
		get {
			return this._TemplateKinds;
		}
		set {
			this._TemplateKinds = value;
		}
	}
	/// <summary>
	/// Viewport height, taken from the panel's view size even in horizontal mode.
	/// </summary>
	private float _PanelAreaY {
		get {
			float height = this._Panel.GetViewSize().y;
			return height;
		}
	}

	/// <summary>
	/// In development builds, keys 3 to 9, 0 and O jump to entries 3 to 10 and 14.
	/// </summary>
	void Update() {
		if (!Debug.isDebugBuild || this._ScrollView == null) {
			return;
		}
		if (Input.GetKeyUp(KeyCode.Alpha3)) {
			ToTargetItem(3);
		}
		else if (Input.GetKeyUp(KeyCode.Alpha4)) {
			ToTargetItem(4);
		}
		else if (Input.GetKeyUp(KeyCode.Alpha5)) {
			ToTargetItem(5);
		}
		else if (Input.GetKeyUp(KeyCode.Alpha6)) {
			ToTargetItem(6);
		}
		else if (Input.GetKeyUp(KeyCode.Alpha7)) {
			ToTargetItem(7);
		}
		else if (Input.GetKeyUp(KeyCode.Alpha8)) {
			ToTargetItem(8);
		}
		else if (Input.GetKeyUp(KeyCode.Alpha9)) {
			ToTargetItem(9);
		}
		else if (Input.GetKeyUp(KeyCode.Alpha0)) {
			ToTargetItem(10);
		}
		else if (Input.GetKeyUp(KeyCode.O)) {
			ToTargetItem(14);
		}
	}
	
	void InitView() {
		_Panel = GetComponent<UIPanel>();
		_ScrollView = GetComponent<UIScrollView>();

		this._Child = this.GetChild();
		
		switch (this._ScrollViewType) {
			case eScrollViewType.Vertical:
				this._ScrollView.movement = UIScrollView.Movement.Vertical;
				this._ScrollView.contentPivot = UIWidget.Pivot.TopLeft;
				break;
			case eScrollViewType.Horizontal:
				this._ScrollView.movement = UIScrollView.Movement.Horizontal;
				break;
		}

		// Each template gets its slot index as its item type, which GetItemType later reads to
		// decide whether a recycled view can show an entry.
		for (int i = 0; i < this._PrefabKind; i++) {
			var go = this._TemplateKinds[i];
			go.SetActive(false);
			UIScrollViewItem item = go.GetComponent<UIScrollViewItem>();
			item.SetItemType((ePrefabItemType)i);
		}
	}

	public void SetData(List<object> dataList) {
		// Every entry gets Type0, so only the first template slot is used.
		var typeList = new List<ePrefabItemType>();
		for (int i = 0; i < dataList.Count; i++) {
			typeList.Add(ePrefabItemType.Type0);
		}
		SetData(dataList, typeList);
	}

	public void SetData(List<object> dataList, List<ePrefabItemType> prefabTypeList) {
		// The caller's lists are kept by reference.
		this._DataList = dataList;
		this._MaxIndex = dataList.Count - 1;
		this._PrefabTypeList = prefabTypeList;
	}

	public void Init() {
		// Repeated calls return here, so templates are built once per component.
		if (_TemplateList.Count > 0) {
			return;
		}
		
		InitView();
		_TemplateList = Templates();

		if (this.initCallback != null) {
			this.initCallback(_DataList,this._TemplateList);
		}
		if (this.initCallback2 != null) {
			this.initCallback2(_DataList, this._PrefabTypeList, this._TemplateList);
		}

		this._Panel.depth = 152;
		this._Panel.cullWhileDragging = true;
		this._Panel.clipping = UIDrawCall.Clipping.SoftClip;
		// Clip movement drives the recycling; the direct call after ResetPosition places the views
		// for the starting position.
		this._Panel.onClipMove = OnClickPanelMove;
		
		this._ScrollView.ResetPosition();
		OnClickPanelMove(this._Panel);

	}

	/// <summary>
	/// 返回t在_DataList对应的索引
	/// </summary>
	/// <param name="t"></param>
	/// <returns></returns>
	public int ModifyItem(Transform t) {

		// Maps a view's y back to an entry: with pitch 110 and _MaxIndex 9, y 770 rounds to row 7,
		// which is entry 2.
		float h = ItemHeight(t.gameObject) + _Padding;

		var realIdx = Mathf.RoundToInt(t.localPosition.y / h);
		int modifyIdx = _MaxIndex - realIdx;
		return modifyIdx;
	}

	private List<GameObject> Templates() {
		var goList = new List<GameObject>();
		float allHeight = AllItemHeight();
		float poolH = 0;
		float panelH = _PanelAreaY;
		int count = 0;

		// Views are instantiated until their summed height exceeds the panel height by two items,
		// so a view is out of sight before it is wrapped.
		while (count < _PrefabTypeList.Count) {

			ePrefabItemType type = _PrefabTypeList[count];
			// Types beyond the configured slots are clamped into 0 to _PrefabKind - 1.
			GameObject item = this._TemplateKinds[Mathf.Clamp((int)type,0, _PrefabKind-1)];
			float h = ItemHeight(item) + _Padding;

			// Example: a 600-high panel with pitch 110 keeps adding views while poolH is below
			// 820, giving 8 views and a poolH of 880; a shorter data list stops the loop earlier.
			if (poolH >= panelH + h * 2) {
				break;
			}

			var go = GameObject.Instantiate(item) as GameObject;
			TransformUtil.Reset(go.transform, this._Child);
			go.SetActive(true);
			// With _MaxIndex 9 and pitch 110, entry 0 sits at y 990 and entry 7 at y 220.
			float posY = (_MaxIndex - count) * h;
			go.name = string.Format("Template{0}", count);
			go.transform.localPosition =
				new Vector3(0, posY, 0);

			// Only logged; the layout does not use it.
			float real_h = GetItemRealHeight(go.transform);

			Debug.LogFormat("go {0} real_h {1}", go.name, real_h);

			poolH += h;
			count++;
			goList.Add(go);
		}
		_PanelRealHeght = poolH;
		Debug.LogFormat("height {0} display {1}", poolH, count);

		RepositionVariableSize(GetChildList());
		return goList;
	}

	private ePrefabItemType ItemType(int idx) {
		// Out-of-range indices and types beyond _PrefabKind fall back to Type0, so a template slot
		// exists for the result.
		if (idx >=  this._PrefabTypeList.Count) {
			Debug.Log("idx is invalid");
			return ePrefabItemType.Type0;
		}
		ePrefabItemType type = this._PrefabTypeList[idx];
		if ((int)type > this._PrefabKind -1) {
			type = ePrefabItemType.Type0;
		}
		return type;
	}

	/// <summary>
	/// 滑动到某个单元
	/// </summary>
	private void ToTargetItem(int targetIdx) {

		// Only the upper bound is checked here.
		if (targetIdx > this._MaxIndex) {
			Debug.LogErrorFormat("target {0} not exist", targetIdx);
			return;
		}

		Vector3[] corners = this._ScrollView.panel.worldCorners;
		Vector3 worldCenter = (corners[2] + corners[0]) * 0.5f;
		float item_h = ItemHeight(this._Template) + this._Padding;

		Transform t = this._ScrollView.panel.cachedTransform;

		// Row position of the target, with its pitch taken from _Template.
		Vector3 to = new Vector3(0, (_MaxIndex - targetIdx) * item_h, 0);
		Vector3 viewCenter = t.InverseTransformPoint(worldCenter);
		Vector3 val =  to - viewCenter;
		if (!_ScrollView.canMoveHorizontally) val.x = 0f;
		if (!_ScrollView.canMoveVertically) val.y = 0f;
		val.z = 0f;
		
		// Moving the panel by -val while shifting clipOffset by +val keeps the clipped area fixed
		// on screen and brings the target row to the view center.
		Vector3 offset = t.localPosition - val;
		t.localPosition = offset;
		Vector2 constraint = this._ScrollView.panel.clipOffset;
		constraint.x += val.x;
		constraint.y += val.y;
		this._ScrollView.panel.clipOffset = constraint;

	}

	#region 滚动视图关键区
	private void RefreshItem(int realIndex, Transform t, Vector3 pos) {

		// realIndex counts rows up from the bottom; entries count down from the top.
		int modifyIdx = _MaxIndex - realIndex;
		
		// 判断当前游戏对象类型 是否符合要求
		ePrefabItemType curType = this.ItemType(modifyIdx);
		ePrefabItemType goType = this.GetItemType(t);

		// A view of the wrong prefab type is parked in the pool and replaced by a pooled or new
		// view of the needed type. The callback runs inside GetPoolObject before it returns, so t
		// already points at the replacement when it is positioned and refreshed.
		if (curType != goType) {
			this.Pool(t.gameObject);
			this.GetPoolObject(curType, (GameObject go) => {
				go.SetActive(true);
				TransformUtil.Reset(go.transform, this._Child.transform);
				t = go.transform;
			});
		}

		t.localPosition = pos;

		if(this.refreshCallback != null) {
			this.refreshCallback(this._DataList, t, modifyIdx);
		}
		if(this.refreshCallback2 != null) {
			this.refreshCallback2(this._DataList, curType, t);
		}
		if(this.refreshCallback3 != null) {
			this.refreshCallback3(this._DataList, curType, t, modifyIdx);
		}

	}

	private void OnClickPanelMove(UIPanel panel) {

		// Half the pooled height is the wrap threshold measured from the panel center.
		float top = this._PanelRealHeght * 0.5f;
		Vector3[] corners = this._Panel.worldCorners;
		for (int i = 0; i < 4; ++i) {
			Vector3 v = corners[i];
			// Corners are moved into the content root's space so they compare directly with child
			// localPosition.
			v = this._Child.InverseTransformPoint(v);
			corners[i] = v;
		}
		Vector3 panelCenterInChild = Vector3.Lerp (corners[0], corners[2], 0.5f);
		bool found = true;

		float pivotD = top * 2;
		if (this._ScrollViewType == eScrollViewType.Vertical) {
			int childCount = this._Child.childCount;
			for (int i = 0; i < childCount; i++) {
				Transform child = this._Child.GetChild(i);
				float h = ItemHeight(child.gameObject) + this._Padding;
				float min_y = corners[0].y - h;
				float max_y = corners[2].y + h;
				float imageCenter = panelCenterInChild.y;
				float offset = child.localPosition.y - imageCenter;
				
				// Example: with a pooled height of 880, top is 440; a view 450 below center moves
				// up 880 and is refreshed for the row at its new y. If that row is outside 0 to
				// _MaxIndex, the view stays where it is and found becomes false.
				if (offset < -top) {
					Vector3 pos = child.localPosition;
					// 物体在面板下方需要升位
					pos.y += pivotD;
					offset = pos.y - imageCenter;
					
					// The row comes from this child's own pitch.
					int realIdx = Mathf.RoundToInt(pos.y / h);
					if (_MinIndex <= realIdx && realIdx <= _MaxIndex) {
						this.RefreshItem(realIdx, child, pos);
					} else {
						found = false;
					}
					
				} else if (offset > top) {
					// 物体在面板上方需要降位
					Vector3 pos = child.localPosition;
					pos.y -= pivotD;
					offset = pos.y - imageCenter;

					int realIdx = Mathf.RoundToInt(pos.y / h);

					if (_MinIndex <= realIdx && realIdx <= _MaxIndex) {
						this.RefreshItem(realIdx, child, pos);
					} else {
						found = false;
					}
				}
				
				bool ff = true;
				
				if (ff) {
					// Views stay active only while within one pitch beyond the panel edges; a view
					// that is being pressed keeps its current state.
					offset += (_Panel.clipOffset.y - _Child.localPosition.y);
					if (!UICamera.IsPressed(child.gameObject)) {
						NGUITools.SetActive(child.gameObject, offset > min_y && offset < max_y, false);
					}
				}
			}
		}
		RepositionVariableSize(GetChildList());
		// When some view had no row to move to, the list end is reached and the scroll view is
		// told to restrict content within the panel.
		this._ScrollView.restrictWithinPanel = !found;
	}

	#endregion

	/// <summary>
	/// 所有游戏对象的高度之和
	/// </summary>
	private float AllItemHeight() {
		float allHeight = 0;
		// Sums the pitch of entries 0 to _MaxIndex - 1, each by its own template.
		for (int i = 0; i < _MaxIndex; i++) {
			ePrefabItemType type = this._PrefabTypeList[i];
			GameObject go = GetKindsOfObj((int)type);
			float h = ItemHeight(go) + this._Padding;
			allHeight += h;
		}
		return allHeight;
	}
	
	private GameObject GetKindsOfObj(int type) {
		// Types beyond the used slots fall back to slot 0.
		if (this._PrefabKind > type) {
			return this._TemplateKinds[type];
		}
		return this._TemplateKinds[0];
	}

	private ePrefabItemType GetItemType(Transform trans) {
		UIScrollViewItem item = trans.GetComponent<UIScrollViewItem>();
		// Views without UIScrollViewItem are treated as Type0 after an error log.
		if (item == null) { 
			Debug.LogError("item is null");
			return ePrefabItemType.Type0;
		}
		return item.itemType;
	}

	/// <summary>
	/// The content root is the first child, or a new "Child" object when there is none; all views
	/// live under it, and OnClickPanelMove walks its children.
	/// </summary>
	private Transform GetChild() {
		Transform child = null;
		if (this.transform.childCount > 0) {
			child = this.transform.GetChild(0);    
		} else {
			GameObject go = new GameObject("Child");
			TransformUtil.Reset(go.transform, this.transform);
			child = go.transform;
		}
		return child;
	}

	/// <summary>
	/// Pitch along the scroll axis comes from the BoxCollider size, with 100 used when there is no
	/// collider.
	/// </summary>
	private float ItemHeight(GameObject go) {
		var box = go.GetComponent<BoxCollider>();
		var item = go.GetComponent<UIScrollViewItem>();
		float h = 100;
		if (box != null) {
			switch(this._ScrollViewType) {
				case eScrollViewType.Vertical:
					h = box.size.y;
					break;
				case eScrollViewType.Horizontal:
					h =  box.size.x;
					break;
			}
		}
		return h;
	}

	void Pool(GameObject go) {

		ePrefabItemType type = this.GetItemType(go.transform);

		// 将游戏对象 移到对象池中
		go.transform.parent = this.PoolRoot;

		Stack<GameObject> goStack;
		// 判断对应的游戏对象池是否已经建立
		if (this._GameObjectsPool.TryGetValue(type, out goStack)) {

			// The Contains check keeps a view from being pushed twice.
			if (!goStack.Contains(go)) {
				goStack.Push(go); // 将不使用的obj放入到池子中
			}
		} else {
			// 建立池子，依次将对象放入池子中
			goStack = new Stack<GameObject>();
			goStack.Push(go);
			this._GameObjectsPool.Add(type, goStack);
		}
	}

	void GetPoolObject(ePrefabItemType type, CallbackDelegate callback) {
		
		Stack<GameObject> stack;
		// A pool is created only by Pool, so a type whose stack exists but is empty logs an error
		// and a new view is instantiated instead.
		if (this._GameObjectsPool.TryGetValue(type, out stack)) {
			// 从栈中获取以前弹出来且未被删除的游戏对象
			if (stack.Count > 0) {
				GameObject go = stack.Pop();
				callback(go);
			} else {
				Debug.LogError("stacks error!");
				Debug.Log("_GameObjectsPool " + this._GameObjectsPool.Count);
				CallbackNewGo(type, callback);
			}
		} else {

			CallbackNewGo(type, callback);

		}
	}
	
	/// <summary>
	/// The view is created without a parent; the caller's callback reparents it.
	/// </summary>
	void CallbackNewGo(ePrefabItemType type,CallbackDelegate callback) {
		GameObject go = GameObject.Instantiate(this._TemplateKinds[(int)type]) as GameObject;
		callback(go);
	}

	void ClearPool() {
		// Stacks are emptied but their dictionary entries remain, so a later request for that type
		// takes the empty-stack path in GetPoolObject.
		foreach (var item in this._GameObjectsPool) {
			Stack<GameObject> goStack = item.Value;
			while(goStack.Count > 0) {
				GameObject go = goStack.Pop();
				if (go != null) {
					GameObject.DestroyImmediate(go);
				}
			}
		}
	}

	private Transform PoolRoot {
		get {
			// Created lazily, inactive and kept across scene loads, so pooled views survive them.
			if (this._PoolRoot == null) {
				GameObject go = new GameObject("Scroll Pool Root");
				GameObject.DontDestroyOnLoad(go);
				go.SetActive(false);
				this._PoolRoot = go.transform;
			}
			return this._PoolRoot;
		}
	}

	private float GetItemRealHeight(Transform item) {

		// Only cell [0,0] and index 0 are filled, so the result is the view's own widget-bounds
		// height scaled by its local scale.
		int rows = this._TemplateList.Count;
		int cols = columns <= 0 ? 1 : (rows / columns) + 1;
		int cellColumns = columns <= 0 ? rows : columns;
		Bounds[,] mBoundss = new Bounds[cols, cellColumns];
		Bounds[] mCouses = new Bounds[cellColumns];
		Bounds[] mLow = new Bounds[cols];
		int ccoull = 0;
		int rroow = 0;
		// 生成一个面积盒子
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(item, false);

		Vector3 scale = item.localScale;
		bounds.min = Vector3.Scale(bounds.min, scale);
		bounds.max = Vector3.Scale(bounds.max, scale);
		mBoundss[rroow, ccoull] = bounds;
		// 针对每一列都能生成一个包含每行高度的面积，说明Constrain是为每列而设定
		mCouses[ccoull].Encapsulate(bounds);
		// 生成包含每一列宽度的面积，说明Horizontal是为每行而设定
		mLow[rroow].Encapsulate(bounds);

		Bounds cou = mCouses[ccoull];
		Bounds low = mLow[rroow];
		return low.size.y;
	}

	private void RepositionVariableSize(List<Transform> children) {
	}

	/// <summary>
	/// Active children of the content root, in sibling order.
	/// </summary>
	private List<Transform> GetChildList() {

		Transform trans = this._Child;
		
		List<Transform> list = new List<Transform>();
		
		for (int i = 0; i < trans.childCount; ++i)
		{
			Transform t = trans.GetChild(i);
			if (t && NGUITools.GetActive(t.gameObject))
			{
				list.Add(t);
			}
		}
		return list;
	}


}
