/*
 * Each frame, adds steering and throttle from the touch kit, the keyboard axes and the button
 * values stored in PlayerPrefs, then turns and drives the CharacterController.
 */
using UnityEngine;

public class CarMove : MonoBehaviour
{
	private CharacterController controller;

	private Transform m_Transform;

	private void Awake()
	{
		controller = GetComponent<CharacterController>();
		m_Transform = transform;
	}

	private void Update()
	{
		float steer = TouchControlsKit.TCKInput.GetAxis("steeringWheel", TouchControlsKit.AxisType.X) + Input.GetAxis("Horizontal") + PlayerPrefs.GetFloat("Steer");
		float throttle = TouchControlsKit.TCKInput.GetAxis("moveJoystick", TouchControlsKit.AxisType.Y) + Input.GetAxis("Vertical") + PlayerPrefs.GetFloat("Forward") - PlayerPrefs.GetFloat("Reverse");
		if (GetComponent<PlayerController>().controlType == "Tilt")
		{
			steer += Input.acceleration.x;
		}
		if (PlayerPrefs.GetFloat("Handbrake") == 1f)
		{
			throttle = 0f;
		}
		// The car turns only while throttle is nonzero, so it cannot spin in place; steer is
		// degrees per frame and is not scaled by deltaTime.
		if (throttle != 0f)
		{
			m_Transform.Rotate(0f, steer, 0f);
		}
		// Throttle 1 gives 5 units per second after the deltaTime scaling; sources add up, so
		// keyboard 1 plus Forward 1 gives 10.
		Vector3 moveDirection = m_Transform.forward * throttle * 5f;
		moveDirection *= Time.deltaTime;
		controller.Move(moveDirection);
	}
}
