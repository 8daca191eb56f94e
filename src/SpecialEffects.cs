/*
 * Spawns short-lived visual effects such as score labels, explosions, lightning, prompts and a
 * tractor from prefabs cached by InitGameObj, and swaps two grid tiles with tweens while keeping
 * the tile array and map data in step. InitGameObj must run first, because every spawner
 * instantiates one of the cached prefabs. Each spawner clones a prefab and parents it under a
 * given object, and most reapply the scale the clone had before reparenting. Several pass the
 * clone to GameMain.DestroyObj. Some spawners edit sprite settings on the cached prefab before
 * cloning, so the clone inherits them and they remain on the prefab for later calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SpecialEffects
{
	private GameObject m_SuperTime;
	private GameObject ScoresAnimation;
	private GameObject m_SuperScoresAni;
	private GameObject InsDieAnimation;
	private GameObject PromptAni;
	private GameObject m_TractorObj;
	private GameObject m_Lightning;
	private GameObject m_Panel;
	private GameObject m_Baopo;
	public GameObject m_Tuolaji;
	private GameObject m_gESAni;
	private UISpriteAnimation m_EGetAni;
	private UISprite m_EGetAniSprite;
	private GameObject m_BaoZha;
	private GameObject m_ScoresAni;
	private UISprite m_sScoresAni;

	/// <summary>
	/// Caches prefab references and the prefab components that later spawners modify. A path that
	/// is missing under Resources leaves its field null, and the GetComponent lines that follow
	/// would then throw.
	/// </summary>
	public void InitGameObj()
	{
		this.ScoresAnimation = Resources.Load("Prefab/Label") as GameObject;
		this.m_SuperTime = Resources.Load("Prefab/SuperTime") as GameObject;
		this.InsDieAnimation = Resources.Load("Prefab/DieAnimation") as GameObject;
		this.PromptAni = Resources.Load("Prefab/Particle/Animation_tishi") as GameObject;
		this.m_BaoZha = Resources.Load("Prefab/Particle/baozha") as GameObject;
		this.m_ScoresAni = Resources.Load("Prefab/perfect") as GameObject;
		// Keeps the UISprite on the prefab itself, so CreatScoresAni can set its sprite before
		// each clone.
		this.m_sScoresAni = this.m_ScoresAni.GetComponent<UISprite>();
		this.m_gESAni = Resources.Load("Prefab/ESAni") as GameObject;
		this.m_EGetAni = this.m_gESAni.GetComponent<UISpriteAnimation>();
		this.m_EGetAniSprite = this.m_EGetAni.GetComponent<UISprite>();
		this.m_TractorObj = Resources.Load("Prefab/Tractor") as GameObject;
		this.m_SuperScoresAni = Resources.Load("Prefab/SuperFenShu") as GameObject;
		this.m_Lightning = Resources.Load("Prefab/Particle/shandian2") as GameObject;
		this.m_Baopo = Resources.Load("Prefab/Baopo") as GameObject;
	}

	public void CreataSuperScoresAni(Vector3 trs, float Score, GameObject m_Animal)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_SuperScoresAni) as GameObject;
		Transform transform = gameObject.transform;
		// Reads the local scale before reparenting, because assigning parent keeps the world
		// transform and rewrites localScale. The scale is put back after the move.
		Vector3 localScale = transform.localScale;
		transform.parent = m_Animal.gameObject.transform;
		// Clamps x into 30..500: an x of 620 becomes 500 and an x of 10 becomes 30, while y passes
		// through unchanged.
		if (trs.x > 500f)
		{
			trs.x = 500f;
		}
		else if (trs.x < 30f)
		{
			trs.x = 30f;
		}
		// Forces z to -2 whatever the caller passed.
		trs.z = -2f;
		transform.localPosition = trs;
		transform.localScale = localScale;
		// The text is " + " plus the score, so a Score of 150 shows as " + 150".
		gameObject.GetComponent<UILabel>().text = " + " + Score;
	}

	/// <summary>
	/// Uses the same clamp and placement as CreataSuperScoresAni, but with the plain label prefab.
	/// </summary>
	public void CreataScoresAnimation(Vector3 trs, float Score, GameObject m_Animal)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.ScoresAnimation) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		transform.parent = m_Animal.gameObject.transform;
		if (trs.x > 500f)
		{
			trs.x = 500f;
		}
		else if (trs.x < 30f)
		{
			trs.x = 30f;
		}
		trs.z = -2f;
		transform.localPosition = trs;
		transform.localScale = localScale;
		gameObject.GetComponent<UILabel>().text = " + " + Score;
	}

	public void CreateDieAnimation(Vector3 pos, GameObject m_Animal)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.InsDieAnimation) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		transform.parent = m_Animal.gameObject.transform;
		transform.localPosition = pos;
		transform.localScale = localScale;
		GameMain.DestroyObj(gameObject, 0.4f);
	}

	public void CreatePromptAnimation(int IDx, int IDy, Vector3 pos, GameObject m_Animal)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.PromptAni) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		// The name encodes grid coordinates: IDx 2 and IDy 5 give "Prompt2_5". Unlike most
		// spawners, this clone is not passed to DestroyObj here.
		gameObject.name = "Prompt" + IDx + "_" + IDy;
		transform.parent = m_Animal.gameObject.transform;
		transform.localPosition = pos;
		transform.localScale = localScale;
	}

	/// <summary>
	/// Keeps the prefab's own local position and scale under the object named "Panel", and passes
	/// time to DestroyObj.
	/// </summary>
	public void CreateSuperTimeAnimation(float time)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_SuperTime) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		Vector3 localPosition = transform.localPosition;
		gameObject.name = "m_SupoerTime";
		// GameObject.Find returns null when no active object is named "Panel", and this line then
		// throws.
		transform.parent = GameObject.Find("Panel").gameObject.transform;
		gameObject.transform.localPosition = localPosition;
		gameObject.transform.localScale = localScale;
		GameMain.DestroyObj(gameObject, time);
	}

	public void CreateElectricShockAni(Transform tfs, GameObject m_Animal, int value, int x, int y)
	{
		// Edits the cached prefab before cloning, so the clone inherits the chosen spriteName and
		// namePrefix. Any value outside 1..6 keeps whatever the previous call set.
		switch (value)
		{
		case 1:
			// Case 1 also renames the prefab's component object.
			this.m_EGetAni.name = "baiji00301";
			this.m_EGetAniSprite.spriteName = "baiji00301";
			this.m_EGetAni.namePrefix = "baiji003";
			break;
		case 2:
			this.m_EGetAniSprite.spriteName = "xiongcanji00301";
			this.m_EGetAni.namePrefix = "xiongcanji003";
			break;
		case 3:
			this.m_EGetAniSprite.spriteName = "hongji00301";
			this.m_EGetAni.namePrefix = "hongji003";
			break;
		case 4:
			this.m_EGetAniSprite.spriteName = "huangji00301";
			this.m_EGetAni.namePrefix = "huangji003";
			break;
		case 5:
			this.m_EGetAniSprite.spriteName = "lanji00301";
			this.m_EGetAni.namePrefix = "lanji003";
			break;
		case 6:
			this.m_EGetAniSprite.spriteName = "ziji00301";
			this.m_EGetAni.namePrefix = "ziji003";
			break;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_gESAni) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		// Takes the position from tfs, with z forced to -2.
		Vector3 localPosition = tfs.localPosition;
		localPosition.z = -2f;
		// The clone name carries x and y, for example "ESAni_3_4".
		gameObject.name = "ESAni_" + x + "_" + y;
		this.m_EGetAni.loop = false;
		this.m_EGetAni.framesPerSecond = 8;
		transform.parent = m_Animal.gameObject.transform;
		transform.localPosition = localPosition;
		transform.localScale = localScale;
		GameMain.DestroyObj(gameObject, 0.4f);
	}

	public void DestroyAni()
	{
	}

	public void CreateBaoZha(GameObject obj)
	{
		// Places the explosion at a fixed offset 180 units below obj's origin, at z -1.
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_BaoZha) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		gameObject.transform.parent = obj.transform;
		gameObject.transform.localPosition = new Vector3(0f, -180f, -1f);
		transform.localScale = localScale;
		GameMain.DestroyObj(gameObject, 0.4f);
	}

	public void CreateTractor(GameObject m_Animal)
	{
		// Stores the clone in the public m_Tuolaji, replacing any earlier reference. Its local
		// position is whatever reparenting produced.
		this.m_Tuolaji = UnityEngine.Object.Instantiate(this.m_TractorObj) as GameObject;
		Transform transform = this.m_Tuolaji.transform;
		Vector3 localScale = transform.localScale;
		transform.parent = m_Animal.gameObject.transform;
		transform.localScale = localScale;
	}

	public void CreateLightning(int x, int y, GameObject m_Animal, bool IsRotate)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_Lightning) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		transform.parent = m_Animal.gameObject.transform;
		// Uses x and y directly as the local position, at z -3.
		transform.localPosition = new Vector3(x, y, -3f);
		transform.localScale = localScale;
		// IsRotate turns the bolt 90 degrees about z. The other branch rotates by zero, which
		// leaves the orientation as cloned.
		if (IsRotate)
		{
			transform.Rotate(new Vector3(0f, 0f, 90f));
		}
		else
		{
			transform.Rotate(new Vector3(0f, 0f, 0f));
		}
		GameMain.DestroyObj(gameObject, 0.4f);
	}

	public void CreateBaopo(Transform trs, GameObject m_Animal)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_Baopo) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		transform.parent = m_Animal.gameObject.transform;
		transform.localPosition = trs.localPosition;
		transform.localScale = localScale;
		GameMain.DestroyObj(gameObject, 0.4f);
	}

	public void CreatScoresAni(string Name, GameObject parent)
	{
		// Sets the sprite on the cached prefab first, so the clone shows Name. The clone is also
		// named Name and starts at zero scale, so it is invisible until something else enlarges
		// it.
		this.m_sScoresAni.spriteName = Name;
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_ScoresAni) as GameObject;
		Transform transform = gameObject.transform;
		Vector3 localScale = transform.localScale;
		// Keeps the prefab's local x and y and forces z to -5.
		Vector3 localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -5f);
		transform.parent = parent.gameObject.transform;
		transform.localPosition = localPosition;
		gameObject.name = Name;
		localScale.x = 0f;
		localScale.y = 0f;
		localScale.z = 0f;
		transform.localScale = localScale;
	}

	public void RefreshScores(UILabel m_Score)
	{
		// Reads GlobalVariable.TotalScore at call time, so the label changes only when this method
		// is called again.
		m_Score.text = GlobalVariable.TotalScore.ToString();
	}

	/// <summary>
	/// Swaps the two tiles named by the first two drag events. Each tile is tweened toward the
	/// other's transform over 0.4 seconds, then their entries in MyAnimal and their values in
	/// MyMapData are swapped. An empty list returns with nothing changed.
	/// </summary>
	public void HDSwapAnimation(List<DragEvent> DragEventList, DrawAnimal[,] MyAnimal, int[,] MyMapData, bool IsCallback)
	{
		if (DragEventList.Count == 0)
		{
			return;
		}
		DrawAnimal animal1 = MyAnimal[DragEventList[0].Row, DragEventList[0].Col];
		DrawAnimal animal2 = MyAnimal[DragEventList[1].Row, DragEventList[1].Col];
		Transform transform1 = animal1.transform;
		Transform transform2 = animal2.transform;
		iTween.MoveTo(animal1.gameObject, iTween.Hash("position", transform2, "time", 0.4f));
		// When IsCallback is false, animal2's tween sends "shu" to animal2 on completion;
		// otherwise no completion message is sent.
		if (!IsCallback)
		{
			iTween.MoveTo(animal2.gameObject, iTween.Hash("position", transform1, "time", 0.4f, "oncomplete", "shu", "oncompletetarget", animal2.gameObject));
		}
		else
		{
			iTween.MoveTo(animal2.gameObject, iTween.Hash("position", transform1, "time", 0.4f));
			IsCallback = false;
		}
		// The array entries swap at once, before the tweens finish, so grid lookups see the new
		// layout immediately.
		MyAnimal[DragEventList[0].Row, DragEventList[0].Col] = animal2;
		MyAnimal[DragEventList[1].Row, DragEventList[1].Col] = animal1;
		// SetName runs before the map swap, so each tile takes the value of the cell it leaves.
		animal2.SetName(DragEventList[0].Row, DragEventList[0].Col, MyMapData[DragEventList[1].Row, DragEventList[1].Col]);
		animal1.SetName(DragEventList[1].Row, DragEventList[1].Col, MyMapData[DragEventList[0].Row, DragEventList[0].Col]);
		// Example: a map value of 3 in the first cell and 5 in the second become 5 and 3.
		int num = MyMapData[DragEventList[0].Row, DragEventList[0].Col];
		MyMapData[DragEventList[0].Row, DragEventList[0].Col] = MyMapData[DragEventList[1].Row, DragEventList[1].Col];
		MyMapData[DragEventList[1].Row, DragEventList[1].Col] = num;
	}

	/// <summary>
	/// Sets a scale for each digit Num from 0 to 9, narrower for 1, 3 and 5. Any other value leaves
	/// the scale unchanged.
	/// </summary>
	private void SetPixel(int Num, GameObject obj)
	{
		switch (Num)
		{
		case 0:
			obj.transform.localScale = new Vector3(33f, 44f, 1f);
			break;
		case 1:
			obj.transform.localScale = new Vector3(17f, 43f, 1f);
			break;
		case 2:
			obj.transform.localScale = new Vector3(33f, 44f, 1f);
			break;
		case 3:
			obj.transform.localScale = new Vector3(27f, 44f, 1f);
			break;
		case 4:
			obj.transform.localScale = new Vector3(33f, 44f, 1f);
			break;
		case 5:
			obj.transform.localScale = new Vector3(29f, 44f, 1f);
			break;
		case 6:
		case 7:
		case 8:
		case 9:
			obj.transform.localScale = new Vector3(33f, 44f, 1f);
			break;
		}
	}
}
