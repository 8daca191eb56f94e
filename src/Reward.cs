/*
 * Drives the daily login-reward panel. On Start it reads the currency and reward-day globals,
 * fills seven fixed day records and paints the seven day slots from sg_LoginRewardId and
 * sg_LoginFlag. A reward is claimed locally through GetRewards, or from the server through
 * GetLoginRewardData when the result is 1; both then call Reward1Set. Reward1Set advances and
 * persists the reward day, clears the flag and starts ShowSuccess, which slides the login panel
 * off to the right. The tween helpers and LandingSet swap which panels and buttons are visible,
 * with shared state held in GlobalVariable statics and PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using MiniJSON;
public class Reward : MonoBehaviour {

	public GameObject m_gLogUI;//登录奖励对象
	public GameObject m_gPropsUI;//道具UI对象
	public GameObject m_gDayUI;//每日任务UI对象
	public GameObject m_gContinuousUI;//连签任务UI对象
	
	public UILabel m_uDiamondUI;//钻石数量UI对象
	public UILabel m_uGoldUI;//金币数量UI对象
	
	public UISprite m_bBag;//领取的背景图片
	public UISprite m_bLabel;//vip的背景图片
	
	public UIButton m_bRewards;//领取按钮

	public GameObject m_gGrid;//偶数对象的数组
	public GameObject m_gReceive;//领取成功的对象

	public GameObject m_Button;//个人按钮对象
	//----------
	public GameObject[] Hide_Btn;
	//返回按钮、兑换按钮和确认
	public GameObject exchangeBtn;
	//提示确认button
	public GameObject confirmBtnLoading;
	//提示文字显示
	public GameObject loginLblFlag;
	//显示个人icon按钮
	public GameObject[] Show_Btn;

	int IsDReceive = 1;//是否领取每日任务奖励 0 表示为领取 1 表示领取
	int IsCReceive = 1;//是否领取连续登录奖励 0 表示为领取 1 表示领取

	/// <summary>
	/// Copied from sg_LoginRewardId in Start and not updated afterwards, so the slot marked on a
	/// claim is the day that was current when the scene opened.
	/// </summary>
	private int m_DayNum = -1;//用于获取每日任务当前的Id号
	private List<LandingData> m_List = new List<LandingData> ();//用于储钢数据的集合

	// Use this for initialization
	void Awake () {
	}

	void Start () {
		// Hide_Btn must hold at least two entries.
		exchangeBtn.SetActive(false);
		Hide_Btn[0].SetActive(false);
		Hide_Btn[1].SetActive(false);
		m_Button.SetActive (false);

		m_DayNum = GlobalVariable.sg_LoginRewardId;//获取奖励ID
		
		Read ();
		InitData ();
		InitShow ();
	}
	
	//读取金币和钻石数量
	void Read ()
	{
		m_uDiamondUI.text = GlobalVariable.sg_DiamondNum.ToString();
		m_uGoldUI.text = GlobalVariable.sg_GoldNum.ToString();
	}

	void InitData()
	{
		// LandingData is filled without new, so it is a struct and each Add stores a copy; reusing
		// info for the next record is therefore fine.
		LandingData info;
		info.DT_CurrentDate = 1;
		info.DT_DIsReceive = 1;
		info.DT_Count = 1;
		info.DT_CIsReceive = 0;

		m_List.Add (info);
		
		info.DT_CurrentDate = 2;
		info.DT_DIsReceive = 1;
		info.DT_Count = 2;
		info.DT_CIsReceive = 0;
		
		m_List.Add (info);
		
		info.DT_CurrentDate = 3;
		info.DT_DIsReceive = 0;
		info.DT_Count = 2;
		info.DT_CIsReceive = 0;
		
		m_List.Add (info);
		
		info.DT_CurrentDate = 4;
		info.DT_DIsReceive = 0;
		info.DT_Count = 1;
		info.DT_CIsReceive = 0;
		
		m_List.Add (info);

		info.DT_CurrentDate = 5;
		info.DT_DIsReceive = 0;
		info.DT_Count = 1;
		info.DT_CIsReceive = 0;
		
		m_List.Add (info);

		info.DT_CurrentDate = 6;
		info.DT_DIsReceive = 0;
		info.DT_Count = 1;
		info.DT_CIsReceive = 0;
		
		m_List.Add (info);
	
		info.DT_CurrentDate = 7;
		info.DT_DIsReceive = 0;
		info.DT_Count = 1;
		info.DT_CIsReceive = 0;
		
		m_List.Add (info);
	}

	//正确的显示
	void InitShow()
	{
		// i runs from 67 to 73, so i-66 gives day slots 1 to 7, whose child objects are named by
		// that number. Example: with sg_LoginRewardId 3 and flag 1, days 1 and 2 show as claimed,
		// day 3 glows, and days 4 to 7 show the smaller closed chest.
		for (int i = 67; i < 74; i++) {
			string lingquPath = (i-66).ToString();
			string bagPath = (i-66).ToString();
			string baoxiangPath = (i-66).ToString();
			string guangPath = (i-66).ToString();

			lingquPath = lingquPath + "/lingqu";
			bagPath = bagPath + "/Bag";
			baoxiangPath = baoxiangPath + "/baoxiang";
			guangPath = guangPath + "/guang";

			GameObject baox = m_gDayUI.transform.FindChild(baoxiangPath).gameObject;
			GameObject guang = m_gDayUI.transform.FindChild(guangPath).gameObject;
			GameObject objN = m_gDayUI.transform.FindChild(lingquPath).gameObject;
			GameObject objS = m_gDayUI.transform.FindChild(bagPath).gameObject;

			if((i-66)<GlobalVariable.sg_LoginRewardId)
			{
				objN.SetActive(true);
				baox.GetComponent<UISprite>().spriteName = "baoxiang";
				baox.transform.localScale = new Vector3(117f,121f,1f);
				guang.SetActive(false);
			}
			else if((i-66)==GlobalVariable.sg_LoginRewardId && GlobalVariable.sg_LoginFlag == 1)
			{
				objN.SetActive(false);
				baox.GetComponent<UISprite>().spriteName = "baoxiang";
				baox.transform.localScale = new Vector3(117f,121f,1f);
				guang.SetActive(true);
			}
			else if((i-66)>GlobalVariable.sg_LoginRewardId)
			{
				objN.SetActive(false);
				baox.GetComponent<UISprite>().spriteName = "baoxiang_1";
				baox.transform.localScale = new Vector3(84f,81f,1f);
				guang.SetActive(false);
			}
		}
	}
	// 按钮进行显示
	void IsShow ()
	{
		if (GlobalVariable.sg_IsDayTask == 0) {
			m_gReceive.SetActive (true);
			BanState();//禁止按钮功能
		} 
		else 
		{
			m_gReceive.SetActive (false);
			EnableState();//还原按钮功能
		}

		// Highlights the background of the slot for the day captured in Start.
		string bagPath = m_DayNum.ToString();
		bagPath = bagPath + "/Bag";
		GameObject obj = m_gDayUI.transform.FindChild(bagPath).gameObject;
		obj.GetComponent<UISprite>().spriteName = "shangxiankuang";
	}
	//每日任务UI
	void Day ()
	{
		// 9 marks this panel as already open, so nothing is redone.
		if (GlobalVariable.sg_CurrentUI == 9) {
			return;
		}
		if (GlobalVariable.sg_IsDayTask == 0) {
			m_gReceive.SetActive (true);
			BanState();//禁止按钮功能
		} 
		else 
		{
			m_gReceive.SetActive (false);
			EnableState();//还原按钮功能
		}
		m_gContinuousUI.SetActive (false);
		m_gDayUI.SetActive (true);
		GlobalVariable.sg_CurrentUI = 9;//UI界面的位置
	}

	void EnableState()
	{
		m_bRewards.isEnabled = true;
		m_bBag.color = new Color (1, 1, 1);
	}
	
	void BanState()
	{
		m_bRewards.isEnabled = false;
		m_bBag.color = new Color (0.66666678f, 0.66666678f, 0.66666678f, 1.0f);
	}

	IEnumerator ShowSuccess ()
	{
		bool isSize = true;
		float x = 0f;
		// Grows the popup from zero by 0.05 per fixed step, about 20 steps to full size. Only
		// then, and only if the daily panel is current, does the login panel slide right while the
		// props panel takes over with sg_CurrentUI set to 1.
		while (isSize) {
			x += 0.05f;
			m_gReceive.transform.localScale = new Vector3 (x, x, 1f);
			if (x >= 1.0f) {
				isSize = false;
				if (GlobalVariable.sg_CurrentUI == 9) {
					UIRightMove (m_gLogUI);
					m_gPropsUI.SetActive (true);
					GlobalVariable.sg_CurrentUI = 1;
				}
			}
			yield return new WaitForFixedUpdate ();
		}
		yield return new WaitForSeconds (1.5f);

	}

	void Reward1Set (int Num)
	{
		m_gReceive.SetActive (true);
		StartCoroutine ("ShowSuccess");
		string lingquPath = Num.ToString();
		lingquPath = lingquPath + "/lingqu";
		GameObject obj = m_gDayUI.transform.FindChild(lingquPath).gameObject;
		obj.SetActive(true);


		GlobalVariable.sg_IsDayTask = 0;//当前状态为不可领取
		GlobalVariable.sg_LoginFlag = 0;
		m_uGoldUI.text = GlobalVariable.sg_GoldNum.ToString ();
		m_uDiamondUI.text = GlobalVariable.sg_DiamondNum.ToString ();
		// The id is incremented inside the call, so the new value is what gets stored, e.g. day 3
		// stores 4. Saving flag 0 together with today's date records that today's reward has been
		// taken.
		PlayerPrefs.SetInt ("loginRewardId", GlobalVariable.sg_LoginRewardId=GlobalVariable.sg_LoginRewardId+1);
		PlayerPrefs.SetInt ("loginRewardFlag", GlobalVariable.sg_LoginFlag);
		PlayerPrefs.SetString ("loginDate", System.DateTime.Now.ToString("yyyy-MM-dd"));
		PlayerPrefs.Save ();
		BanState ();
	}
	

	
	
	void GetRewards ()
	{
		// Claims only while the flag shows today's reward as open. The reward is 300 gold plus 200
		// for each day after the first, e.g. day 7 gives 1500. An id outside 1 to 7 adds nothing
		// but still advances the day.
		if (GlobalVariable.sg_LoginFlag == 1) {
			switch (GlobalVariable.sg_LoginRewardId) {
			case 1:
				GlobalVariable.sg_GoldNum += 300;
				break;
			case 2:
				GlobalVariable.sg_GoldNum += 500;
				break;
			case 3:
				GlobalVariable.sg_GoldNum += 700;
				break;
			case 4:
				GlobalVariable.sg_GoldNum += 900;
				break;
			case 5:
				GlobalVariable.sg_GoldNum += 1100;
				break;
			case 6:
				GlobalVariable.sg_GoldNum += 1300;
				break;
			case 7:
				GlobalVariable.sg_GoldNum += 1500;
				break;
			default:
				break;
			}		
			// Gold is saved before Reward1Set, which saves again with the advanced day.
			PlayerPrefs.SetInt ("goldNum", GlobalVariable.sg_GoldNum);
			PlayerPrefs.Save ();
			Reward1Set(m_DayNum);
		} 
	}
	//领取登录奖励的服务器请求
	IEnumerator GetLoginRewardData (string url) {
		WWW www = new WWW (url);
		yield return www;
		if (www.error != null) {
			confirmBtnLoading.SetActive (false);
			loginLblFlag.GetComponent<UILabel> ().text = "网络不给力，重试多一次哦";
			// Invoke clears the message after one second.
			Invoke ("ClearLoginLblFlag", 1);
			StopCoroutine ("GetLoginRewardData");
		} else {
			// Numbers are converted with Convert.ToInt32 whatever numeric type the parser boxed. A
			// body that is not a JSON object yields null here and the next read throws, and a
			// missing result key throws as well.
			Dictionary<string, object> dictJson = Json.Deserialize (www.text) as Dictionary<string, object>;
			//0表示没有领取 1表示领取成功 2领取失败 -1表示重新登录
			if (Convert.ToInt32(dictJson["result"]) == 0)
			{
				// The server says the reward was already claimed. The animation still plays, but
				// Reward1Set is not called, so the local day and flag stay as they were.
				confirmBtnLoading.SetActive (false);
				loginLblFlag.GetComponent<UILabel> ().text = "貌似奖励已经领取了哦";
				Invoke ("ClearLoginLblFlag", 1);
				GlobalVariable.isConfirmUpLevel = true;
				StartCoroutine ("ShowSuccess");
			}
			if (Convert.ToInt32(dictJson["result"]) == -1)
			{
				// A result of -1 loads scene 002 so the player logs in again.
				confirmBtnLoading.SetActive (false);
				loginLblFlag.GetComponent<UILabel> ().text = "重新登录";
				Invoke ("ClearLoginLblFlag", 1);
				Application.LoadLevel("002");
			}
			if (Convert.ToInt32(dictJson["result"]) == 1)
			{
				// On success the server's totals replace the local gold and diamond counts before
				// Reward1Set displays them.
				GlobalVariable.sg_GoldNum = Convert.ToInt32(dictJson["gold"]);
				GlobalVariable.sg_DiamondNum = Convert.ToInt32(dictJson["diamond"]);
				Reward1Set(m_DayNum);
				confirmBtnLoading.SetActive (false);
				GlobalVariable.isConfirmUpLevel = true;
			}
		}
	}
	void ClearLoginLblFlag () {
		loginLblFlag.GetComponent<UILabel> ().text = string.Empty;
	}
	//UI向左滑动
	void UILeftMove (GameObject m_UI)
	{
		m_UI.SetActive (true);
		// Rewinds the tween before setting new endpoints; the panel enters from x -600 to 0 at
		// height 50.
		TweenPosition scrollMove = m_UI.transform.GetComponent ("TweenPosition") as TweenPosition;
		scrollMove.Reset ();
		scrollMove.from = new Vector3 (-600f, 50f, -1f);
		scrollMove.to = new Vector3 (0f, 50f, -1f);
		scrollMove.Play (true);
	}
	//UI向右滑动
	void UIRightMove (GameObject m_UI)
	{
		// Unlike UILeftMove, this does not activate the object; it moves from x 0 to 610.
		TweenPosition scrollMove = m_UI.transform.GetComponent ("TweenPosition") as TweenPosition;
		scrollMove.Reset ();
		scrollMove.from = new Vector3 (0f, 50f, -1f);
		scrollMove.to = new Vector3 (610f, 50f, -1f);
		scrollMove.Play (true);
	}
	//房间面板消失之后显示脑袋
	void LandingSet ()
	{
		// x reaches 600 only after a right slide toward 610, and then the panel is hidden and
		// three Show_Btn entries plus m_Button appear, so Show_Btn needs at least three elements.
		if (m_gLogUI.transform.localPosition.x >= 600) {
			Show_Btn[0].SetActive(true);
			Show_Btn[1].SetActive(true);
			Show_Btn[2].SetActive(true);
			m_Button.SetActive (true);
			m_gLogUI.SetActive(false);
		} else {
			m_gLogUI.SetActive (true);
		}
	}
	
	
	
}
