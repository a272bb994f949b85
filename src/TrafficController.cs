/*
 * Stops the moving vehicle that this trigger belongs to. When the player or another traffic
 * vehicle enters, the hoMove component on the parent is paused; two seconds after one leaves,
 * Delay resumes it.
 */
using UnityEngine;

public class TrafficController : MonoBehaviour {

	public hoMove ho_move;							
	SoundController soundController;

    void Start() {
        soundController = GameObject.FindObjectOfType<SoundController>();
        ho_move = gameObject.transform.parent.GetComponent<hoMove>();
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag.Equals ("Player") || coll.gameObject.tag.Equals("TrafficVehicle")) {
			print(" Traffic enter Collider with  Player");
			ho_move.Pause();
			// Cancels any pending resume, so a vehicle that re-enters within two seconds keeps it
			// paused.
			CancelInvoke("Delay");

		}

		print(" Traffic enter Collider with ....");
	}
	
	void OnTriggerExit(Collider coll)
	{
		if (coll.gameObject.tag.Equals ("Player") || coll.gameObject.tag.Equals("TrafficVehicle")) {
			print(" Traffic exit collision with Player");
			Invoke("Delay",2);
		}
	}
	
	void Delay()
	{
		ho_move.Resume();
	}



}
