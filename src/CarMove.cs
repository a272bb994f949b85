using UnityEngine;

public class CarMove : MonoBehaviour
{
	private CharacterController controller;

	private Transform m_Transform;

	private void Awake()
	{
		controller = GetComponent<CharacterController>();
		m_Transform = base.transform;
	}

	private void Update()
	{
		float num = TouchControlsKit.TCKInput.GetAxis("steeringWheel", TouchControlsKit.AxisType.X) + Input.GetAxis("Horizontal") + PlayerPrefs.GetFloat("Steer");
		float num2 = TouchControlsKit.TCKInput.GetAxis("moveJoystick", TouchControlsKit.AxisType.Y) + Input.GetAxis("Vertical") + PlayerPrefs.GetFloat("Forward") - PlayerPrefs.GetFloat("Reverse");
		if (GetComponent<PlayerController>().controlType == "Tilt")
		{
			num += Input.acceleration.x;
		}
		if (PlayerPrefs.GetFloat("Handbrake") == 1f)
		{
			num2 = 0f;
		}
		// Steering only turns the car while there is throttle input, so the wheel does nothing at
		// a standstill.
		if (num2 != 0f)
		{
			m_Transform.Rotate(0f, num, 0f);
		}
		// Speed is 5 units per second at full throttle, scaled by frame time.
		Vector3 vector = m_Transform.forward * num2 * 5f;
		vector *= Time.deltaTime;
		controller.Move(vector);
	}
}
