/*
 * Turns this object every frame toward a target chosen by the level argument. For "Pn" it faces
 * target[n-1], or target[n+22] once num is 1. Pickpassenger sets num to 1 on pickup and
 * DropPassenger sets it back to 0, so the pointer switches between the pickup and drop targets.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
	public Transform[] target;
	/// <summary>
	/// Only the value 1 switches to the drop target; any other value keeps the pickup entry.
	/// </summary>
	public int num;
	void Start () {
	
	}
	
	/// <summary>
	/// Runs every frame, so the facing follows targets that move.
	/// </summary>
	void Update () {
		if (MadLevelManager.MadLevel.arguments == "P1") {
			// The pickup target is faced first, then overridden in the same frame when num is 1,
			// so only the last LookAt counts. For example, P3 with num 1 ends facing target[25].
			transform.LookAt (target [0]);
			if (num == 1) {
							// Drop targets sit 23 slots after the pickup targets, so the array
							// needs 46 entries to cover P23.
							transform.LookAt (target [23]);
					}


				}
		if (MadLevelManager.MadLevel.arguments == "P2") {
			transform.LookAt (target [1]);
			if (num == 1) {
				transform.LookAt (target [24]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P3") {
			transform.LookAt (target [2]);
			if (num == 1) {
				transform.LookAt (target [25]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P4") {
			transform.LookAt (target [3]);
			if (num == 1) {
				transform.LookAt (target [26]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P5") {
			transform.LookAt (target [4]);
			if (num == 1) {
				transform.LookAt (target [27]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P6") {
			transform.LookAt (target [5]);
			if (num == 1) {
				transform.LookAt (target [28]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P7") {
			transform.LookAt (target [6]);
			if (num == 1) {
				transform.LookAt (target [29]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P8") {
			transform.LookAt (target [7]);
			if (num == 1) {
				transform.LookAt (target [30]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P9") {
			transform.LookAt (target [8]);
			if (num == 1) {
				transform.LookAt (target [31]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P10") {
			transform.LookAt (target [9]);
			if (num == 1) {
				transform.LookAt (target [32]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P11") {
			transform.LookAt (target [10]);
			if (num == 1) {
				transform.LookAt (target [33]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P12") {
			transform.LookAt (target [11]);
			if (num == 1) {
				transform.LookAt (target [34]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P13") {
			transform.LookAt (target [12]);
			if (num == 1) {
				transform.LookAt (target [35]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P14") {
			transform.LookAt (target [13]);
			if (num == 1) {
				transform.LookAt (target [36]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P15") {
			transform.LookAt (target [14]);
			if (num == 1) {
				transform.LookAt (target [37]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P16") {
			transform.LookAt (target [15]);
			if (num == 1) {
				transform.LookAt (target [38]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P17") {
			transform.LookAt (target [16]);
			if (num == 1) {
				transform.LookAt (target [39]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P18") {
			transform.LookAt (target [17]);
			if (num == 1) {
				transform.LookAt (target [40]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P19") {
			transform.LookAt (target [18]);
			if (num == 1) {
				transform.LookAt (target [41]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P20") {
			transform.LookAt (target [19]);
			if (num == 1) {
				transform.LookAt (target [42]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P21") {
			transform.LookAt (target [20]);
			if (num == 1) {
				transform.LookAt (target [43]);
			}
		}
		if (MadLevelManager.MadLevel.arguments == "P22") {
			transform.LookAt (target [21]);
			if (num == 1) {
				transform.LookAt (target [44]);
			}
		}
		// An argument outside P1 to P23 matches no branch and leaves the rotation unchanged.
		if (MadLevelManager.MadLevel.arguments == "P23") {
			transform.LookAt (target [22]);
			if (num == 1) {
				transform.LookAt (target [45]);
			}
		}

	}
}
