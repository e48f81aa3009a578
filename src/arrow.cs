using UnityEngine;

/// <summary>
/// Drives one round's passenger: trigger or collision with layer 9 first picks up, a later touch
/// delivers, and Update then places the arrow, police car and passenger for the level named by
/// MadLevel.arguments ("P1" to "P23").
/// </summary>
public class arrow : MonoBehaviour {

	private DeliveryLevel deliveryLevel;

	//arrow Location
	public GameObject arowLoc;
	
	//person model
	public GameObject[] person;
	public GameObject posi;

	/// <summary>
	/// Set on pickup and never cleared in this class.
	/// </summary>
	public bool value;
	/// <summary>
	/// Once true, Update hides this object on the next frame, and time.cs reads it to decide
	/// whether running out of time is a failure.
	/// </summary>
	public bool drop;
	public bool pick;
	//for police
	public GameObject[] policecarway;
	public GameObject policecar; 
	
	public GameObject arow;
	public GameObject[] loc;
	public GameObject[] hospital;
	
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	public Transform dropTargt;
	public int pos ;
	/// <summary>
	/// Latch that allows delivery: it turns to 1 only on the frame after pickup sets pos, so the
	/// same contact cannot both pick up and deliver.
	/// </summary>
	public int va;
	public float speed;
	
	
 	
	private Taxi taxi;
 
	void Start () {
		 
		// deliveryLevel is looked up but never read in this class.
		deliveryLevel = FindObjectOfType(typeof(DeliveryLevel)) as DeliveryLevel;
		taxi = FindObjectOfType(typeof(Taxi)) as Taxi;


	 
	
	}
	

