/*
 * Runs a 7x7 match-three board: MyMapData holds an integer code per cell and MyAnimal holds the
 * DrawAnimal view drawn for it, while m_LockList marks cells still being cleared or refilled so
 * input and matching skip them. Awake builds the views and a fully locked empty board, and Start
 * fills the data and plays the Ready and Go scale animations, after which GameStart subscribes the
 * Broadcaster input handlers and unlocks the board. A click pair or a drag goes to SwapAnimation,
 * whose tween completion NullEliminateList tests the swap on a copy with CheckCanErasable; matches
 * are scored by CountEliminatScores, removed by EliminateAnimal and refilled through MoveDown,
 * FallCheck, StartFall and MoveCompleteSet, which calls RefreshMapData to rescan until no match is
 * left and then CheckIsDiedLock. Update starts the GameOverDispose state machine once
 * GlobalVariable.GameTime reaches zero, and Chain with its slider methods drives a combo bar that
 * sets m_double to 2 for a timed super period.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using MiniJSON;
using Framework;

public class GameMain : MonoBehaviour {
	/// <summary>
	/// Only RefreshMapA takes this delegate type.
	/// </summary>
	public delegate bool MyBoolFunction();

	/// <summary>
	/// Found by the name "_Animal"; every tile view, refill tile, tractor icon and most effects and
	/// score popups are parented under it, so their local positions share the (col*90, -row*90)
	/// grid.
	/// </summary>
	private GameObject _Animal;
	/// <summary>
	/// Found by the name "Panel"; CountEliminatScores hands it to CreatScoresAni for the "cool" and
	/// "perfect" texts.
	/// </summary>
	private GameObject _Panel;

	/// <summary>
	/// Prefab from "Prefab/mAnimal"; CreatAnimal instantiates it 49 times and FallCheck
	/// instantiates more for each refill.
	/// </summary>
	private GameObject Animal;
	private GameObject m_Panel;
	/// <summary>
	/// Multiplies the distance the chain bar must grow to give the fill time; going from 0.5 to
	/// 0.75 takes 0.25 * 1.5 = 0.375 s.
	/// </summary>
	const float IncreaseSpeed = 1.5f;
	/// <summary>
	/// Multiplies the bar's current value to give the drain time, so a full bar empties in 0.8 s
	/// and a half bar in 0.4 s.
	/// </summary>
	const float DicreaseSpeed = 0.8f;
	/// <summary>
	/// Length of the closing part of super time during which ShowSubSliderTime runs the bar down
	/// from full to empty.
	/// </summary>
	const float ClearTime = 0.8f;
	/// <summary>
	/// Amount each Chain call adds to the bar target, so four calls from empty reach 1 and start
	/// super time.
	/// </summary>
	const float AddSlotValue = 0.25f;
	/// <summary>
	/// Super time lasts SuperTimeBasic + sg_SuperLevel * SuperTimeAdd seconds; at level 2 that is
	/// 2.6 + 0.8 = 3.4 s.
	/// </summary>
	const float SuperTimeBasic = 2.6f;
	const float SuperTimeAdd = 0.4f;
	/// <summary>
	/// The bar starts draining when no Chain call comes within ChainTimeBasic + sg_ChainLevel *
	/// ChainTimeAdd seconds; at level 1 that is 2.0 s.
	/// </summary>
	const float ChainTimeBasic = 1.7f;
	const float ChainTimeAdd = 0.3f;

	// 偵知Animal節點用
	public GameObject ScoresAnimation;

	/// <summary>
	/// CreatAnimal starts from this position, but it overwrites x with col * AnimalWide and z with
	/// -2, so only its y affects row 0.
	/// </summary>
	public static Vector3 StartLocalPos;
	/// <summary>
	/// Cell pitch in local units; the rest of the class places cell (row, col) at (col * 90, -row *
	/// 90).
	/// </summary>
	private static float AnimalWide = 90;
	private static float AnimalHigh = 90;
	/// <summary>
	/// Indexed [row, col]; StartFall and CheckCanErasable swap these references when tiles move, so
	/// a cell's view object changes over a game.
	/// </summary>
	public DrawAnimal[,] MyAnimal = new DrawAnimal[7, 7];
	/// <summary>
	/// Codes seen in this class: 0 for a cleared cell, 1 to 6 for normal tiles from Random.Range(1,
	/// 7), 8 to 14 written by SmileDraw, 15 written by GnDraw and 16 written by ChangePosLock.
	/// </summary>
	public int[,] MyMapData = new int[7, 7];
	public List<Vector2> mEliminateList = new List<Vector2>();

	// 存放双击时的RowCol值小于2
	private List<Vector2> m_ClickList = new List<Vector2>();

	// 存放拖动时脚本类GoDragEvent
	public List<DragEvent> DragEventList = new List<DragEvent>();
	// 存放拖动时RowCol值小于2
	private List<Vector2> m_DragEventList = new List<Vector2>();
	// 存放解锁后可以消除的物体对象名称
	private List<Vector2> m_CanEliminates = new List<Vector2>();
	// 存储创建的提示物体[用来最后消除]
	private List<Vector2> m_PromptList = new List<Vector2>();
	// 双击后锁定物体序列
	private List<Vector2> m_ClickLockList = new List<Vector2>();
	// 存放拖拉拉移动图片位置
	private List<Vector2> m_TractorIconList = new List<Vector2>();

	// 保存被选中的对象
	private List<Vector3> m_SelectedList = new List<Vector3>();
	// 保存被选中闪烁对象
	private List<Vector3> m_BlinkList = new List<Vector3>();

	/// <summary>
	/// CheckIsDiedLock saves every code above 7 here before regenerating, and MapData writes them
	/// back at random cells and empties the list.
	/// </summary>
	private List<int> m_ChonghuiSmie = new List<int>();

	/// <summary>
	/// CheckGnPos appends row, column and the code the cell held, in z, for each normal tile it
	/// clears.
	/// </summary>
	private List<Vector3> m_ESList = new List<Vector3>();

	/// <summary>
	/// Cells in the middle of a clear or fall. Input and GetRow/GetCol treat a cell as blocked when
	/// any entry in its column has a row index equal to or greater than its own, because cells at
	/// or above a cleared cell are still moved by the fall; MoveCompleteSet removes the cleared
	/// cells once the fall has landed.
	/// </summary>
	public List<Vector2> m_LockList = new List<Vector2>();
	public List<int> m_SubTime = new List<int>();

	public GameObject m_mCamera;

	// 拖拉机消除数据集合
	public List<Vector2> m_ETractorList = new List<Vector2>();
	/// <summary>
	/// Scratch list for SpecialEliminate of cells it leaves in place (codes above 7 and the tractor
	/// cell); the scoring pass unlocks them and then clears it.
	/// </summary>
	public List<Vector2> m_SheepBombList = new List<Vector2>();

	public GameObject m_Jiangli;

	/// <summary>
	/// Filled by the non-scoring passes of SpecialEliminate with every cell they handled; the next
	/// scoring pass appends these cells to its own list and clears this one.
	/// </summary>
	public List<Vector2> new_SheepBomList = new List<Vector2>();

	// 拖拉机图标物体
	private GameObject m_TractorIconObj;
	// 是否实例化了拖拉机图标对象
	private GameObject m_TractorIcon = null;

	// 检查是否出现0可消除状态状态时间计算
	private float promptTime;
	// 检查是否打开后一定时间检测一次时间计算[避免 新开游戏时候一进来消除闪烁]
	private float startCheckTime;

	public GameObject m_GamePanel;
	public GameObject ReadyObj;
	public GameObject GoObj;
	public GameObject TimeOver;

	// 判断是否是开始计时
	private bool kaishijishi = false;

	private int m_MaxScore = 0;

	public GameObject m_gNiuButton;

	/// <summary>
	/// Incremented once per group by CountEliminatScores; reaching exactly 20 calls CreateChange,
	/// and ChangeEliminate and GameStart reset it to 0.
	/// </summary>
	private int EChangeCount = 0;
	/// <summary>
	/// Incremented once per group by CountEliminatScores; reaching exactly 10 calls
	/// DrawTractorIcon, and TractorEliminate and GameStart reset it to 0.
	/// </summary>
	private int ETractorCount = 0;

	public SpecialEffects m_SEMgr = new SpecialEffects();

	// 	喜羊羊数量
	public UILabel m_SheepNum;

	public GameObject m_iTween;

	public GameObject m_Chain;

	// 消除分数倍数
	private int m_double = 1;

	private GameObject m_DieAnition;

	public GameObject m_PauseUI;	//_Game

	public GameObject m_Barrier;
	public GameObject m_Barrier1;
	public GameObject m_Barrier2;

	public GameObject m_EndUI;
	public UILabel m_MaxScoreLabel;
	public UILabel m_CurrentScoreLabel;

	/// <summary>
	/// The AudioSources on the sibling "Camera" object: index 0 plays music, 1 and 2 play effects,
	/// and PromptDestroy stops index 3.
	/// </summary>
	private AudioSource[] m_mMusic = null;
	/// <summary>
	/// Slots 0 to 15 are loaded in InitGameData only when the matching music or sound toggle is on,
	/// so the others stay null; every Play call is guarded by the same toggle.
	/// </summary>
	private AudioClip[] m_mClip = new AudioClip[30];

	private bool m_EndGame = false;

	public UILabel m_kaishishijian;
	public UILabel m_jieshushijian;
	public UILabel m_Score;

	public float jiaohuansudu;
	public float xiaoluosudu;

	public float Readyshijian;
	public float ReadyfangdaX;
	public float ReadyfangdaY;

	public float goshijian;
	public float gofangdaX;
	public float gofangdaY;

	/// <summary>
	/// 0 while the Ready sprite grows, 1 once it has passed 115 percent of its base size and
	/// shrinks.
	/// </summary>
	private int ReadyStats = 0;
	private int GoStats = 0;

	/// <summary>
	/// Current scale shared by Ready and Go; each resets both to 0 before handing on.
	/// </summary>
	private float x, y;
	/// <summary>
	/// Tick counter shared by Ready (75 ticks) and Go (120 ticks).
	/// </summary>
	private int CountTime;

	bool m_bGameOver = false;
	private float m_fTime = 0;
	/// <summary>
	/// State of GameOverDispose, stepping 1 to 6; it is 7 after GameOver runs, and no case handles
	/// 7.
	/// </summary>
	int m_iGameOverNum = 1;
	bool m_bScale = true;
	/// <summary>
	/// m_bSmiling, m_bGn and m_bChange mean "scan the board for the next special tile";
	/// m_Scomplete, m_GnComplete and m_bChangeComplete mean "one was started, wait until m_LockList
	/// is empty before scanning again".
	/// </summary>
	bool m_bSmiling = true;
	bool m_Scomplete = false;
	bool m_bGn = true;
	bool m_GnComplete = false;
	bool m_bChange = true;
	bool m_bChangeComplete = false;

	/// <summary>
	/// Time since GameTime ran out; Update waits for 0.5 s and an empty m_LockList before the end
	/// sequence begins.
	/// </summary>
	private float GameTimeLock = 0;

	/// <summary>
	/// Lets Update start the Show_Animation chain only once.
	/// </summary>
	private bool isAnimation = true;

	public GameObject Over_Animation;
	public GameObject Time_Over;

	private float timer;

	private int m_ChallengeTaskNum = 0;
	private int m_DayTaskNum = 0;
	private int m_IsDayTask = 0;
	private int m_IsChallengeTask = 0;

	bool m_bHideTimeOver = true;

	public GameObject youkepingzhang;
	public GameObject youkeUI;

	public GameObject animals;
	public GameObject Pause_Pingzhang;

	public UILabel goRankingLbl;	//排行榜顯示
	public UILabel goGoldLbl;	//金錢
	public GameObject goLoadingUI;	// 逃跑Loading
	public GameObject loading;
	public GameObject loadingLbl;
	public GameObject loadingWWWLbl;

	private Dictionary<string, object> dictJson;

	// 死局检查时存放可消除位置
	private List<Vector2> m_DiedLockList = new List<Vector2>();
	private int Value;
	private int Value1;
	private int Value2;
	private int MaxMoveRow;

	// 排行榜默认数据
	private Dictionary<string, int> RankingDict = new Dictionary<string, int>() {
		{ "Player01", 150000 },
		{ "Player02", 200000 },
		{ "Player03", 250000 },
		{ "Player04", 300000 },
		{ "Player05", 350000 },
		{ "Player06", 400000 },
		{ "Player07", 450000 },
		{ "Player08", 500000 },
		{ "Player09", 550000 },
		{ "Player10", 600000 }
	};

	/// <summary>
	/// InitGameData has its only yield at its end, so StartCoroutine runs all of its setup here,
	/// before Start calls GameStartAnimation, which needs m_mMusic and MyAnimal.
	/// </summary>
	void Awake() {
		m_SEMgr.InitGameObj();
		StartCoroutine(InitGameData());
	}

	// Use this for initialization
	void Start () {
		GameStartAnimation();
	}

	/// <summary>
	/// Resources are loaded only when their cached field is null. CreatAnimal has to run before
	/// EmptyArray because Draw writes into the MyAnimal views; EmptyArray also puts all 49 cells in
	/// m_LockList, which keeps input and matching off until GameStart clears it.
	/// </summary>
	IEnumerator InitGameData() {

		if (_Animal == null) {
			_Animal = GameObject.Find("_Animal");
		}
		if (_Panel == null) {
			_Panel = GameObject.Find("Panel");
		}
		if (Animal == null) {
			Animal = Resources.Load("Prefab/mAnimal") as GameObject;
		}
		if (m_TractorIconObj == null) {
			m_TractorIconObj = Resources.Load("Prefab/TractorIcon") as GameObject;
		}
		if (m_DieAnition == null) {
			m_DieAnition = Resources.Load ("Prefab/DieAnimation") as GameObject;
		}

		GlobalVariable.GameOver = false;

		// The AudioSources are taken from the "Camera" child of this object's grandparent, so that
		// hierarchy must exist.
		m_mMusic = transform.parent.parent.Find("Camera").gameObject.GetComponents<AudioSource>();
		if (GlobalVariable.isMusicOn) {
			m_mClip[0] = Resources.Load("Music/GameMusic") as AudioClip;
		}
		if (GlobalVariable.isSoundOn) {
			m_mClip[1] = Resources.Load("Music/Ready") as AudioClip;
			m_mClip[2] = Resources.Load("Music/go") as AudioClip;
			m_mClip[3] = Resources.Load("Music/tishi") as AudioClip;
			m_mClip[4] = Resources.Load("Music/jinzhi") as AudioClip;
			m_mClip[5] = Resources.Load("Music/sanxiao") as AudioClip;
			m_mClip[6] = Resources.Load("Music/cool") as AudioClip;
			m_mClip[7] = Resources.Load("Music/super") as AudioClip;
			m_mClip[8] = Resources.Load("Music/mianyangzhadan") as AudioClip;
			m_mClip[9] = Resources.Load("Music/tuolaji") as AudioClip;
			m_mClip[10] = Resources.Load("Music/gongniu") as AudioClip;
			m_mClip[11] = Resources.Load("Music/ChaoJiMoShi") as AudioClip;
			m_mClip[12] = Resources.Load("Music/jiaohuashibai") as AudioClip;
			m_mClip[13] = Resources.Load("Music/jieshu") as AudioClip;
			m_mClip[14] = Resources.Load("Music/xiaolian") as AudioClip;
			m_mClip[15] = Resources.Load ("Music/BianLianXiaodongWu") as AudioClip;
		}

		m_SheepNum.text = GlobalVariable.sg_SleepLevel.ToString();

		CreatAnimal();
		EmptyArray();

		// Sends cells (1,2) and (1,3) through SwapAnimation with IsCallback false, which tweens
		// both views and schedules NullEliminateList as the completion.
		List<Vector2> vtPos = new List<Vector2> ();
		Vector2 m_vtPos;
		m_vtPos.x = 1;
		m_vtPos.y = 2;
		vtPos.Add (m_vtPos);
		m_vtPos.x = 1;
		m_vtPos.y = 3;
		vtPos.Add (m_vtPos);
		SwapAnimation(vtPos, false);

		yield return 0;
	}

	void DeleteiTween() {
		Destroy(m_iTween);
		m_iTween = null;
	}

	/// <summary>
	/// Deactivates all 49 view objects without changing MyMapData.
	/// </summary>
	public void HiddenAnimal() {
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				MyAnimal[i, j].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 加惊爆炸 
	/// </summary>
	/// <returns>The smile.</returns>
	List<Vector2> ESmile(int x, int y) {
		// Returns the 3x3 block centred on (x, y), centre included, clipped to the board: an
		// interior cell gives 9 cells and the corner (0,0) gives (0,0), (0,1), (1,0) and (1,1).
		Vector2 vtT;
		List<Vector2> m_EList = new List<Vector2> ();
		for (int i = x-1; i < x - 1 + 3; i++) {
			if (i <= -1 || i > 6)
				continue;
			for (int j = y - 1; j < y - 1 + 3; j++) {
				if (j <= -1 || j > 6)
					continue;
				vtT.x = i;
				vtT.y = j;
				m_EList.Add(vtT);
			}
		}
		return m_EList;
	}

	// Update is called once per frame
	void Update () {
		// This block runs every frame until m_bGameOver is set: it shows m_Barrier2, sets
		// GlobalVariable.GameOver and stops the clock, and once 0.5 s have passed and no cells are
		// locked it clears selection and prompts, shows TimeOver at zero scale for GameOverDispose
		// to grow, and starts the banner animation.
		if (GlobalVariable.GameTime <= 0 && !m_bGameOver) {
			m_Barrier2.SetActive(true);
			GlobalVariable.GameOver = true;
			transform.FindChild("Game/NumberImage").GetComponent<ShowTime>().CloseGametime();
			GameTimeLock += Time.deltaTime;
			if (GameTimeLock > 0.5f && m_LockList.Count == 0) {
				SelecteSet();
				PromptDestroy();
				m_EndGame = true;
				TimeOver.SetActive(true);
				TimeOver.transform.localScale = new Vector3(0, 0, 0);
				if (isAnimation) {
					Show_Animation_1();
				}
				m_bGameOver = true;
			}
		}

		// Once set, GameOverDispose advances its state machine once per frame.
		if (m_bGameOver) {
			GameOverDispose();
		}
		// The hint timer runs only while kaishijishi is set and play is neither over nor paused;
		// PromptDestroy zeroes it and sets the flag again after every clear.
		if (kaishijishi) {
			if (!GlobalVariable.GameOver && !GlobalVariable.sg_isPause) {
				promptTime += Time.deltaTime;
				// The hint delay is 4.5 - 0.5 * sg_GoatLevel seconds, so level 3 waits 3.0 s;
				// CheckPrompt runs once and the flag drops until the next PromptDestroy.
				if(promptTime > 4.5f - GlobalVariable.sg_GoatLevel * 0.5f) {
					CheckPrompt();
					kaishijishi = false;
				}
			}
		}
	}

	// 游戏结束动画隐藏UI
	void Show_Animation_1() {
		// Show_Animation_1 to Show_Animation_9 each set one pose of Over_Animation and Invoke the
		// next; the gaps add up to 0.03 + 0.05 * 3 + 0.6 + 0.05 * 3 = 0.93 s, with the longest
		// pause on the fifth pose.
		isAnimation = false;
		Over_Animation.SetActive (true);
		Over_Animation.transform.localPosition = new Vector3 (-460, -276, 0);
		Over_Animation.transform.localRotation = Quaternion.Euler(0,0,343);
		Invoke ("Show_Animation_2",0.03f);
	}
	// 游戏结束动画第2帧
	void Show_Animation_2() {
		Over_Animation.transform.localPosition = new Vector3 (-335, -284, 0);
		Over_Animation.transform.localRotation = Quaternion.Euler(0,0,338);
		Invoke ("Show_Animation_3",0.05f);
	}
	// 游戏结束动画第3帧
	void Show_Animation_3() {
		Time_Over.GetComponent<UISprite>().alpha = 41.0f / 255;
		Over_Animation.transform.localPosition = new Vector3 (-185, -288, 0);
		Over_Animation.transform.localRotation = Quaternion.Euler(0,0,336);
		Invoke ("Show_Animation_4",0.05f);
	}
	// 游戏结束动画第4帧
	void Show_Animation_4() {
		// 255 / 255 is integer division giving 1, so the sprite becomes fully opaque.
		Time_Over.GetComponent<UISprite>().alpha = 255/ 255;
		Over_Animation.transform.localPosition = new Vector3 (-133, -292, 0);
		Over_Animation.transform.localRotation = Quaternion.Euler(0,0,334);
		Invoke ("Show_Animation_5",0.05f);
	}
	// 游戏结束动画第5帧
	void Show_Animation_5() {
		Over_Animation.transform.localPosition = new Vector3 (-135, -295, 0);
		Over_Animation.transform.localRotation = Quaternion.Euler(0,0,333);
		Invoke ("Show_Animation_6",0.6f);
	}
	// 游戏结束动画第6帧
	void Show_Animation_6() {
		Over_Animation.transform.localPosition = new Vector3 (-133, -292, 0);
		Over_Animation.transform.localRotation = Quaternion.Euler(0,0,334);
		Invoke ("Show_Animation_7",0.05f);
	}
	// 游戏结束动画第7帧
	void Show_Animation_7() {
		Over_Animation.transform.localPosition = new Vector3 (-185, -288, 0);
		Over_Animation.transform.localRotation = Quaternion.Euler(0,0,336);
		Invoke ("Show_Animation_8",0.05f);
	}
	// 游戏结束动画第8帧
	void Show_Animation_8() {
		Over_Animation.transform.localPosition = new Vector3 (-430, -278, 0);
		Over_Animation.transform.localRotation = Quaternion.Euler(0,0,341);
		Invoke ("Show_Animation_9",0.05f);
	}
	// 游戏结束动画第9帧
	void Show_Animation_9() {
		// Hides the banner and makes the Time_Over sprite transparent again at the end of the
		// chain.
		Time_Over.GetComponent<UISprite>().alpha = 0.0f / 255;
		Over_Animation.SetActive (false);
		m_bGameOver = true;
	}

	//MyMapData全为0的数组
	public void EmptyArray() {
		// Zeroes every cell and appends all 49 positions to m_LockList, then redraws; GameStart's
		// Clear is what unlocks them.
		Vector2 newVt = new Vector2 ();
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				MyMapData[i, j] = 0;
				newVt.x = i;
				newVt.y = j;
				m_LockList.Add(newVt);
			}
		}
		Draw();
	}

	/// <summary>
	/// 游戏开始动画
	/// </summary>
	public void GameStartAnimation() {
		// Any tractor icon is destroyed and forgotten before new data is generated.
		if (m_TractorIconList.Count != 0) {
			Destroy(m_TractorIcon);
			m_TractorIcon = null;
			m_TractorIconList.Clear();
		}
		MapData ();
		// Runs the dead-board check on the fresh data, which regenerates it when no move, special
		// tile or sg_SleepLevel charge is available.
		CheckIsDiedLock();
		// Ready then ticks every Readyshijian seconds after a 0.05 s delay, so the Ready phase
		// lasts about 75 * Readyshijian seconds.
		InvokeRepeating("Ready",0.05f,Readyshijian);
		if (GlobalVariable.isSoundOn) {
			m_mMusic[1].clip = m_mClip[1];
			m_mMusic[1].Play();
		}
	}

	//开始游戏前3秒动画画Ready
	private void Ready() {
		// Each tick grows the scale by (ReadyfangdaX, ReadyfangdaY) until both axes pass 115
		// percent of 255 x 120, that is 293.25 x 138, and then shrinks it, pinning the transform
		// at 255 x 120 once both axes are back at or under that size.
		CountTime++;
		if(ReadyStats==0){
			ReadyObj.transform.localScale = new Vector3(x+=ReadyfangdaX,y+=ReadyfangdaY,0);
			if(x>=255f*1.15 && y>=120f*1.15){
				ReadyStats = 1;
			}
		}else{
			ReadyObj.transform.localScale = new Vector3(x-=ReadyfangdaX,y-=ReadyfangdaY,0);
			if(x<= 255f && y<=120f){
				ReadyObj.transform.localScale = new Vector3(255,120,0);
			}
		}
		// On the 75th tick the Ready sprite is hidden, the "go" clip plays, the shared x, y and
		// CountTime are reset and Go starts ticking every goshijian seconds.
		if(CountTime==75){
			CancelInvoke("Ready");
			if (GlobalVariable.isSoundOn) {
				m_mMusic[1].clip = m_mClip[2];
				m_mMusic[1].Play();
			}
			ReadyObj.transform.localScale = new Vector3(0,0,0);
			ReadyObj.SetActive(false);
			x = 0;
			y = 0;
			CountTime = 0;
			InvokeRepeating("Go",0.05f,goshijian);
		}
	}	
	//开始游戏前3秒动画画Go
	private void Go() {
		// Same pulse as Ready with a 196 x 105 base and a peak at 115 percent of it; after 120
		// ticks it calls GameStart 0.02 s later and starts the music.
		CountTime++;
		if(GoStats==0){
			GoObj.transform.localScale = new Vector3(x+=gofangdaX,y+=gofangdaY,0);
			if(x>=196*1.15 && y>=105*1.15){
				GoStats = 1;
			}
		}else{
			GoObj.transform.localScale = new Vector3(x-=gofangdaX,y-=gofangdaY,0);
			if(x<= 196f && y<=105f){
				GoObj.transform.localScale = new Vector3(196,105,0);
			}
		}
		if(CountTime==120){
			CancelInvoke("Go");
			GoObj.transform.localScale = new Vector3(0,0,0);
			GoObj.SetActive(false);
			x = 0;
			y = 0;
			CountTime = 0;
			Invoke("GameStart",0.02f);
			if (GlobalVariable.isMusicOn) {
				m_mMusic[0].clip = m_mClip[0];
				m_mMusic[0].Play();
			}
		}
	}
	//游戏开始
	private void GameStart(){
		// Input handlers are subscribed only here, so clicks and drags before the end of the Go
		// animation reach nothing; GameOver and HideLoadingUI remove them again with
		// Broadcaster.Clear.
		Broadcaster.AddReceiver(GlobalMsg.MSG_ANIMAL_SPECIAL, SpecialClick);
		Broadcaster.AddReceiver(GlobalMsg.MSG_ANIMAL_SELECTED, ClickPos);
		Broadcaster.AddReceiver(GlobalMsg.MSG_ANIMAL_DRAG, DragStart);
		Broadcaster.AddReceiver(GlobalMsg.MSG_ANIMAL_DRAGRELEASE, DragEnd);

		GlobalVariable.IsGameStart = true;
		GlobalVariable.isTime = true;
		EChangeCount = 0;
		ETractorCount = 0;
		transform.FindChild("Game/NumberImage").GetComponent<ShowTime>().StartGametime();

		GlobalVariable.TotalScore = 0;
		GlobalVariable.sg_STCount = 0;
		GlobalVariable.sg_BombCount = 0;
		GlobalVariable.sg_TTCount = 0;
		GlobalVariable.sg_FourCount = 0;
		GlobalVariable.sg_FiveCount = 0;
		GlobalVariable.sg_isPause = false;

		Draw();
		// Empties the 49 locks added by EmptyArray, which frees the board for input and matching.
		m_LockList.Clear();
		kaishijishi = true;
		m_EndGame = false;
	}

	//绵羊炸弹按钮: 公牛从上冲下
	private void GongNiuClick() {
		// Needs a started game that is not over, at least one sg_SleepLevel charge and no locked
		// cells; the charge is spent and the counter label refreshed before the prefab spawns.
		if (!GlobalVariable.IsGameStart || GlobalVariable.GameOver || GlobalVariable.sg_SleepLevel <= 0 || m_LockList.Count != 0) {
			return;
		}
		GlobalVariable.sg_SleepLevel--;
		m_SheepNum.text = GlobalVariable.sg_SleepLevel.ToString();
		GlobalVariable.sg_BombCount++;
		PromptDestroy();
		// The "Prefab/GongNiu" instance is parented to this object with its own local scale kept;
		// the shown code does not start any clearing from here.
		GameObject gongNiu = Instantiate(Resources.Load("Prefab/GongNiu")) as GameObject;
		Transform tf = gongNiu.transform;
		Vector3 scale = tf.localScale;
		tf.parent = transform;
		tf.localScale = scale;
	}

	//游戏结束处理
	void GameOverDispose() {
		// Each case is one step of the end sequence: 1 shows the TimeOver banner, 2 fires a
		// pending tractor, 3 to 5 set off the leftover 8-14, 15 and 16 tiles one at a time, and 6
		// either loops back to 2 or calls GameOver.
		switch (m_iGameOverNum) {
		case 1:
			// m_fTime counts only while in case 1: the banner tweens to full size over 0.5 s, is
			// hidden at 1.0 s together with the pause UI, and the machine moves on at 1.5 s.
			m_fTime += Time.deltaTime;
			if (m_bScale) {
				if (GlobalVariable.isSoundOn) {
					m_mMusic[1].clip = m_mClip[13];
					m_mMusic[1].Play();
				}
				m_bScale = false;
				TweenScale ts = TimeOver.AddComponent<TweenScale>();
				ts.duration = 0.5f;
				ts.to = new Vector3(174, 91, -6);
			}
			if (m_fTime >= 1.0f && m_bHideTimeOver) {
				m_bHideTimeOver = false;
				Destroy(TimeOver.GetComponent<TweenScale>());
				TimeOver.SetActive(false);
				if (m_PauseUI.activeSelf) {
					m_PauseUI.SetActive(false);
				}
			}
				if (m_fTime >= 1.5f) {
				m_iGameOverNum = 2;
			}
			break;
		case 2:
			// A pending tractor icon fires on the bottom two rows (ETractorPos on an empty list
			// adds the unlocked cells of rows 5 and 6); otherwise this case waits for m_LockList
			// to empty.
			if (m_TractorIconList.Count != 0) {
				List<Vector2> m_ETlist = new List<Vector2>();
				List<Vector2> m_Remove = new List<Vector2>();
				List<Vector3> SmileList = new List<Vector3>();
				m_ETlist = ETractorPos(m_ETlist);
				ETractor(m_ETlist, SmileList, m_Remove);
				m_SEMgr.CreateTractor(_Animal);
				Destroy(m_TractorIcon);
				m_TractorIconList.Clear();
			}else if (m_LockList.Count == 0) {
				m_iGameOverNum = 3;
			}
			break;
		case 3:
			// Scans row by row for the first code 8 to 14 and explodes its 3x3 block, returning at
			// once; reaching (6,6) without an earlier return means none was found, so the machine
			// moves to case 4.
			if (m_bSmiling) {
				m_bSmiling = false;
				for(int i = 0; i < 7; i++) {
					for (int j = 0; j < 7; j++) {
						if (MyMapData[i, j] > 7 && MyMapData[i, j] < 15) {
							List<Vector2> vtl = ESmile(i, j);
							// The centre is zeroed before SmieEliminate starts, so
							// MeetSmieEliminate cannot pick the same tile again when it scans the
							// block.
							MyMapData[i, j] = 0;

							List<Vector2> EList = new List<Vector2>();
							List<Vector2> m_Remove = new List<Vector2>();
							List<Vector3> SmieList = new List<Vector3>();
							foreach (Vector2 vt in vtl) {
								if (!EList.Contains(vt)) {
									EList.Add(vt);
									m_LockList.Add(vt);
								}
							}
							StartCoroutine(SmieEliminate(i, j, EList, SmieList, m_Remove));
							m_Scomplete = true;
							return;
						}
						else if (i == 6 && j == 6) {
							// Also reached when (6,6) is the only remaining cell without such a
							// code, because any earlier find has already returned.
							m_iGameOverNum = 4;
							m_bSmiling = true;
							m_Scomplete = false;
							return;
						}
					}
				}
			}
			if (m_Scomplete && m_LockList.Count == 0) {
				m_bSmiling = true;
				m_Scomplete = false;
			}
			break;
		case 4:
			if (m_bGn) {
				m_bGn = false;
				for (int i = 0; i < 7; i++) {
					for (int j = 0; j < 7; j++) {
						// Fires the first code 15 tile: its whole row and column are locked first,
						// then CheckGnPos clears them, and after the locks empty m_bGn is set
						// again so the next 15 is found.
						if (MyMapData[i, j] == 15) {
							Vector2 thisVt;
							thisVt.x = i;
							thisVt.y = j;
							ClickEvent m_ClickEvent = new ClickEvent((int)thisVt.x, (int)thisVt.y);

							Vector2 vtl;
							for (int ii = 0; ii < 7; ii++) {
								vtl.x = m_ClickEvent.Row;
								vtl.y = ii;
								if (!m_LockList.Contains(vtl)) {
									m_LockList.Add(vtl);
								}
							}
							for (int jj = 0; jj < 7; jj++) {
								vtl.x = jj;
								vtl.y = m_ClickEvent.Col;
								if (!m_LockList.Contains(vtl)) {
									m_LockList.Add(vtl);
								}
							}
							StartCoroutine(CheckGnPos(m_ClickEvent));
							m_GnComplete = true;
							return;
						}
						else if (i == 6 && j == 6) {
							m_iGameOverNum = 5;
							m_bGn = true;
							m_GnComplete = false;
							return;
						}
					}
				}
			}
			if (m_GnComplete && m_LockList.Count == 0) {
				m_bGn = true;
				m_GnComplete = false;
			}
			
			break;
		case 5:
			// Fires the first code 16 tile through CheckChange, one per pass, the same way as
			// cases 3 and 4.
			if (m_bChange) {
				m_bChange = false;
				for (int i = 0; i < 7; i++) {
					for (int j = 0; j < 7; j++) {
						if (MyMapData[i, j] == 16) {
							Vector2 thisVt;
							thisVt.x = i;
							thisVt.y = j;
							CheckChange(thisVt);
							
							m_bChangeComplete = true;
							return;
						}
						else if (i == 6 && j == 6) {
							m_iGameOverNum = 6;
							m_bChange = true;
							m_bChangeComplete = false;
							return;
						}
					}
				}
			}
			if (m_bChangeComplete && m_LockList.Count == 0) {
				m_bChange = true;
				m_bChangeComplete = false;
			}
			break;
		case 6:
			// Clears during cases 3 to 5 can create a new tractor icon through
			// CountEliminatScores, so case 6 goes back to case 2 until none is left before calling
			// GameOver.
			if (m_TractorIconList.Count == 0) {
				GameOver();
				m_iGameOverNum = 7;
			}
			else {
				m_iGameOverNum = 2;
			}
			break;
		}
	}

	void destroyObjsByTag(string tag) {
		// Destroys every object currently carrying the tag; the null checks skip entries already
		// gone.
		GameObject[] objs = GameObject.FindGameObjectsWithTag(tag);
		foreach (GameObject obj in objs) {
			if ( obj != null && obj.gameObject != null ) {
				Destroy(obj.gameObject);
			}
		}
	}

	//游戏结束
	private void GameOver() {
		// Removes all Broadcaster receivers so the board takes no more input, and stops any bar
		// fill in progress.
		Broadcaster.Clear();
		CancelInvoke("IncreaseSlot");
		if (GameObject.Find("m_SupoerTime")) {
			DestroyImmediate(GameObject.Find("m_SupoerTime"));
		}
		// Guests (isPlayer false) only get the guest panels; tasks, gold, best score and ranking
		// files are updated only for players.
		if(GlobalVariable.isPlayer==false){
			Pause_Pingzhang.SetActive(true);
			youkeUI.SetActive(true);
			youkepingzhang.SetActive(true);
		}else{
			m_Barrier2.SetActive(false);
			Pause_Pingzhang.SetActive(true);
			GlobalVariable.sg_CurrentUI = 12;
			// A task status is recomputed only while it is 0, and both statuses are written to
			// PlayerPrefs either way.
			if (GlobalVariable.sg_IsDayTask == 0) {
				GlobalVariable.sg_IsDayTask = Task.DayTask(GlobalVariable.sg_DayTaskNum, GlobalVariable.sg_IsDayTask);
			}
			if (GlobalVariable.sg_IsChallengeTask == 0) {
				GlobalVariable.sg_IsChallengeTask = Task.ChallengeTask(GlobalVariable.sg_ChallengeTaskNum, GlobalVariable.sg_IsChallengeTask);
			}
			PlayerPrefs.SetInt("challengeTaskStatus",GlobalVariable.sg_IsChallengeTask);
			PlayerPrefs.SetInt("dayTaskStatus",GlobalVariable.sg_IsDayTask);
			PlayerPrefs.Save();
			//获取游戏奖励
			destroyObjsByTag("score");
			destroyObjsByTag("superScore");

			// Gold comes from ReturnGoldByScore and is added to sg_GoldNum, which is saved to
			// PlayerPrefs at the end of this branch.
			int tmpGold = ReturnGoldByScore(GlobalVariable.TotalScore);
			m_Barrier1.SetActive(false);
			GlobalVariable.sg_CurrentUI = 12;
			m_EndUI.SetActive(true);
			ResetGameOverAnimation();
			Invoke("PlayGameOverAnimation", 0.2f);
			m_Barrier.SetActive(true);
			m_CurrentScoreLabel.text = GlobalVariable.TotalScore.ToString();
			goGoldLbl.text = tmpGold.ToString();
			GlobalVariable.sg_GoldNum += tmpGold;

			// Only a strictly larger stored best keeps its label; a tie or a higher score becomes
			// the new best and rewrites the ranking file through UpdateCounterInfo.
			if (GlobalVariable.maxScore > GlobalVariable.TotalScore) {
				m_MaxScoreLabel.text = GlobalVariable.maxScore.ToString();
			}
			else {
				GlobalVariable.maxScore = GlobalVariable.TotalScore;
				m_MaxScoreLabel.text = GlobalVariable.TotalScore.ToString();
				UpdateCounterInfo();
			}
			PlayerPrefs.SetInt("goldNum",GlobalVariable.sg_GoldNum);
			PlayerPrefs.Save();
		}
	}

	private void UpdateCounterInfo(){
		// Reads Counter.txt, whose lines are "name,score"; the line whose name equals
		// GlobalVariable.userName is removed and re-added at the end with the current TotalScore,
		// and when no line matches nothing is added.
		GlobalVariable.counterList.Clear();
		GlobalVariable.counterList = LoadFile(Application.persistentDataPath , "Counter.txt");
		string userInfo;
		string username;
		int grade;
		for (int i = 0; i < GlobalVariable.counterList.Count; i++) {
			userInfo = GlobalVariable.counterList [i].Split (new char[]{ ',' }) [0];
			username = userInfo;
			if (GlobalVariable.userName == username) {
				grade = GlobalVariable.TotalScore;
				GlobalVariable.counterList.RemoveAt (i);
				GlobalVariable.counterList.Add(GlobalVariable.userName+","+grade);
			}
		}
		// The file is deleted and written again one line at a time; CreateOrOPenFile creates it
		// for the first line and appends every later one.
		System.IO.File.Delete(Application.persistentDataPath+"//Counter.txt");
		if(GlobalVariable.counterList.Count!=0){
			for (int i = 0; i < GlobalVariable.counterList.Count; i++) {
				CreateOrOPenFile(Application.persistentDataPath, "Counter.txt", GlobalVariable.counterList[i]);
			}
		}
		GlobalVariable.listRanking.Clear();
		RankingsData tmpRankings;
		tmpRankings = new RankingsData ();
		// Each line must contain a comma followed by an integer, or the index or Convert.ToInt32
		// throws; file entries come first in listRanking, then the RankingDict defaults.
		for (int i = 0; i < GlobalVariable.counterList.Count; i++) {

			tmpRankings.DT_ID = 0;
			tmpRankings.DT_Name = GlobalVariable.counterList [i].Split (new char[]{ ',' }) [0];
			tmpRankings.DT_Score = Convert.ToInt32 (GlobalVariable.counterList [i].Split (new char[]{ ',' }) [1]);
			GlobalVariable.listRanking.Add (tmpRankings);
		}
		foreach (string key in RankingDict.Keys) {
			tmpRankings.DT_ID = 0;
			tmpRankings.DT_Name = key;
			tmpRankings.DT_Score = RankingDict [key];
			GlobalVariable.listRanking.Add (tmpRankings);
		}
	}

	/// <summary>
	/// Creates the or O pen file.
	/// info：要输入的信息
	/// </summary>
	void CreateOrOPenFile(string path,string name,string info)
	{
		// Creates the file when it is missing, otherwise appends, and writes info as one line; the
		// path is joined with "//".
		FileInfo file = new FileInfo(path+"//"+name);
		StreamWriter sw;
		// 如果之前不存在当前文件,创建文件.否者就添加文本内容
		if (!file.Exists)
		{
			sw = file.CreateText();
		}
		else
		{
			sw = file.AppendText();
		}
		sw.WriteLine(info);
		sw.Close();
		sw.Dispose();
	}

	/// <summary>
	/// Loads the file.
	/// </summary>
	List<string> LoadFile(string path,string name) {
		// Any exception from opening, such as a missing file, is swallowed, and the method then
		// returns an empty list.
		StreamReader sr = null;
		try{
			sr = File.OpenText(path+"//"+name);
		}catch(Exception){
		}
		string line;
		List<string> list = new List<string>();
		if (sr == null) {
			return list;
		}
		while ((line = sr.ReadLine()) != null)
		{
			list.Add(line);
		}
		sr.Close();
		sr.Dispose();
		return list;
	}
	private void PlayGameOverAnimation(){
	}

	//游戏结束动画元素显示设置
	private void ResetGameOverAnimation(){
	}
	
	//根据分数计算获得的金币数
	private int ReturnGoldByScore(int grade){
		// tmpV is drawn from a range that rises with the score band, and gold is tmpV^5 / 70
		// clamped to 10..1000; for 300000 points tmpV lies in 5..10, so tmpV = 5 gives 3125 / 70 =
		// 44 and tmpV = 10 gives 1428, capped at 1000.
		float tmpV = 0;
		float tmpR = UnityEngine.Random.Range(0,1.0f);
		if (grade >= 500000) {
			tmpV = 6 + tmpR*4;
		}
		else if (grade >= 300000) {
			tmpV = 5 + tmpR*5;
		}
		else if (grade >= 200000) {
			tmpV = 4 + tmpR*5;
		}
		else if (grade >= 100000) {
			tmpV = 2 + tmpR*5.5f;
		}
		else if (grade >= 50000) {
			tmpV = 1 + UnityEngine.Random.Range(0,50)/10f;
		}
		else {
			tmpV = tmpR*5.0f;
		}
		// Below 50000 points tmpV is under 5, so the result stays at or under 44 and is lifted to
		// 10 whenever tmpV is below about 3.71.
		int tmpGold = (int)(tmpV*tmpV*tmpV*tmpV*tmpV/70f);
		if (tmpGold > 1000) {
			tmpGold = 1000;
		}
		if (tmpGold < 10) {
			tmpGold = 10;
		}
		return tmpGold;
	}
	// 游戏结束后，退出游戏，获取排行榜
	IEnumerator GetQuitGameData(string url){
		
		// Requests the end-of-game result from url; on a network error only the loading visuals
		// are hidden.
		WWW www = new WWW (url);
		yield return www;
		
		if (www.error != null) {
			loading.SetActive(false);
			loadingLbl.SetActive(false);
			StopCoroutine("GetQuitGameData");
			
		} else {
			// dictJson being set is what lets LoadingRunTime tell that a reply came in.
			dictJson = Json.Deserialize(www.text) as Dictionary<string, object>;
			
			// Result -1 returns to the scene "002" after 1.5 s; result 1 fills gold, best score,
			// ranking and earned gold from the reply's fields and shows the end panel after 1.5 s.
			if (Convert.ToInt32(dictJson["result"]) == -1) {
				yield return new WaitForSeconds(1.5f);
				goLoadingUI.SetActive(false);
				Application.LoadLevel("002");
			}
			if(Convert.ToInt32(dictJson["result"]) == 1){
				goGoldLbl.text = dictJson["addGold"].ToString();
				
				m_Barrier1.SetActive(false);
				GlobalVariable.sg_CurrentUI = 12;
				GlobalVariable.sg_GoldNum = Convert.ToInt32(dictJson["gold"]);
				yield return new WaitForSeconds(1.5f);
				goLoadingUI.SetActive(false);
				m_EndUI.SetActive(true);
				m_Barrier.SetActive(true);
				m_CurrentScoreLabel.text = GlobalVariable.TotalScore.ToString();
				m_MaxScoreLabel.text = dictJson["bestResult"].ToString();
				goRankingLbl.text = dictJson["ranking"].ToString();
				goGoldLbl.text = dictJson["addGold"].ToString();
				
			}
			CancelInvoke("LoadingRunTime");
		}
	}
	
	//强制退出Loading动画
	void LoadingRunTime(){
		// Gives up only while the loading panel is still shown and no reply has been parsed: it
		// shows the other label and calls HideLoadingUI 2 s later.
		if (goLoadingUI.activeSelf && dictJson == null) {
			StopCoroutine ("GetQuitGameData");
			loadingLbl.SetActive(false);
			loadingWWWLbl.SetActive(true);
			GlobalVariable.isConfirmUpLevel = true;
			Invoke("HideLoadingUI",2.0f);
		}
	}
	//隐藏UI，并跳转到关卡选择页面
	void HideLoadingUI(){
		// Resets the started flag and score, drops all Broadcaster receivers and loads the scene
		// "002".
		GlobalVariable.IsGameStart = false;
		GlobalVariable.TotalScore = 0;
		Broadcaster.Clear ();
		goLoadingUI.SetActive(false);
		Application.LoadLevel ("002");
	}
	



	//初始化游戏物体
	private void CreatAnimal() {
		// Rows go down by AnimalHigh and columns right by AnimalWide, so view [i, j] sits at x = j
		// * 90, y = StartLocalPos.y - i * 90, z = -2.
		Vector3 vt = StartLocalPos;
		for (int i = 0; i < 7; i++) {
			vt.z = -2;
			for (int j = 0; j < 7; j++) {
				vt.x = j * AnimalWide;

				GameObject AnimalObj;

				AnimalObj = Instantiate(Animal) as GameObject;
				Transform tf = AnimalObj.transform;
				// Setting parent keeps the world transform, which would alter localScale, so the
				// prefab's local scale is saved and restored; the same step follows every
				// Instantiate in this class.
				Vector3 scale = tf.localScale;
				tf.parent = _Animal.gameObject.transform;
				tf.localPosition = vt;
				tf.localScale = scale;
		
				MyAnimal[i, j] = AnimalObj.GetComponent<DrawAnimal>();
			}
			vt.x = StartLocalPos.x;
			vt.y -= AnimalHigh;
		}
	}

	//销毁一个物体
	public static void DestroyObj(GameObject Obj, float m_time) {
		Destroy(Obj, m_time);
	}

	//检查列数据小于3横着的数据继续随机创建
	private void CheMapLeft(int i, int j, int value) {
		// Rerolls cell (i, j) when the two cells to its left already hold value. Example: (i,0)
		// and (i,1) are 3 and the roll at (i,2) is 3, so the count reaches 2 at (i,0), the cell is
		// rerolled and the new value is checked again by the recursive call, which catches a
		// repeated 3.
		if (j < 2) {
			return;
		}
		int m_num = 0;
		// The loop stops at the first cell that differs from value, so only an unbroken run
		// directly to the left counts.
		for (int fm = j; fm > 0; fm--) {
			if (value.Equals(MyMapData[i, fm - 1])) {
				m_num++;
				if (m_num == 2) {
					MyMapData[i, j] = UnityEngine.Random.Range(1, 7);
					CheMapLeft(i, j, MyMapData[i, j]);
				}
			}
			else {
				return;
			}
		}
	}

	//检查行数据小于3竖着的数据继续随机创建
	private void CheMapUp(int i, int j, int value) {
		// Vertical version of CheMapLeft; after a reroll it checks the new value both to the left
		// and upward, because the new value could complete a horizontal run.
		if(i < 2) {
			return;
		}
		int m_num = 0;
		for (int fm = i; fm > 0; fm--) {
			if (value.Equals(MyMapData[fm - 1, j])) {
				m_num++;
				if (m_num == 2) {
					MyMapData[i, j] = UnityEngine.Random.Range(1, 7);
					CheMapLeft(i, j, MyMapData[i, j]);
					CheMapUp(i, j, MyMapData[i, j]);
				}
			}
			else {
				return;
			}
		}
	}

	//创建数组中的数据
	public void MapData() {
		// Filling row by row and checking only left and up means each new cell is tested against
		// cells already filled.
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				MyMapData[i, j] = UnityEngine.Random.Range(1, 7);
				CheMapLeft(i, j, MyMapData[i, j]);
				CheMapUp(i, j, MyMapData[i, j]);
			}
		}
		// Saved special codes go back on random cells; two picks can land on the same cell, and
		// the later one then replaces the earlier.
		if (m_ChonghuiSmie.Count != 0) {
			for (int i = 0; i < m_ChonghuiSmie.Count; i++) {
				Vector2 vt;
				vt.x = UnityEngine.Random.Range (0, 7);
				vt.y = UnityEngine.Random.Range (0, 7);
				MyMapData [(int)vt.x, (int)vt.y] = m_ChonghuiSmie [i];
			}
			m_ChonghuiSmie.Clear ();
		}
		// Destroys only the icon object and keeps m_TractorIconList; CompleteRefrshCheck and
		// GameStartAnimation decide what happens to the entry.
		if (m_TractorIconList.Count != 0) {
			Destroy(m_TractorIcon);
		}
	}

	//游戏物体显示
	public void Draw() {
		// Pushes every code into its view's sprite and name; the GetSameCount and xCheck methods
		// compare these GameObject names to find equal tiles, so the name set by SetName has to
		// follow MyMapData.
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				MyAnimal[i, j].SetSprite(MyMapData[i, j]);
				MyAnimal[i, j].SetName(i, j, MyMapData[i, j]);
			}
		}
	}

	//拖动开始
	private void DragStart(object obj, EventArgs e) {
		// Each press starts from empty drag and click lists, so a drag cancels a pending first
		// click.
		DragEventList.Clear();
		m_DragEventList.Clear();
		m_ClickList.Clear();
		DragEvent dg = e as DragEvent;
	
		Vector2 vtt;
		vtt.x = dg.Row;
		vtt.y = dg.Col;
		// The press is ignored when any locked cell shares its column at the same or a higher row
		// index, so a cell that a running fall will still move cannot be picked up.
		if (m_LockList.Count != 0) {
			for (int i = 0; i < m_LockList.Count; i++) {
				if (vtt.x <= m_LockList[i].x) {
					for (int j = 0; j < m_LockList.Count; j++) {
						if (vtt.y == m_LockList[i].y) {
							return;
						}
					}
				}
			}
		}
		DragEventList.Add(dg);
		m_DragEventList.Add(vtt);
	}

	//检查是否是锁定状态
	private bool IsLock(List<Vector2> m_DragList) {
		for (int i = 0; i < m_ClickLockList.Count; i++) {
			if (m_DragList[0].Equals(m_ClickLockList[i]) || m_DragList[1].Equals(m_ClickLockList[i])) {
				DragEventList.Clear();
				m_DragEventList.Clear();
				return true;
			}
		}
		for (int i = 0; i < m_LockList.Count; i++) {
			if (m_DragList[1].x <= m_LockList[i].x) {
				for (int j = 0; j < m_LockList.Count; j++) {
					if (m_DragList[1].y == m_LockList[i].y) {
						DragEventList.Clear();
						m_DragEventList.Clear();
						return true;
					}
				}
			}
		}
		return false;
	}

	//拖动结束
	private void DragEnd(object obj, EventArgs e) {
		// Needs a press recorded by DragStart; the release is appended as DragEventList[1] and the
		// X and Y deltas between the two events pick the neighbouring cell.
		if (m_DragEventList.Count < 1 || DragEventList.Count < 1) {
			return;
		}
		m_ClickList.Clear();
		DragEvent dg = e as DragEvent;
		Vector2 vtt;
		vtt.x = dg.Row;
		vtt.y = dg.Col;
		DragEventList.Add(dg);
		// Equal X means a vertical drag: a larger release Y moves to Row - 1, otherwise to Row +
		// 1. A release at exactly the press point also lands here and counts as downward for rows
		// 1 to 5.
		if (DragEventList[1].X - DragEventList[0].X == 0) {
			// Rows 1 to 5 can move either way; the next two branches allow only the direction that
			// stays on the board from row 6 and row 0.
			if (DragEventList[0].Row != 0 && DragEventList[0].Row != 6) {
				if (DragEventList[1].Y > DragEventList[0].Y) {
					vtt.x = DragEventList[0].Row - 1;
					vtt.y = DragEventList[0].Col;
					m_DragEventList.Add(vtt);
				}
				else {
					vtt.x = DragEventList[0].Row + 1;
					vtt.y = DragEventList[0].Col;
					m_DragEventList.Add(vtt);
				}
				// IsLock also clears both drag lists when it refuses, so a refused drag leaves
				// nothing behind.
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				// Both cells go into m_ClickLockList and their colliders are disabled until the
				// swap is resolved; SetLock, SetIdle, CheckCanErasable and MoveCompleteSet undo
				// this.
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			}
			else if (DragEventList[0].Row == 6) {
				// From row 6 only an upward drag (larger release Y) gives a move, to row 5.
				if (DragEventList[1].Y > DragEventList[0].Y) {
					vtt.x = DragEventList[0].Row - 1;
					vtt.y = DragEventList[0].Col;
					m_DragEventList.Add(vtt);
				} else {
					return;
				}
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			} else if (DragEventList[0].Row == 0) {
				// From row 0 only a downward drag gives a move, to row 1.
				if (DragEventList[1].Y < DragEventList[0].Y) {
					vtt.x = DragEventList[0].Row + 1;
					vtt.y = DragEventList[0].Col;
					m_DragEventList.Add(vtt);
				}
				else {
					return;
				}
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			}
		} else if (DragEventList[1].Y - DragEventList[0].Y == 0) {
			// Equal Y means a horizontal drag: a larger release X moves to Col + 1, otherwise to
			// Col - 1, with the edge columns limited to the inward direction.
			if (DragEventList[0].Col != 0 && DragEventList[0].Col != 6) {
				if (DragEventList[1].X > DragEventList[0].X) {
					vtt.x = DragEventList[0].Row;
					vtt.y = DragEventList[0].Col + 1;
					m_DragEventList.Add(vtt);
				} else {
					vtt.x = DragEventList[0].Row;
					vtt.y = DragEventList[0].Col - 1;
					m_DragEventList.Add(vtt);
				}
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			} else if (DragEventList[0].Col == 0) {
				if (DragEventList[1].X > DragEventList[0].X) {
					vtt.x = DragEventList[0].Row;
					vtt.y = DragEventList[0].Col + 1;
					m_DragEventList.Add(vtt);
				} else {
					return;
				}
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			} else if (DragEventList[0].Col == 6) {
				if (DragEventList[1].X < DragEventList[0].X) {
					vtt.x = DragEventList[0].Row;
					vtt.y = DragEventList[0].Col - 1;
					m_DragEventList.Add(vtt);
				}
				else {
					return;
				}
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			}
		}
		else {
			// Diagonal drags are classed by the slope k = dY / dX together with the signs of dX
			// and dY: mostly horizontal goes left or right, mostly vertical goes up (larger Y) or
			// down. Example: dX = 30, dY = 10 gives k = 1/3 with both positive, so the move is to
			// Col + 1.
			float k = (DragEventList[1].Y - DragEventList[0].Y) / (DragEventList[1].X - DragEventList[0].X);
			// Left: |k| < 1 with dX < 0.
			if ((0 < k && k < 1 &&DragEventList[1].X < DragEventList[0].X && DragEventList[1].Y < DragEventList[0].Y) || 
				(-1 < k && k < 0 && DragEventList[1].X < DragEventList[0].X && DragEventList[1].Y > DragEventList[0].Y)) {
				// A move off the board is dropped without swapping.
				if (DragEventList[0].Col != 0) {
					vtt.x = DragEventList[0].Row;
					vtt.y = DragEventList[0].Col - 1;
				} else {
					return;
				}
				m_DragEventList.Add(vtt);
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			} else if ((k <= -1 && DragEventList[1].X < DragEventList[0].X && DragEventList[1].Y > DragEventList[0].Y) || 
				(k > 1 && DragEventList[1].X > DragEventList[0].X && DragEventList[1].Y > DragEventList[0].Y)) {
				// Up: dY > 0 with |k| > 1, or exactly k = -1 when dX < 0.
				if (DragEventList[0].Row != 0) {
					vtt.x = DragEventList[0].Row - 1;
					vtt.y = DragEventList[0].Col;
				} else {
					return;
				}
				m_DragEventList.Add(vtt);
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			} else if ((0 < k && k <= 1 && DragEventList[1].X > DragEventList[0].X && DragEventList[1].Y > DragEventList[0].Y) || 
				(-1 < k && k < 0 && DragEventList[1].X > DragEventList[0].X && DragEventList[1].Y < DragEventList[0].Y)) {
				// Right: dX > 0 with 0 < k <= 1 or -1 < k < 0, so a perfect up-right diagonal (k =
				// 1) counts as right.
				if (DragEventList[0].Col != 6) {
					vtt.x = DragEventList[0].Row;
					vtt.y = DragEventList[0].Col + 1;
				} else {
					return;
				}
				m_DragEventList.Add(vtt);
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			} else if ((k >= 1 && DragEventList[1].X < DragEventList[0].X && DragEventList[1].Y < DragEventList[0].Y) || 
				(k <= -1 && DragEventList[1].X > DragEventList[0].X && DragEventList[1].Y < DragEventList[0].Y)) {
				// Down: dY < 0 with |k| >= 1, so a perfect down-left diagonal (k = 1) and a
				// perfect down-right diagonal (k = -1) both count as down.
				if (DragEventList[0].Row != 6) {
					vtt.x = DragEventList[0].Row + 1;
					vtt.y = DragEventList[0].Col;
				} else {
					return;
				}
				m_DragEventList.Add(vtt);
				if (IsLock(m_DragEventList)) {
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_DragEventList[0]);
				m_ClickLockList.Add(m_DragEventList[1]);
				MyAnimal[(int)m_DragEventList[0].x, (int)m_DragEventList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_DragEventList[1].x, (int)m_DragEventList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_DragEventList, IsCallback);
				DragEventList.Clear();
				m_DragEventList.Clear();
			}
		}
	}

	//创建拖拉机图标
	public void CreateTractorIcon(Transform tfs, GameObject m_Animal) {
		// At most one icon object exists at a time; it is parented under m_Animal at the given
		// tile's local position, with z -3 instead of the tiles' -2.
		if ((m_TractorIcon == null) && (m_TractorIconObj != null)) {
			m_TractorIcon = Instantiate(m_TractorIconObj) as GameObject;
			Transform tf = m_TractorIcon.transform;
			Vector3 scale = tf.localScale;
			m_TractorIcon.name = "TractorIcon";
			tf.parent = m_Animal.gameObject.transform;
			Vector3 vt = tfs.localPosition;
			vt.z = -3;
			tf.localPosition = vt;
			tf.localScale = scale;
		}
	}
	
	//随机生成拖拉机图标掉落点[如果该位置锁定则递归重新获取]
	private void DrawTractorIcon() {
		// Draws random cells until one holds a code of 7 or less, so special tiles never carry the
		// icon; a cleared cell with code 0 can still be chosen.
		Vector2 vt;
		vt.x = UnityEngine.Random.Range(0, 7);
		vt.y = UnityEngine.Random.Range(0, 7);
		while(MyMapData[(int)vt.x, (int)vt.y] > 7) {
			vt.x = UnityEngine.Random.Range(0, 7);
			vt.y = UnityEngine.Random.Range(0, 7);
		}
		// When the chosen cell is locked, TractorIconPosLock starts a new draw through
		// DrawTractorIcon.
		TractorIconPosLock(vt);
	}

	//锁定拖拉机位置
	private void TractorIconPosLock(Vector2 vt){
		// A locked cell is rejected with a fresh random draw, so the icon is only placed on a cell
		// that is not moving.
		if (m_LockList.Count != 0) {
			for (int i = 0; i < m_LockList.Count; i++) {
				if (vt.Equals(m_LockList[i])) {
					DrawTractorIcon ();
					return;
				}
			}
		}
		// The icon is created at the first entry of m_TractorIconList, which the rest of the class
		// treats as the icon's cell.
		m_TractorIconList.Add (vt);
		Transform tfi = MyAnimal [(int)m_TractorIconList [0].x, (int)m_TractorIconList [0].y].transform;
		CreateTractorIcon (tfi, _Animal);
	}

	//生成变身魔女图标
	private void ChangePosLock(Vector2 vt){
		// Like TractorIconPosLock: a locked cell restarts the random draw; otherwise the cell
		// becomes code 16 and its view is updated at once.
		if (m_LockList.Count != 0) {
			for (int i = 0; i < m_LockList.Count; i++) {
				if (vt.Equals(m_LockList[i])) {
					CreateChange();
					return;
				}
			}
		}
		MyMapData [(int)vt.x, (int)vt.y] = 16;
		MyAnimal [(int)vt.x, (int)vt.y].SetName ((int)vt.x, (int)vt.y,16);
		MyAnimal [(int)vt.x, (int)vt.y].SetSprite (16);
	}

	//创建变身魔女
	private void CreateChange() {
		// Redraws while the cell holds a special code or, when an icon exists, while it is the
		// tractor cell.
		Vector2 vt;
		vt.x = UnityEngine.Random.Range(0, 7);
		vt.y = UnityEngine.Random.Range(0, 7);
		if (m_TractorIconList.Count != 0) {
			while(MyMapData[(int)vt.x, (int)vt.y] > 7 || vt == m_TractorIconList[0]) {
				vt.x = UnityEngine.Random.Range(0, 7);
				vt.y = UnityEngine.Random.Range(0, 7);
			}
		}else {
			while (MyMapData [(int)vt.x, (int)vt.y] > 7) {
				vt.x = UnityEngine.Random.Range (0, 7);
				vt.y = UnityEngine.Random.Range (0, 7);
			}
		}

		ChangePosLock(vt);
	}

	//判断变身状态
	private void CheckChange(Vector2 m_ClickEvent) {
		// Zeroes the code 16 tile, then picks a random type 1 to 6 and collects every cell holding
		// exactly that code, skipping the tractor cell; codes 8 to 13 are never equal to it, so
		// those tiles stay.
		Vector2 vt;
		List<Vector2> ChangeList = new List<Vector2>();
		if (GlobalVariable.isSoundOn) {
			m_mMusic[2].clip = m_mClip[15];
			m_mMusic[2].Play();
		}
		// Clears the selection highlight before the clicked tile is blanked.
		SelecteSet();
		MyMapData[(int)m_ClickEvent.x, (int)m_ClickEvent.y] = 0;
		MyAnimal[(int)m_ClickEvent.x, (int)m_ClickEvent.y].SetSprite(0);
		ChangeList.Add(m_ClickEvent);
		if (!m_LockList.Contains(m_ClickEvent)) {
			m_LockList.Add(m_ClickEvent);
		}
		int Vauel = UnityEngine.Random.Range(1, 7);

		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				if (MyMapData [i, j] == Vauel) {
					vt.x = i;
					vt.y = j;
					if (m_TractorIconList.Count != 0) {
						if (vt.Equals (m_TractorIconList [0])) {
							continue;
						}
					}
					ChangeList.Add (vt);
					if (!m_LockList.Contains (vt)) {
						m_LockList.Add (vt);
					}
				}
			}
		}
		StartCoroutine(ChangeEliminate(ChangeList));
	}

	//消除锁定的动物
	private IEnumerator ChangeEliminate(List<Vector2> m_EList) {
		// Each listed cell is blanked, hidden and given a die effect before the shared score is
		// added once for the whole list.
		PromptDestroy();

		int Row = 0;
		int Col = 0;

		if (GlobalVariable.isSoundOn) {
			m_mMusic[1].clip = m_mClip[10];
			m_mMusic[1].Play();
		}
		if (m_EList.Count != 0) {
			for (int i = 0, len = m_EList.Count; i < len; i++) {
				Vector2 v = m_EList[i];
				Row = (int)v.x;
				Col = (int)v.y;

				MyMapData[Row, Col] = 0;
				// The effect position uses the same grid mapping as the views: (col * 90, -row *
				// 90, -2).
				Vector3 DiePos = new Vector3(Col * AnimalWide, -(Row * AnimalHigh), -2);

				MyAnimal[Row, Col].Hidden();
				m_SEMgr.CreateDieAnimation(DiePos, _Animal);
			}
			// base = max(0, n - 7) * 270 + 10000, taken once times a random factor in [1, 1.5)
			// times m_double, plus base times a second random factor times m_double times
			// sg_UpLevel * 0.03. Example: n = 9, both factors 1.2, m_double 1, level 5 gives base
			// 10540 and 12648 + 1897 = 14545.
			int Scores = (int)(((Mathf.Max(0, m_EList.Count - 7)) * 270 + 10000) * UnityEngine.Random.Range(1, 1.5f) * m_double + ((Mathf.Max(0, m_EList.Count - 7)) * 270 + 10000) * UnityEngine.Random.Range(1, 1.5f) * m_double * GlobalVariable.sg_UpLevel * 0.03);
			GlobalVariable.TotalScore += Scores;

			// The popup is always placed at view [3, 3].
			Vector3 vt = MyAnimal[3, 3].transform.localPosition;
			m_SEMgr.RefreshScores(m_Score);
			if (m_double == 2) {
				m_SEMgr.CreataSuperScoresAni(vt, Scores, _Animal);
			} else {
				m_SEMgr.CreataScoresAnimation(vt, Scores, _Animal);
			}
			EChangeCount = 0;
		}
		// The refill waits inside MoveDown; FallCheck gets no new special tiles for this clear.
		StartCoroutine(MoveDown(m_EList, null, null));


		yield return null;
	}

	//生成宫牛图标
	// 获取宫牛位置
	private List<Vector2> CreateGongNiu(List<Vector2> m_Event, List<Vector2> mEliminateEndList, List<Vector2> m_GongNiuList) {
		// Picks where a group's new code 15 tile goes: while walking the group in order, a cell
		// equal to m_Event[0] or m_Event[1] is taken first; otherwise the group's last cell is
		// used. The pick is appended to m_GongNiuList, which is also the return value.
		if (m_Event != null) {
			if (m_Event.Count >= 2) {
				for (int i = 0; i < mEliminateEndList.Count; i++) {
					if (mEliminateEndList[i].x == m_Event[0].x) {
						if (mEliminateEndList[i].y == m_Event[0].y) {
							m_GongNiuList.Add(m_Event[0]);
							return m_GongNiuList;
						}
					}
					if (mEliminateEndList[i].x == m_Event[1].x) {
						if (mEliminateEndList[i].y == m_Event[1].y) {
							m_GongNiuList.Add(m_Event[1]);
							return m_GongNiuList;
						}
					}
				}
			}
		}
		if (mEliminateEndList.Count != 0) {
			m_GongNiuList.Add(mEliminateEndList[mEliminateEndList.Count - 1]);
			return m_GongNiuList;
		}
		return m_GongNiuList;
	}

	//检测宫牛行列数据
	private IEnumerator CheckGnPos(ClickEvent m_ClickEvent) {
		// Order matters here: the clicked tile is blanked and hidden first, so both passes below
		// treat it as an ordinary cleared cell.
		SelecteSet();
		Chain();
		if (GlobalVariable.isSoundOn) {
			m_mMusic[1].clip = m_mClip[10];
			m_mMusic[1].Play();
		}
		PromptDestroy();
		// With the centre zeroed, the row pass adds it to m_EList, and the column pass skips i ==
		// Row so it is not added twice.
		MyMapData[m_ClickEvent.Row, m_ClickEvent.Col] = 0;
		MyAnimal [m_ClickEvent.Row, m_ClickEvent.Col].Hidden();
		List<Vector2> m_EList = new List<Vector2> ();
		Vector2 vtE;
		vtE.x = m_ClickEvent.Row;
		vtE.y = m_ClickEvent.Col;
		// Row pass: the tractor cell and cells with codes above 7 are unlocked and left in place;
		// every other cell is hidden, given a shock effect, recorded in m_ESList and zeroed.
		for (int i = 0; i < 7; i++) {
			if (m_TractorIconList.Count != 0) {
				if ((int)m_TractorIconList [0].x == m_ClickEvent.Row) {
					if ((int)m_TractorIconList [0].y == i) {
						vtE.x = m_ClickEvent.Row;
						vtE.y = i;
						m_LockList.Remove (vtE);
						continue;
					}
				}
			}
			if (MyMapData[m_ClickEvent.Row, i] > 7) {
				vtE.x = m_ClickEvent.Row;
				vtE.y = i;
				m_LockList.Remove(vtE);
			}else {
				
				MyAnimal[m_ClickEvent.Row, i].Hidden();
				Vector3 vtES;
				vtES.x = m_ClickEvent.Row;
				vtES.y = i;
				vtES.z = MyMapData[m_ClickEvent.Row, i];

				Transform tfa = MyAnimal[(int)vtES.x, (int)vtES.y].transform;
				m_SEMgr.CreateElectricShockAni(tfa, _Animal, (int)vtES.z, (int)vtES.x, (int)vtES.y);

				MyMapData[m_ClickEvent.Row, i] = 0;
				m_ESList.Add(vtES);
				vtE.x = m_ClickEvent.Row;
				vtE.y = i;
				m_EList.Add(vtE);
			}
		}
		// Column pass: same rules, except the centre row is only reset to sprite 0, since the row
		// pass already handled it.
		for (int i = 0; i < 7; i++) {
			vtE.x = i;
			vtE.y = m_ClickEvent.Col;
			
			if (MyMapData[i, m_ClickEvent.Col] > 7) {
				m_LockList.Remove(vtE);
			}else {
				if (m_TractorIconList.Count != 0) {
					if ((int)m_TractorIconList [0].x == i) {
						if ((int)m_TractorIconList [0].y == m_ClickEvent.Col) {
							m_LockList.Remove (vtE);
							continue;
						}
					}
				}
				MyAnimal[i, m_ClickEvent.Col].SetSprite(0);
				if (i != m_ClickEvent.Row) {
					MyAnimal[i, m_ClickEvent.Col].Hidden();
					Vector3 vtES;
					vtES.x = i;
					vtES.y = m_ClickEvent.Col;
					vtES.z = MyMapData[i, m_ClickEvent.Col];

					Transform tfa = MyAnimal[(int)vtES.x, (int)vtES.y].transform;
					m_SEMgr.CreateElectricShockAni(tfa, _Animal, (int)vtES.z, (int)vtES.x, (int)vtES.y);


					m_ESList.Add(vtES);
					MyMapData[i, m_ClickEvent.Col] = 0;
					vtE.x = i;
					vtE.y = m_ClickEvent.Col;
					m_EList.Add(vtE);
				}
			}
		}
		// One effect is placed in the tile's column at y -270 (the middle row) and the other in
		// its row at x 270 (the middle column), flagged as horizontal.
		m_SEMgr.CreateLightning(m_ClickEvent.Col * 90, -270, _Animal, false);
		m_SEMgr.CreateLightning(270, -(m_ClickEvent.Row * 90), _Animal, true);
		// 20000 times a random factor in [1, 1.2) times m_double, plus the same with sg_UpLevel *
		// 0.03. Example: factors 1.1, m_double 1, level 0 gives 22000.
		int Scores = (int)(20000 * UnityEngine.Random.Range(1, 1.2f) * m_double + 20000 * UnityEngine.Random.Range(1, 1.2f ) * m_double  * GlobalVariable.sg_UpLevel * 0.03);
		GlobalVariable.TotalScore += Scores;

		Vector3 vt = MyAnimal[m_ClickEvent.Row, m_ClickEvent.Col].transform.localPosition;
		m_SEMgr.RefreshScores(m_Score);
		if (m_double == 2) {
			m_SEMgr.CreataSuperScoresAni(vt, Scores, _Animal);
		} else {
			m_SEMgr.CreataScoresAnimation(vt, Scores, _Animal);
		}
		
		StartCoroutine(MoveDown(m_EList, null, null));

		yield return null;
	}

	//获取喜羊羊位置
	private List<Vector3> SmilePos(List<Vector2> m_Event, List<Vector2> mEliminateEndList, List<Vector3> m_SmileList) {
		// Picks the cell that becomes a code 8-14 tile after a 4 or 5 match: a swapped cell inside
		// the group wins, with z taken from its view's m_Type; otherwise the group's last cell is
		// used with its MyMapData code. Cascade scans pass no swapped cells, so they always take
		// the last cell.
		Vector3 v;
		if (m_Event.Count >= 2) {
			if (mEliminateEndList.Count != 0) {
				for (int i = 0; i < mEliminateEndList.Count; i++) {
					if (mEliminateEndList[i].x == m_Event[0].x) {
						if (mEliminateEndList[i].y == m_Event[0].y) {
							v.x = m_Event[0].x;
							v.y = m_Event[0].y;
							v.z = MyAnimal[(int)m_Event[0].x, (int)m_Event[0].y].m_Type;
							m_SmileList.Add(v);
							return m_SmileList;
						}
					}
					if (mEliminateEndList[i].x == m_Event[1].x) {
						if (mEliminateEndList[i].y == m_Event[1].y) {
							v.x = m_Event[1].x;
							v.y = m_Event[1].y;
							v.z = MyAnimal[(int)m_Event[1].x, (int)m_Event[1].y].m_Type;
							m_SmileList.Add(v);
							return m_SmileList;
						}
					}
				}
			}
		}
		if (mEliminateEndList.Count != 0) {
			v.x = mEliminateEndList[mEliminateEndList.Count - 1].x;
			v.y = mEliminateEndList[mEliminateEndList.Count - 1].y;
			v.z = MyMapData[(int)mEliminateEndList[mEliminateEndList.Count - 1].x, (int)mEliminateEndList[mEliminateEndList.Count - 1].y];
			m_SmileList.Add(v);
			return m_SmileList;
		}
		return m_SmileList;
	}

	//创建喜羊羊并设置显示
	private void SmileDraw(List<Vector3> m_SmileList) {
		// Turns each recorded code into its 8 to 14 form: types 1 to 7 map to 8 to 14, codes
		// already 8 to 14 stay, and anything else becomes 1.
		if (m_SmileList.Count != 0) {
			for (int i = 0; i < m_SmileList.Count; i++) {
				switch ((int)m_SmileList [i].z) {
				case 1:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 8;
					break;
				case 2: 
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 9;
					break;
				case 3:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 10;
					break;
				case 4:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 11;
					break;
				case 5:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 12;
					break;
				case 6:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 13;
					break;
				case 7:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 14;
					break;
				case 8:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 8;
					break;
				case 9: 
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 9;
					break;
				case 10:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 10;
					break;
				case 11:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 11;
					break;
				case 12:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 12;
					break;
				case 13:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 13;
					break;
				case 14:
					MyMapData [(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 14;
					break;
				default:
					MyMapData[(int)m_SmileList [i].x, (int)m_SmileList [i].y] = 1;
					break;
				}
				// The view is updated and the cell unlocked at once, so the new tile stays on the
				// board and takes part in the next scan.
				MyAnimal[(int)m_SmileList [i].x, (int)m_SmileList [i].y].SetName((int)m_SmileList [i].x, (int)m_SmileList [i].y, MyMapData[(int)m_SmileList [i].x, (int)m_SmileList [i].y]);
				MyAnimal[(int)m_SmileList [i].x, (int)m_SmileList [i].y].SetSprite(MyMapData[(int)m_SmileList [i].x, (int)m_SmileList [i].y]);
				Vector2 vt;
				vt.x = m_SmileList [i].x;
				vt.y = m_SmileList [i].y;
				m_LockList.Remove(vt);
			}
		}
	}

	//显示宫牛图片
	private void GnDraw(List<Vector2> m_GongNiuList) {
		// Writes code 15 into each chosen cell and unlocks it, so FallCheck can leave it in place.
		if (m_GongNiuList.Count != 0) {
			for (int i = 0; i < m_GongNiuList.Count; i++) {
				MyMapData[(int)m_GongNiuList[i].x, (int)m_GongNiuList[i].y] = 15;
				MyAnimal[(int)m_GongNiuList[i].x, (int)m_GongNiuList[i].y].SetSprite(MyMapData[(int)m_GongNiuList[i].x, (int)m_GongNiuList[i].y]);
				MyAnimal[(int)m_GongNiuList[i].x, (int)m_GongNiuList[i].y].SetName((int)m_GongNiuList[i].x, (int)m_GongNiuList[i].y, MyMapData[(int)m_GongNiuList[i].x, (int)m_GongNiuList[i].y]);
				m_LockList.Remove(m_GongNiuList[i]);
			}
		}
	}

	//开始把消除动物的上面动物下移
	private IEnumerator MoveDown(List<Vector2> m_Elist, List<Vector3> m_SimeList, List<Vector2> m_GongNiuList) {
		// Waits 0.4 s after the tiles were hidden before anything falls or new specials appear.
		yield return new WaitForSeconds (0.4f);
		// With no special tiles to place, the fall starts with the cleared list alone.
		if (m_SimeList == null || m_SimeList.Count == 0) {
			if (m_GongNiuList == null || m_GongNiuList.Count == 0) {
				FallCheck(m_Elist, null, null, Fall);
				yield break;
			}
		} 
		if (m_SimeList != null || m_SimeList.Count != 0) {
			if (m_GongNiuList != null || m_GongNiuList.Count != 0) {
				FallCheck(m_Elist, m_SimeList, m_GongNiuList, Fall);
				yield break;
			}
		}
		if (m_SimeList != null && m_SimeList.Count != 0) {
			FallCheck(m_Elist, m_SimeList, null, Fall);
			yield break;
		}
		FallCheck (m_Elist, null, m_GongNiuList, Fall);
		yield break;
	}

	//消除前的检查数据
	private void FallCheck(List<Vector2> m_Elist, List<Vector3> m_SimeList, List<Vector2> m_GongNiuList, Action<MoveDownList> m_Fall) {
		// New special tiles are placed first and their cells removed from the cleared list, so
		// they are neither refilled nor moved as gaps; Remove gets the Vector3 converted to
		// Vector2, which drops the code in z.
		if (m_SimeList != null) {
			if (m_SimeList.Count > 0) {
				SmileDraw(m_SimeList);
				for (int i = 0; i < m_SimeList.Count; i++) {
					m_Elist.Remove(m_SimeList[i]);
				}
			}
		}
		if (m_GongNiuList != null) {
			if (m_GongNiuList.Count > 0) {
				GnDraw(m_GongNiuList);
				for (int i = 0; i < m_GongNiuList.Count; i++) {
					m_Elist.Remove(m_GongNiuList[i]);
				}
			}
		}
		// MiddleNum collects the distinct columns of the cleared cells in the order first seen,
		// MaxMiddleNum the lowest cleared row (largest index) for each, and NullposList the pair
		// (column, cleared count) that sets how many new tiles each column needs.
		List<int> MiddleNum = new List<int>();
		List<int> MaxMiddleNum = new List<int>();
		List<DrawAnimal> m_DrawAnimal = new List<DrawAnimal> ();
		List<int> m_DrawType = new List<int> ();
		// Example: cleared (4,2), (5,2), (6,2), (5,3) give MiddleNum [2, 3], MaxMiddleNum [6, 5]
		// and NullposList [(2, 3), (3, 1)].
		for (int i = 0; i < m_Elist.Count; i++) {
			int midd = (int)m_Elist [i].y;
			if (!MiddleNum.Contains (midd)) {
				MiddleNum.Add (midd);
			}
		}
		
		int maxRow;
		for (int i = 0; i < MiddleNum.Count; i++) {
			maxRow = 0;
			for (int j = 0; j < m_Elist.Count; j++) {
				if (m_Elist [j].y == MiddleNum [i]) {
					maxRow = maxRow > (int)m_Elist [j].x ? maxRow : (int)m_Elist [j].x;
				}
				if (j == m_Elist.Count - 1) {
					MaxMiddleNum.Add (maxRow);
				}
			}
		}
		
		List<Vector2> NullposList = new List<Vector2>();
		for (int i = 0; i < MiddleNum.Count; i++) {
			int a = 0;
			for (int j = 0; j < m_Elist.Count; j++) {
				int b = (int)m_Elist [j].y;
				if (MiddleNum [i].Equals (b)) {
					a++;
				}
				if(j == m_Elist.Count - 1){
					Vector2 vtt;
					vtt.x = MiddleNum [i];
					vtt.y = a;
					NullposList.Add(vtt);
				}
			}
		}
		
		// New tiles with random types 1 to 6 are spawned above row 0 at y = 90, 180 and so on in
		// their column; in the example, three appear in column 2 and one in column 3.
		for (int i = 0; i < NullposList.Count; i++) {
			for (int j = 0; j < (int)NullposList[i].y; j++) {
				int ran = UnityEngine.Random.Range (1, 7);
				GameObject m_objanimal;
				Vector3 vt;
				vt.x = (int)NullposList [i].x * AnimalWide;
				vt.y = (j + 1) * AnimalHigh;
				vt.z = 0;

				m_objanimal = Instantiate(Animal) as GameObject;
				Transform tc = m_objanimal.transform;
				Vector3 scl = tc.localScale;
				tc.parent = _Animal.gameObject.transform;
				tc.localPosition = vt;
				tc.localScale = scl;
				m_objanimal.name = "chonghui"+(int)NullposList[i].x + "," + j;
				DrawAnimal cDraw = m_objanimal.GetComponent<DrawAnimal>();
				cDraw.SetSprite(ran);
				m_DrawAnimal.Add(cDraw);        // 新生成的动物
				m_DrawType.Add(ran);
			}
		}
		// The MoveDownList bundles these lists with the new views, their types and the cleared
		// cells; the callback passed in, Fall, is what starts the movement.
		MoveDownList m_MDList = new MoveDownList(MiddleNum, NullposList, MaxMiddleNum, m_DrawAnimal, m_DrawType, m_Elist);
		if (m_Fall != null) {
			m_Fall(m_MDList);
		}
	}
	
	//下落开始
	private void Fall(MoveDownList m_MDList) {
		StartCoroutine(StartFall(m_MDList));
	}

	private IEnumerator StartFall(MoveDownList m_MDList) {
		// Per column, walks up from the lowest cleared row: each cleared cell raises MoveRow, and
		// each kept cell above one moves down by MoveRow. Example: rows 4, 5 and 6 cleared in
		// column 2 move row 3 to 6, row 2 to 5, row 1 to 4 and row 0 to 3.
		bool IsMove = false;
		List<Vector3> m_MoveDownList = new List<Vector3> ();
		if (m_MDList.m_ColList.Count != 0) {
			for (int i = 0; i < m_MDList.m_ColList.Count; i++) {
				int j = m_MDList.m_ColList[i];
				IsMove = false;
				int MoveRow = 0;
				int k = m_MDList.m_RowList[i];
				while (k > -1) {
					Vector2 ElistPos;
					ElistPos.x = k;
					ElistPos.y = j;
					if (m_MDList.m_EList.Contains(ElistPos)) {
						IsMove = true;
						MoveRow++;
					}
					else if (IsMove) {
						// Target position for the kept tile, MoveRow rows lower.
						Vector3 temp = new Vector3(j * AnimalWide, -(k + MoveRow) * AnimalHigh, -2);
						DrawAnimal tempAnimal = MyAnimal[k + MoveRow, j];

						// A tractor icon on the moving cell tweens along and its stored cell is
						// updated, so later code finds it at its new row.
						if (m_TractorIconList.Count != 0) {
							if (k == (int)m_TractorIconList [0].x) {
								if (j == (int)m_TractorIconList [0].y) {
									if (m_TractorIcon != null) {
										iTween.MoveTo (m_TractorIcon, iTween.Hash ("islocal", true, "position", temp, "time", xiaoluosudu, "easeType", iTween.EaseType.easeInQuad));
										Vector2 vtT;
										vtT.x = k + MoveRow;
										vtT.y = j;
										m_TractorIconList [0] = vtT;
									}
								}
							}
						}

						// The views and codes are swapped, not copied: the hidden view of the
						// cleared cell moves up into the vacated slot, and its code 0 marks the
						// gap that the new tiles fill.
						MyAnimal[k + MoveRow, j] = MyAnimal[k, j];
						MyAnimal[k, j] = tempAnimal;
						MyMapData[k + MoveRow, j] = MyMapData[k, j];
						MyMapData[k, j] = 0;
						MyAnimal[k + MoveRow, j].SetName(k + MoveRow, j, MyMapData[k + MoveRow, j]);

						Vector3 vtMove;
						vtMove.x = k + MoveRow;
						vtMove.y = j;
						vtMove.z = MyMapData[k + MoveRow, j];
						// Only normal tiles (codes below 8) are queued for the landing animation
						// in MoveCompleteSet.
						if (vtMove.z < 8) {
							m_MoveDownList.Add (vtMove);
						}
						Vector2 vtCtPos;
						vtCtPos.x = k;
						vtCtPos.y = j;

						iTween.MoveTo(MyAnimal[k + MoveRow, j].gameObject, iTween.Hash("islocal", true, "position", temp, "time", xiaoluosudu, "easeType", iTween.EaseType.easeInQuad, "oncompletetarget", this.gameObject));
					}
					k--;
				}
			}
		}
		// After compaction the gaps in a column are rows 0 to count - 1; new tile j goes to row
		// count - 1 - j, and w indexes the new views and types in spawn order.
		int w = 0;
		for (int i = 0; i < m_MDList.m_NullposList.Count; i++) {
			
			for (int j = 0; j < m_MDList.m_NullposList[i].y; j++) {
				Vector3 vtMove;
				vtMove.x = m_MDList.m_NullposList[i].y - 1 - j;
				vtMove.y = m_MDList.m_NullposList[i].x;
				vtMove.z = m_MDList.m_TypeList[w];
				Vector3 temp = new Vector3((int)m_MDList.m_NullposList[i].x * AnimalWide, -((int)m_MDList.m_NullposList[i].y - 1 - j) * AnimalHigh, -2);
				m_MoveDownList.Add(vtMove);
				// The hidden view left in the gap is handed back to the spawn list and destroyed,
				// and the new view takes its MyAnimal slot.
				DrawAnimal tempAnimal = MyAnimal[(int)(m_MDList.m_NullposList[i].y - 1- j), (int)m_MDList.m_NullposList[i].x];
				MyAnimal[(int)m_MDList.m_NullposList[i].y - 1 - j, (int)m_MDList.m_NullposList[i].x] = m_MDList.m_DrawAnimalList[w];
				m_MDList.m_DrawAnimalList[w] = tempAnimal;
				MyMapData[(int)m_MDList.m_NullposList[i].y - 1 - j, (int)m_MDList.m_NullposList[i].x] = m_MDList.m_TypeList[w];
				MyAnimal[(int)m_MDList.m_NullposList[i].y - 1 - j, (int)m_MDList.m_NullposList[i].x].SetName((int)m_MDList.m_NullposList[i].y - 1 - j, (int)m_MDList.m_NullposList[i].x, m_MDList.m_TypeList[w]);
				tempAnimal.gameObject.SetActive(true);
				Destroy(tempAnimal.gameObject);

				// The last new tile starts MoveCompleteSet with copies of the landed cells and the
				// cleared cells; `continue` skips the w++ that is no longer needed.
				if (i == m_MDList.m_NullposList.Count - 1) {
					if (j == (int)m_MDList.m_NullposList[i].y - 1) {
						List<Vector3> m_temp = new List<Vector3>();
						m_MoveDownList.ForEach(n => {
							m_temp.Add(n);
						});
						EAList m_EAList = new EAList(m_temp, m_MDList.m_EList);
						StartCoroutine(MoveCompleteSet(m_EAList, RefreshMapData));
						iTween.MoveTo(MyAnimal[(int)m_MDList.m_NullposList[i].y - 1 - j, (int)m_MDList.m_NullposList[i].x].gameObject, iTween.Hash("islocal", true, "position", temp, "time", xiaoluosudu, "easeType", iTween.EaseType.easeInQuad, "oncompletetarget", this.gameObject));
						m_MDList.m_DrawAnimalList = null;
						continue;
					}
				}
				iTween.MoveTo(MyAnimal[(int)m_MDList.m_NullposList[i].y - 1- j, (int)m_MDList.m_NullposList[i].x].gameObject, iTween.Hash("islocal", true, "position", temp, "time", xiaoluosudu, "easeType", iTween.EaseType.easeInQuad, "oncompletetarget", this.gameObject));
				w++;
			}
		}
		yield return null;
	}

	private void MoveDownSet() {
	}

	/// <summary>
	/// Starts the landing handling with RefreshMapData as its follow-up.
	/// </summary>
	private void MoveDownAni(EAList m_MAList) {
		StartCoroutine(MoveCompleteSet(m_MAList, RefreshMapData));
	}

	//每下落一个物体启动一次
	private IEnumerator MoveCompleteSet(EAList m_MAList, Action<EAList> Function) {
		// Waits the fall tween time xiaoluosudu, then plays the landing animation on every moved
		// or new normal tile using the code it now holds.
		yield return new WaitForSeconds(xiaoluosudu);
		
		for (int i = 0; i < m_MAList.List1.Count; i++) {
			int z = MyMapData[(int)m_MAList.List1[i].x, (int)m_MAList.List1[i].y];
			MyAnimal[(int)m_MAList.List1[i].x, (int)m_MAList.List1[i].y].CreataMoveAni(z);
		}
		
		// After another 0.2 s each landed cell gets its final sprite, and those still in
		// m_ClickLockList get their colliders back.
		yield return new WaitForSeconds(0.2f);
		for (int i = 0; i < m_MAList.List1.Count; i++) {
			Vector2 vtt;
			vtt.x = m_MAList.List1[i].x;
			vtt.y = m_MAList.List1[i].y;
			int z = MyMapData[(int)vtt.x, (int)vtt.y];
			if (m_ClickLockList.Remove(vtt)) {
				MyAnimal[(int)vtt.x, (int)vtt.y].gameObject.collider.enabled = true;
			}

			MyAnimal[(int)m_MAList.List1[i].x, (int)m_MAList.List1[i].y].SetSprite(z);
		}
		
		// The cleared cells are unlocked before the callback, so the RefreshMapData scan that
		// follows does not skip them as locked.
		for (int i = 0; i < m_MAList.List2.Count; i++) {
			Vector2 vtt;
			vtt.x = m_MAList.List2[i].x;
			vtt.y = m_MAList.List2[i].y;
			m_LockList.Remove(m_MAList.List2[i]);
			if (m_ClickLockList.Remove(vtt)) {
				MyAnimal[(int)vtt.x, (int)vtt.y].gameObject.collider.enabled = true;
			}
		}
		if (Function != null) {
			Function(m_MAList);
		}
	}

	// 一次下落结束后，检查地图数据是否可消除
	private void RefreshMapData(EAList m_MAList) {
		// Works on a copy of MyMapData because CheckCanErasable rewrites codes 8 to 13 in the map
		// it gets.
		List<Vector2> EList1 = new List<Vector2>();
		List<Vector2> EList = new List<Vector2>();
		List<Vector2> m_Remove = new List<Vector2>();
		int[,] EMapData = new int[7, 7];
		System.Array.Copy(MyMapData, EMapData, MyMapData.Length);
		// Type 2 selects cascade scoring and the empty list means no swap to commit; the coroutine
		// runs to its only yield inside this call, so EList1 is already filled on return.
		StartCoroutine(CheckCanErasable(EList1, EMapData, m_Remove, 2));
		EList1.ForEach(i => {
			EList.Add(i);
		});
		// Only a board with no new match and nothing locked is checked for having no moves.
		if (EList.Count == 0 && m_LockList.Count == 0) {
			CheckIsDiedLock();
		}
	}

	private void RefreshMapA(MyBoolFunction Function) {
		if (Function != null) {
			Function();
		}
	}

	//恢复被选中物体的显示
	private void SelecteSet() {
		// ClickPos is the only method that adds here and it calls this first, so the list holds at
		// most one entry, which is restored to its stored code's sprite and removed.
		if (m_SelectedList.Count != 0) {
			for (int i = 0; i < m_SelectedList.Count; i++) {
				MyAnimal[(int)m_SelectedList[i].x, (int)m_SelectedList[i].y].SetSprite((int)m_SelectedList[i].z);
				m_SelectedList.Remove(m_SelectedList[i]);
			}
		}
	}

	//点击特殊物体(宫牛、变身魔女)
	private void SpecialClick(object obj, EventArgs e) {
		// Code 15 and code 16 tiles react only when no cell is locked. A 15 locks its entire row
		// and column before CheckGnPos clears them; a 16 goes to CheckChange.
		ClickEvent ce = e as ClickEvent;
		Vector2 vt;
		Vector2 clickVt;
		clickVt.x = ce.Row;
		clickVt.y = ce.Col;
		if (MyMapData[ce.Row, ce.Col] == 15 && m_LockList.Count == 0) {
			List<Vector2> gnList = new List<Vector2>();
			for (int i = 0; i < 7; i++) {
				vt.x = ce.Row;
				vt.y = i;
				gnList.Add(vt);
				if (!m_LockList.Contains(vt)) {
					m_LockList.Add(vt);
				}
			}
			for (int j = 0; j < 7; j++) {
				vt.x = j;
				vt.y = ce.Col;
				gnList.Add(vt);
				if (!m_LockList.Contains(vt)) {
					m_LockList.Add(vt);
				}
			}
			StartCoroutine(CheckGnPos(ce));
			return;
		}
		if (MyMapData[ce.Row, ce.Col] == 16 && m_LockList.Count == 0) {
			CheckChange(clickVt);
		}
	}

	//点击选中物体
	private void ClickPos(object obj, EventArgs e) {
		// Code 15 and 16 tiles are left to SpecialClick, and clicking one drops any pending first
		// click.
		ClickEvent ce = e as ClickEvent;
		Vector2 vt;
		vt.x = ce.Row;
		vt.y = ce.Col;
		if (MyMapData[(int)vt.x, (int)vt.y] == 15 || MyMapData[(int)vt.x, (int)vt.y] == 16) {
			m_ClickList.Clear();
			return;
		}
		// Cells waiting on a swap and cells at or above a locked cell in their column ignore
		// clicks.
		for (int i = 0; i < m_ClickLockList.Count; i++) {
			if (vt.Equals(m_ClickLockList[i])) {
				return;
			}
		}
		for (int i = 0; i < m_LockList.Count; i++) {
			if (vt.x <= m_LockList[i].x) {
				for (int j = 0; j < m_LockList.Count; j++) {
					if (vt.y == m_LockList[i].y) {
						return;
					}
				}
			}
		}
		// The selection stores position and code so SelecteSet can restore the sprite; only codes
		// below 8 get the selected animation.
		Vector3 selectedVt;
		selectedVt.x = vt.x;
		selectedVt.y = vt.y;
		selectedVt.z = MyMapData[(int)vt.x, (int)vt.y];
		SelecteSet();
		if (selectedVt.z < 8) {
			m_SelectedList.Add(selectedVt);
			MyAnimal[(int)selectedVt.x, (int)selectedVt.y].CreataSelectedAni((int)selectedVt.z);
		}
		// Click state: with none stored the cell becomes the first pick and any pending drag is
		// dropped; with one stored, clicking it again deselects, and a different cell is tested
		// with CanSwap.
		switch (m_ClickList.Count) {
		case 0:
			if (m_DragEventList.Count != 0) {
				m_DragEventList.Clear();
				DragEventList.Clear();
			}
			m_ClickList.Clear();
			m_ClickList.Add(vt);
			break;
		case 1:
			if (m_ClickList.Contains(vt)) {
				m_ClickList.Clear();
			} else {
				m_ClickList.Add(vt);
				// A cell that is not a valid partner becomes the new first pick.
				if (!CanSwap(m_ClickList)) {
					m_ClickList.Clear();
					m_ClickList.Add(vt);
					return;
				}
				bool IsCallback = false;
				m_ClickLockList.Add(m_ClickList[0]);
				m_ClickLockList.Add(m_ClickList[1]);
				MyAnimal[(int)m_ClickList[0].x, (int)m_ClickList[0].y].gameObject.collider.enabled = false;
				MyAnimal[(int)m_ClickList[1].x, (int)m_ClickList[1].y].gameObject.collider.enabled = false;
				SwapAnimation(m_ClickList, IsCallback);
				m_ClickList.Clear();
			}
			break;
		}
	}

	//判断两个物体是否相邻且不同
	private bool CanSwap(List<Vector2> m_cList) {
		// True only for orthogonal neighbours with different codes: (2,3) and (2,4) holding 1 and
		// 4 pass, while the diagonal pair (2,3) and (3,4) fails.
		bool isNeighbour;
		if (m_cList[0].x == m_cList[1].x && Math.Abs(m_cList[0].y - m_cList[1].y) == 1) {
			isNeighbour = true;
		} else if (m_cList[0].y == m_cList[1].y) {
			isNeighbour = Math.Abs(m_cList[0].x - m_cList[1].x) == 1;
		} else {
			isNeighbour = false;
		}
		bool isDifferent = MyMapData[(int)m_cList[0].x, (int)m_cList[0].y] != MyMapData[(int)m_cList[1].x, (int)m_cList[1].y];
		return isNeighbour && isDifferent;
	}

	//交换两个物体的动画
	private void SwapAnimation(List<Vector2> m_EventList, bool IsCallback) {
		// A pair naming the same cell releases its click locks and colliders and swaps nothing.
		if (m_EventList[0].Equals(m_EventList[1])) {
			m_ClickLockList.Remove(m_EventList[0]);
			m_ClickLockList.Remove(m_EventList[1]);
			MyAnimal[(int)m_EventList[0].x, (int)m_EventList[0].y].gameObject.collider.enabled = true;
			MyAnimal[(int)m_EventList[1].x, (int)m_EventList[1].y].gameObject.collider.enabled = true;
			return;
		}
		if (IsCallback && GlobalVariable.isSoundOn) {
			m_mMusic[2].clip = m_mClip[12];
			m_mMusic[2].Play();
		}
		// The completion gets a copy because callers clear m_ClickList or the drag list straight
		// after this call.
		List<Vector2> m_templist1 = new List<Vector2>();
		m_EventList.ForEach(i => {
			m_templist1.Add(i);
		});
		SelecteSet();
		Vector3 firstPos;
		Vector3 secondPos;
		// With IsCallback false the first tile heads for the second cell's position and the second
		// for the first's.
		if (!IsCallback) {
			firstPos = new Vector3((int)m_EventList[0].y * AnimalWide, -((int)m_EventList[0].x * AnimalHigh), -2);
			secondPos = new Vector3((int)m_EventList[1].y * AnimalWide, -((int)m_EventList[1].x * AnimalHigh), -2);
		} else {
			firstPos = new Vector3((int)m_EventList[1].y * AnimalWide, -((int)m_EventList[1].x * AnimalHigh), -2);
			secondPos = new Vector3((int)m_EventList[0].y * AnimalWide, -((int)m_EventList[0].x * AnimalHigh), -2);
		}
		// A tractor icon on either cell tweens with it, and SwapTractor records its new cell when
		// the tween ends.
		if (!IsCallback && m_TractorIconList.Count != 0) {
			if (m_TractorIconList[0].Equals(m_EventList[0])) {
				iTween.MoveTo(m_TractorIcon, iTween.Hash("islocal", true, "position", secondPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_EventList[1], "oncomplete", "SwapTractor", "oncompletetarget", this.gameObject));
			} else if (m_TractorIconList[0].Equals(m_EventList[1])) {
				iTween.MoveTo(m_TractorIcon, iTween.Hash("islocal", true, "position", firstPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_EventList[0], "oncomplete", "SwapTractor", "oncompletetarget", this.gameObject));
			}
		}
		// Only the first tile's tween carries the NullEliminateList completion, so the match test
		// runs once per swap; inactive views are not tweened.
		if (!IsCallback) {
			if (MyAnimal[(int)m_EventList[0].x, (int)m_EventList[0].y].gameObject.activeSelf) {
				iTween.MoveTo(MyAnimal[(int)m_EventList[0].x, (int)m_EventList[0].y].gameObject, iTween.Hash("islocal", true, "position", secondPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_templist1, "oncomplete", "NullEliminateList", "oncompletetarget", this.gameObject));
			}
			if (MyAnimal[(int)m_EventList[1].x, (int)m_EventList[1].y].gameObject.activeSelf) {
				iTween.MoveTo(MyAnimal[(int)m_EventList[1].x, (int)m_EventList[1].y].gameObject, iTween.Hash("islocal", true, "position", firstPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompletetarget", this.gameObject));
			}
		}
	}

	//拖拉机图标随交换移动后更新位置
	private void SwapTractor(Vector2 m_Event) {
		// Sets the icon's stored cell once its tween has finished.
		m_TractorIconList[0] = m_Event;
	}

	private void CheckPos(TwoList m_TwoList) {
		// With no matches in List2, tweens the first cell's tile and any tractor icon on the
		// second cell back to the first cell, and releases the lock with SetLock.
		if (m_TwoList.List2.Count == 0) {
			Vector3 backPos = new Vector3((int)m_TwoList.List1[0].y * AnimalWide, -((int)m_TwoList.List1[0].x * AnimalHigh), -2);
			if (m_TractorIconList.Count != 0) {
				if (m_TractorIconList[0].Equals(m_TwoList.List1[1])) {
					iTween.MoveTo(m_TractorIcon, iTween.Hash("islocal", true, "position", backPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_TwoList.List1[0], "oncomplete", "SwapTractor", "oncompletetarget", this.gameObject));
				}
			}
			if (MyAnimal[(int)m_TwoList.List1[0].x, (int)m_TwoList.List1[0].y].gameObject.activeSelf) {
				iTween.MoveTo(MyAnimal[(int)m_TwoList.List1[0].x, (int)m_TwoList.List1[0].y].gameObject, iTween.Hash("islocal", true, "position", backPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_TwoList.List1[0], "oncomplete", "SetLock", "oncompletetarget", this.gameObject));
			}
		}
	}

	//解除物体锁定
	private void SetIdle(Vector2 m_Event) {
		// SetIdle and SetLock do the same thing: the collider is turned back on and the cell
		// leaves m_ClickLockList.
		MyAnimal[(int)m_Event.x, (int)m_Event.y].gameObject.collider.enabled = true;
		m_ClickLockList.Remove(m_Event);
	}

	private void SetLock(Vector2 m_Event) {
		MyAnimal[(int)m_Event.x, (int)m_Event.y].gameObject.collider.enabled = true;
		m_ClickLockList.Remove(m_Event);
	}

	//交换后没有可消除的物体则换回原位
	private void NullEliminateList(List<Vector2> m_EventList) {
		// Tests the swap on a copy: the two codes are exchanged there and CheckCanErasable scans
		// it as a type 1 swap; it commits the swap to MyAnimal and MyMapData only when it finds
		// matches.
		int[,] EMapData = new int[7, 7];
		System.Array.Copy(MyMapData, EMapData, MyMapData.Length);
		// Copying into EMapData keeps MyMapData unchanged while the swap is only being tried.
		int tempM = EMapData[(int)m_EventList[0].x, (int)m_EventList[0].y];
		EMapData[(int)m_EventList[0].x, (int)m_EventList[0].y] = EMapData[(int)m_EventList[1].x, (int)m_EventList[1].y];
		EMapData[(int)m_EventList[1].x, (int)m_EventList[1].y] = tempM;
		List<Vector2> EList = new List<Vector2>();
		List<Vector2> m_templist1 = new List<Vector2>();
		List<Vector2> m_templist2 = new List<Vector2>();
		m_EventList.ForEach(i => {
			m_templist1.Add(i);
		});
		// The scan runs synchronously up to its final yield, so EList holds its result as soon as
		// StartCoroutine returns.
		StartCoroutine(CheckCanErasable(EList, EMapData, m_templist1, 1));
		EList.ForEach(i => {
			m_templist2.Add(i);
		});
		// With no match the data were never swapped, so each view tweens back to its own cell, the
		// tractor icon follows, and SetLock and SetIdle release the click locks.
		if (m_templist2.Count == 0) {
			Vector3 secondPos = new Vector3((int)m_templist1[1].y * AnimalWide, -((int)m_templist1[1].x * AnimalHigh), -2);
			Vector3 firstPos = new Vector3((int)m_templist1[0].y * AnimalWide, -((int)m_templist1[0].x * AnimalHigh), -2);
			if (m_TractorIconList.Count != 0) {
				if (m_TractorIconList[0].Equals(m_templist1[0])) {
					iTween.MoveTo(m_TractorIcon, iTween.Hash("islocal", true, "position", secondPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_templist1[1], "oncomplete", "SwapTractor", "oncompletetarget", this.gameObject));
				}
				if (m_TractorIconList[0].Equals(m_templist1[1])) {
					iTween.MoveTo(m_TractorIcon, iTween.Hash("islocal", true, "position", firstPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_templist1[0], "oncomplete", "SwapTractor", "oncompletetarget", this.gameObject));
				}
			}
			if (MyAnimal[(int)m_templist1[0].x, (int)m_templist1[0].y].gameObject.activeSelf) {
				iTween.MoveTo(MyAnimal[(int)m_templist1[0].x, (int)m_templist1[0].y].gameObject, iTween.Hash("islocal", true, "position", firstPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_templist1[0], "oncomplete", "SetLock", "oncompletetarget", this.gameObject));
			}
			if (MyAnimal[(int)m_templist1[1].x, (int)m_templist1[1].y].gameObject.activeSelf) {
				iTween.MoveTo(MyAnimal[(int)m_templist1[1].x, (int)m_templist1[1].y].gameObject, iTween.Hash("islocal", true, "position", secondPos, "time", jiaohuansudu, "easeType", iTween.EaseType.linear, "oncompleteparams", m_templist1[1], "oncomplete", "SetIdle", "oncompletetarget", this.gameObject));
			}
		}
	}

	//向左移动一格后是否可消除
	private bool CheckToLeft(int i, int j, int value, string m_Name, List<Vector2> m_CanEliminate) {
		// Asks whether moving the tile at (i, j) one cell left would make a line: first a run of
		// at least 2 equal names further left of the target, then at least 2 above and below the
		// target combined. Example: row 2 holding A, A, B, A in columns 0 to 3, checked from
		// (2,3), finds two As left of column 2 and returns true.
		if (j == 0) {
			return false;
		}
		// The counts compare against the moving tile's own name, so the run needs tiles equal to
		// it beside the target cell.
		int lineCount = GetSameCountLeft(i, j - 1, value, m_Name, m_CanEliminate);
		if (lineCount > 1) {
			return true;
		}
		// A failed test empties m_CanEliminate so that only cells from a successful test remain.
		m_CanEliminate.Clear();
		int topCount = GetSameCountTop(i, j - 1, value, m_Name, m_CanEliminate);
		int downCount = GetSameCountDown(i, j - 1, value, m_Name, m_CanEliminate);
		if (topCount + downCount > 1) {
			return true;
		}
		m_CanEliminate.Clear();
		return false;
	}

	//向右移动一格后是否可消除
	private bool CheckToRight(int i, int j, int value, string m_Name, List<Vector2> m_CanEliminate) {
		// Columns 6 and rows 6 cannot move further right or down, just as column 0 and row 0
		// cannot move left or up.
		if (j > 5) {
			return false;
		}
		int lineCount = GetSameCountRight(i, j + 1, value, m_Name, m_CanEliminate);
		if (lineCount > 1) {
			return true;
		}
		m_CanEliminate.Clear();
		int topCount = GetSameCountTop(i, j + 1, value, m_Name, m_CanEliminate);
		int downCount = GetSameCountDown(i, j + 1, value, m_Name, m_CanEliminate);
		if (topCount + downCount > 1) {
			return true;
		}
		m_CanEliminate.Clear();
		return false;
	}

	//向上移动一格后是否可消除
	private bool CheckToTop(int i, int j, int value, string m_Name, List<Vector2> m_CanEliminate) {
		// Vertical forms of the same test: the run continues in the direction of the move, and the
		// crossing test uses left and right.
		if (i == 0) {
			return false;
		}
		int lineCount = GetSameCountTop(i - 1, j, value, m_Name, m_CanEliminate);
		if (lineCount > 1) {
			return true;
		}
		m_CanEliminate.Clear();
		int leftCount = GetSameCountLeft(i - 1, j, value, m_Name, m_CanEliminate);
		int rightCount = GetSameCountRight(i - 1, j, value, m_Name, m_CanEliminate);
		if (leftCount + rightCount > 1) {
			return true;
		}
		m_CanEliminate.Clear();
		return false;
	}

	//向下移动一格后是否可消除
	private bool CheckToDown(int i, int j, int value, string m_Name, List<Vector2> m_CanEliminate) {
		if (i > 5) {
			return false;
		}
		int lineCount = GetSameCountDown(i + 1, j, value, m_Name, m_CanEliminate);
		if (lineCount > 1) {
			return true;
		}
		m_CanEliminate.Clear();
		int leftCount = GetSameCountLeft(i + 1, j, value, m_Name, m_CanEliminate);
		int rightCount = GetSameCountRight(i + 1, j, value, m_Name, m_CanEliminate);
		if (leftCount + rightCount > 1) {
			return true;
		}
		m_CanEliminate.Clear();
		return false;
	}

	//左边相同物体个数
	private int GetSameCountLeft(int i, int j, int value, string m_Name, List<Vector2> m_CanEliminate) {
		// Counts equal names leftward from the neighbour of (i, j) until the first different one,
		// appending each matching cell; a value of 0 or a cell on the edge counts 0.
		if (j == 0 || value == 0) {
			return 0;
		}
		int count = 0;
		// Only an unbroken run next to the start cell counts.
		for (int k = j - 1; k >= 0; k--) {
			if (MyAnimal[i, k].name.Equals(m_Name)) {
				Vector2 vt;
				vt.x = i;
				vt.y = k;
				m_CanEliminate.Add(vt);
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	//右边相同物体个数
	private int GetSameCountRight(int i, int j, int value, string m_Name, List<Vector2> m_CanEliminate) {
		if (j == 6 || value == 0) {
			return 0;
		}
		int count = 0;
		for (int k = j + 1; k < 7; k++) {
			if (MyAnimal[i, k].name.Equals(m_Name)) {
				Vector2 vt;
				vt.x = i;
				vt.y = k;
				m_CanEliminate.Add(vt);
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	//上边相同物体个数
	private int GetSameCountTop(int i, int j, int value, string m_Name, List<Vector2> m_CanEliminate) {
		if (i == 0 || value == 0) {
			return 0;
		}
		int count = 0;
		for (int k = i - 1; k >= 0; k--) {
			if (MyAnimal[k, j].name.Equals(m_Name)) {
				Vector2 vt;
				vt.x = k;
				vt.y = j;
				m_CanEliminate.Add(vt);
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	//下边相同物体个数
	private int GetSameCountDown(int i, int j, int value, string m_Name, List<Vector2> m_CanEliminate) {
		if (i == 6 || value == 0) {
			return 0;
		}
		int count = 0;
		for (int k = i + 1; k < 7; k++) {
			if (MyAnimal[k, j].name.Equals(m_Name)) {
				Vector2 vt;
				vt.x = k;
				vt.y = j;
				m_CanEliminate.Add(vt);
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	/// <summary>
	/// xCheckLeft, xCheckRight, xCheckUp and xCheckDown count unbroken equal names from (x, y)
	/// outward in one direction without recording cells.
	/// </summary>
	private int xCheckLeft(int x, int y, string name) {
		int count = 0;
		for (int k = y - 1; k > -1; k--) {
			if (MyAnimal[x, k].name.Equals(name)) {
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	private int xCheckRight(int x, int y, string name) {
		int count = 0;
		for (int k = y + 1; k < 7; k++) {
			if (MyAnimal[x, k].name == name) {
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	private int xCheckUp(int x, int y, string name) {
		int count = 0;
		for (int k = x - 1; k > -1; k--) {
			if (MyAnimal[k, y].name == name) {
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	private int xCheckDown(int x, int y, string name) {
		int count = 0;
		for (int k = x + 1; k < 7; k++) {
			if (MyAnimal[k, y].name == name) {
				count++;
			} else {
				break;
			}
		}
		return count;
	}

	//获取连线及周围九宫格的位置
	private List<Vector2> xGetPos(int x, int y, string name) {
		// Returns the cells of a row or column run of at least 3 through (x, y), plus the 3x3
		// block from ESmile around it; cells can appear twice, and the list is empty when neither
		// run reaches 3.
		List<Vector2> posList = new List<Vector2>();
		posList.Clear();
		Vector2 vt;
		int leftCount = xCheckLeft(x, y, name);
		int rightCount = xCheckRight(x, y, name);
		int upCount = xCheckUp(x, y, name);
		int downCount = xCheckDown(x, y, name);
		// The centre is not counted, so more than 1 on the two sides means a line of at least 3.
		bool isRowLine = leftCount + rightCount > 1;
		bool isColLine = upCount + downCount > 1;
		if (!isRowLine && !isColLine) {
			return posList;
		}
		if (isRowLine) {
			for (int i = 0; i < leftCount; i++) {
				vt.x = x;
				vt.y = y - 1 - i;
				posList.Add(vt);
			}
			for (int i = 0; i < rightCount; i++) {
				vt.x = x;
				vt.y = y + 1 + i;
				posList.Add(vt);
			}
		}
		if (isColLine) {
			for (int i = 0; i < upCount; i++) {
				vt.x = x - 1 - i;
				vt.y = y;
				posList.Add(vt);
			}
			for (int i = 0; i < downCount; i++) {
				vt.x = x + 1 + i;
				vt.y = y;
				posList.Add(vt);
			}
		}
		// The block includes (x, y) itself.
		posList.AddRange(ESmile(x, y));
		return posList;
	}

	//显示可消除提示
	private void CheckPrompt() {
		// Hint order: the first tile with a one-step move, then the first code 15 tile, then the
		// first code 16 tile, then a fixed hint while sg_SleepLevel has charges; only the first
		// case that applies is shown.
		Vector2 vt;
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				vt.x = i;
				vt.y = j;
				// A successful test leaves the partner cells in m_CanEliminates; the moving tile
				// is added next and ShowPrompt marks them all.
				if (CheckToLeft(i, j, MyMapData[i, j], MyAnimal[i, j].name, m_CanEliminates) ||
					CheckToRight(i, j, MyMapData[i, j], MyAnimal[i, j].name, m_CanEliminates) ||
					CheckToTop(i, j, MyMapData[i, j], MyAnimal[i, j].name, m_CanEliminates) ||
					CheckToDown(i, j, MyMapData[i, j], MyAnimal[i, j].name, m_CanEliminates)) {
					// The move hint plays on AudioSource 3, the one PromptDestroy stops.
					m_CanEliminates.Add(vt);
					ShowPrompt(3);
					return;
				}
			}
		}
		// A code 15 or code 16 tile counts as a move because one click fires it.
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				if (MyMapData[i, j] == 15) {
					vt.x = i;
					vt.y = j;
					m_CanEliminates.Add(vt);
					ShowPrompt(1);
					return;
				}
			}
		}
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				if (MyMapData[i, j] == 16) {
					vt.x = i;
					vt.y = j;
					m_CanEliminates.Add(vt);
					ShowPrompt(1);
					return;
				}
			}
		}
		// Every failed test above emptied m_CanEliminates, so index 0 here is the (1,1) just
		// added; its hint goes to a fixed spot (140, 430) on m_GamePanel instead of on a tile.
		if (GlobalVariable.sg_SleepLevel > 0) {
			vt.x = 1;
			vt.y = 1;
			m_CanEliminates.Add(vt);
			Vector3 promptPos = new Vector3(140, 430, 0);
			m_SEMgr.CreatePromptAnimation((int)m_CanEliminates[0].x, (int)m_CanEliminates[0].y, promptPos, m_GamePanel);
			m_PromptList.Add(m_CanEliminates[0]);
			if (GlobalVariable.isSoundOn) {
				m_mMusic[1].clip = m_mClip[3];
				m_mMusic[1].Play();
			}
			m_CanEliminates.Clear();
		}
	}

	//创建提示动画并播放提示音
	private void ShowPrompt(int musicIndex) {
		// Hints go at each cell's grid position with z -3 and are recorded in m_PromptList, which
		// PromptDestroy uses to find them by the name "Prompt{row}_{col}".
		for (int i = 0; i < m_CanEliminates.Count; i++) {
			Vector3 promptPos = new Vector3((int)m_CanEliminates[i].y * AnimalWide, -((int)m_CanEliminates[i].x * AnimalHigh), -3);
			m_SEMgr.CreatePromptAnimation((int)m_CanEliminates[i].x, (int)m_CanEliminates[i].y, promptPos, _Animal);
			m_PromptList.Add(m_CanEliminates[i]);
		}
		// The sound always uses clip 3; musicIndex only picks the AudioSource.
		if (GlobalVariable.isSoundOn) {
			m_mMusic[musicIndex].clip = m_mClip[3];
			m_mMusic[musicIndex].Play();
		}
		m_CanEliminates.Clear();
	}

	//检查是否为死局，死局则重新生成地图
	private bool CheckIsDiedLock() {
		// m_Barrier1 stays active during the check and on the regenerate path, where
		// CompleteRefrshCheck turns it off; the early returns turn it off at once.
		m_Barrier1.SetActive(true);
		m_DiedLockList.Clear();
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				// Any one-step move ends the check with false and the board kept.
				if (CheckToLeft(i, j, MyMapData[i, j], MyAnimal[i, j].name, m_DiedLockList) ||
					CheckToRight(i, j, MyMapData[i, j], MyAnimal[i, j].name, m_DiedLockList) ||
					CheckToTop(i, j, MyMapData[i, j], MyAnimal[i, j].name, m_DiedLockList) ||
					CheckToDown(i, j, MyMapData[i, j], MyAnimal[i, j].name, m_DiedLockList)) {
					m_Barrier1.SetActive(false);
					return false;
				}
			}
		}
		// A code 15 or 16 tile, or an sg_SleepLevel charge, also counts as a way to play, so the
		// board is kept.
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				if (MyMapData[i, j] == 15 || MyMapData[i, j] == 16) {
					m_Barrier1.SetActive(false);
					return false;
				}
			}
		}
		if (GlobalVariable.sg_SleepLevel > 0) {
			m_Barrier1.SetActive(false);
			return false;
		}
		// Special codes are saved first so MapData can put them back on the new board.
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				if (MyMapData[i, j] > 7) {
					m_ChonghuiSmie.Add(MyMapData[i, j]);
				}
			}
		}
		SelecteSet();
		// Returns true after regenerating the data and starting the shrink on every view.
		Refrsh(CompleteRefrsh);
		return true;
	}

	//重新生成地图数据
	private void Refrsh(Action Function) {
		// The data are regenerated before the callback, so CompleteRefrsh shows the new codes.
		MapData();
		if (Function != null) {
			Function();
		}
	}

	//重新生成后播放收缩动画
	private void CompleteRefrsh() {
		// Calls Shrink on each view with its new code; the views are not redrawn in any other way
		// here.
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				MyAnimal[i, j].Shrink(i, j, MyMapData[i, j]);
			}
		}
	}

	//重新生成完成后检查地图数据
	public void CompleteRefrshCheck() {
		// A tractor icon that existed before the regenerate is placed again on a new random free
		// cell.
		if (m_TractorIconList.Count != 0) {
			m_TractorIconList.Clear();
			DrawTractorIcon();
		}
		List<Vector2> EList1 = new List<Vector2>();
		List<Vector2> EList = new List<Vector2>();
		List<Vector2> m_Remove = new List<Vector2>();
		int[,] EMapData = new int[7, 7];
		// Same follow-up as RefreshMapData on the new board: any chance matches are cleared as a
		// cascade, and a board with no match and no locks is checked again for moves.
		System.Array.Copy(MyMapData, EMapData, MyMapData.Length);
		StartCoroutine(CheckCanErasable(EList1, EMapData, m_Remove, 2));
		EList1.ForEach(i => {
			EList.Add(i);
		});
		m_Barrier1.SetActive(false);
		if (EList.Count == 0 && m_LockList.Count == 0) {
			CheckIsDiedLock();
		}
	}

	//把蓝色驯兽师变成喜羊羊紫色驯兽师变成沸羊羊
	private void SetSmileValue(int Value) {
		switch (Value) {
		case 8:
			Value = 1;
			break;
		case 9:
			Value = 2;
			break;
		case 10:
			Value = 3;
			break;
		case 11:
			Value = 4;
			break;
		case 12:
			Value = 5;
			break;
		case 13:
			Value = 6;
			break;
		}
	}
		
	///获取直线没有锁定的的三个或三个以上的动物位置数据
	private List<Vector2> GetRow(int row, int[,] m_MapData) {
		// Finds every triple of equal codes in a row, start columns 0 to 4, and lists each cell
		// once in column order. Example: codes 2, 2, 2, 2, 5, 5, 5 give columns 0 to 3 from the
		// first two triples and 4 to 6 from the fifth.
		List<Vector2> m_templist = new List<Vector2>(7);
		bool isLock;
		for(int i=0,len=5;i<len;i++){
			isLock=true;
			// Empty cells and code 15 cannot start a triple.
			if(m_MapData[row,i]==0){
				continue;
			}
			if(m_MapData[row,i]==15){
				continue;
			}
			// isLock stays true only when none of the triple's three columns has a locked cell at
			// this row or lower, so tiles that are still due to fall are not matched.
			for(int k=0;k<m_LockList.Count;k++){
				if(row<=m_LockList[k].x){
					if(i==m_LockList[k].y){
						isLock=false;
					}
				}
			}
			for(int k=0;k<m_LockList.Count;k++){
				if(row<=m_LockList[k].x){
					if(i+1==m_LockList[k].y){
						isLock=false;
					}
				}
			}
			for(int k=0;k<m_LockList.Count;k++){
				if(row<=m_LockList[k].x){
					if(i+2==m_LockList[k].y){
						isLock=false;
					}
				}
			}
			// The second and third cells of the triple are compared by code only, so they pass
			// when they are empty or hold code 15.
			if(isLock && m_MapData[row,i] == m_MapData[row,i+1] && m_MapData[row,i+1] == m_MapData[row,i+2]){
				if(!m_templist.Contains(new Vector2(row,i))){
					m_templist.Add(new Vector2(row,i));
				}
				if(!m_templist.Contains(new Vector2(row,i+1))){
					m_templist.Add(new Vector2(row,i+1));
				}
				if(!m_templist.Contains(new Vector2(row,i+2))){
					m_templist.Add(new Vector2(row,i+2));
				}
			}
		}
		m_templist.TrimExcess ();
		return m_templist;
	}

	/// <summary>
	/// Column version of GetRow: triples start at rows 0 to 4, and the lock test looks for locked
	/// cells in the same column at or below each of the three rows.
	/// </summary>
	private List<Vector2> GetCol(int col, int[,] m_MapData) {
		List<Vector2> m_templ = new List<Vector2>(7);
		bool isLock;
		for (int i=0, len=5; i<len; i++) {
			isLock=true;
			if (m_MapData[i,col] == 0) {
				continue;
			}
			if(m_MapData[i,col]==15){
				continue;
			}
			for(int k=0;k<m_LockList.Count;k++){
				if(i<=m_LockList[k].x){
					if(col==(int)m_LockList[k].y){
						isLock=false;
					}
				}
			}
			for(int k=0;k<m_LockList.Count;k++){
				if(i+1<=m_LockList[k].x){
					if(col==(int)m_LockList[k].y){
						isLock=false;
					}
				}
			}
			for(int k=0;k<m_LockList.Count;k++){
				if(i+2<=m_LockList[k].x){
					if(col==(int)m_LockList[k].y){
						isLock=false;
					}
				}
			}

			if(isLock && m_MapData[i,col] == m_MapData[i+1,col] && m_MapData[i+1,col] == m_MapData[i+2,col]){
				if(!m_templ.Contains(new Vector2(i,col))){
					m_templ.Add(new Vector2(i,col));
				}
				if(!m_templ.Contains(new Vector2(i+1,col))){
					m_templ.Add(new Vector2(i+1,col));
				}
				if(!m_templ.Contains(new Vector2(i+2,col))){
					m_templ.Add(new Vector2(i+2,col));
				}
			}
		}
		m_templ.TrimExcess ();
		return m_templ;
	}
	
	private bool MeetSmieEliminate(List<Vector2> m_EList, int Type, List<Vector3> m_SmileList, List<Vector2> m_GongNiuList) {
		// Finds the first cell in the list with a code from 8 to 14, zeroes it and adds its 3x3
		// block to the list, then restarts SmieEliminate (type 1) or TractorEliminate (type 2) on
		// the enlarged list and returns true so the caller stops.
		for (int i = 0; i < m_EList.Count; i++) {
			if (MyMapData[(int)m_EList[i].x, (int)m_EList[i].y] > 7) {
				if (MyMapData[(int)m_EList[i].x, (int)m_EList[i].y] < 15) {
					List<Vector2> vtl = ESmile((int)m_EList[i].x, (int)m_EList[i].y);
					// Zeroing the centre first keeps the restarted pass from picking this tile
					// again, while another 8-14 tile inside the block is exploded by the next pass
					// in the same way.
					MyMapData[(int)m_EList[i].x, (int)m_EList[i].y] = 0;
					for (int j = 0; j < vtl.Count; j++) {
						if (!m_EList.Contains(vtl[j])) {
							// Each block cell not yet listed is added to m_EList and m_LockList
							// once, either at the first lock in its column with a smaller row
							// index or at the last lock entry; because max is read before the
							// loop, the new entries do not extend it.
							for(int n = 0, max = m_LockList.Count; n < max; n++) {
								if (vtl[j].y == m_LockList[n].y) {
									if (vtl[j].x > m_LockList[n].x) {
										m_LockList.Add(vtl[j]);
										m_EList.Add(vtl[j]);
										break;
									}
								}
								if (n == max - 1) {
									m_LockList.Add(vtl[j]);
									m_EList.Add(vtl[j]);
								}
							}
						}
					}
					switch (Type) {
					case 1:
						StartCoroutine(SmieEliminate((int)m_EList[i].x, (int)m_EList[i].y, m_EList, m_SmileList, m_GongNiuList));
						break;
					case 2:
						StartCoroutine(TractorEliminate(m_EList, m_SmileList, m_GongNiuList));
						break;
					}
				return true;
				}
			}
		}
		return false;
	}

	private IEnumerator SmieEliminate(int x, int y, List<Vector2> m_EList, List<Vector3> m_SmileList, List<Vector2> m_GongNiuList) {
		// The explosion is handed on while any 8-14 tile remains in the list; only the last pass
		// goes on to clear and score.
		if (MeetSmieEliminate(m_EList, 1, m_SmileList, m_GongNiuList)) {
			yield break;
		}

		Chain();
		List<Vector2> m_Remove = new List<Vector2>();

		if (GlobalVariable.isSoundOn) {
			m_mMusic[1].clip = m_mClip[14];
			m_mMusic[1].Play();
		}
		if (m_EList.Count != 0) {
			for (int i = 0; i < m_EList.Count; i++) {
				// Code 15 and 16 tiles and the tractor cell are kept: they leave the cleared list
				// and are unlocked, so the fall treats them as ordinary tiles.
				if (MyMapData[(int)m_EList[i].x, (int)m_EList[i].y] == 15 || MyMapData[(int)m_EList[i].x, (int)m_EList[i].y] == 16) {
					m_Remove.Add(m_EList[i]);
				}else {
					if (m_TractorIconList.Count != 0) {
						if (m_EList[i].Equals (m_TractorIconList [0])) {
							m_Remove.Add(m_EList[i]);
							continue;
						}
					}
					MyMapData[(int)m_EList[i].x, (int)m_EList[i].y] = 0;
					MyAnimal[(int)m_EList[i].x, (int)m_EList[i].y].Hidden();
					Vector3 DiePos = new Vector3((int)m_EList[i].y * AnimalWide, -((int)m_EList[i].x * AnimalHigh), -2);
					m_SEMgr.CreateDieAnimation(DiePos, _Animal);
				}
			}
		}
		if (m_Remove.Count != 0) {
			for (int i = 0; i < m_Remove.Count; i++) {
				m_EList.Remove(m_Remove[i]);
				m_LockList.Remove(m_Remove[i]);
			}
		}
		// A flat 350 * m_double twice plus 350 * m_double * sg_UpLevel * 0.05; with m_double 1 and
		// level 4 that is 350 + 350 + 70 = 770.
		int Scores = (int)((350) * m_double + (350) * m_double + (350) * m_double * GlobalVariable.sg_UpLevel * 0.05);
		GlobalVariable.TotalScore += Scores;
		m_SEMgr.RefreshScores(m_Score);
	
		Vector3 vt = MyAnimal[x, y].transform.localPosition;
		if (m_double == 2) {
			m_SEMgr.CreataSuperScoresAni(vt, Scores, _Animal);
		} else {
			m_SEMgr.CreataScoresAnimation(vt, Scores, _Animal);
		}

		StartCoroutine(MoveDown(m_EList, m_SmileList, m_GongNiuList));
		yield return null;
	}

	/// <summary>
	/// True when no element of the first list is in the second.
	/// </summary>
	private bool IsDisjoint(List<Vector2> tmpList1, List<Vector2> m_list) {
		for (int i = 0; i < tmpList1.Count; i++) {
			if (m_list.Contains(tmpList1[i])) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Compares each group with the one before it, and when they have the same code (judged by
	/// their first cells) and share a cell, folds the later into the earlier and starts over on the
	/// shorter list; groups that are not next to each other in the list are not compared.
	/// </summary>
	private List<List<Vector2>> MergeGroups(List<List<Vector2>> m_list, int[,] map) {
		if(m_list.Count>1)
		{
			for(int i=1; i<m_list.Count; i++) {
				for( int k=0; k<m_list[i].Count; k++) {
					if (map[(int)m_list[i-1][0].x,(int)m_list[i-1][0].y] == map[(int)m_list[i][0].x, (int)m_list[i][0].y]) {
						if(!IsDisjoint(m_list[i-1],m_list[i])){
							for (int j = 0; j < m_list[i].Count; j++) {
								if (!m_list[i-1].Contains (m_list [i] [j])) {
									m_list [i - 1].Add (m_list [i] [j]);
								}
							}
							m_list.Remove (m_list [i]);
							MergeGroups (m_list, map);
							return m_list;
						}
					}
				}
			}
		}
		return m_list;
	}

	///找出连接,EventList消除对象的名字
	private IEnumerator CheckCanErasable(List<Vector2> EtmpList, int[,] map, List<Vector2> EventList, int type) {
		// Codes 8 to 13 in the map copy are turned into 1 to 6, so tiles made by SmileDraw match
		// their base type; MyMapData keeps the originals.
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				if (map[i, j] > 7) {
					switch (map [i, j]) {
					case 8:
						map [i, j] = 1;
						break;
					case 9:
						map [i, j] = 2;
						break;
					case 10:
						map [i, j] = 3;
						break;
					case 11:
						map [i, j] = 4;
						break;
					case 12:
						map [i, j] = 5;
						break;
					case 13:
						map [i, j] = 6;
						break;
					}
				}
			}
		}
		List<List<Vector2>> m_list=new List<List<Vector2>>();
		// Pass i reads row i and then column i, gathering candidate groups into m_list.
		for (int i = 0; i < 7; i++) {
//         横
			List<Vector2> tmpList = GetRow (i,map);      //得到当前行可以消除的索引
			List<Vector2> RowtmpList = new List<Vector2>();
			// A run list longer than 3 may hold two runs of different codes; the first code change
			// between positions j and j + 1 (j from 2 to Count - 3) splits off the tail. Example:
			// codes 2, 2, 2, 2, 5, 5, 5 differ at j = 3, so columns 4 to 6 become RowtmpList.
			if (tmpList.Count > 3) {
				for (int j = 2; j < tmpList.Count - 2; j++) {
					if (map [(int)tmpList [j].x, (int)tmpList [j].y] != map [(int)tmpList [j+1].x, (int)tmpList [j+1].y]) {
						for (int k = j + 1; k < tmpList.Count; k++) {
							RowtmpList.Add (tmpList [k]);
						}
						for (int k = 0; k < RowtmpList.Count; k++) {
							tmpList.Remove (RowtmpList [k]);
						}
						break;
					}
				}
			}
			// A new group joins the first existing group with the same first-cell code: it is kept
			// separate when the two share no cell and merged into it when they do; with no
			// same-code group it is appended.
			if (tmpList.Count != 0) {
				if (m_list.Count != 0) {
					for (int j = 0; j < m_list.Count; j++) {
						if (map [(int)tmpList [0].x, (int)tmpList [0].y] == map [(int)m_list [j] [0].x, (int)m_list [j] [0].y]) {
							if (IsDisjoint (tmpList, m_list [j])) {
								m_list.Add (tmpList);
								break;
							}
							for (int k = 0; k < tmpList.Count; k++) {
								if (!m_list [j].Contains (tmpList [k])) {
									m_list [j].Add (tmpList [k]);
								}
							}
							break;
						} else if (j == m_list.Count - 1) {
							m_list.Add (tmpList);
						}
					}
				} else {
					m_list.Add (tmpList);
				}
			}
			if (RowtmpList.Count != 0) {
				if (m_list.Count != 0) {
					for (int j = 0; j < m_list.Count; j++) {
						if (map [(int)RowtmpList [0].x, (int)RowtmpList [0].y] == map [(int)m_list [j] [0].x, (int)m_list [j] [0].y]) {
							if (IsDisjoint (RowtmpList, m_list [j])) {
								m_list.Add (RowtmpList);
								break;
							}
							for (int k = 0; k < RowtmpList.Count; k++) {
								if (!m_list [j].Contains (RowtmpList [k])) {
									m_list [j].Add (RowtmpList [k]);
								}
							}
							break;
						} else if (j == m_list.Count - 1) {
							m_list.Add (RowtmpList);
						}
					}
				} else {
					m_list.Add (RowtmpList);
				}
			}
//			 竖
			List<Vector2> tmpList1=GetCol(i,map);       //得到当前列可以消除的索引
			// A column with no triple skips the rest of this pass; the row groups for this i have
			// already been added above.
			if(tmpList1.Count==0){
				continue;
			}
			List<Vector2> ColList = new List<Vector2>();
			if (tmpList1.Count > 3) {
				for (int j = 2; j < tmpList1.Count - 2; j++) {
					if (map [(int)tmpList1 [j].x, (int)tmpList1 [j].y] != map [(int)tmpList1 [j+1].x, (int)tmpList1 [j+1].y]) {
						for (int k = j + 1; k < tmpList1.Count; k++) {
							ColList.Add (tmpList1 [k]);
						}
						for (int k = 0; k < ColList.Count; k++) {
							tmpList1.Remove (ColList [k]);
						}
						break;
					}
				}
			}
			if (tmpList1.Count != 0) {
				if (m_list.Count != 0) {
					for (int j = 0; j < m_list.Count; j++) {
						if (map [(int)tmpList1 [0].x, (int)tmpList1 [0].y] == map [(int)m_list [j] [0].x, (int)m_list [j] [0].y]) {
							if(IsDisjoint(tmpList1,m_list[j])){
								m_list.Add(tmpList1);
								break;
							}
							for (int k = 0; k < tmpList1.Count; k++) {
								if (!m_list[j].Contains(tmpList1[k])) {
									m_list[j].Add(tmpList1[k]);
								}
							}
							break;
						} else if (j == m_list.Count - 1) {
							m_list.Add (tmpList1);
						}
					}
				} else {
					m_list.Add(tmpList1);
				}
			}
			if (ColList.Count != 0) {
				if (m_list.Count != 0) {
					for (int j = 0; j < m_list.Count; j++) {
						if (map [(int)ColList [0].x, (int)ColList [0].y] == map [(int)m_list [j] [0].x, (int)m_list [j] [0].y]) {
							if (IsDisjoint (ColList, m_list [j])) {
								m_list.Add (ColList);
								break;
							}
							for (int k = 0; k < ColList.Count; k++) {
								if (!m_list [j].Contains (ColList [k])) {
									m_list [j].Add (ColList [k]);
								}
							}
							break;
						} else if (j == m_list.Count - 1) {
							m_list.Add (ColList);
						}
					}
				} else {
					m_list.Add (ColList);
				}
			}
		}
		// After merging, every group cell is locked and copied into EtmpList, which is also what
		// the method yields.
		m_list=MergeGroups(m_list,map);
		List<Vector2> EtmpList1 = new List<Vector2>();
		for (int i = 0; i < m_list.Count; i++) {
			for (int j = 0; j < m_list [i].Count; j++) {
				if (!m_LockList.Contains (m_list [i] [j])) {
					m_LockList.Add (m_list [i] [j]);
				}else {
					EtmpList1.Add(m_list[i][j]);
				}
				EtmpList.Add (m_list [i] [j]);
			}
		}
		
		List<Vector3> m_SmieList = new List<Vector3>();
		List<Vector2> m_GongNiuList = new List<Vector2>();
		int MaxCount = 0;
		// A player swap that produced matches is committed here: views and codes are exchanged,
		// renamed, their colliders enabled and their click locks released. A swap with no match
		// never reaches this, so NullEliminateList can tween it back.
		if (EtmpList.Count != 0 && EventList.Count != 0) {
			DrawAnimal cAnimal1 = MyAnimal[(int)EventList[0].x, (int)EventList[0].y];
			DrawAnimal cAnimal2 = MyAnimal[(int)EventList[1].x, (int)EventList[1].y];
			MyAnimal[(int)EventList[0].x, (int)EventList[0].y] = cAnimal2;
			MyAnimal[(int)EventList[1].x, (int)EventList[1].y] = cAnimal1;

			int tempM = MyMapData[(int)EventList[0].x, (int)EventList[0].y];
			MyMapData[(int)EventList[0].x, (int)EventList[0].y] = MyMapData[(int)EventList[1].x, (int)EventList[1].y];
			MyMapData[(int)EventList[1].x, (int)EventList[1].y] = tempM;
			MyAnimal[(int)EventList[0].x, (int)EventList[0].y].SetName((int)EventList[0].x, (int)EventList[0].y, MyMapData[(int)EventList[0].x, (int)EventList[0].y]);
			MyAnimal[(int)EventList[1].x, (int)EventList[1].y].SetName((int)EventList[1].x, (int)EventList[1].y, MyMapData[(int)EventList[1].x, (int)EventList[1].y]);
			
			MyAnimal[(int)EventList[0].x, (int)EventList[0].y].gameObject.collider.enabled = true;
			MyAnimal[(int)EventList[1].x, (int)EventList[1].y].gameObject.collider.enabled = true;
			
			m_ClickLockList.Remove(EventList[0]);
			m_ClickLockList.Remove(EventList[1]);
		}
		// A group containing a code above 7 in the committed map scores nothing, but it still goes
		// through CountEliminatScores for its effects, counters and spawns.
		for (int i = 0; i < m_list.Count; i++) {
			bool IsAddScore = true;
			for (int j = 0; j < m_list[i].Count; j++) {
				if (MyMapData[(int)m_list[i][j].x, (int)m_list[i][j].y] > 7) {
					IsAddScore = false;
				}
			}
			List<Vector3> SmileList = new List<Vector3> ();
			List<Vector2> GongNiuList = new List<Vector2> ();
			// Type 1 uses the swap score table with chain bonus, type 2 the cascade table without
			// one.
			switch (type) {
			case 1:
				CountEliminatScores(EventList, m_list[i], SmileList, GongNiuList, IsAddScore, 1);
				break;
			case 2:
				CountEliminatScores(EventList, m_list[i], SmileList, GongNiuList, IsAddScore, 2);
				break;
			}
			if (SmileList.Count != 0) {
				for (int k = 0; k < SmileList.Count; k++) {
					m_SmieList.Add(SmileList[k]);
				}
			}
			if (GongNiuList.Count != 0) {
				for (int k = 0; k < GongNiuList.Count; k++) {
					m_GongNiuList.Add(GongNiuList[k]);
				}
			}
			// After the last group the size of the largest group picks the sound: 3 plays clip 5,
			// 4 clip 6, 5 or more clip 7.
			if (MaxCount < m_list [i].Count) {
				MaxCount = m_list [i].Count;
			}
			if (i == m_list.Count - 1) {
				switch (MaxCount) {
				case 3:
					if (GlobalVariable.isSoundOn) {
						m_mMusic[1].clip = m_mClip[5];
						m_mMusic[1].Play();
					}
					break;
				case 4:
					if (GlobalVariable.isSoundOn) {
						m_mMusic[1].clip = m_mClip[6];
						m_mMusic[1].Play();
					}
					break;
				case 5:
					if (GlobalVariable.isSoundOn) {
						m_mMusic[1].clip = m_mClip[7];
						m_mMusic[1].Play();
					}
					break;
				default:
					if (GlobalVariable.isSoundOn) {
						m_mMusic[1].clip = m_mClip[7];
						m_mMusic[1].Play();
					}
					break;
				}
			}
		}
		// Clearing, refilling and the next rescan all continue from EliminateAnimal.
		if (EtmpList.Count != 0) {
			if (EventList.Count != 0) {
				StartCoroutine(EliminateAnimal(EtmpList, EventList, m_SmieList, m_GongNiuList));
			}
			else {
				StartCoroutine(EliminateAnimal(EtmpList, EventList, m_SmieList, m_GongNiuList));
			}
		}
		// Nothing yields earlier, so the whole scan runs inside the StartCoroutine call and
		// callers can read EtmpList right after.
		yield return EtmpList;
	}
	
	//获取删除喜羊羊位置[把8-13变成1-6]
	private int SmilePos(int Vauel){
		// Returns the base code 1 to 6 for 8 to 13 and any other value unchanged.
		switch (Vauel) {
		case 8:
			Vauel = 1;
			break;
		case 9:
			Vauel = 2;
			break;
		case 10:
			Vauel = 3;
			break;
		case 11:
			Vauel = 4;
			break;
		case 12:
			Vauel = 5;
			break;
		case 13:
			Vauel = 6;
			break;
		}
		return Vauel;
	}

	/// <summary>
	/// s_ChainTime is the gap in milliseconds between the last two Chain calls, and m_ChainTime is
	/// the time of the latest one in milliseconds.
	/// </summary>
	private float s_ChainTime;		//每两次消除间隔
	private float m_ChainTime;		//每两次消除间隔
	/// <summary>
	/// sliderValueStart is where the current fill or drain began, and sliderValueBackup its target,
	/// which the drain and super-time methods also overwrite with the live value.
	/// </summary>
	float sliderValueStart;			//进度条
	float sliderValueBackup;		//进度条
	/// <summary>
	/// False during super time, when Chain only measures gaps and leaves the bar alone.
	/// </summary>
	bool isAdd = true;

	float fSliderStartTime;
	float fSliderEndTime;
	/// <summary>
	/// Field initializers run when the component is created, so these durations use the
	/// sg_SuperLevel and sg_ChainLevel values of that moment.
	/// </summary>
	readonly float fSliderDuration = SuperTimeBasic + GlobalVariable.sg_SuperLevel * SuperTimeAdd;

	float fSlotStartTime;
	float fSlotEndTime;
	float fSlotDuration;

	float fChainStartTime;
	float fChainEndTime;
	readonly float fChainDuration = ChainTimeBasic + GlobalVariable.sg_ChainLevel * ChainTimeAdd;

	private float Chain() {
		// The first call measures from time 0, so its gap is the whole play time so far; two calls
		// in the same frame give a gap of 0.
		s_ChainTime = Time.time * 1000 - m_ChainTime;
		m_ChainTime = Time.time * 1000;
		// Each call outside super time cancels the running fill, drain and timeout, raises the
		// target by 0.25 up to 1, and restarts the fill and a new timeout of fChainDuration.
		if (isAdd) {
			CancelInvoke("IncreaseSlot");
			CancelInvoke("DicreaseSlot");
			CancelInvoke("ChainTime");
			sliderValueStart = m_Chain.GetComponent<UISlider>().sliderValue;
			sliderValueBackup = Math.Min(1, sliderValueBackup + AddSlotValue);

			fSlotStartTime = Time.time;
			// Example: the bar at 0.5 with target 0.75 fills in 0.25 * 1.5 = 0.375 s.
			fSlotDuration = (sliderValueBackup - sliderValueStart) * IncreaseSpeed;
			fSlotEndTime = fSlotStartTime + fSlotDuration;
			InvokeRepeating("IncreaseSlot", 0, 0.02f);

			fChainStartTime = Time.time;
			fChainEndTime = fChainStartTime + fChainDuration;
			InvokeRepeating("ChainTime", 0, 0.1f);
		}
		// CountEliminatScores turns a short gap into a bonus; later calls in the same frame return
		// 0 and get none.
		return s_ChainTime;
	}

	private void IncreaseSlot() {
		float nowTime = Time.time;

		// Linear fill from start to target over fSlotDuration, updated every 0.02 s; on reaching
		// the target it stops there, and a target of 1 swaps the Foreground sprite and starts
		// super time.
		m_Chain.GetComponent<UISlider>().sliderValue = sliderValueStart + ((sliderValueBackup - sliderValueStart) * (nowTime - fSlotStartTime)) / fSlotDuration;
		if (m_Chain.GetComponent<UISlider>().sliderValue >= sliderValueBackup) {
			m_Chain.GetComponent<UISlider>().sliderValue = sliderValueBackup;
			CancelInvoke("IncreaseSlot");
			if (sliderValueBackup == 1) {
				m_Chain.transform.FindChild("Foreground").GetComponent<UISprite>().spriteName = "shangjindutiao_2";
				Slider ();
			}
		}
	}

	private void DicreaseSlot() {
		float nowTime = Time.time;

		// Drains linearly from sliderValueStart to 0 over fSlotDuration; both the bar and
		// sliderValueBackup follow, so the next Chain adds 0.25 to the drained value.
		sliderValueBackup = Math.Max(0, sliderValueStart * (1 - (nowTime - fSlotStartTime) / fSlotDuration));
		m_Chain.GetComponent<UISlider>().sliderValue = sliderValueBackup;

		if (sliderValueBackup == 0) {
			CancelInvoke("DicreaseSlot");
		}
	}

	//成功了显示超级时间
	private void Slider() {
		// isAdd is turned off so that Chain no longer refills the bar while the doubled scores
		// last.
		if (GlobalVariable.isSoundOn) {
			m_mMusic[2].clip = m_mClip[11];
			m_mMusic[2].Play();
		}
		isAdd = false;
		CancelInvoke("ChainTime");
		m_double = 2;
		GlobalVariable.sg_STCount++;

		// Super time ends fSliderDuration seconds from now; ShowSubSliderTime runs every 0.02 s
		// until then.
		fSliderStartTime = Time.time;
		fSliderEndTime = fSliderStartTime + fSliderDuration;
		InvokeRepeating("ShowSubSliderTime", 0, 0.02f);

		m_SEMgr.CreateSuperTimeAnimation(fSliderDuration);
	}

	//消除失败进度条倒退
	private void ChainTime() {
		float nowTime = Time.time;
		
		// Reached only when no Chain call came before fChainEndTime, since each call restarts this
		// timer; the drain takes sliderValueBackup * 0.8 s.
		if (nowTime >= fChainEndTime) {
			CancelInvoke("ChainTime");

			sliderValueStart = sliderValueBackup;

			fSlotStartTime = Time.time;
			fSlotDuration = sliderValueBackup * DicreaseSpeed;
			fSlotEndTime = fSlotStartTime + fSlotDuration;
			InvokeRepeating("DicreaseSlot", 0, 0.02f);
		}
	}

	//每一帧显示剩余时间
	private void ShowSubSliderTime() {
		float nowTime = Time.time;

		// The tint switches every 0.1 s of elapsed super time (the tenth-second count is rounded
		// by Convert.ToInt16).
		if (Convert.ToInt16((nowTime - fSliderStartTime) / 0.1f) % 2 == 0) {
			m_Chain.transform.FindChild("Foreground").GetComponent<UISprite>().color = new Color(0.9f, 0.7f, 0.7f);
		}
		else {
			m_Chain.transform.FindChild("Foreground").GetComponent<UISprite>().color = new Color(1, 1, 1);
		}

		// During the last ClearTime seconds the bar falls linearly from 1 to 0; with a 3.0 s super
		// time it stays full for 2.2 s and then drains over 0.8 s.
		if (nowTime < fSliderEndTime && nowTime > fSliderEndTime - ClearTime) {
			sliderValueBackup = (fSliderEndTime - nowTime) / ClearTime;
			m_Chain.GetComponent<UISlider>().sliderValue = sliderValueBackup;
		}
		else if (nowTime > fSliderEndTime) {
			// At the end the bar, its sprite name and tint are reset, Chain may fill again and
			// scores go back to single.
			sliderValueBackup = 0;
			m_Chain.transform.FindChild("Foreground").GetComponent<UISprite>().spriteName = "shangjindutiao";
			m_Chain.transform.FindChild("Foreground").GetComponent<UISprite>().color = new Color(1, 1, 1);
			m_Chain.GetComponent<UISlider>().sliderValue = 0;
			CancelInvoke("ShowSubSliderTime");
			isAdd = true;
			m_double = 1;
		}
	}

	//统计消除的分类
	private void CountEliminatScores(List<Vector2> m_Event, List<Vector2> mEliminateEndList, List<Vector3> m_SmileList, List<Vector2> m_GongNiuList, bool IsAddScore, int type) {
		// Both counters and the chain bar advance once per group, before the size check, so a list
		// shorter than 3 still counts.
		EChangeCount++;
		ETractorCount++;
		float s_ChainTime = Chain();
		// Checked for equality, so a special tile appears once each time a counter passes its
		// threshold, until that counter is reset.
		if (EChangeCount == 20) {
			CreateChange();
		}
		if (ETractorCount == 10) {
			DrawTractorIcon();
		}
		int Score = 0;
		if (mEliminateEndList.Count < 3) {
			return;
		}
		// Type 1 scores: base * m_double * (1 + sg_UpLevel * 0.05), and while the Chain gap is not
		// 0, a bonus of unit * max(0, (1000 - gap) / 25) is added with unit 50 for 3 cells, 100
		// for 4 and 250 for 5 or more. Example: 3 cells, level 2, gap 600 ms gives 350 + 35 + 800
		// = 1185.
		if (type == 1) {
			switch (mEliminateEndList.Count) {
			case 3:
				if (IsAddScore) {
					Score = (int)(((350) * m_double) + ((350) * m_double ) * GlobalVariable.sg_UpLevel * 0.05);
					if (s_ChainTime != 0) {
						Score += (int)(50 * Mathf.Max(0, ((1000) - s_ChainTime) / 25));
					}
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				break;
			case 4:
				// Four cells play the "cool" text and leave a code 8-14 tile through SmilePos.
				GlobalVariable.sg_FourCount++;
				m_SEMgr.CreatScoresAni("cool", _Panel);
				SmilePos(m_Event, mEliminateEndList, m_SmileList);
				if (IsAddScore) {
					Score = (int)(((700) ) * m_double +((700) ) * m_double * GlobalVariable.sg_UpLevel * 0.05);
					if (s_ChainTime != 0) {
						Score += (int)(100 * Mathf.Max(0, ((1000) - s_ChainTime) / 25));
					}
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				break;
			case 5:

				GlobalVariable.sg_FiveCount++;
				// A five-cell group is straight when all four neighbouring pairs in list order
				// share a row or all share a column; a straight five leaves a code 15 tile, while
				// an L or T shape scores 1050 and leaves a code 8-14 tile.
				int isRow1 = 0;
				int isCol1 = 0;
				for (int i = 0; i < 4; i++) {
					if (mEliminateEndList [i].x == mEliminateEndList [i + 1].x) {
						isRow1++;
					}
					if (mEliminateEndList [i].y == mEliminateEndList [i + 1].y) {
						isCol1++;
					}
					// The break leaves the for loop, so the bent-shape branch after it is skipped.
					if (isRow1 == 4) {
						if (IsAddScore) {
							Score = (int)(((2800) ) * m_double +((2800) )* m_double * GlobalVariable.sg_UpLevel * 0.05);
							if (s_ChainTime != 0) {
								Score += (int)(250 * Mathf.Max(0, ((1000) - s_ChainTime) / 25));
							}
							GlobalVariable.TotalScore += Score;
							MidPoint(Score, mEliminateEndList);
						}
						m_SEMgr.CreatScoresAni("perfect", _Panel);
						CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
						break;
					} else if (isCol1 == 4) {
						if (IsAddScore) {
							// The straight column five uses 0.03 per level instead of 0.05.
							Score = (int)(((2800)) * m_double +((2800)) * m_double * GlobalVariable.sg_UpLevel * 0.03);
							if (s_ChainTime != 0) {
								Score += (int)(250 * Mathf.Max(0, ((1000) - s_ChainTime) / 25));
							}
							GlobalVariable.TotalScore += Score;
							MidPoint(Score, mEliminateEndList);
						}
						m_SEMgr.CreatScoresAni("perfect", _Panel);
						CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
						break;
					}
				}
				if (isRow1 != 4 && isCol1 != 4) {
					if (IsAddScore) {
						Score = (int)(((1050)) * m_double +((1050)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
						if (s_ChainTime != 0) {
							Score += (int)(250 * Mathf.Max(0, ((1000) - s_ChainTime) / 25));
						}
						GlobalVariable.TotalScore += Score;
						MidPoint(Score, mEliminateEndList);
					}
					m_SEMgr.CreatScoresAni("cool", _Panel);
					SmilePos(m_Event, mEliminateEndList, m_SmileList);
				}
				break;
			// Six cells or more play the "perfect" text and leave a code 15 tile; default covers
			// eight and up with a 10000 base.
			case 6:
				if (IsAddScore) {
					Score = (int)(((3500)) * m_double +((3500)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
					if (s_ChainTime != 0) {
						Score += (int)(250 * Mathf.Max(0, ((1000) - s_ChainTime) / 25));
					}
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				m_SEMgr.CreatScoresAni("perfect", _Panel);
				CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
				break;
			case 7:
				m_SEMgr.CreatScoresAni("perfect", _Panel);
				CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
				if (IsAddScore) {
					Score = (int)(((5600)) * m_double +((5600 )) * m_double * GlobalVariable.sg_UpLevel * 0.05);
					if (s_ChainTime != 0) {
						Score += (int)(250 * Mathf.Max(0, ((1000) - s_ChainTime) / 25));
					}
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				break;
			default:
				if (IsAddScore) {
					Score = (int)(((10000) ) * m_double + ((10000)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
					if (s_ChainTime != 0) {
						Score += (int)(250 * Mathf.Max(0, ((1000) - s_ChainTime) / 25));
					}
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				m_SEMgr.CreatScoresAni("perfect", _Panel);
				CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
				break;
			}
		} else {
			// Type 2 (cascades) uses higher bases of 500, 1000, 4000, 1500, 5000, 8000 and 10000
			// with the same shapes and spawns, and adds no chain bonus.
			switch (mEliminateEndList.Count) {
			case 3:
				if (IsAddScore) {
					Score = (int)(((500)) * m_double +((500)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
				
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				break;
			case 4:
				GlobalVariable.sg_FourCount++;
				m_SEMgr.CreatScoresAni("cool", _Panel);
				SmilePos(m_Event, mEliminateEndList, m_SmileList);
				if (IsAddScore) {
					Score = (int)(((1000)) * m_double +((1000)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
				
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				break;
			case 5:
				GlobalVariable.sg_FiveCount++;
				int isRow1 = 0;
				int isCol1 = 0;
				for (int i = 0; i < 4; i++) {
					if (mEliminateEndList [i].x == mEliminateEndList [i + 1].x) {
						isRow1++;
					}
					if (mEliminateEndList [i].y == mEliminateEndList [i + 1].y) {
						isCol1++;
					}
					if (isRow1 == 4) {
						if (IsAddScore) {
							Score = (int)(((4000)) * m_double +((4000)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
						
							GlobalVariable.TotalScore += Score;
							MidPoint(Score, mEliminateEndList);
						}
						m_SEMgr.CreatScoresAni("perfect", _Panel);
						CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
						break;
					} else if (isCol1 == 4) {
						if (IsAddScore) {
							Score = (int)(((4000)) * m_double +((4000)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
						
							GlobalVariable.TotalScore += Score;
							MidPoint(Score, mEliminateEndList);
						}
						m_SEMgr.CreatScoresAni("perfect", _Panel);
						CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
						break;
					}
				}
				if (isRow1 != 4 && isCol1 != 4) {
					if (IsAddScore) {
						Score = (int)(((1500) ) * m_double +((1500)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
						
						GlobalVariable.TotalScore += Score;
						MidPoint(Score, mEliminateEndList);
					}
					m_SEMgr.CreatScoresAni("cool", _Panel);
					SmilePos(m_Event, mEliminateEndList, m_SmileList);
				}
				break;
			case 6:
				if (IsAddScore) {
					Score = (int)(((5000) ) * m_double + ((5000)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
				
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				m_SEMgr.CreatScoresAni("perfect", _Panel);
				CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
				break;
			case 7:
				m_SEMgr.CreatScoresAni("perfect", _Panel);
				CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
				if (IsAddScore) {
					Score = (int)(((8000)) * m_double + ((8000)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
					
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				break;
			default:
				if (IsAddScore) {
					Score = (int)(((10000)) * m_double + ((10000)) * m_double * GlobalVariable.sg_UpLevel * 0.05);
					
					GlobalVariable.TotalScore += Score;
					MidPoint(Score, mEliminateEndList);
				}
				m_SEMgr.CreatScoresAni("perfect", _Panel);
				CreateGongNiu(m_Event, mEliminateEndList, m_GongNiuList);
				break;
			}
		}
	}

	//统计显示动画设置时中点位置
	private void MidPoint(float m_Scores, List<Vector2> mEliminateEndList) {
		Vector3 scoresPosition;
		// The popup goes at the middle of a vertical group (first, second and last cells in one
		// column), at the first cell when only the first and last share a column, and otherwise at
		// the horizontal middle of the first and last cells on the last cell's row. Example: row
		// 2, columns 1 to 3 gives x = (1 + 3) * 90 / 2 = 180 and y = -180.
		if (mEliminateEndList [0].y == mEliminateEndList [mEliminateEndList.Count - 1].y) {
			if (mEliminateEndList [0].y == mEliminateEndList [1].y) {
				scoresPosition.x = (mEliminateEndList [mEliminateEndList.Count - 1].y) * AnimalWide;
				// The row offset uses AnimalWide, which has the same value as AnimalHigh.
				scoresPosition.y = -((mEliminateEndList [mEliminateEndList.Count - 1].x + mEliminateEndList [0].x) * AnimalWide/2);
				scoresPosition.z = 0;
			} else {
				scoresPosition.x = ((mEliminateEndList [0].y) * AnimalWide);
				scoresPosition.y = -((mEliminateEndList [0].x) * AnimalWide);
				scoresPosition.z = 0;
			}
		} else {
			scoresPosition.x = ((mEliminateEndList [mEliminateEndList.Count - 1].y + mEliminateEndList [0].y) * AnimalWide/2);
			scoresPosition.y = -((mEliminateEndList [mEliminateEndList.Count - 1].x) * AnimalWide);
			scoresPosition.z = 0;
		}

		m_SEMgr.RefreshScores(m_Score);
		if (m_double == 2) {
			m_SEMgr.CreataSuperScoresAni(scoresPosition, m_Scores, _Animal);
		} else {
			m_SEMgr.CreataScoresAnimation(scoresPosition, m_Scores, _Animal);
		}
	}

	//消除动物
	private IEnumerator EliminateAnimal(List<Vector2> m_Elist, List<Vector2> m_Event, List<Vector3> m_SmieList, List<Vector2> m_GongNiuList) {
		// Clearing a group stops any shown hint and restarts the hint timer.
		SelecteSet();
		PromptDestroy();

		int Row = 0;
		int Col = 0;

		bool IsTractorEliminat = false;

		// A group covering the tractor cell fires the tractor instead: the icon is destroyed, the
		// bottom two rows are added, and TractorEliminate takes over hiding, scoring and
		// refilling, so this coroutine ends.
		if (m_TractorIconList.Count != 0) {
			if (m_Elist != null) {
				for (int i = 0; i < m_Elist.Count; i++) {
					if (m_Elist[i].Equals(m_TractorIconList[0])) {
						m_ETractorList.Clear();
						Destroy(m_TractorIcon);
						List<Vector2> m_ETlist = new List<Vector2>();
						m_ETlist = ETractorPos(m_Elist);
						ETractor(m_ETlist, m_SmieList, m_GongNiuList);
						m_SEMgr.CreateTractor(_Animal);
						m_TractorIconList.Clear();
						IsTractorEliminat = true;
						yield break;
					}
				}
			}
		}

		// Next, any 8-14 tile in the group explodes first and SmieEliminate takes over.
		if (MeetSmieEliminate(m_Elist, 1, m_SmieList, m_GongNiuList)) {
			yield break;
		}
		// An ordinary group is zeroed, hidden and given die effects, and the fall starts with the
		// new special tiles chosen by CountEliminatScores.
		if (m_Elist.Count != 0) {
			for (int i = 0; i < m_Elist.Count; i++) {
				Vector2 v = m_Elist[i];
				Row = (int)v.x;
				Col = (int)v.y;

				MyMapData[Row, Col] = 0;
				MyAnimal[Row, Col].Hidden();
				Vector3 DiePos = new Vector3(Col * AnimalWide, -(Row * AnimalHigh), -2);
				m_SEMgr.CreateDieAnimation(DiePos, _Animal);
			}
		}

		if (!IsTractorEliminat) {
			StartCoroutine(MoveDown(m_Elist, m_SmieList, m_GongNiuList));
		}
	}

	//宫牛消除
	public void GongNiuAni(List<Vector2> m_EList, bool IsSpecialScore) {
		SelecteSet();
		
		// Only the scoring call plays the sound and shakes m_mCamera for 0.6 s.
		if(IsSpecialScore) {
			if (GlobalVariable.isSoundOn) {
				m_mMusic[1].clip = m_mClip[8];
				m_mMusic[1].Play();
			}
			iTween.ShakePosition(m_mCamera, new Vector3(0.05f, 0, 0.05f), 0.6f);
		}
		StartCoroutine(SpecialEliminate(m_EList, IsSpecialScore));
	}
	// 获取拖拉机消除的最下面两行位置
	private List<Vector2> ETractorPos(List<Vector2> m_Elist) {
		// Adds every cell of rows 5 and 6 that is neither listed nor locked, column by column, and
		// locks it; the same list is returned.
		for (int i = 0; i < 7; i++) {
			for (int j = 5; j < 7; j++) {
				Vector2 vt;
				vt.x = j;
				vt.y = i;
				if (!m_Elist.Contains(vt)) {
					if (!m_LockList.Contains(vt)) {
						m_Elist.Add(vt);
						m_LockList.Add(vt);
					}
				}
			}
		}
		return m_Elist;
	}

	//拖拉机消除运行
	public void ETractor(List<Vector2> m_EList, List<Vector3> m_SmileList, List<Vector2> m_GongNiuList) {
		// Counts the use and plays clip 9 before the clear starts.
		GlobalVariable.sg_TTCount++;
		if (GlobalVariable.isSoundOn) {
			m_mMusic[1].clip = m_mClip[9];
			m_mMusic[1].Play();
		}

		StartCoroutine(TractorEliminate(m_EList, m_SmileList, m_GongNiuList));
	}

	//消除提示物体
	public void PromptDestroy(){
		// Restarts the hint countdown in Update, stops AudioSource 3 and destroys each shown hint,
		// found by the name "Prompt{row}_{col}".
		promptTime = 0;
		kaishijishi = true;
		
		if (GlobalVariable.isSoundOn) {
			m_mMusic[3].Stop();
		}

		if (m_PromptList.Count != 0) {
			for (int i = 0; i < m_PromptList.Count; i++) {
				GameObject obj = GameObject.Find("Prompt" + (int)m_PromptList[i].x + "_" + (int)m_PromptList[i].y);
				Destroy(obj);
			}
			m_PromptList.Clear();
		}
	}

	// 消除方法(拖拉机图标在内部)
	private IEnumerator TractorEliminate(List<Vector2> m_mEList, List<Vector3> m_SmileList, List<Vector2> m_GongNiuList) {
		int Row = 0;
		int Col = 0;
		int Scores = 0;
		// The 8-14 explosion is checked before anything is hidden; it restarts this coroutine with
		// the enlarged list.
		PromptDestroy();
		Chain();
		if (MeetSmieEliminate(m_mEList, 2, m_SmileList, m_GongNiuList)) {
			yield break;
		}
		List<Vector2> m_RemoveList = new List<Vector2>();
		// Rows 5 and 6 are set aside, the remaining cells are sorted by row (top first) and
		// de-duplicated, and the bottom rows are appended at the end, so the sweep hides the top
		// cells first and the bottom two rows last.
		for (int i = 0; i < m_mEList.Count; i++) {
			if (m_mEList[i].x > 4) {
				m_RemoveList.Add(m_mEList[i]);
			}
		}
		if (m_RemoveList.Count != 0) {
			for (int i = 0; i < m_RemoveList.Count; i++) {
				m_mEList.Remove(m_RemoveList[i]);
			}
		}
		for (int i = 0; i < m_mEList.Count; i++) {
			for (int j = 0; j < m_mEList.Count - i - 1; j++) {
				if (m_mEList[j].x > m_mEList[j + 1].x) {
					Vector2 vtMin = m_mEList[j];
					m_mEList[j] = m_mEList[j + 1];
					m_mEList[j + 1] = vtMin;
				}
			}
		}

		List<Vector2> m_EList = new List<Vector2>();
		foreach (Vector2 v in m_mEList) {
			if (!m_EList.Contains(v)) {
				m_EList.Add(v);
			}
		}

		for (int i = 0; i < m_RemoveList.Count; i++) {
			m_EList.Add(m_RemoveList[i]);
		}
		List<Vector2> m_Remove = new List<Vector2>();
		if (m_EList.Count != 0) {
			for (int i = 0; i < m_EList.Count; i++) {
				Vector2 v = m_EList[i];
				Row = (int)v.x;
				Col = (int)v.y;
				// Code 15 and 16 tiles are kept, and every other tile is hidden 0.02 s after the
				// one before it.
				if (MyMapData[Row, Col] == 15 || MyMapData[Row, Col] == 16) {
					m_Remove.Add(v);
				}else {
					Vector3 DiePos = new Vector3(Col * AnimalWide, -(Row * AnimalHigh), -2);
					m_SEMgr.CreateDieAnimation(DiePos, _Animal);
					MyMapData[Row, Col] = 0;
					MyAnimal[Row, Col].Hidden();
					yield return new WaitForSeconds(0.02f);
				}
			}
		}
		yield return null;
		// Firing the tractor resets the counter that makes a new one.
		ETractorCount = 0;
		// 36650 times a random factor in [1, 1.2) times m_double, plus the same with sg_UpLevel *
		// 0.05, shown at view [5, 3].
		Scores = (int)((((36650)) * UnityEngine.Random.Range(1, 1.2f) * m_double + ((36650)) * UnityEngine.Random.Range(1, 1.2f) * m_double  * GlobalVariable.sg_UpLevel * 0.05));
		GlobalVariable.TotalScore += Scores;

		Vector3 vt = MyAnimal[5, 3].transform.localPosition;
		m_SEMgr.RefreshScores(m_Score);
		if (m_double == 2) {
			m_SEMgr.CreataSuperScoresAni(vt, Scores, _Animal);
		} else {
			m_SEMgr.CreataScoresAnimation(vt, Scores, _Animal);
		}

		// Kept special tiles are unlocked and left out of the fall.
		if (m_Remove.Count != 0) {
			for (int i = 0; i < m_Remove.Count; i++) {
				m_EList.Remove(m_Remove[i]);
				m_LockList.Remove(m_Remove[i]);
			}
		}
		StartCoroutine(MoveDown(m_EList, m_SmileList, m_GongNiuList));
	}

	//特殊物体消除
	private IEnumerator SpecialEliminate(List<Vector2> m_ELis, bool IsSpecialScore) {

		int Row = 0;
		int Col = 0;
		int Scores = 0;
		PromptDestroy();

		// Two passes share state: each non-scoring pass hides cells one by one with effects and
		// records them in new_SheepBomList, while the scoring pass hides its own cells, adds the
		// recorded ones, scores once and starts the refill.
		if (IsSpecialScore) {
			for (int i = 0; i < m_ELis.Count; i++) {
				Vector2 v = m_ELis[i];
				Row = (int)v.x;
				Col = (int)v.y;
				// Codes 8 and up and the tractor cell survive; the others are zeroed and hidden
				// here without die effects.
				if (MyMapData[Row, Col] >= 8) {
					m_SheepBombList.Add(v);
				}else if (m_TractorIconList.Count != 0 && v.Equals(m_TractorIconList[0])) {
					m_SheepBombList.Add(v);
				}else {
					MyMapData[Row, Col] = 0;
					MyAnimal[Row, Col].Hidden();
				}
			}
			// The cells recorded by earlier non-scoring passes join this list so that one fall
			// refills them too.
			for (int i = 0; i < new_SheepBomList.Count; i++) {
				m_ELis.Add(new_SheepBomList[i]);
			}
			new_SheepBomList.Clear();
			// Surviving cells are unlocked and dropped from the list before MoveDown.
			if (m_SheepBombList.Count != 0) {
				for (int i = 0; i < m_SheepBombList.Count; i++) {
					m_LockList.Remove(m_SheepBombList[i]);
					m_ELis.Remove(m_SheepBombList[i]);
				}
				m_SheepBombList.Clear();
			}
			// 10000 * m_double * (1 + sg_UpLevel * 0.05); with m_double 2 and level 4 that is
			// 20000 + 4000 = 24000, shown at view [3, 3].
			Scores = (int)(((10000) ) * m_double + ((10000) ) * m_double  * GlobalVariable.sg_UpLevel * 0.05);
			GlobalVariable.TotalScore += Scores;

			Vector3 vt = MyAnimal[3, 3].transform.localPosition;
			m_SEMgr.RefreshScores(m_Score);
			if (m_double == 2) {
				m_SEMgr.CreataSuperScoresAni(vt, Scores, _Animal);
			} else {
				m_SEMgr.CreataScoresAnimation(vt, Scores, _Animal);
			}
			StartCoroutine(MoveDown(m_ELis, null, null));

		}else {
			// Every cell is recorded for the next scoring pass, survivors included; the others are
			// zeroed, hidden and given a die effect 0.1 s apart.
			for (int i = 0; i < m_ELis.Count; i++) {
				Vector2 v = m_ELis[i];
				Row = (int)v.x;
				Col = (int)v.y;
				new_SheepBomList.Add(v);
				if (MyMapData[Row, Col] > 7) {
					m_SheepBombList.Add (v);
				}else if (m_TractorIconList.Count != 0 && v.Equals(m_TractorIconList[0])) {
					m_SheepBombList.Add(v);
				}else {
					MyMapData[Row, Col] = 0;
					Vector3 DiePos = new Vector3(Col * AnimalWide, -(Row * AnimalHigh), -2);
					MyAnimal[Row, Col].Hidden();
					m_SEMgr.CreateDieAnimation(DiePos, _Animal);
					yield return new WaitForSeconds(0.1f);
				}
			}
		}
	}

}
