using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void  Start (){
	
	}
	
	// Update is called once per frame
	void  Update (){
	
	 
	}
	
	/// <summary>
	/// Layer 9 contact is detected but nothing happens in response.
	/// </summary>
	void OnCollisionEnter(Collision coll) {
		
		if(coll.gameObject.layer==9){
			
			
			
		}
			
	}
}
