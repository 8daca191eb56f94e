using UnityEngine;

/// <summary>
/// The hub's task button: alternates between the renwu1 and renwu0 sprites while a daily or challenge
/// reward can be claimed, else shows renwu0.
/// </summary>
public class Btn_Task : MonoBehaviour
{
	private UISprite m_Sprite;

	private void Awake()
	{
		this.m_Sprite = base.gameObject.GetComponent<UISprite>();
	}

	private void Start()
	{
		this.InitData();
	}

	public void InitData()
	{
		this.StopChange();
		if (GlobalVariable.sg_IsDayTask == 1 || GlobalVariable.sg_IsChallengeTask == 1)
		{
			base.InvokeRepeating("Change", 0f, 0.5f);
		}
		else
		{
			this.m_Sprite.spriteName = "renwu0";
		}
	}

	public void StopChange()
	{
		base.CancelInvoke("Change");
	}

	private void Change()
	{
		this.m_Sprite.spriteName = this.m_Sprite.spriteName == "renwu1" ? "renwu0" : "renwu1";
	}
}
