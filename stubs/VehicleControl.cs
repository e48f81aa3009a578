// Stand-in for VehicleControl, the car controller asset on the player's car: only the fields that
// src/ reads. Its AudioSource (audio) is the car's engine sound.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public CarSounds carSounds = new CarSounds();
	public Camera rotCamera;
	public Camera mainCamera;
	public Transform camPosition;

	public class CarSounds
	{
		public AudioSource successSound;
		public AudioSource failureSound;
	}
}
