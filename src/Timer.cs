/*
 * Counts down a shared 60-unit clock at half a unit per scaled second, so 120 seconds, and mirrors
 * it on a scrollbar. At zero it shows Popwindows' fail canvas with Parking's score and freezes
 * time.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	
	public float myTimer = 60;
	float newTimer = 1;
	
	public GUIText Gameover;
	
	public Parking park;

	public Popwindows pop;

	public GUISkin MenuSkin;

	public Gui gui;

	public UnityEngine.UI.Scrollbar bar;


	
	

	
	// Use this for initialization
	void Start () {
	
		bar.value = myTimer;
	

		pop = FindObjectOfType(typeof(Popwindows)) as Popwindows;

		park = FindObjectOfType(typeof(Parking)) as Parking;

		gui = FindObjectOfType(typeof(Gui)) as Gui;
		
	}
	
	// Update is called once per frame
	void Update () {

		
		
		
		if (myTimer > 0) {
			myTimer -= Time.deltaTime/2;

			// Size 1 means full and 0 means empty.
			bar.size = myTimer/60;
		
		
			
			
		}
		
		else if(myTimer <= 0) {
			pop.fail.enabled = true;
			pop.score.text = "Score" + park.score;
			Time.timeScale = 0;

		
			
		}
	}

	void OnGUI()
	{
		GUI.skin = MenuSkin;

	}
	   
}
