/*
 * Drives one board piece: its touch input, its look for each type code, and its movement tweens.
 * Awake caches the child "mAnimal" object, its UISprite and its UISpriteAnimation, so every later
 * method uses those three and needs Awake to have run first. Shrink and Amplification chain into
 * one swap effect: the piece shrinks to nothing, takes its new row, column and type through
 * SetName and SetSprite, then grows back. Press and drag events go out through
 * Framework.Broadcaster with the cached row and column. Drag state is shared with other code
 * through GlobalVariable.IsSliding.
 */
using System;
using System.Collections;
using UnityEngine;

public class DrawAnimal : MonoBehaviour
{
	/// <summary>
	/// Sprite, m_Animation and m_GameObj all come from the same "mAnimal" child, so the root
	/// object's own scale and active state stay apart from the visual.
	/// </summary>
	private UISprite Sprite;

	public int mRow;

	public int mCol;

	public int m_Type;

	/// <summary>
	/// Counts drag events since the last press; OnDrag uses it to send the drag message once and
	/// the release message once per gesture.
	/// </summary>
	private int DragCout;

	private GameObject m_gBlinkAni;

	private UISpriteAnimation mAnimtion;

	/// <summary>
	/// Root transform, cached for MoveTo's tween start point.
	/// </summary>
	private Transform mTf;

	private GameObject m_GameObj;

	private UISpriteAnimation m_Animation;

	private Vector3 m_Pos = default(Vector3);
	
