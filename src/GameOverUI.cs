using UnityEngine;

public class GameOverUI : BaseUI {

	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	void FixedUpdate () {
	
	}
}
