/*
 * Component holding a target transform, a private point and a speed multiplier that defaults to 1.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour
{
	public Transform target;
	private Vector3 point;
	public float speedMod = 1.0f;
		
	void Start ()
	{	
	}	
	
	void OnEnable (){
		}
	void FixedUpdate ()
	{		

	}
}
