/*
 * Sets up a level at Start. It hides all 23 passengers and drop locations, then for argument "Pn"
 * shows Passengers[n-1] and stores n-1 in drop, which Pickpassenger uses to choose the drop object
 * to show. Levels P1 to P15 also move the police car to policecarway[n-1], and P16 to P23 set the
 * timer's myTimer instead. Update shows the fail canvas and pauses the game once hit is set while
 * the arrow's pick flag is false.
 */
using UnityEngine;

public class Taxi : MonoBehaviour {
	public GameObject[] Passengers;
	public GameObject[] DropLocation;
	/// <summary>
	/// Holds n-1 for level "Pn" and stays 0 when the argument matches no branch.
	/// </summary>
	public int drop;
	time t;
	public GameObject[] policecarway;
	public GameObject policecar;
	arrow aro;
	Pickpassenger passenger;
	public Canvas fail;
	/// <summary>
	/// Set by Pickpassenger on collision and checked every frame in Update.
	/// </summary>
	public bool hit;
		void Start () {
	
		aro=FindObjectOfType(typeof(arrow)) as arrow;
		passenger=FindObjectOfType(typeof(Pickpassenger)) as Pickpassenger;
		// The fail canvas starts hidden; Update enables it.
		fail=fail.GetComponent<Canvas>();
		fail.enabled=false;
		t=FindObjectOfType(typeof(time)) as time;
		// Indexes 0 to 22, so both arrays need at least 23 entries or Start throws. Clearing
		// everything first leaves only the chosen passenger active.
		for (int i=0; i<=22; i++) {
						Passengers [i].SetActive (false);
						DropLocation [i].SetActive (false);
				}
		if (MadLevelManager.MadLevel.arguments == "P1") {
						Passengers [0].SetActive (true);
						drop = 0;
						policecar.transform.position = policecarway[0].transform.position;
						// Only P1 activates a drop location here; other levels leave all of them
						// hidden.
						DropLocation [0].SetActive (true);
				}
		if (MadLevelManager.MadLevel.arguments == "P2") {
						Passengers [1].SetActive (true);
						drop = 1;
						policecar.transform.position = policecarway[1].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P3") {
						Passengers [2].SetActive (true);
						drop = 2;
						policecar.transform.position = policecarway[2].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P4") {
						Passengers [3].SetActive (true);
						drop = 3;
						policecar.transform.position = policecarway[3].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P5") {
						Passengers [4].SetActive (true);
						drop = 4;
						policecar.transform.position = policecarway[4].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P6") {
						Passengers [5].SetActive (true);
						drop = 5;
						policecar.transform.position = policecarway[5].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P7") {
						Passengers [6].SetActive (true);
						drop = 6;
						policecar.transform.position = policecarway[6].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P8") {
						Passengers [7].SetActive (true);
						drop = 7;
						policecar.transform.position = policecarway[7].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P9") {
						Passengers [8].SetActive (true);
						drop = 8;
						policecar.transform.position = policecarway[8].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P10") {
						Passengers [9].SetActive (true);
						drop = 9;
						policecar.transform.position = policecarway[9].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P11") {
						Passengers [10].SetActive (true);
						drop = 10;
						policecar.transform.position = policecarway[10].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P12") {
						Passengers [11].SetActive (true);
						drop = 11;
						policecar.transform.position = policecarway[11].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P13") {
						Passengers [12].SetActive (true);
						drop = 12;
						policecar.transform.position = policecarway[12].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P14") {
						Passengers [13].SetActive (true);
						drop = 13;
						policecar.transform.position = policecarway[13].transform.position;
				}
		if (MadLevelManager.MadLevel.arguments == "P15") {
						Passengers [14].SetActive (true);
						drop = 14;
						policecar.transform.position = policecarway[14].transform.position;
				}
		
		
		
		
		if (MadLevelManager.MadLevel.arguments == "P16") {
			// Timer values set here are 80 for P16 to P19, 120 for P20, 100 for P21 and 120 for
			// P22 and P23. These levels do not move the police car.
			t.myTimer=80;
			Passengers [15].SetActive (true);
			drop = 15;		
		}
		if (MadLevelManager.MadLevel.arguments == "P17") {
			t.myTimer=80;
			Passengers [16].SetActive (true);
			drop = 16;		
		}
		if (MadLevelManager.MadLevel.arguments == "P18") {
			t.myTimer=80;
			Passengers [17].SetActive (true);
			drop = 17;		
		}
		if (MadLevelManager.MadLevel.arguments == "P19") {
			t.myTimer=80;
			Passengers [18].SetActive (true);
			drop = 18;		
		}
		if (MadLevelManager.MadLevel.arguments == "P20") {
			t.myTimer=120;
			Passengers [19].SetActive (true);
			drop = 19;		
		}
		if (MadLevelManager.MadLevel.arguments == "P21") {
			t.myTimer=100;
			Passengers [20].SetActive (true);
			drop = 20;		
		}
		if (MadLevelManager.MadLevel.arguments == "P22") {
			t.myTimer=120;
			Passengers [21].SetActive (true);
			drop = 21;		
		}
		if (MadLevelManager.MadLevel.arguments == "P23") {
			t.myTimer=120;
			Passengers [22].SetActive (true);
			drop = 22;		
		}


	}
	
	void Update () {
		// Update keeps running while timeScale is 0, so the canvas stays shown as long as hit is
		// true and pick is false.
		if(hit&&!aro.pick){
			fail.enabled=true;
			
			Time.timeScale = 0;
		}
	}
}
