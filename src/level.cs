/*
 * When it collides with a layer 10 object, it hides itself and sets num to 0 on the LookAt found
 * at Start.
 */
using UnityEngine;

public class level : MonoBehaviour {

	private LookAt look;
	
	void  Start (){
		
		look = FindObjectOfType(typeof(LookAt)) as LookAt;
	}
	
	
	void  Update (){
	
	}
	
	
	void  OnCollisionEnter ( Collision other  ){
		
		if(other.gameObject.layer==10){
		
			gameObject.SetActive(false);
			
			look.num=0;
		}
	}
}
