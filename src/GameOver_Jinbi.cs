/*
 * On start, reads the linked label's text as a whole number score; a label whose text is not a
 * number makes Convert.ToInt32 throw.
 */
using System;
using UnityEngine;

public class GameOver_Jinbi : MonoBehaviour
{
	public GameObject DangqianScore;
    private int Score;

	private void Start()
	{
        this.Score = System.Convert.ToInt32(this.DangqianScore.GetComponent<UILabel>().text);
	}
}
