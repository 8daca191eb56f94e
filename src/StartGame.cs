using UnityEngine;

public class StartGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// NGUI sends OnClick to this object when it is clicked, which loads scene "001".
	/// </summary>
	void OnClick( ){
		Application.LoadLevel("001");
	}
}
