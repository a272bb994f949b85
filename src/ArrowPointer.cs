/*
 * Points an arrow object at a level's targets in order. The target list comes from the active
 * LevelManager's current level. Each time this object enters a trigger tagged GreenPointer, the
 * arrow moves on to the next target.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowPointer : MonoBehaviour {

	/// <summary>
	/// Ordered targets taken from LevelManager.currlevel. LevelManager fills currlevel in its
	/// OnEnable, which runs before any Start, so the list is ready here.
	/// </summary>
	List<GameObject> ArrowtargetList;
	LevelManager levelManager;
	int localCounter;
	public GameObject arrowPointer;

	void Start () 
	{
		levelManager = FindObjectOfType<LevelManager>();
		ArrowtargetList = levelManager.currlevel.ArrowTargetList;
		// The tagged object found here replaces whatever was assigned to the public field in the
		// Inspector.
		arrowPointer = GameObject.FindGameObjectWithTag("Arrow").gameObject;
	}
	
	void Update () 
	{
		arrowPointer.transform.LookAt(ArrowtargetList[localCounter].transform);
	}


	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag.Equals("GreenPointer"))
		{
			// The counter stops at the last index, so Update never reads past the end of the list.
			// With three targets, the counter goes 0, 1, 2 and then stays at 2.
			if(localCounter != ArrowtargetList.Count - 1)
			{
				localCounter++;
			}
			print ("Player pass through one point");
		}
	}
}
