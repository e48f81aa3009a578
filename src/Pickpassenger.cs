/*
 * On a collision from physics layer 9, sets Taxi's hit, hides itself, activates drop[taxi.drop]
 * and sets LookAt's num to 1 so it faces the drop target.
 */
using UnityEngine;

public class Pickpassenger : MonoBehaviour {
	LookAt look;
	public GameObject[] drop;
	Taxi taxi;
	bool pick;
	void Start () {
		look=FindObjectOfType(typeof(LookAt)) as LookAt;
		taxi=FindObjectOfType(typeof(Taxi)) as Taxi;
	}
	void Update () {
	}
	void OnCollisionEnter (Collision coll)
	{ 
		if (coll.gameObject.layer == 9) { 
				taxi.hit=true;
				gameObject.SetActive(false);
			for(int i=0;i<=taxi.drop;i++)
			drop[taxi.drop].SetActive(true);
			look.num=1;
			       
		}
	}
}