	/// <summary>
	/// Runs every frame while this object is active, so the pick branch keeps repositioning the
	/// arrow and police car each frame until delivery.
	/// </summary>
	void  Update (){
		
		
			//if statement is true, value become 1
			if(pos==1)
			{
				// Copying pos into va one frame late is what separates the pickup touch from the
				// delivery touch.
				va=1;
				
			}	
			
			// Each level Pn uses index n-1 of loc and policecarway, so loc needs at least 23
			// entries and policecarway at least 15; levels 16 to 23 move only the arrow.
			if(pick) {//pick true 
			
			//lavel 1
				if(MadLevelManager.MadLevel.arguments=="P1"){
					//arrow location
					arow.transform.position=loc[0].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[0].transform.position;}
			
				//lavel 2
				if(MadLevelManager.MadLevel.arguments=="P2"){
					//arrow location
					arow.transform.position=loc[1].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[1].transform.position;}
				
				//lvel 3
				if(MadLevelManager.MadLevel.arguments=="P3"){
					//arrow location
					arow.transform.position=loc[2].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[2].transform.position;}
				
				//lvel 4
				if(MadLevelManager.MadLevel.arguments=="P4"){
					//arrow location
					arow.transform.position=loc[3].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[3].transform.position;}
				
				//lvel 5
				if(MadLevelManager.MadLevel.arguments=="P5"){
					//arrow location
					arow.transform.position=loc[4].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[4].transform.position;}
				
				//lvel 6
				if(MadLevelManager.MadLevel.arguments=="P6"){
					//arrow location
					arow.transform.position=loc[5].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[5].transform.position;}
				//lvel 7
				if(MadLevelManager.MadLevel.arguments=="P7"){
					//arrow location
					arow.transform.position=loc[6].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[6].transform.position;}
				
				// lavel 8
				if(MadLevelManager.MadLevel.arguments=="P8"){
					//arrow location
					arow.transform.position=loc[7].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[7].transform.position;}
				
				//lavel 9
				if(MadLevelManager.MadLevel.arguments=="P9"){
					//arrow location
					arow.transform.position=loc[8].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[8].transform.position;}
				
				//lvel 10
				if(MadLevelManager.MadLevel.arguments=="P10"){
					//arrow location
					arow.transform.position=loc[9].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[9].transform.position;}
                           
				//lvel 11
				if(MadLevelManager.MadLevel.arguments=="P11"){
					//arrow location
					arow.transform.position=loc[10].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[10].transform.position;}
				
				//lvel 12
				if(MadLevelManager.MadLevel.arguments=="P12"){
					//arrow location
					arow.transform.position=loc[11].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[11].transform.position;}
				
				//lvel 13
				if(MadLevelManager.MadLevel.arguments=="P13"){
					//arrow location
					arow.transform.position=loc[12].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[12].transform.position;}
				//lvel 14
				if(MadLevelManager.MadLevel.arguments=="P14"){
					//arrow location
					arow.transform.position=loc[13].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[13].transform.position;}
				
				//lvel 15
				if(MadLevelManager.MadLevel.arguments=="P15"){
					//arrow location
					arow.transform.position=loc[14].transform.position;
					//depend because of police movement
					policecar.transform.position=policecarway[14].transform.position;}
				
				//lvel 16
				if(MadLevelManager.MadLevel.arguments=="P16"){
					//arrow location
					arow.transform.position=loc[15].transform.position;}
				
				//lvel 17
				if(MadLevelManager.MadLevel.arguments=="P17"){
					//arrow location
					arow.transform.position=loc[16].transform.position;}
				
				//lvel 18
				if(MadLevelManager.MadLevel.arguments=="P18"){
					//arrow location
					arow.transform.position=loc[17].transform.position;}
				//lvel 19
				if(MadLevelManager.MadLevel.arguments=="P19"){
					//arrow location
					arow.transform.position=loc[18].transform.position;}
				//lvel 20
				if(MadLevelManager.MadLevel.arguments=="P20"){
					//arrow location
					arow.transform.position=loc[19].transform.position;}
				
				//lvel 21
				if(MadLevelManager.MadLevel.arguments=="P21"){
					//arrow location
					arow.transform.position=loc[20].transform.position;}
				
				//lvel 22
				if(MadLevelManager.MadLevel.arguments=="P22"){
					//arrow location
					arow.transform.position=loc[21].transform.position;}
				
				//lvel 23
				if(MadLevelManager.MadLevel.arguments=="P23"){
					//arrow location
					arow.transform.position=loc[22].transform.position;}
				
				
				
			}
		
			
		// Each level Pn shows person[n-1], so person needs 23 entries; levels 1 to 16 use
		// hospital[n-1], while the later levels use fixed house coordinates instead.
		if(drop) //delivery true
		 {

			//lvel 1
			if(MadLevelManager.MadLevel.arguments=="P1"){
	
				// Every level clears taxi.hit on delivery before showing the passenger.
				taxi.hit=false; //hit value false 
				person[0].SetActive(true);//person0 come back character
				person[0].transform.position=hospital[0].transform.position;}//person0 location on hospital
			
			//lvel 2
			if(MadLevelManager.MadLevel.arguments=="P2"){
			
				taxi.hit=false;//hit value false 
				person[1].SetActive(true);//person1 come back character
				person[1].transform.position=hospital[1].transform.position;}//person1 location on hospital
			
			//lvel 3
			if(MadLevelManager.MadLevel.arguments=="P3"){
		
				taxi.hit=false;
				person[2].SetActive(true);
				person[2].transform.position=hospital[2].transform.position;}
			
			//lvel 4
			if(MadLevelManager.MadLevel.arguments=="P4"){
		
				taxi.hit=false;
				person[3].SetActive(true);
				person[3].transform.position=hospital[3].transform.position;}
			
			//lvel 5
			
			if(MadLevelManager.MadLevel.arguments=="P5"){
	
				taxi.hit=false;
				person[4].SetActive(true);
				person[4].transform.position=hospital[4].transform.position;}
			
			//lvel 6
			if(MadLevelManager.MadLevel.arguments=="P6"){
	
				taxi.hit=false;
				person[5].SetActive(true);
				person[5].transform.position=hospital[5].transform.position;}
			
			//lvel 7
			if(MadLevelManager.MadLevel.arguments=="P7"){
		
				taxi.hit=false;
				person[6].SetActive(true);
				person[6].transform.position=hospital[6].transform.position;}
			//lvel 8
			if(MadLevelManager.MadLevel.arguments=="P8"){
			
				taxi.hit=false;
				person[7].SetActive(true);
				person[7].transform.position=hospital[7].transform.position;}
			
			//lvel 9
			if(MadLevelManager.MadLevel.arguments=="P9"){
				
				taxi.hit=false;
				person[8].SetActive(true);
				person[8].transform.position=hospital[8].transform.position;}
			
			//lvel 10
			if(MadLevelManager.MadLevel.arguments=="P10"){
		
				taxi.hit=false;
				person[9].SetActive(true);
				person[9].transform.position=hospital[9].transform.position;}
			
			//lvel 11
			if(MadLevelManager.MadLevel.arguments=="P11"){
		
				taxi.hit=false;
				person[10].SetActive(true);
				person[10].transform.position=hospital[10].transform.position;}
			
			//lvel 12
			if(MadLevelManager.MadLevel.arguments=="P12"){
	
				taxi.hit=false;
				person[11].SetActive(true);
				person[11].transform.position=hospital[11].transform.position;}
			
			//lvel 13
			if(MadLevelManager.MadLevel.arguments=="P13"){
		
				taxi.hit=false;
				person[12].SetActive(true);
				person[12].transform.position=hospital[12].transform.position;}
			
			//lvel 14
			if(MadLevelManager.MadLevel.arguments=="P14"){
		
				taxi.hit=false;
				person[13].SetActive(true);
				person[13].transform.position=hospital[13].transform.position;}
			
			//lvel 15
			if(MadLevelManager.MadLevel.arguments=="P15"){
		
				taxi.hit=false;
				person[14].SetActive(true);
				person[14].transform.position=hospital[14].transform.position;}
			
			//lvel 16
			if(MadLevelManager.MadLevel.arguments=="P16"){
		
				taxi.hit=false;
				person[15].SetActive(true);
				person[15].transform.position=hospital[15].transform.position;}
			//lvel 17
			if(MadLevelManager.MadLevel.arguments=="P17"){
				taxi.hit=false;
				person[16].SetActive(true);//person16 come back charcter
				// Level 17 also moves person[1] to hospital[1] as well as placing person[16] at
				// the house.
				person[1].transform.position=hospital[1].transform.position;//person1 loaction in hospital
				person[16].transform.position=new Vector3(-353,53,196);}////person16 loaction in house
			
			//lvel 18
			if(MadLevelManager.MadLevel.arguments=="P18"){
			
				taxi.hit=false;
				person[17].SetActive(true);//person17 come back charcter
				// Level 18 repeats the same person[1] move before placing person[17].
				person[1].transform.position=hospital[1].transform.position;//person1 loaction in hospital
				person[17].transform.position=new Vector3(-915,53,775);}//person17 loaction in house
			
			//lvel 19
			if(MadLevelManager.MadLevel.arguments=="P19"){
	
				taxi.hit=false;
				person[18].SetActive(true);
				person[18].transform.position=new Vector3(-341,53,246);}
			//lvel 20
			if(MadLevelManager.MadLevel.arguments=="P20"){
	
				taxi.hit=false;
				person[19].SetActive(true);
				person[19].transform.position=new Vector3(-1024,53,800);}
			
			//lvel 21
			if(MadLevelManager.MadLevel.arguments=="P21"){
		
				taxi.hit=false;
				person[20].SetActive(true);
				person[20].transform.position=new Vector3(-816,53,180);}
			
			//lvel 22
			if(MadLevelManager.MadLevel.arguments=="P22"){
		
				taxi.hit=false;
				person[21].SetActive(true);
				person[21].transform.position=new Vector3(-342,53,246);}
			
			//lvel 23
			if(MadLevelManager.MadLevel.arguments=="P23"){
		
				taxi.hit=false;
				person[22].SetActive(true);
				person[22].transform.position=new Vector3(-810,53,180);}
			
			//all level
			//arrow location hide
			arowLoc.SetActive(false);
			//arrow hide
			posi.SetActive(false);
			//hide this object
			gameObject.SetActive(false);
			
			
			
			
		}
		
	
	}
	
