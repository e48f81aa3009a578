/*
 * On a collision from physics layer 9, hides itself and sets LookAt's num back to 0, so the
 * pointer faces the pickup target again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropPassenger : MonoBehaviour {
	LookAt look;
	public Text text;
	public int dollar;

	void Start () {
		look=FindObjectOfType(typeof(LookAt)) as LookAt;

	}
	void Update () {
	}
	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.layer == 9) { 
			gameObject.SetActive(false);
			look.num=0;
		}
	}
}
