using UnityEngine;


public class time : MonoBehaviour {
	
	//gameObject to appear length of time
	public UnityEngine.UI.Text timer;
	
	/// <summary>
	/// Size of the bar is myTimer/60, so it is full at 60 and the countdown starts from the
	/// inspector value.
	/// </summary>
	public float myTimer;
	
	
	
	//link popwindows class on Popwindows.cs
	
	private Popwindows pop;
	
	
	public int remaningTime;
	
	
	//link arrow class on arrow.cs
	private arrow arow;
	
	
	public UnityEngine.UI.Scrollbar timebar;
	
	//links member functions on script
	
	//link VehicleControl class on VehicleControl.cs
	private VehicleControl VC;
	// link DeliveryLevel class on DeliveryLevel.cs
	private DeliveryLevel deliveryLevel;
	
	
	void Start (){
		
		// Resets the time scale because the failure and pause paths set it to 0, and that setting
		// stays on after a scene reload.
		Time.timeScale = 1.0f;
		
		
		//find object of VehicleControl,DeliveryLevel, popwindowns, arrow class
		VC= FindObjectOfType(typeof(VehicleControl)) as VehicleControl;
		pop=FindObjectOfType(typeof(Popwindows)) as Popwindows;
		arow=FindObjectOfType(typeof(arrow)) as arrow;
		
		deliveryLevel= FindObjectOfType(typeof(DeliveryLevel)) as DeliveryLevel;
		
		
		//set initial bar length
		timebar.size=myTimer;
		
	   
	   
	}
	
	/// <summary>
	/// Counts at half real time: with myTimer 60 the round lasts about 120 seconds while
	/// DeliveryLevel.timeStop stays false.
	/// </summary>
	void  Update (){
		
		//fix timber bar length as same as variable, myTimer
		timebar.size=myTimer/60;
		
		// if timer variable is more then 0
		if(myTimer>0){

			//if DeliveryLevel timeStop is true, count is stoped
			if(!deliveryLevel.timeStop){
				
				//count down
				myTimer-=Time.deltaTime/2f;
				
				//whole units left, saved as the level score
				remaningTime=(int)myTimer;
				PlayerPrefs.SetInt("levelScore"+MadLevelManager.MadLevel.arguments,remaningTime);
			}
		}
		
		// if timer variable is same or less then 0 and delivery is not done
		else if(myTimer<=0&&!arow.drop)
		{
			//enable the failure popup
			pop.fail.enabled=true;
			
			//stop VehicleControl audio
			VC.GetComponent<AudioSource>().Stop();
			
			//start VehicleControl carSounds.failureSound audio
			if(!VC.carSounds.failureSound.isPlaying){
				// Once the time scale is 0 this branch still runs every frame, and the isPlaying
				// check stops the failure sound from restarting.
				VC.carSounds.failureSound.GetComponent<AudioSource>().Play();}
			
			//time stop
			Time.timeScale = 0.0f;
			
		}
		
		
		
	}
}
