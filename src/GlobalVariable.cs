/*
 * Holds game-wide state as static fields, so any component reads and writes it without an instance
 * and the values last across scene loads. Nothing here checks or syncs the values; each caller
 * sets them directly. The shown code uses only a few of them: IsSliding for press and drag
 * handling, and GameTime, isTime, isPlayer and sg_PowerLevel for the round timer.
 */
using System;
using System.Collections.Generic;

public class GlobalVariable
{
	public static List<string> counterList = new List<string>();

	public static int counterNum = 1;

	public static string c = String.Empty;

	public static int scenceFlag = 1;

	public static bool isConfirmUpLevel = true;

	public static List<RankingsData> listRanking = new List<RankingsData>();

	public static int playerRanking=0;

	public static int maxScore;

    public static bool enterGame = false;

    public static string RandomuserName = String.Empty;

    public static string userName = String.Empty;

    public static string sid = String.Empty;

    public static string playerId = String.Empty;

    public static bool isSoundOn = true;

    public static bool isMusicOn = true;

    public static bool powerFlag = false;

    public static int sg_DaoJuCostGold = 0;

    public static int sg_LoginRewardId = 0;

    public static int sg_LoginFlag = 0;

    public static int sg_PropsPos = 10;

    public static bool sg_isPause = false;

	public static int sg_SuperLevel = 0;

	public static int sg_GoatLevel = 0;

	public static int sg_ChainLevel = 0;

	public static int sg_UpLevel = 0;

	/// <summary>
	/// Read by ShowTime: when isPlayer is set, each level adds 60 ticks (3 seconds) to the round.
	/// </summary>
	public static int sg_PowerLevel = 0;

	public static int sg_SleepLevel = 0;

	public static int sg_SuperLevel1 = 0;

	public static int sg_GoatLevel1 = 1;

	public static int sg_ChainLevel1 = 1;

	public static int sg_UpLevel1 = 1;

	public static int sg_PowerLevel1 = 1;

	public static int sg_SleepLevel1 = 1;

	public static string startTime;

    public static string endTime;

    public static string strName;

    public static int isFirst;

    public static int isAddChallenge;

    public static int life_time;

    /// <summary>
    /// Chooses whether ShowTime adds the power-level bonus time.
    /// </summary>
    public static bool isPlayer;

    public static bool isZhuxiao;

    public static bool GameOver = false;

    public static bool IsGameStart = false;

    public static string Name = "14";

    public static string Name1 = "13";

    public static int TotalScore = 0;

    public static int EliminateCount = 0;

    public static int sg_DiamondNum = 0;

    public static int sg_GoldNum = 0;

    public static int sg_ChallengeNum = 0;

    public static int sg_DayTaskNum = 0;

    public static int sg_IsDayTask = 0;

    public static int sg_STCount = 0;

    public static int sg_BombCount = 0;

    public static int sg_TTCount = 0;

    public static int sg_FourCount = 0;

    public static int sg_FiveCount = 0;

    public static int sg_Currentbutton = 0;

    public static int sg_ChallengeTaskNum = 0;

    public static int sg_IsChallengeTask = 0;

    public static bool sg_IsDragB = false;

    public static int sg_CurrentUI = 9;

    /// <summary>
    /// Set by DrawAnimal on the first drag event and cleared on each press. While it is set,
    /// releasing a piece doesn't send the selected message.
    /// </summary>
    public static bool IsSliding = false;

    /// <summary>
    /// Remaining round time in ticks of 1/20 second: the default 1200 is 60 seconds.
    /// </summary>
    public static int GameTime = 1200;

    /// <summary>
    /// Gates ShowTime.Timer, so the countdown stays frozen while this is false even though the
    /// repeat keeps firing.
    /// </summary>
    public static bool isTime = false;

    public static int MinuteNum = 6;

    public static int SecondsNum = 0;

    public static int sg_EliminateCount = 0;

    public static int sg_RagingBullNum = 0;

    public static bool IsCallback = false;

    public static string sg_Nickname = "123";

    public static int SubChallengeNum;
}
