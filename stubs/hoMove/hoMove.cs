// Stand-in for the hoMove waypoint mover: while not paused it moves its object forward at its speed.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed = 1;
	bool paused;

	public void Pause() => paused = true;
	public void Resume() => paused = false;

	void Update()
	{
		if (!paused)
			transform.localPosition += transform.forward * speed * Time.deltaTime;
	}
}
