/*
 * Per-level data: the vehicle spawn transform read by LevelManager and the ordered arrow targets
 * read by ArrowPointer.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level : MonoBehaviour {

	public Transform vehiclePos;

	public List<GameObject> ArrowTargetList;
}
