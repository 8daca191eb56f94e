/*
 * Sorts the global ranking list by score, finds the player's place in it and builds one grid row
 * per entry. Start's order matters. SortRangkingByScore reorders GlobalVariable.listRanking and
 * sets playerRanking, InitPlayer then displays that rank, and DrawUI reads the sorted list. Each
 * row is a prefab instance, and its picture gets a RandomPicture component unless its name matches
 * the top entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Rankings : MonoBehaviour {

	public GameObject m_gGrid;//排行榜UI对象

	public GameObject m_RankingsUI;//排行榜单元UI对象

	private GameObject RankingUI;
	private GameObject m_Label;

	//---------------------------------------------------------------

	public GameObject m_gMyUI;//我的排行榜对象

	public GameObject m_gMyBag;

	public GameObject m_gMyGrid;

	public UISprite m_gGeRenIcon;//个人的按钮

	//---------------------------------------------------------------
	
	public GameObject m_gDaShenUI;//大神排行榜排行榜对象
	
	public GameObject m_gDaShenBag;
	
	public UISprite m_gHaoYouIcon;//好友的按钮
	
	//---------------------------------------------------------------
	
	public GameObject m_gFuJinUI;//附近排行榜排行榜对象
	
	public UISprite m_gFuJinBag;
	
	public UISprite m_gFuJinIcon;//附近的按钮

	private int tempValue;
	public int reciveFirstNum ;//从服务器接收到的最大值
	public int firstNum;//当前排行榜的最大值

	public GameObject playerMessage;//玩家自己的信息面板
	public GameObject m_lNum;//显示排名
	public GameObject m_lScore;//显示分数
	public GameObject m_lName;//显示名字
	public UISprite userPicture;//显示头像

	private int Currentbutton = 1;//标志当前按钮
	public GameObject next;//下一个面板

	private GameObject picture;//图片UI对象

	private List<string> m_sList = new List<string>();//相应判断，如果List其中有了就不再添加

	private List<RankingsData> m_lMyRinKing = new List<RankingsData>();

	// Use this for initialization
	void Start () {

		SortRangkingByScore();//根据分数进行排序
		InitPlayer();

		DrawUI ();
	}

	//Player信息
	void InitPlayer(){

		m_lNum.GetComponent<UILabel> ().text = GlobalVariable.playerRanking.ToString();
		m_lName.GetComponent<UILabel> ().text = GlobalVariable.userName;
		m_lScore.GetComponent<UILabel> ().text = GlobalVariable.maxScore.ToString();
	}

	//根据Score进行排序
	void SortRangkingByScore(){

		var sortList = from c in GlobalVariable.listRanking
				orderby c.DT_Score descending
				select c;
		// orderby is a stable sort, so equal scores keep their earlier relative order. The sorted
		// copy replaces the global list that DrawUI, CreateUI and RandomPicture all read.
		GlobalVariable.listRanking = sortList.ToList ();

		//playerRanking

		for (int i = 0; i < GlobalVariable.listRanking.Count; i ++) {
			if(GlobalVariable.listRanking[i].DT_Name == GlobalVariable.userName){
				GlobalVariable.playerRanking = i+1;
			}
		}
	}

	//画排行榜UI
	void DrawUI()
	{
		for (int i = 0; i < GlobalVariable.listRanking.Count; i++) {
			CreateUI(i);
		}

		// Set once after every row has been added, so the grid lays out all children together.
		m_gGrid.transform.FindChild("Grid").GetComponent<UIGrid>().repositionNow = true;
	}


	//创建单元UI
	void CreateUI(int i)
	{
		RankingUI = Resources.Load("Prefab/RankingsUI") as GameObject;
		GameObject go = Instantiate(RankingUI) as GameObject;

		Transform _tran = go.transform;
		// Assigning transform.parent keeps the world scale, which changes localScale, so the
		// prefab's local scale is saved here and put back after reparenting.
		Vector3 rXYZ = _tran.localScale;
		_tran.parent = m_gGrid.transform.FindChild("Grid").gameObject.transform;
		_tran.localPosition = new Vector3(0,0,-1);
		_tran.localScale = rXYZ;

		// Zero-pads one-digit indices, e.g. 5 gives ranking05 and 12 gives ranking12.
		if (i < 10) {
			go.name = "ranking0" + i.ToString();
		} else {
			go.name = "ranking" + i.ToString();
		}

		picture = _tran.transform.FindChild("picture").gameObject;//获取图片UI对象

		GameObject Num = _tran.FindChild("RankingNum").gameObject;
		Num.GetComponent<UILabel>().text = (i+1).ToString();//获取排行榜名次

		GameObject Name = _tran.FindChild("Name").gameObject;
		Name.GetComponent<UILabel>().text = GlobalVariable.listRanking[i].DT_Name;//获取玩家名字

		// Rows sharing the top entry's name keep the prefab's picture; every other row gets a
		// randomly chosen one.
		if(Name.GetComponent<UILabel>().text != GlobalVariable.listRanking[0].DT_Name ){
			picture.AddComponent("RandomPicture");
		}

		GameObject Score = _tran.transform.FindChild("Score").gameObject;
		UILabel Label = Score.GetComponent<UILabel>();
		RankingsData rd = GlobalVariable.listRanking[i];
		Label.text = rd.DT_Score.ToString();//显示玩家分数

	}

}