	 /// <summary>
	 /// Trigger and collision paths share the same pick and deliver rules, so either kind of
	 /// contact works.
	 /// </summary>
	 void OnTriggerEnter(Collider other){
		
		//passenger picked up
		if(other.gameObject.layer==9&&!drop)
		{	
			//value is true
			value=true;
			//pick is true
			pick=true;
			//drop false
			drop=false;
			
			// Both checks below can run in the same call; on the first touch va is still 0, so
			// only pickup happens.
			Debug.Log(string.Empty);
			//pos value 1
			pos=1;
			
		} 
		
		
		//already picked up, so deliver
		 if(other.gameObject.layer==9&&va==1){	
			// This state is picked up by Update, which hides this object on the following frame.
			drop=true;
			pick=false;
		}
		
	}
	
	void OnCollisionEnter(Collision other) {
			
		
					
			//try to pick
			if(other.gameObject.layer==9&&!drop){
				
				value=true;
				//pick is true
				pick=true;
				//drop false
				drop=false;
	
				
				// After pickup this object jumps to arowLoc, so it is moved away from the pickup
				// spot.
				Debug.Log("pick");
				//arrow model loacation change as arrow dorop needle loacation
				gameObject.transform.position=arowLoc.transform.position;
				
				//pos value 1
				pos=1;
			}
			//try to drop
			 if(other.gameObject.layer==9&&va==1){	
				
				//pick is false
				pick=false;
				
				//drop is true
				drop=true;
				
				// Delivery is only possible once va is 1, that is, after at least one frame has
				// passed since pickup.
				Debug.Log(drop);
				
			}
			
		 
		
		
	}
	
   
}
