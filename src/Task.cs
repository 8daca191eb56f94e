/// <summary>
/// Whether the round just played met a task's goal, as the task panel states them. Daily tasks: 41-46 score
/// 100000-600000, 47-53 Super Time 2-8 times, 54-57 sheep bombs 2-5, 58-60 tractors 2-4, 61-63 four-matches
/// 5, 8 or 10, 64-66 five-matches 1-3. Challenge task n (1-40): score 20000 * n.
/// </summary>
public class Task
{
	/// <summary>
	/// Returns 1 (done) when the goal is met, else the status it was given.
	/// </summary>
	public static int DayTask(int taskNum, int status)
	{
		int count;
		int goal;
		if (taskNum >= 41 && taskNum <= 46)
		{
			count = GlobalVariable.TotalScore;
			goal = (taskNum - 40) * 100000;
		}
		else if (taskNum >= 47 && taskNum <= 53)
		{
			count = GlobalVariable.sg_STCount;
			goal = taskNum - 45;
		}
		else if (taskNum >= 54 && taskNum <= 57)
		{
			count = GlobalVariable.sg_BombCount;
			goal = taskNum - 52;
		}
		else if (taskNum >= 58 && taskNum <= 60)
		{
			count = GlobalVariable.sg_TTCount;
			goal = taskNum - 56;
		}
		else if (taskNum >= 61 && taskNum <= 63)
		{
			count = GlobalVariable.sg_FourCount;
			goal = taskNum == 61 ? 5 : (taskNum == 62 ? 8 : 10);
		}
		else if (taskNum >= 64 && taskNum <= 66)
		{
			count = GlobalVariable.sg_FiveCount;
			goal = taskNum - 63;
		}
		else
		{
			return status;
		}
		return count >= goal ? 1 : status;
	}

	public static int ChallengeTask(int taskNum, int status)
	{
		if (taskNum < 1 || taskNum > 40)
		{
			return status;
		}
		return GlobalVariable.TotalScore >= 20000 * taskNum ? 1 : status;
	}
}
