using UnityEngine;

public class CharacterRotation : MonoBehaviour {

	public Transform target;
	public float speed =2;


	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			Vector2 deltaPos = Input.GetTouch(0).deltaPosition; //deltaPosition returns the position change since the last touch was recored.

			transform.Rotate(new Vector3(0, -1 *deltaPos.x* speed*0.8f * Time.deltaTime, 0));
		}
		else
		{
			transform.Rotate(new Vector3(0, -1* speed*0.1f * Time.deltaTime, 0));
		}
	}
}