	private void Awake()
	{
		this.Sprite = base.gameObject.transform.Find("mAnimal").GetComponent<UISprite>();
		this.m_Animation = base.gameObject.transform.Find("mAnimal").GetComponent<UISpriteAnimation>();
		this.m_GameObj = base.gameObject.transform.Find("mAnimal").gameObject;
		this.mTf = base.transform;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Stores the grid position used by every broadcast and by the completion check in
	/// AmplificationAni. Type codes 8 to 13 get the same object name as codes 1 to 6. Code 0, 7, 14
	/// and any other code leave the name as it was.
	/// </summary>
	public void SetName(int row, int col, int type)
	{
		this.mRow = row;
		this.mCol = col;
		switch (type)
		{
		case 1:
			base.gameObject.name = "baise";
			break;
		case 2:
			base.gameObject.name = "heise";
			break;
		case 3:
			base.gameObject.name = "hongse";
			break;
		case 4:
			base.gameObject.name = "huangse";
			break;
		case 5:
			base.gameObject.name = "lanse";
			break;
		case 6:
			base.gameObject.name = "zise";
			break;
		case 8:
			base.gameObject.name = "baise";
			break;
		case 9:
			base.gameObject.name = "heise";
			break;
		case 10:
			base.gameObject.name = "hongse";
			break;
		case 11:
			base.gameObject.name = "huangse";
			break;
		case 12:
			base.gameObject.name = "lanse";
			break;
		case 13:
			base.gameObject.name = "zise";
			break;
		case 15:
			base.gameObject.name = "gongniu";
			break;
		case 16:
			base.gameObject.name = "bianlian";
			break;
		}
	}

	/// <summary>
	/// The first half of the swap effect; the second half starts by itself when the shrink ends.
	/// </summary>
	public void Shrink(int row, int col, int type)
	{
        base.StartCoroutine(this.ShrinkAni(row, col, type));
	}

	/// <summary>
	/// The idle animation is turned off first so it can't change frames while the piece shrinks.
	/// </summary>
	private IEnumerator ShrinkAni(int row, int col, int type)
	{
		this.m_Animation.enabled = false;
		bool isSize = true;

		// From 90 the scale drops 4 per fixed step: after 22 steps it is 2, the 23rd gives -2,
		// which is clamped to 0 and ends the loop.
		float x = 90f;
		float y = 90f;
		
		while (isSize)
		{
			x -= 4f;
			y -= 4f;
			this.m_GameObj.transform.localScale = new Vector3(x, y, 0f);
			if (this.m_GameObj.transform.localScale.x <= 0f)
			{
				this.m_GameObj.transform.localScale = new Vector3(0f,0f, 0f);
				isSize = false;
			}
			yield return new WaitForFixedUpdate();
		}
		// Row, column and type are passed on unchanged, so the new look is applied only when the
		// piece is at zero scale.
		Amplification(row,  col,  type);
	}

	public void Amplification(int row, int col, int type)
	{
        base.StartCoroutine(this.AmplificationAni(row,  col,  type));
	}

	/// <summary>
	/// Sets the name and sprite before growing, so the new type shows from the first frame.
	/// </summary>
	private IEnumerator AmplificationAni(int row, int col, int type)
	{
		bool isSize = true;
		float x=0;
		float y=0;
		this.SetName(row, col, type);
		this.SetSprite(type);
		
		// From 0 the scale rises 4 per fixed step and reaches exactly 100 on the 25th step, where
		// the clamp ends the loop.
		while (isSize)
		{
			x += 4f;
			y += 4f;
			this.m_GameObj.transform.localScale = new Vector3(x, y, 0f);
			if (this.m_GameObj.transform.localScale.x >= 100f)
			{
				 this.m_GameObj.transform.localScale = new Vector3(100f, 100f, 0f);
				isSize = false;
			}
			yield return new WaitForFixedUpdate();
		}
		// Only the coroutine for the cell at row 6, column 6 tells GameMain, which sits three
		// levels above this object, that the refresh is complete. The coroutines for other cells
		// end without notifying anything.
		if (row == 6 && col == 6)
		{
            GameMain gameMain = base.gameObject.transform.parent.parent.parent.GetComponent<GameMain>();
			
			gameMain.CompleteRefrshCheck();
		}
	}

	/// <summary>
	/// Hides only the visual child; the root stays active and keeps taking input.
	/// </summary>
	public void Hidden()
	{
		this.m_GameObj.gameObject.SetActive(false);
	}

	/// <summary>
	/// Re-activates both the root and the child and stops any running animation, so a piece hidden
	/// earlier shows again before the switch picks its look.
	/// </summary>
	public void SetSprite(int type)
	{
		this.m_Type = type;
		base.gameObject.SetActive(true);
		this.m_GameObj.gameObject.SetActive(true);
		this.m_Animation.enabled = false;
		this.m_Animation.Reset();
		switch (type)
		{
		// Type 0 is an empty cell: the visual child is off but the root stays active.
		case 0:
			this.m_GameObj.gameObject.SetActive(false);
			base.gameObject.SetActive(true);
			break;
		case 1:
            this.Sprite.spriteName = "baiji00101";
			break;
		case 2:
            this.Sprite.spriteName = "xiongcanji00101";
			break;
		case 3:
            this.Sprite.spriteName = "hongji00101";
			break;
		case 4:
            this.Sprite.spriteName = "huangji00101";
			break;
		case 5:
            this.Sprite.spriteName = "lanji00101";
			break;
		case 6:
            this.Sprite.spriteName = "ziji00101";
			break;
		// Types 8 to 13 loop an animation at 5 frames per second, using a different frame prefix
		// from the still sprite that types 1 to 6 use.
		case 8:
			this.m_Animation.enabled = true;
			this.m_Animation.loop = true;
			this.m_Animation.framesPerSecond = 5;
			this.Sprite.spriteName = "baiji00901";
			this.m_Animation.namePrefix = "baiji009";
			break;
		case 9:
			this.m_Animation.enabled = true;
			this.m_Animation.loop = true;
			this.m_Animation.framesPerSecond = 5;
			this.Sprite.spriteName = "xiongcanji00901";
			this.m_Animation.namePrefix = "xiongcanji009";
			break;
		case 10:
			this.m_Animation.enabled = true;
			this.m_Animation.loop = true;
			this.m_Animation.framesPerSecond = 5;
			this.Sprite.spriteName = "hongji00901";
			this.m_Animation.namePrefix = "hongji009";
			break;
		case 11:
			this.m_Animation.enabled = true;
			this.m_Animation.loop = true;
			this.m_Animation.framesPerSecond = 5;
			this.Sprite.spriteName = "huangji00901";
			this.m_Animation.namePrefix = "huangji009";
			break;
		case 12:
			this.m_Animation.enabled = true;
			this.m_Animation.loop = true;
			this.m_Animation.framesPerSecond = 5;
			this.Sprite.spriteName = "lanji00901";
			this.m_Animation.namePrefix = "lanji009";
			break;
		case 13:
			this.m_Animation.enabled = true;
			this.m_Animation.loop = true;
			this.m_Animation.framesPerSecond = 5;
			this.Sprite.spriteName = "ziji00901";
			this.m_Animation.namePrefix = "ziji009";
			break;
		case 15:
			this.m_Animation.enabled = true;
			this.m_Animation.loop = true;
			this.m_Animation.framesPerSecond = 5;
			this.Sprite.spriteName = "gongniu00101";
			this.m_Animation.namePrefix = "gongniu001";
			break;
		// Type 16 is the only look that plays at 10 frames per second.
		case 16:
			this.m_Animation.enabled = true;
			this.m_Animation.loop = true;
			this.m_Animation.framesPerSecond = 10;
			this.Sprite.spriteName = "bianlian001";
			this.m_Animation.namePrefix = "bianlian00";
			break;
		// Any code not listed, such as 7 or 14, turns off the whole piece, input included.
		default:
			base.gameObject.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Plays the movement frames once, at 20 frames per second. A value outside 1 to 6 keeps the
	/// previous prefix.
	/// </summary>
	public void CreataMoveAni(int value)
	{
		this.m_Animation.enabled = true;
		this.m_Animation.loop = false;
		this.m_Animation.framesPerSecond = 20;
		switch (value)
		{
		case 1:
			this.m_Animation.namePrefix = "baiji005";
			break;
		case 2:
			this.m_Animation.namePrefix = "xiongcanji005";
			break;
		case 3:
			this.m_Animation.namePrefix = "hongji005";
			break;
		case 4:
			this.m_Animation.namePrefix = "huangji005";
			break;
		case 5:
			this.m_Animation.namePrefix = "lanji005";
			break;
		case 6:
			this.m_Animation.namePrefix = "ziji005";
			break;
		}
		// Reset after the new prefix so playback starts again from its first frame.
		this.m_Animation.Reset();
	}

	/// <summary>
	/// Also sets the still first frame, so after the one-shot selection frames the sprite is a
	/// known image.
	/// </summary>
	public void CreataSelectedAni(int value)
	{
        this.m_Animation.enabled = true;
		this.m_Animation.loop = false;
		this.m_Animation.framesPerSecond = 20;
		switch (value)
		{
		case 1:
            this.Sprite.spriteName = "baiji00101";
			this.m_Animation.namePrefix = "baiji002";
			break;
		case 2:
            this.Sprite.spriteName = "xiongcanji00101";
			this.m_Animation.namePrefix = "xiongcanji002";
			break;
		case 3:
            this.Sprite.spriteName = "hongji00101";
			this.m_Animation.namePrefix = "hongji002";
			break;
		case 4:
            this.Sprite.spriteName = "huangji00101";
			this.m_Animation.namePrefix = "huangji002";
			break;
		case 5:
            this.Sprite.spriteName = "lanji00101";
			this.m_Animation.namePrefix = "lanji002";
			break;
		case 6:
            this.Sprite.spriteName = "ziji00101";
			this.m_Animation.namePrefix = "ziji002";
			break;
		}
		this.m_Animation.Reset();
	}

	/// <summary>
	/// On press down the drag counter and the shared sliding flag are cleared and the special
	/// message is sent. On release the selected message goes out only if no drag happened in
	/// between.
	/// </summary>
	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			this.DragCout = 0;
			GlobalVariable.IsSliding = false;
            Framework.Broadcaster.Broadcast(GlobalMsg.MSG_ANIMAL_SPECIAL, this, new ClickEvent(this.mRow, this.mCol));
		}
		else
		{
			if (GlobalVariable.IsSliding)
			{
				return;
			}
            Framework.Broadcaster.Broadcast(GlobalMsg.MSG_ANIMAL_SELECTED, this, new ClickEvent(this.mRow, this.mCol));
		}
	}

    /// <summary>
    /// The first drag event sets IsSliding and sends the drag message with the mouse position. The
    /// second sends the drag-release message. Later events return early. Trace: count 0 sends drag
    /// and becomes 1, count 1 sends release and becomes 2, count 2 returns.
    /// </summary>
    private void OnDrag(Vector2 delta)
	{
		if (this.DragCout == 0)
		{
			GlobalVariable.IsSliding = true;
            Framework.Broadcaster.Broadcast(GlobalMsg.MSG_ANIMAL_DRAG, this, new DragEvent(this.mRow, this.mCol, Input.mousePosition.x, Input.mousePosition.y));
		}
		if (this.DragCout >= 2)
		{
			return;
		}
		if (this.DragCout >= 1)
		{
            Framework.Broadcaster.Broadcast(GlobalMsg.MSG_ANIMAL_DRAGRELEASE, this, new DragEvent(this.mRow, this.mCol, Input.mousePosition.x, Input.mousePosition.y));
		}
		this.DragCout++;
	}

    /// <summary>
    /// Adds a new linear TweenPosition from the current local position to localPos, lasting 0.08
    /// seconds.
    /// </summary>
    public void MoveTo(Vector3 localPos, System.Collections.Generic.List<Vector2> EvetList, Action<System.Collections.Generic.List<Vector2>> callback)
	{

		TweenPosition tween = base.gameObject.AddComponent<TweenPosition>();
        tween.from = this.mTf.localPosition;
		tween.to = localPos;
        tween.method = UITweener.Method.Linear;
        tween.duration = 0.08f;
		// When the tween finishes it removes its own component, so repeated moves don't pile up
		// tweens, and then hands EvetList to the callback if one was given.
		tween.onFinished = delegate(UITweener tweener)
		{
            Destroy(tween);
			if (callback != null)
			{
				callback(EvetList);
			}
		};
	}

	private void OnDestroy()
	{
	}
}
