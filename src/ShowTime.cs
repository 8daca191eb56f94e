/*
 * Runs the round countdown in ticks of 1/20 second. InitTime sets GameTime and the shown seconds,
 * and StartGametime and CloseGametime start and stop a Timer call every 0.05 seconds. Timer counts
 * down only while GlobalVariable.isTime is set. It updates the slider on each tick and the seconds
 * label on every 20th tick.
 */
using UnityEngine;

public class ShowTime : MonoBehaviour
{
	private int tickCount;

	public GameObject Slider1;

	public GameObject m_EndUI;

	public GameObject m_Barrier;

    public UILabel m_MaxScoreLabel;

    public UILabel m_CurrentScoreLabel;
    public UILabel m_GameTime;

	/// <summary>
	/// The next multiple of 20 ticks at which the seconds label is redrawn.
	/// </summary>
	private int secondCount = 1;

	private void Start()
	{
        this.InitTime();
	}

	public void InitTime()
	{
		if (GlobalVariable.isPlayer)
		{
			// 60 seconds plus 3 seconds per power level.
			GlobalVariable.GameTime = 1200 + GlobalVariable.sg_PowerLevel * 20 * 3;
		}
		else
		{
			GlobalVariable.GameTime = 1200;
		}
        // Integer division shows whole seconds: 1200 ticks show 60, and with power level 2 it is
        // 1320 ticks, which shows 66.
        this.m_GameTime.text = (GlobalVariable.GameTime / 20).ToString();
	}

	public void StartGametime()
	{
        // The first tick comes after a 1 second delay, then one every 0.05 seconds.
        base.InvokeRepeating("Timer", 1f, 0.05f);
	}

	public void CloseGametime()
	{
        base.CancelInvoke("Timer");
	}

	private void Timer()
	{
		if (GlobalVariable.isTime)
		{
			this.tickCount++;
			GlobalVariable.GameTime--;
            // The bar's full value is the round's full time, as InitTime sets it.
            this.Slider1.gameObject.GetComponent<UISlider>().sliderValue = (float)GlobalVariable.GameTime / (1200 + GlobalVariable.sg_PowerLevel * 3 * 20);

			// With secondCount 1 the label changes at tick 20, then at tick 40, and so on. Tick 20
			// leaves 1180 ticks, which shows 59.
			if (this.tickCount == 20 * this.secondCount)
			{
				this.m_GameTime.text = (GlobalVariable.GameTime / 20).ToString();
				this.secondCount++;
			}
		}
	}
}
