/*
 * Runs the drop-off stage of a level. Start caches the VehicleControl, time and arrow objects,
 * moves the marker pos to the drop target chosen by the level argument, and hides the result
 * canvases and the particle object. Each Update reads the arrow's value and drop flags. Value
 * alone makes this object walk toward target. Drop banks the level score, plays a success or
 * failure sound, walks toward pos and swaps to the rotating camera. On the first drop frame a
 * coroutine starts that later shows a result canvas and pauses the game.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DeliveryLevel : MonoBehaviour {
	/// <summary>
	/// Static, so every DeliveryLevel shares it, and it is reset to false whenever one is enabled.
	/// It limits the coroutine start and the camera snap to the first drop frame.
	/// </summary>
	public static bool setPosition;
	public GameObject surgen;
	public Animator anim;
	public  Canvas success;
	public Canvas fail;
	public  bool yes;
	public GameObject partical;
	public  bool anima;
	private  bool completed;
	public Text text;
	public int dollar;
	public Transform target;
	public  GameObject[] dropTargt;
	public Transform pos;
	time timer;
	private VehicleControl VC;
	public float speed;

	private arrow arow;
	/// <summary>
	/// Dollar total read once in Start. The drop branch adds the level score to this snapshot, so
	/// repeated drop frames write the same sum: 200 plus 60 gives 260 every frame, not a growing
	/// total.
	/// </summary>
	private int intTotalScore;
	
	AudioSource audio;

	public bool timeStop;
	void OnEnable(){
		setPosition = false;
	}
	void Start () {
		audio = GetComponent<AudioSource>();
		VC = FindObjectOfType (typeof(VehicleControl)) as VehicleControl;
		timer=FindObjectOfType(typeof(time)) as time;
		partical.SetActive (false);
		intTotalScore = PlayerPrefs.GetInt ("dollar");
		// Argument "Pn" selects dropTargt[n-1], so dropTargt needs 23 entries to serve P23. An
		// argument outside P1 to P23 leaves pos where the scene placed it.
		if (MadLevelManager.MadLevel.arguments == "P1") {
						pos.transform.position = dropTargt [0].transform.position;		
				}

		if (MadLevelManager.MadLevel.arguments == "P2") {
			pos.transform.position = dropTargt [1].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P3") {
			pos.transform.position = dropTargt [2].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P4") {
			pos.transform.position = dropTargt [3].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P5") {
			pos.transform.position = dropTargt [4].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P6") {
			pos.transform.position = dropTargt [5].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P7") {
			pos.transform.position = dropTargt [6].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P8") {
			pos.transform.position = dropTargt [7].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P9") {
			pos.transform.position = dropTargt [8].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P10") {
			pos.transform.position = dropTargt [9].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P11") {
			pos.transform.position = dropTargt [10].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P12") {
			pos.transform.position = dropTargt [11].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P13") {
			pos.transform.position = dropTargt [12].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P14") {
			pos.transform.position = dropTargt [13].transform.position;		
		}
		
		if (MadLevelManager.MadLevel.arguments == "P15") {
			pos.transform.position = dropTargt [14].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P16") {
			pos.transform.position = dropTargt [15].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P17") {
			pos.transform.position = dropTargt [16].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P18") {
			pos.transform.position = dropTargt [17].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P19") {
			pos.transform.position = dropTargt [18].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P20") {
			pos.transform.position = dropTargt [19].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P21") {
			pos.transform.position = dropTargt [20].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P22") {
			pos.transform.position = dropTargt [21].transform.position;		
		}

		if (MadLevelManager.MadLevel.arguments == "P23") {
			pos.transform.position = dropTargt [22].transform.position;		
		}

		anim = GetComponent<Animator> ();
		arow = FindObjectOfType (typeof(arrow)) as arrow;

		success = success.GetComponent<Canvas> ();
		success.enabled = false;
		fail = fail.GetComponent<Canvas>();
		fail.enabled = false;
	}
	void Update () {
		// This label is set before the drop branch writes PlayerPrefs, so a new total shows on the
		// following frame.
		text.text = PlayerPrefs.GetInt ("dollar").ToString ();

		// Distance moved this frame: with speed 2 and a 0.02 second frame, the object advances
		// 0.04 units.
		var  step  = speed * Time.deltaTime;
		
		if (anima) {
			transform.LookAt (target);
			transform.position = Vector3.MoveTowards (transform.position, target.position, step);	
		} 

		// Value without drop makes the object walk toward target. Once drop is set, the second
		// branch runs instead on every frame it stays set.
		if (arow.value && !arow.drop) {
						yes = true;
				
						anima = true;
				}
		else if (arow.drop) {
						timeStop = true;
						yes = true;
			
						string str = MadLevelManager.MadLevel.arguments;
						// The score key joins "levelScore" with the argument, for example
						// "levelScoreP3". A missing key reads as 0, which takes the failure path.
						int k = PlayerPrefs.GetInt ("levelScore" + str);
						
						PlayerPrefs.SetInt ("dollar", intTotalScore+k);

						anima = false;
						// The test is strictly greater, so a score of exactly 50 fails.
						if (k > 50) {
							Debug.Log(k);
							MarkLevelCompleted ();
							partical.SetActive(true);
							VC.audio.Stop();
							// This branch runs every frame while drop is set, and the isPlaying
							// check stops the clip restarting each frame.
							if(!VC.carSounds.successSound.isPlaying){
								VC.carSounds.successSound.audio.Play();
							}
						} else {
							VC.audio.Stop();
							if(!VC.carSounds.failureSound.isPlaying){
								VC.carSounds.failureSound.audio.Play();
							}
						}
						transform.LookAt (pos);
						transform.position = Vector3.MoveTowards(transform.position, pos.position, step);
						// Started on the first frame of the drop only, as the camera snap below.
						if(!setPosition) StartCoroutine(WaitForAnimation());
						
						// The camera swap repeats every frame, but the rotating camera moves to
						// camPosition only once, guarded by setPosition.
						VC.rotCamera.enabled=true;
						VC.mainCamera.enabled=false;
						if(!setPosition){
						VC.rotCamera.transform.position=VC.camPosition.position;
							setPosition=true;
						}
				}

	}
	IEnumerator WaitForAnimation () {
		// Waits ten seconds of scaled time, then adds 10 to the timer's myTimer and picks a result
		// canvas.
		yield return new WaitForSeconds(10f);
		
		timer.myTimer+=10;
		// Only MarkLevelCompleted sets completed, so a score above 50 shows success. Otherwise the
		// fail canvas shows if its reference exists, through Unity's object-to-bool test. Both
		// paths set timeScale to 0, which freezes scaled time.
		if(completed){
			Debug.Log ("Success");
			
			success.enabled = true;
			Time.timeScale = 0;}
		else if(fail){
			fail.enabled=true;	
			Time.timeScale = 0;
		}


	}
	/// <summary>
	/// Records the current level as completed in the MadLevel profile and sets the flag that
	/// WaitForAnimation reads.
	/// </summary>
	void MarkLevelCompleted () {
		MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
		completed = true;
	}
	/// <summary>
	/// Feeds yes to the Animator's Walk bool. This class only ever sets yes to true.
	/// </summary>
	void FixedUpdate(){
		anim.SetBool ("Walk", yes);
	}
}
