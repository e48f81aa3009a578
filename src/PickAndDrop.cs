/*
 * Places level objects once, at Start, from the level argument. For "Pn" the arrow object moves to
 * pos[n-1]. Only P1 also moves the drop object, to loc[0].
 */
using UnityEngine;

public class PickAndDrop : MonoBehaviour {

	public  GameObject arrow;
	public GameObject drop;
	/// <summary>
	/// Arrow spots, indexed by the level number minus one.
	/// </summary>
	public GameObject[] pos;
	public Transform[] loc;
	public GameObject cap;
	/// <summary>
	/// Start runs once, so these positions are fixed for the life of the component.
	/// </summary>
	void Start () {
		if (MadLevelManager.MadLevel.arguments == "P1") {
			// pos needs 23 entries to cover P23. An unmatched argument leaves the arrow where the
			// scene placed it.
			this.arrow.transform.position = pos [0].transform.position;
			// Only the P1 branch moves drop, so in other levels it keeps its scene position and
			// loc needs just one entry.
			drop.transform.position=loc[0].transform.position;
				}

				if (MadLevelManager.MadLevel.arguments == "P2") {
			this.arrow.transform.position = pos [1].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P3") {
			this.arrow.transform.position = pos [2].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P4") {
			this.arrow.transform.position = pos [3].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P5") {
			this.arrow.transform.position = pos [4].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P6") {
			this.arrow.transform.position = pos [5].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P7") {
			this.arrow.transform.position = pos [6].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P8") {
			this.arrow.transform.position = pos [7].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P9") {
			this.arrow.transform.position = pos [8].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P10") {
			this.arrow.transform.position = pos [9].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P11") {
			this.arrow.transform.position = pos [10].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P12") {
			this.arrow.transform.position = pos [11].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P13") {
			this.arrow.transform.position = pos [12].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P14") {
			this.arrow.transform.position = pos [13].transform.position;		
				}
		if (MadLevelManager.MadLevel.arguments == "P15") {
			this.arrow.transform.position = pos [14].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P16") {
			this.arrow.transform.position = pos [15].transform.position;		
		}
		if (MadLevelManager.MadLevel.arguments == "P17") {
			this.arrow.transform.position = pos [16].transform.position;		
		}
		if (MadLevelManager.MadLevel.arguments == "P18") {
			this.arrow.transform.position = pos [17].transform.position;		
		}
		if (MadLevelManager.MadLevel.arguments == "P19") {
			this.arrow.transform.position = pos [18].transform.position;		
		}
		if (MadLevelManager.MadLevel.arguments == "P20") {
			this.arrow.transform.position = pos [19].transform.position;		
		}
		if (MadLevelManager.MadLevel.arguments == "P21") {
			this.arrow.transform.position = pos [20].transform.position;		
		}
		if (MadLevelManager.MadLevel.arguments == "P22") {
			this.arrow.transform.position = pos [21].transform.position;		
		}
		if (MadLevelManager.MadLevel.arguments == "P23") {
			this.arrow.transform.position = pos [22].transform.position;		
		}
	}
	
	void Update () {
	}
}
