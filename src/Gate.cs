using UnityEngine;

/// <summary>
/// Animates a gate. When the Player enters the trigger, every listed rotation tween plays forward,
/// and when the Player exits, they play in reverse.
/// </summary>
public class Gate : MonoBehaviour {


	public TweenRotation[] gate;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{

	}



	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag.Equals("Player"))
		{
			for(int i = 0; i < gate.Length; i ++)
			{
				// Each tween is enabled before it plays, in either direction.
				gate[i].enabled=true;
				gate[i].PlayForward();
			}

			print ("Player Enter The Gate");
		}
	}
	void OnTriggerExit(Collider coll)
	{
		if(coll.gameObject.tag.Equals("Player"))
		{
			for(int i = 0; i < gate.Length; i ++)
			{
				gate[i].enabled=true;
				gate[i].PlayReverse();
			}
			print ("Player Exit The Gate");
		}
	}
}
