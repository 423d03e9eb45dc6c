/*
 * Lets the user swipe between pages using three recycled slot objects, the first three children,
 * which rest at -width, 0 and +width. Dragging the middle slot shifts all three slots. On release,
 * the middle slot's offset decides whether the slots tween one step and swap roles or tween back.
 * SetShowPage supplies the content list, and each slot receives content by reparenting the
 * Transform that a delegate returns.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a slot's transform with the TweenPosition added to it, stored per slot in dictPage.
/// </summary>
public struct PageConfig
{
	public Transform pageTrans;
	public TweenPosition pageTween;
	public PageConfig(Transform pageTrans,TweenPosition pageTween)
	{
		this.pageTrans = pageTrans;
		this.pageTween = pageTween;
	}
}

public class PageDrag : MonoBehaviour 
{
    public delegate Transform SetPageInfo();

	/// <summary>
	/// True from the start of a turn or snap-back tween until TweenEndCallback runs; while it is
	/// set, drags and new tweens are ignored.
	/// </summary>
	private bool isMoving;
	private Transform trans;
	private float pageWidth;
	/// <summary>
	/// Role slots that rotate among Page1 to Page3 each time PlayTweenPos runs, so middlePage need
	/// not be Page2.
	/// </summary>
	private GameObject leftPage, middlePage, rightPage;
	private float pageMoveLimit;
	private Vector2 leftPos,middlePos,rightPos,targetPos,changePos;

	private GameObject tempLeft,tempMiddle,tempRight,current,next,change;
	private float duration = 0.5f;
	private PageConfig changeConfig,currentConfig,nextConfig,leftConfig,middleConfig,rightConfig;

	private GameObject Page1, Page2, Page3;
	private Dictionary<GameObject, PageConfig> dictPage = new Dictionary<GameObject, PageConfig>();
    private List<SetPageInfo> setPageList = new List<SetPageInfo>();
    /// <summary>
    /// Highest valid content index (list count minus one), not the count.
    /// </summary>
    private int pageCount;
    private int currengPage;

	void Awake()
	{
        isMoving = false;
		trans = transform;
		Page1 = trans.GetChild(0).gameObject;
		Page2 = trans.GetChild(1).gameObject;
		Page3 = trans.GetChild(2).gameObject;

		leftPage = Page1;
		middlePage = Page2;
		rightPage = Page3;

		SetPageConfig(Page1);
		SetPageConfig(Page2);
		SetPageConfig(Page3);
        
        UIEventListener.Get(Page1.gameObject).onDrag = this.OnDragPage;
        UIEventListener.Get(Page2.gameObject).onDrag = this.OnDragPage;
        UIEventListener.Get(Page3.gameObject).onDrag = this.OnDragPage;
        UIEventListener.Get(Page1.gameObject).onDragEnd = this.OnDragPageEnd;
        UIEventListener.Get(Page2.gameObject).onDragEnd = this.OnDragPageEnd;
        UIEventListener.Get(Page3.gameObject).onDragEnd = this.OnDragPageEnd;
	}

	void OnEnable()
	{
		pageWidth = Page1.GetComponent<UIWidget> ().width;
		// A swipe must pass a quarter of the page width to turn; width 640 puts the slots at -640,
		// 0 and 640 with a threshold of 160.
		pageMoveLimit = pageWidth / 4;
		var tempH = Page1.transform.localPosition.y;

		leftPos = new Vector2 (-pageWidth,tempH);
		middlePos = new Vector2 (0,tempH);
		rightPos = new Vector2 (pageWidth,tempH);
	}

	/// <summary>
	/// Until this runs, pageCount and currengPage are 0, so every drag targets index 1 or -1 and is
	/// ignored.
	/// </summary>
	public void SetShowPage(List<SetPageInfo> pageInfoList,int showIndex)//0,1,2
	{
        setPageList = pageInfoList;
        pageCount = setPageList.Count - 1;
        currengPage = showIndex;
		// Out-of-range neighbours, such as index -1 when showIndex is 0, leave that slot's content
		// unchanged.
		SetPageDetail (currengPage - 1, leftPage);
		SetPageDetail (currengPage, middlePage);
		SetPageDetail (currengPage+1, rightPage);
	}

	private void SetPageConfig(GameObject go)
	{
		TweenPosition tPos = go.AddComponent<TweenPosition>();
		tPos.duration = duration;
		tPos.enabled = false;
		// Each tween clears isMoving when it finishes; all tweens share one duration and start
		// together, so the first to finish ends the move.
		EventDelegate.Add (tPos.onFinished,new EventDelegate.Callback(TweenEndCallback));

		PageConfig config = new PageConfig(go.transform,tPos);
		dictPage.Add (go,config);
	}

	private void OnDragPage(GameObject go, Vector2 delta)
	{
		if (isMoving) 
		{
			return;
		}

		// Only the middle slot drags. A leftward delta aims at the next page and a rightward one
		// at the previous page; if that index is out of range nothing moves, so the ends can't be
		// dragged past.
		if (middlePage == go) 
		{
			float move = delta.x;
			int tempPageIndex = currengPage;
			if (move < 0) 
			{
				tempPageIndex++;
			}
			else
			{
				tempPageIndex--;
			}
			
			if (tempPageIndex <= pageCount && tempPageIndex >= 0)
			{

                // 拖动奖励界面下方的条目（Left，Middle，Right）
				PageConfig tPageConLeft = dictPage[leftPage];
                tPageConLeft.pageTrans.localPosition += Vector3.right * move;

                PageConfig tPageConMid = dictPage[middlePage];
                tPageConMid.pageTrans.localPosition += Vector3.right * move;
				PageConfig tPageConRigth = dictPage[rightPage];

                tPageConRigth.pageTrans.localPosition += Vector3.right * move; 
			}
		}
	}
	
	private void OnDragPageEnd(GameObject go)
	{
		// The middle slot's x is its offset from rest at 0; with width 640, an offset of -200
		// passes -160, so PlayTweenPos(true) shows the next page.
		float deltaX = dictPage [middlePage].pageTrans.localPosition.x;
		if (deltaX > pageMoveLimit || deltaX < -pageMoveLimit) 
		{
			if (deltaX > pageMoveLimit)
			{
				PlayTweenPos(false);
			}
			else
			{
				PlayTweenPos(true);
			}
		}
		else
		{
			PlayResetTween();
		}
	}

	private void SetPageDetail(int pageIndex, GameObject page)
	{
		if (pageIndex < 0 || pageIndex > pageCount)
			return;

		// The delegate is invoked on each call, and the Transform it returns is reparented under
		// the slot.
		setPageList [pageIndex].Invoke().parent = dictPage[page].pageTrans;
	}
	
	private void PlayTweenPos(bool isLeft)
	{
		if (isMoving)
			return; 

		isMoving = true;

		// Swipe left: the middle slot slides to leftPos and the right slot to the centre, while
		// the old left slot jumps to rightPos with content for the new currengPage + 1.
		if (isLeft) 
		{
			change = leftPage;
			current = middlePage;
			next = rightPage;
			targetPos = leftPos;
			changePos = rightPos;

			tempLeft = middlePage; 
			tempMiddle = rightPage; 
			tempRight = leftPage;

			currengPage++;
            SetPageDetail(currengPage + 1, change);
		} 
		else 
		{
			change = rightPage;
			current = middlePage;
			next = leftPage;
			targetPos = rightPos;
			changePos = leftPos;

			tempLeft = rightPage; 
			tempMiddle = leftPage; 
			tempRight = middlePage;

			currengPage--;
            SetPageDetail(currengPage - 1, change);
		}
		
		changeConfig = dictPage [change];
		currentConfig = dictPage [current];
		nextConfig = dictPage [next];

		changeConfig.pageTrans.localPosition = changePos;

		currentConfig.pageTween.from = currentConfig.pageTrans.localPosition;
		currentConfig.pageTween.to = targetPos;
		currentConfig.pageTween.ResetToBeginning ();

		nextConfig.pageTween.from = nextConfig.pageTrans.localPosition;
		nextConfig.pageTween.to = middlePos;
		nextConfig.pageTween.ResetToBeginning ();
		
		currentConfig.pageTween.PlayForward ();
		nextConfig.pageTween.PlayForward ();

		// Roles are reassigned at once, before the tweens end, so later lookups already use the
		// new layout.
		leftPage = tempLeft; 
		middlePage = tempMiddle; 
		rightPage = tempRight;
	}

	private void PlayResetTween()
	{
		if(isMoving)
			return;

		isMoving = true;

		// Snap-back: all three slots tween from wherever the drag left them to their rest
		// positions.
		leftConfig = dictPage [leftPage];
		middleConfig = dictPage [middlePage];
		rightConfig = dictPage [rightPage];
		
		leftConfig.pageTween.from = leftConfig.pageTrans.localPosition;
		leftConfig.pageTween.to = leftPos;
		leftConfig.pageTween.ResetToBeginning ();
		
		middleConfig.pageTween.from = middleConfig.pageTrans.localPosition;
		middleConfig.pageTween.to = middlePos;
		middleConfig.pageTween.ResetToBeginning ();
		
		rightConfig.pageTween.from = rightConfig.pageTrans.localPosition;
		rightConfig.pageTween.to = rightPos;
		rightConfig.pageTween.ResetToBeginning ();
		
		leftConfig.pageTween.PlayForward ();
		middleConfig.pageTween.PlayForward ();
		rightConfig.pageTween.PlayForward ();
	}

	void OnDisable()
	{
		// Places the slots at the rest positions saved by the last OnEnable, without tweens.
		leftPage.transform.localPosition = leftPos;
		middlePage.transform.localPosition = middlePos;
		rightPage.transform.localPosition = rightPos;
	}
	
	void TweenEndCallback()
	{
		isMoving = false;
	}

	public bool IsMoving
	{
		get{
			return isMoving;
		}
	}
}
