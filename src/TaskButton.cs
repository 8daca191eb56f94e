/*
 * Drives a task panel with one daily task and one challenge task, whose state lives in static
 * GlobalVariable fields and in PlayerPrefs: a task number and a claimable flag for each task.
 * Start shows the gold and diamond totals and fills both task rows from that state. DayTask and
 * ChallengeTask swap the list for a detail view. DayGetRewards or cGetRewards then grant the
 * reward for the current number, clear or advance it, persist it, and return to the list through
 * DaySet or cSet. Daily numbers run 41 to 66, with 0 and 67 shown as done; challenge numbers run 1
 * to 40, with 0 meaning all are done. GetDayTaskRewardData is a coroutine that instead takes the
 * totals and the next daily number from a JSON reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Unity component whose public fields are references assigned in the inspector. No method checks
/// any of them for null, so every referenced object must be wired before Start runs.
/// </summary>
public class TaskButton: MonoBehaviour
{
    /// <summary>
    /// The task list panel. DayTask and ChallengeTask hide it, while TaskMenu, DaySet and cSet show
    /// it. DaySet and cSet also replay its TweenScale, so the object must carry one.
    /// </summary>
    public GameObject m_Task;
    /// <summary>
    /// Detail view for the daily task. DayTask shows it, and TaskMenu and DaySet hide it.
    /// </summary>
    public GameObject m_DayTask;
    /// <summary>
    /// Detail view for the challenge task. ChallengeTask shows it, and TaskMenu and cSet hide it.
    /// </summary>
    public GameObject m_ChallengeTaskB;
    /// <summary>
    /// Shows the daily goal text, or the done message. DayComplete, DayTaskLabel and
    /// ChallengekComplete all write it, and in Start the last writer wins.
    /// </summary>
    public UILabel m_DayLabel;
    /// <summary>
    /// Shows the challenge goal for sg_ChallengeTaskNum, or the all-done text when that number is
    /// 0.
    /// </summary>
    public UILabel m_ChallengekLabel;
    /// <summary>
    /// Shows the daily reward amount. The matching gold or diamond icon goes on m_DRewardTxture.
    /// </summary>
    public UILabel m_DRewardLabel;
    /// <summary>
    /// Shows the challenge reward amount. It is filled only when the challenge detail view opens.
    /// </summary>
    public UILabel m_CRewardLabel;

    /// <summary>
    /// Shows sg_GoldNum. It is refreshed in Start, after every gold grant and after a successful
    /// server reply.
    /// </summary>
    public UILabel m_GlodNum;
    /// <summary>
    /// Shows sg_DiamondNum. It is refreshed at the same points as the gold label.
    /// </summary>
    public UILabel m_DiamondNum;

    /// <summary>
    /// Hidden at the start of each DayTaskLabel call, and shown again only when the daily number is
    /// 0 or 67.
    /// </summary>
    public GameObject m_Icon;
    public GameObject m_DyaButton;
    public GameObject m_cButton;

    public UISprite m_dsButton;
    public UILabel m_dlButton;
    public UISprite m_csButton;


    /// <summary>
    /// Claim button of the daily detail view. DEnableState and DBanState toggle whether it can be
    /// pressed.
    /// </summary>
    public UIButton m_bdButton;
    /// <summary>
    /// Background of the daily claim button. It uses "Start" when the task can be claimed and
    /// "Btn_renwu_2" when it cannot.
    /// </summary>
    public UISprite m_bdBag;
    public UISprite m_bdLabel;
    /// <summary>
    /// Claim button of the challenge detail view. CEnableState and CBanState toggle it.
    /// </summary>
    public UIButton m_bcButton;
    /// <summary>
    /// Background of the challenge claim button. CEnableState also resets its tint to white.
    /// </summary>
    public UISprite m_bcBag;
    public UISprite m_bcLabel;

    int IsDayTask;
    /// <summary>
    /// Shows the current challenge number. It is set to an empty string when the number is 0.
    /// </summary>
    public UILabel TaskID;
    /// <summary>
    /// Status sprite of the daily row. It is switched among the "yiwancheng", "weiwancheng" and
    /// "kelingqu" sprite names.
    /// </summary>
    public UISprite Dyiwancheng;
    /// <summary>
    /// Status sprite of the challenge row. It uses "weiwancheng" or "kelingqu", following the
    /// challenge flag.
    /// </summary>
    public UISprite Cweiwancheng;
    /// <summary>
    /// Rotation tween that runs while the daily reward can be claimed. Every reset disables it and
    /// sets obj_kelingqu_D back to zero rotation.
    /// </summary>
    public TweenRotation kelingqu_D;
    /// <summary>
    /// Rotation tween for the challenge row. It is handled like kelingqu_D, using obj_kelingqu_C.
    /// </summary>
    public TweenRotation kelingqu_C;
    /// <summary>
    /// Hidden at Start when every challenge is done; no method here shows it again.
    /// </summary>
    public GameObject hat;
    /// <summary>
    /// Icon next to the daily reward label. DRewardLabel sets it to the "jiangliGold" or
    /// "jiangliDiamond" sprite.
    /// </summary>
    public UISprite m_DRewardTxture;
    /// <summary>
    /// Icon next to the challenge reward label. It is a GameObject, so it must carry a UISprite for
    /// CRewardLabel to set its sprite.
    /// </summary>
    public GameObject m_CRewardTxture;
    /// <summary>
    /// Sprite on the menu-level task button. After one task is claimed, it shows "renwu1" if the
    /// other task is still claimable and "renwu0" if not.
    /// </summary>
    public UISprite Renwu_Btn;
    /// <summary>
    /// Object whose Btn_Task component receives StopChange whenever either reward is claimed.
    /// </summary>
    public GameObject btn_task;

    /// <summary>
    /// Loading indicator for the server claim. The coroutine hides it on a request error and on
    /// result values 1, 0 and -1.
    /// </summary>
    public GameObject confirmBtnLoding;

    /// <summary>
    /// Reward marker. The enable states show it, while the ban states and both resets hide it.
    /// </summary>
    public GameObject jiangli;

    /// <summary>
    /// Transform turned by kelingqu_C. Its rotation is zeroed whenever that tween is stopped,
    /// because disabling the tween leaves the object at whatever angle it had reached.
    /// </summary>
    public GameObject obj_kelingqu_C;
    /// <summary>
    /// Transform turned by kelingqu_D, reset to zero rotation in the same places.
    /// </summary>
    public GameObject obj_kelingqu_D;
	// Use this for initialization
	void Start () 
    {
        // The totals are read from the shared statics, so anything that changed them before this
        // scene loaded is reflected here.
        m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
        m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
        // Order matters: ChallengekComplete may write the done text into m_DayLabel, then
        // DayComplete may write it too, and DayTaskLabel runs after both. For any daily number
        // DayTaskLabel has a case for, its goal or done text is what remains. The challenge reward
        // label is not filled here.
        ChallengekComplete();
        DayComplete();
        DayTaskLabel();
        ChallengekLabel();
        DRewardLabel();
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    void Fanhui()
    {
    }

    /// <summary>
    /// Opens the daily detail view unless today's task is done (0 or 67). The claim button is
    /// enabled only when the task is flagged claimable.
    /// </summary>
    void DayTask()
    {
        // A done daily task returns before any view change, so the detail view and the
        // sg_CurrentUI value are left as they were.
        if (GlobalVariable.sg_DayTaskNum == 67 || GlobalVariable.sg_DayTaskNum == 0)
        {

            return;
        }
        // Only the value 1 makes the task claimable; 0 and any other value take the disabled path,
        // which also stops the row's rotation tween.
        if (GlobalVariable.sg_IsDayTask == 1)
        {
            DEnableState();
        }
        else
        {
            DBanState();
        }
        // Hides the list, shows the detail view, and stores 6 in the shared sg_CurrentUI. DaySet
        // and cSet later store 3 when they return to the list.
        m_Task.SetActive(false);
        m_DayTask.SetActive(true);
        GlobalVariable.sg_CurrentUI = 6;
    }
    /// <summary>
    /// Opens the challenge detail view. A number of 0 means every challenge is done, so it returns
    /// with no view change.
    /// </summary>
    void ChallengeTask()
    {
        if (GlobalVariable.sg_ChallengeTaskNum == 0)
        {
            return;
        }

        // A flag of 1 enables the claim button; any other value disables it and stops the
        // challenge tween.
        if (GlobalVariable.sg_IsChallengeTask == 1)
        {
            CEnableState();
        }
        else
        {
            CBanState();
        }
        // The reward text is rebuilt each time the view opens, because cGetRewards advances the
        // number after every claim. For example, after claiming number 10 (gold), reopening shows
        // the diamond reward for 11.
        CRewardLabel();
        m_Task.SetActive(false);
        m_ChallengeTaskB.SetActive(true);
        // Stores 7 in sg_CurrentUI, in the same way DayTask stores 6.
        GlobalVariable.sg_CurrentUI = 7;
    }

    /// <summary>
    /// Returns to the list from either detail view. Unlike DaySet and cSet, it neither changes
    /// sg_CurrentUI nor replays the list tween.
    /// </summary>
    void TaskMenu()
    {
        m_Task.SetActive(true);
        m_ChallengeTaskB.SetActive(false);
        m_DayTask.SetActive(false);
    }

    /// <summary>
    /// Sets the daily row's look at Start. Number 0 shows it as done. Otherwise the flag decides: 0
    /// greys the button and shows the unfinished sprite, 1 shows the claimable sprite and starts
    /// the tween, and any other value changes nothing. Number 67 is not checked here, so it follows
    /// the flag branch like an open task.
    /// </summary>
    void DayComplete()
    {
        if (GlobalVariable.sg_DayTaskNum == 0)
        {
            m_bdBag.spriteName = "Btn_renwu_2";
            Dyiwancheng.spriteName = "yiwancheng";
            m_DayLabel.text = "今日任务已经完成";
        }
        else
        {
            // For example, number 45 with flag 0 gives the "Btn_renwu_2" background and
            // "weiwancheng". The same number with flag 1 gives "kelingqu" with the tween running.
            if (GlobalVariable.sg_IsDayTask == 0)
            {
                m_bdBag.spriteName = "Btn_renwu_2";
                Dyiwancheng.spriteName = "weiwancheng";
            }
            if (GlobalVariable.sg_IsDayTask == 1)
            {
                Dyiwancheng.spriteName = "kelingqu";
                kelingqu_D.enabled = true;
            }
        }
    }
    /// <summary>
    /// Sets the challenge row's look at Start. The number decides the TaskID text and the hat; the
    /// flag, checked separately, decides the status sprite.
    /// </summary>
    void ChallengekComplete()
    {
        if(GlobalVariable.sg_ChallengeTaskNum == 0)
        {
            // With every challenge done, the number is blanked instead of showing 0.
            TaskID.text = string.Empty;
            hat.SetActive(false);
        }
        else
        {
            TaskID.text = GlobalVariable.sg_ChallengeTaskNum.ToString();
        }
        // The switch reads only the flag. A flag of 1 therefore marks the row claimable and starts
        // its tween even when the number is 0.
        switch (GlobalVariable.sg_IsChallengeTask)
        {
            case 0:
                // With flag 0 and number 0, only TaskID and the hat change above, and the status
                // sprite keeps its inspector value.
                if (GlobalVariable.sg_ChallengeTaskNum != 0)
                {
                    m_bcBag.spriteName = "Btn_renwu_2";
                    Cweiwancheng.spriteName = "weiwancheng";
                }
     
                break;
            case 1:
                Cweiwancheng.spriteName = "kelingqu";
                kelingqu_C.enabled = true;
                break;
        }
        // Writes the done text into m_DayLabel. In Start, DayTaskLabel runs afterwards and
        // replaces it for every daily number it has a case for.
        if (GlobalVariable.sg_ChallengeTaskNum == 0)
        {
            m_DayLabel.text = "今日任务已经完成";
        }
    }

    /// <summary>
    /// Maps daily numbers 41 to 66 to a reward text and an icon. Gold rewards use "jiangliGold" and
    /// diamond rewards use "jiangliDiamond". For example, 44 gives "10钻石" with the diamond icon.
    /// Numbers 0, 67 or any others leave both untouched. The amounts must stay in step with
    /// GetDayTaskReward, which grants exactly these values.
    /// </summary>
    void DRewardLabel()
    {
        switch (GlobalVariable.sg_DayTaskNum)
        {
            case 41:
                m_DRewardLabel.text = "400金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 42:
                m_DRewardLabel.text = "600金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 43:
                m_DRewardLabel.text = "800金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 44:
                m_DRewardLabel.text = "10钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 45:
                m_DRewardLabel.text = "12钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 46:
                m_DRewardLabel.text = "15钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 47:
                m_DRewardLabel.text = "400金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 48:
                m_DRewardLabel.text = "600金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 49:
                m_DRewardLabel.text = "800金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 50:
                m_DRewardLabel.text = "10钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 51:
                m_DRewardLabel.text = "12钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 52:
                m_DRewardLabel.text = "14钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 53:
                m_DRewardLabel.text = "16钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 54:
                m_DRewardLabel.text = "300金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 55:
                m_DRewardLabel.text = "500金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 56:
                m_DRewardLabel.text = "10钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 57:
                m_DRewardLabel.text = "20钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 58:
                m_DRewardLabel.text = "500金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 59:
                m_DRewardLabel.text = "10钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 60:
                m_DRewardLabel.text = "20钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 61:
                m_DRewardLabel.text = "500金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 62:
                m_DRewardLabel.text = "800金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 63:
                m_DRewardLabel.text = "12钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 64:
                m_DRewardLabel.text = "400金币";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 65:
                m_DRewardLabel.text = "10钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 66:
                m_DRewardLabel.text = "20钻石";
                m_DRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
        }
    }

    /// <summary>
    /// The icon is hidden first and shown again only for a done task (0 or 67). Numbers with no
    /// case leave the previous label text in place.
    /// </summary>
    void DayTaskLabel()
    {
        m_Icon.SetActive(false);
        // The goals come in runs. Numbers 41 to 46 are single-game score targets from 100000 to
        // 600000, and 47 to 53 ask for 2 to 8 Super Time entries. The runs 54 to 57, 58 to 60, 61
        // to 63 and 64 to 66 count uses or clears of other kinds. Both 0 and 67 give the done
        // text.
        switch (GlobalVariable.sg_DayTaskNum)
        {
            case 41:
                m_DayLabel.text = "目标：单局分数达到100000";
                break;
            case 42:
                m_DayLabel.text = "目标：单局分数达到200000";
                break;
            case 43:
                m_DayLabel.text = "目标：单局分数达到300000";
                break;
            case 44:
                m_DayLabel.text = "目标：单局分数达到400000";
                break;
            case 45:
                m_DayLabel.text = "目标：单局分数达到500000";
                break;
            case 46:
                m_DayLabel.text = "目标：单局分数达到600000";
                break;
            case 47:
                m_DayLabel.text = "目标：单局进入2次Super Time";
                break;
            case 48:
                m_DayLabel.text = "目标：单局进入3次Super Time";
                break;
            case 49:
                m_DayLabel.text = "目标：单局进入4次Super Time";
                break;
            case 50:
                m_DayLabel.text = "目标：单局进入5次Super Time";
                break;
            case 51:
                m_DayLabel.text = "目标：单局进入6次Super Time";
                break;
            case 52:
                m_DayLabel.text = "目标：单局进入7次Super Time";
                break;
            case 53:
                m_DayLabel.text = "目标：单局进入8次Super Time";
                break;
            case 54:
                m_DayLabel.text = "目标：单局使用2次绵羊炸弹";
                break;
            case 55:
                m_DayLabel.text = "目标：单局使用3次绵羊炸弹";
                break;
            case 56:
                m_DayLabel.text = "目标：单局使用4次绵羊炸弹";
                break;
            case 57:
                m_DayLabel.text = "目标：单局使用5次绵羊炸弹";
                break;
            case 58:
                m_DayLabel.text = "目标：单局使用2次拖拉机";
                break;
            case 59:
                m_DayLabel.text = "目标：单局使用3次拖拉机";
                break;
            case 60:
                m_DayLabel.text = "目标：单局使用4次拖拉机";
                break;
            case 61:
                m_DayLabel.text = "目标：单局进行5次四连消除";
                break;
            case 62:
                m_DayLabel.text = "目标：单局进行8次四连消除";
                break;
            case 63:
                m_DayLabel.text = "目标：单局进行10次四连消除";
                break;
            case 64:
                m_DayLabel.text = "目标：单局进行1次五连消除";
                break;
            case 65:
                m_DayLabel.text = "目标：单局进行2次五连消除";
                break;
            case 66:
                m_DayLabel.text = "目标：单局进行3次五连消除";
                break;
            case 0:
            case 67:
                m_DayLabel.text = "今日任务已经完成";
                m_Icon.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Maps challenge numbers to rewards. Numbers 1 to 10 give gold equal to 500 + 100 × n, and 11
    /// to 40 give n + 5 diamonds. For example, 3 gives 800 gold and 11 gives 16 diamonds. Number 0
    /// matches no case, so the previous text stays. Keep this table in step with
    /// GetChallengeTaskReward.
    /// </summary>
    void CRewardLabel()
    {
        switch (GlobalVariable.sg_ChallengeTaskNum)
        {
            case 1:
                m_CRewardLabel.text = "600金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 2:
                m_CRewardLabel.text = "700金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 3:
                m_CRewardLabel.text = "800金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 4:
                m_CRewardLabel.text = "900金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 5:
                m_CRewardLabel.text = "1000金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 6:
                m_CRewardLabel.text = "1100金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 7:
                m_CRewardLabel.text = "1200金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 8:
                m_CRewardLabel.text = "1300金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 9:
                m_CRewardLabel.text = "1400金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 10:
                m_CRewardLabel.text = "1500金币";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliGold";
                break;
            case 11:
                m_CRewardLabel.text = "16钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 12:
                m_CRewardLabel.text = "17钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 13:
                m_CRewardLabel.text = "18钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 14:
                m_CRewardLabel.text = "19钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 15:
                m_CRewardLabel.text = "20钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 16:
                m_CRewardLabel.text = "21钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 17:
                m_CRewardLabel.text = "22钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 18:
                m_CRewardLabel.text = "23钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 19:
                m_CRewardLabel.text = "24钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 20:
                m_CRewardLabel.text = "25钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 21:
                m_CRewardLabel.text = "26钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 22:
                m_CRewardLabel.text = "27钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 23:
                m_CRewardLabel.text = "28钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 24:
                m_CRewardLabel.text = "29钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 25:
                m_CRewardLabel.text = "30钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 26:
                m_CRewardLabel.text = "31钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 27:
                m_CRewardLabel.text = "32钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 28:
                m_CRewardLabel.text = "33钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 29:
                m_CRewardLabel.text = "34钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 30:
                m_CRewardLabel.text = "35钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 31:
                m_CRewardLabel.text = "36钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 32:
                m_CRewardLabel.text = "37钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 33:
                m_CRewardLabel.text = "38钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 34:
                m_CRewardLabel.text = "39钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 35:
                m_CRewardLabel.text = "40钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 36:
                m_CRewardLabel.text = "41钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 37:
                m_CRewardLabel.text = "42钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 38:
                m_CRewardLabel.text = "43钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 39:
                m_CRewardLabel.text = "44钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
            case 40:
                m_CRewardLabel.text = "45钻";
                m_CRewardTxture.GetComponent<UISprite>().spriteName = "jiangliDiamond";
                break;
        }
    }

    /// <summary>
    /// Challenge n asks for a score of 20000 × n, so 7 gives 140000 and 40 gives 800000. Number 0
    /// shows the all-done text, and values outside 0 to 40 leave the label unchanged.
    /// </summary>
    void ChallengekLabel()
    {
        switch (GlobalVariable.sg_ChallengeTaskNum)
        {
            case 0:
                m_ChallengekLabel.text = "挑战任务已全部完成";
                break;
            case 1:
                m_ChallengekLabel.text = "目标：分数达到20000";
                break;
            case 2:
                m_ChallengekLabel.text = "目标：分数达到40000";
                break;
            case 3:
                m_ChallengekLabel.text = "目标：分数达到60000";
                break;
            case 4:
                m_ChallengekLabel.text = "目标：分数达到80000";
                break;
            case 5:
                m_ChallengekLabel.text = "目标：分数达到100000";
                break;
            case 6:
                m_ChallengekLabel.text = "目标：分数达到120000";
                break;
            case 7:
                m_ChallengekLabel.text = "目标：分数达到140000";
                break;
            case 8:
                m_ChallengekLabel.text = "目标：分数达到160000";
                break;
            case 9:
                m_ChallengekLabel.text = "目标：分数达到180000";
                break;
            case 10:
                m_ChallengekLabel.text = "目标：分数达到200000";
                break;
            case 11:
                m_ChallengekLabel.text = "目标：分数达到220000";
                break;
            case 12:
                m_ChallengekLabel.text = "目标：分数达到240000";
                break;
            case 13:
                m_ChallengekLabel.text = "目标：分数达到260000";
                break;
            case 14:
                m_ChallengekLabel.text = "目标：分数达到280000";
                break;
            case 15:
                m_ChallengekLabel.text = "目标：分数达到300000";
                break;
            case 16:
                m_ChallengekLabel.text = "目标：分数达到320000";
                break;
            case 17:
                m_ChallengekLabel.text = "目标：分数达到340000";
                break;
            case 18:
                m_ChallengekLabel.text = "目标：分数达到360000";
                break;
            case 19:
                m_ChallengekLabel.text = "目标：分数达到380000";
                break;
            case 20:
                m_ChallengekLabel.text = "目标：分数达到400000";
                break;
            case 21:
                m_ChallengekLabel.text = "目标：分数达到420000";
                break;
            case 22:
                m_ChallengekLabel.text = "目标：分数达到440000";
                break;
            case 23:
                m_ChallengekLabel.text = "目标：分数达到460000";
                break;
            case 24:
                m_ChallengekLabel.text = "目标：分数达到480000";
                break;
            case 25:
                m_ChallengekLabel.text = "目标：分数达到500000";
                break;
            case 26:
                m_ChallengekLabel.text = "目标：分数达到520000";
                break;
            case 27:
                m_ChallengekLabel.text = "目标：分数达到540000";
                break;
            case 28:
                m_ChallengekLabel.text = "目标：分数达到560000";
                break;
            case 29:
                m_ChallengekLabel.text = "目标：分数达到580000";
                break;
            case 30:
                m_ChallengekLabel.text = "目标：分数达到600000";
                break;
            case 31:
                m_ChallengekLabel.text = "目标：分数达到620000";
                break;
            case 32:
                m_ChallengekLabel.text = "目标：分数达到640000";
                break;
            case 33:
                m_ChallengekLabel.text = "目标：分数达到660000";
                break;
            case 34:
                m_ChallengekLabel.text = "目标：分数达到680000";
                break;
            case 35:
                m_ChallengekLabel.text = "目标：分数达到700000";
                break;
            case 36:
                m_ChallengekLabel.text = "目标：分数达到720000";
                break;
            case 37:
                m_ChallengekLabel.text = "目标：分数达到740000";
                break;
            case 38:
                m_ChallengekLabel.text = "目标：分数达到760000";
                break;
            case 39:
                m_ChallengekLabel.text = "目标：分数达到780000";
                break;
            case 40:
                m_ChallengekLabel.text = "目标：分数达到800000";
                break;
        }
    }
    /// <summary>
    /// Claim handler for the daily task. It does nothing unless sg_IsDayTask is 1, so a second call
    /// after DaySet has cleared the flag grants nothing.
    /// </summary>
    void DayGetRewards()
    {
        if (GlobalVariable.sg_IsDayTask == 1)
        {
            GetDayTaskReward();
            // The reward is granted first because GetDayTaskReward reads sg_DayTaskNum. Zero is
            // then stored as the "done for today" value that DayComplete checks, and saved by DaySet.
            GlobalVariable.sg_DayTaskNum = 0;
            PlayerPrefs.SetInt("dayTaskNum", GlobalVariable.sg_DayTaskNum);
            DaySet();
        }
    }
    /// <summary>
    /// Claim handler for the challenge task. It too acts only when its flag is 1. The reward is
    /// granted before the number advances because GetChallengeTaskReward reads the current number.
    /// </summary>
    void cGetRewards()
    {
        if (GlobalVariable.sg_IsChallengeTask == 1)
        {
            GetChallengeTaskReward();
            // The number steps to the next challenge, for example from 5 to 6.
            GlobalVariable.sg_ChallengeTaskNum += 1;
            // Passing the last challenge stores 0: claiming 40 makes 41, which becomes 0.
            // ChallengeTask then returns early, and the labels show the all-done state.
            if (GlobalVariable.sg_ChallengeTaskNum >= 41)
            {
                GlobalVariable.sg_ChallengeTaskNum = 0;
            }
            // The new number is saved at once. cSet then saves the cleared flag in a second write.
            PlayerPrefs.SetInt("challengeTaskNum", GlobalVariable.sg_ChallengeTaskNum);
            PlayerPrefs.Save();
            cSet();
        }
    }

    /// <summary>
    /// Adds the daily reward for the current number to the shared totals and updates the matching
    /// label. Numbers with no case, such as 0 or 67, add nothing, but the totals are still written
    /// below. It must run before sg_DayTaskNum is cleared.
    /// </summary>
    void GetDayTaskReward()
    {
        switch (GlobalVariable.sg_DayTaskNum)
        {
            case 41:
                //赠送400金币
                GlobalVariable.sg_GoldNum += 400;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 42:
                //赠送600金币

                GlobalVariable.sg_GoldNum += 600;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 43:
                //赠送800金币

                GlobalVariable.sg_GoldNum += 800;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 44:
                //赠送10钻石
                GlobalVariable.sg_DiamondNum += 10;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 45:
                //赠送12钻石
                GlobalVariable.sg_DiamondNum += 12;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 46:
                //赠送15钻
                GlobalVariable.sg_DiamondNum += 15;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 47:
                //赠送400金币
                GlobalVariable.sg_GoldNum += 400;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 48:
                //赠送600金币
                GlobalVariable.sg_GoldNum += 600;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 49:
                //赠送800金币
                GlobalVariable.sg_GoldNum += 800;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 50:
                //赠送10钻石
                GlobalVariable.sg_DiamondNum += 10;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 51:
                //赠送12钻石
                GlobalVariable.sg_DiamondNum += 12;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 52:
                //赠送14钻
                GlobalVariable.sg_DiamondNum += 14;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 53:
                //赠送16钻
                GlobalVariable.sg_DiamondNum += 16;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 54:
                //赠送300金币
                GlobalVariable.sg_GoldNum += 300;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 55:
                //赠送500金币
                GlobalVariable.sg_GoldNum += 500;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 56:
                //赠送10钻石
                GlobalVariable.sg_DiamondNum += 10;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 57:
                //赠送20钻石
                GlobalVariable.sg_DiamondNum += 20;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 58:
                //赠送500金币
                GlobalVariable.sg_GoldNum += 500;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 59:
                //赠送10钻石
                GlobalVariable.sg_DiamondNum += 10;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 60:
                //赠送20钻石
                GlobalVariable.sg_DiamondNum += 20;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 61:
                //赠送500金币
                GlobalVariable.sg_GoldNum += 500;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 62:
                //赠送800金币
                GlobalVariable.sg_GoldNum += 800;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 63:
                //赠送12钻石
                GlobalVariable.sg_DiamondNum += 12;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 64:
                //赠送400金币
                GlobalVariable.sg_GoldNum += 400;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 65:
                //赠送10钻石
                GlobalVariable.sg_DiamondNum += 10;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 66:
                //赠送20钻石
                GlobalVariable.sg_DiamondNum += 20;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
        }

        // Both totals are stored and saved whichever one changed, so the stored values always
        // match the statics after a claim.
        PlayerPrefs.SetInt("goldNum", GlobalVariable.sg_GoldNum);
        PlayerPrefs.SetInt("diamondNum", GlobalVariable.sg_DiamondNum);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Adds the challenge reward for the current number. For example, 12 adds 17 diamonds and 4
    /// adds 900 gold. Numbers outside 1 to 40 add nothing, and the totals are still persisted.
    /// </summary>
    void GetChallengeTaskReward()
    {
        switch (GlobalVariable.sg_ChallengeTaskNum)
        {
            case 1:
                //赠送600金币
                GlobalVariable.sg_GoldNum += 600;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 2:
                //赠送700金币
                GlobalVariable.sg_GoldNum += 700;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 3:
                //赠送800金币
                GlobalVariable.sg_GoldNum += 800;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 4:
                //赠送900金币
                GlobalVariable.sg_GoldNum += 900;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 5:
                //赠送1000金币
                GlobalVariable.sg_GoldNum += 1000;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 6:
                //赠送1100金币
                GlobalVariable.sg_GoldNum += 1100;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 7:
                //赠送1200金币
                GlobalVariable.sg_GoldNum += 1200;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 8:
                //赠送1300金币
                GlobalVariable.sg_GoldNum += 1300;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 9:
                //赠送1400金币
                GlobalVariable.sg_GoldNum += 1400;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 10:
                //赠送1500金币
                GlobalVariable.sg_GoldNum += 1500;
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                break;
            case 11:
                //赠送16钻石
                GlobalVariable.sg_DiamondNum += 16;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 12:
                //赠送17钻石
                GlobalVariable.sg_DiamondNum += 17;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 13:
                //赠送18钻石
                GlobalVariable.sg_DiamondNum += 18;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 14:
                //赠送19钻石
                GlobalVariable.sg_DiamondNum += 19;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 15:
                //赠送20钻石
                GlobalVariable.sg_DiamondNum += 20;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 16:
                //赠送21钻石
                GlobalVariable.sg_DiamondNum += 21;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 17:
                //赠送22钻石
                GlobalVariable.sg_DiamondNum += 22;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 18:
                //赠送23钻石
                GlobalVariable.sg_DiamondNum += 23;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 19:
                //赠送24钻石
                GlobalVariable.sg_DiamondNum += 24;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 20:
                //赠送25钻石
                GlobalVariable.sg_DiamondNum += 25;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 21:
                //赠送26钻石
                GlobalVariable.sg_DiamondNum += 26;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 22:
                //赠送27钻石
                GlobalVariable.sg_DiamondNum += 27;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 23:
                //赠送28钻石
                GlobalVariable.sg_DiamondNum += 28;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 24:
                //赠送29钻石
                GlobalVariable.sg_DiamondNum += 29;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 25:
                //赠送30钻石
                GlobalVariable.sg_DiamondNum += 30;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 26:
                //赠送31钻石
                GlobalVariable.sg_DiamondNum += 31;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 27:
                //赠送32钻石
                GlobalVariable.sg_DiamondNum += 32;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 28:
                //赠送33钻石
                GlobalVariable.sg_DiamondNum += 33;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 29:
                //赠送34钻石
                GlobalVariable.sg_DiamondNum += 34;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 30:
                //赠送35钻石
                GlobalVariable.sg_DiamondNum += 35;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 31:
                //赠送36钻石
                GlobalVariable.sg_DiamondNum += 36;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 32:
                //赠送37钻石
                GlobalVariable.sg_DiamondNum += 37;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 33:
                //赠送38钻石
                GlobalVariable.sg_DiamondNum += 38;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 34:
                //赠送39钻石
                GlobalVariable.sg_DiamondNum += 39;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 35:
                //赠送40钻石
                GlobalVariable.sg_DiamondNum += 40;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 36:
                //赠送41钻石
                GlobalVariable.sg_DiamondNum += 41;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 37:
                //赠送42钻石
                GlobalVariable.sg_DiamondNum += 42;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 38:
                //赠送43钻石
                GlobalVariable.sg_DiamondNum += 43;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 39:
                //赠送44钻石
                GlobalVariable.sg_DiamondNum += 44;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
            case 40:
                //赠送45钻石
                GlobalVariable.sg_DiamondNum += 45;
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                break;
        }

        // Both totals are saved here; cGetRewards saves the new task number separately.
        PlayerPrefs.SetInt("goldNum", GlobalVariable.sg_GoldNum);
        PlayerPrefs.SetInt("diamondNum", GlobalVariable.sg_DiamondNum);
        PlayerPrefs.Save();
    }

    //每日任务获得奖励请求数据
    IEnumerator GetDayTaskRewardData(string url)
    {
        // The request must be started with StartCoroutine. The yield below suspends the coroutine
        // until the download finishes or fails.
        WWW www = new WWW(url);

        yield return www;

        // On a transport error nothing in the task state changes; only the loader and the shared
        // flag are updated.
        if (www.error != null)
        {
            confirmBtnLoding.SetActive(false);
            // Sets the shared isConfirmUpLevel flag to true, as the result 1 and -1 paths also do.
            // Result 0 leaves it unchanged.
            GlobalVariable.isConfirmUpLevel = true;
        }
        else
        {
            //解析数据
            Dictionary<string, object> dictJson = Json.Deserialize(www.text) as Dictionary<string, object>;

            //从服务端获取成功 
            if (System.Convert.ToInt32(dictJson["result"]) == 1)
            {
                //计算最新的金币和钻石的数
                GlobalVariable.sg_GoldNum = System.Convert.ToInt32(dictJson["gold"]);
                // The server values replace the local totals rather than being added to them.
                // missionId becomes the next daily number. MiniJSON yields numbers as long or
                // double, hence Convert.ToInt32. None of these three values is written to
                // PlayerPrefs on this path, since DaySet stores only the status flag.
                GlobalVariable.sg_DiamondNum = System.Convert.ToInt32(dictJson["diamond"]);
                GlobalVariable.sg_DayTaskNum = System.Convert.ToInt32(dictJson["missionId"]);
                m_GlodNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_GoldNum.ToString();
                m_DiamondNum.gameObject.GetComponent<UILabel>().text = GlobalVariable.sg_DiamondNum.ToString();
                // DaySet clears the claimable state and runs DayTaskLabel, so the goal text for
                // the new missionId is shown.
                DaySet();
                confirmBtnLoding.SetActive(false);
                GlobalVariable.isConfirmUpLevel = true;

            }
            // Result 0 changes no state and only hides the loader. If result is none of 1, 0 or
            // -1, the loader stays visible.
            if (System.Convert.ToInt32(dictJson["result"]) == 0)
            {
                confirmBtnLoding.SetActive(false);
            }

            //获取服务端数据失败，说明我们的服务端数据和客户端数据不同步，需要让客户端......
            if (System.Convert.ToInt32(dictJson["result"]) == -1)
            {
                confirmBtnLoding.SetActive(false);
                GlobalVariable.isConfirmUpLevel = true;
                // Loads scene "002" by name, replacing the current scene. The loader and flag are
                // set first, before the call.
                Application.LoadLevel("002");
            }

        }

        
    }

    /// <summary>
    /// Shared reset after a daily claim. It stops the tween, clears and saves the flag, hides the
    /// reward marker, sets the menu sprite from the challenge flag, refreshes the goal text, and
    /// returns to the list. It then stores 3 in sg_CurrentUI and replays the list tween. Both the
    /// local claim and the server reply end here.
    /// </summary>
    void DaySet()
    {
        kelingqu_D.enabled = false;
        // Disabling the tween leaves the object at its current angle, so the rotation is set back
        // to zero by hand.
        obj_kelingqu_D.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        GlobalVariable.sg_IsDayTask = 0;
        PlayerPrefs.SetInt("dayTaskStatus", 0);
        PlayerPrefs.Save();
        // The Btn_Task component must exist on btn_task, or this line throws.
        btn_task.GetComponent<Btn_Task>().StopChange();
        
        jiangli.SetActive(false);

        // Whether the challenge can still be claimed decides the menu sprite. A flag other than 0
        // or 1 leaves the sprite as it was.
        if (GlobalVariable.sg_IsChallengeTask == 1)
        {
            Renwu_Btn.spriteName = "renwu1";
        }
        if (GlobalVariable.sg_IsChallengeTask == 0)
        {
            Renwu_Btn.spriteName = "renwu0";
        }

        // After a local claim the number is 0 here, so the label shows the done text and the icon
        // appears.
        DayTaskLabel();


        m_Task.SetActive(true);
        m_DayTask.SetActive(false);
        Dyiwancheng.spriteName = "yiwancheng";
        GlobalVariable.sg_CurrentUI = 3;
        // The lookup by type name returns null when no TweenScale is attached, and the Reset call
        // below would then throw.
        TweenScale ts = m_Task.transform.GetComponent("TweenScale") as TweenScale;
        // GameObject.Find finds only active objects. One named "TaskButton" with a Btn_Task
        // component must be active, or this line throws.
        GameObject.Find("TaskButton").GetComponent<Btn_Task>().InitData();
        // Reset before Play(true) restarts the scale animation forward from its start instead of
        // continuing from where it stopped.
        ts.Reset();
        ts.Play(true);
    }

    /// <summary>
    /// Shared reset after a challenge claim. It mirrors DaySet, but shows the new challenge number
    /// in TaskID and refreshes the goal text last. The reward text is left for ChallengeTask to
    /// rebuild when the view opens next.
    /// </summary>
    void cSet()
    {
        // By now cGetRewards has advanced the number. A blank TaskID here means the last challenge
        // was just claimed.
        if (GlobalVariable.sg_ChallengeTaskNum == 0)
        {
            TaskID.text = string.Empty;

        }
        else
        {
            TaskID.text = GlobalVariable.sg_ChallengeTaskNum.ToString();
        }
        kelingqu_C.enabled = false;
        GlobalVariable.sg_IsChallengeTask = 0;
        PlayerPrefs.SetInt("challengeTaskStatus", 0);
        PlayerPrefs.Save();
        btn_task.GetComponent<Btn_Task>().StopChange();
        obj_kelingqu_C.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        // The row returns to unfinished only while challenges remain. At 0 the status sprite keeps
        // its current name.
        if (GlobalVariable.sg_ChallengeTaskNum != 0)
        {
            Cweiwancheng.spriteName = "weiwancheng";
        }

        GlobalVariable.sg_CurrentUI = 3;

        // Whether the daily task can still be claimed decides the menu sprite here. This mirrors
        // the check in DaySet.
        if (GlobalVariable.sg_IsDayTask == 1)
        {
            Renwu_Btn.spriteName = "renwu1";
        }

        if (GlobalVariable.sg_IsDayTask == 0)
        {
            Renwu_Btn.spriteName = "renwu0";
        }
        jiangli.SetActive(false);

        m_Task.SetActive(true);
        m_ChallengeTaskB.SetActive(false);

        TweenScale ts = m_Task.transform.GetComponent("TweenScale") as TweenScale;
        ts.Reset();
        ts.Play(true);
        // Unlike DaySet, InitData runs after the tween restart. Both calls need the active
        // "TaskButton" object.
        GameObject.Find("TaskButton").GetComponent<Btn_Task>().InitData();
        ChallengekLabel();
    }

    /// <summary>
    /// Makes the daily claim button pressable and shows the reward marker. The rotation tween is
    /// left as DayComplete set it.
    /// </summary>
    void DEnableState()
    {
        m_bdBag.spriteName = "Start";
        jiangli.SetActive(true);
        m_bdButton.isEnabled = true;
    }

    /// <summary>
    /// Disables the daily claim button and also stops and resets the rotation, so a stale claimable
    /// animation cannot keep running.
    /// </summary>
    void DBanState()
    {
        m_bdBag.spriteName = "Btn_renwu_2";
        jiangli.SetActive(false);
        m_bdButton.isEnabled = false;
        kelingqu_D.enabled = false;
        obj_kelingqu_D.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    /// <summary>
    /// Counterpart of DEnableState for the challenge. The three-argument Color constructor sets
    /// alpha to 1, giving opaque white.
    /// </summary>
    void CEnableState()
    {
        m_bcBag.spriteName = "Start";
        jiangli.SetActive(true);
        m_bcButton.isEnabled = true;
        m_bcBag.color = new Color(1, 1, 1);
    }

    /// <summary>
    /// Disables the challenge claim button and stops its tween, resetting the rotation to zero as
    /// DBanState does for the daily row.
    /// </summary>
    void CBanState()
    {
        m_bcBag.spriteName = "Btn_renwu_2";
        jiangli.SetActive(false);
        m_bcButton.isEnabled = false;
        kelingqu_C.enabled = false;
        obj_kelingqu_C.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    
}
