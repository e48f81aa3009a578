/*
 * Controls the stage's success, failure and pause canvases and the button handlers wired to them.
 * Start sets Time.timeScale back to 1, because the scale is global and may still be 0 from the
 * previous scene, then hides all three canvases. On an Android device outside the editor, next and
 * restart first show a Unity Ads ad when one is ready and otherwise fall back to the other ad
 * wrapper; the scene load follows in either case.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Popwindows : MonoBehaviour {

	public Canvas success;
	bool completed;
	public Canvas fail;
	public Canvas pause;
	public Text score;
	// Use this for initialization
	void Start () {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		Time.timeScale =1;
		success = success.GetComponent<Canvas>();
		success.enabled = false;
		fail = fail.GetComponent<Canvas>();
		pause = pause.GetComponent<Canvas>();
		pause.enabled = false;
		fail.enabled = false;



}
public void next(){
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
			if (Advertisement.isReady())
			{
				Advertisement.Show();
			}

			else LeadBoltWrapper.LoadAlert();
		}

				Application.LoadLevel("LevelSelect");




	}

	public void rateUrl(){
		Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}
	public void back(){
		success.enabled = false;
		Application.LoadLevel(0);
		Time.timeScale = 1;
	}
	public void restart(){

		if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
			if (Advertisement.isReady())
			{
				Advertisement.Show();
			}

			else LeadBoltWrapper.LoadInterstitial();
		}

		// Reloads the current scene by index and unfreezes time, since the time scale survives the
		// load.
		Application.LoadLevel(Application.loadedLevel);
	Time.timeScale = 1;
	}
	public void noRate(){

	}
	public void resume(){

		Time.timeScale = 1;
		pause.enabled = false;

	}
	/// <summary>
	/// Makes the same choice as Parking's coroutine but without the two-second wait; completed is
	/// only read here.
	/// </summary>
	public void WaitForAnimation()
	{
		if (completed) 
		{
			if (MadLevelManager.MadLevel.hasExtension && MadLevelManager.MadLevel.CanContinue()) {
				MadLevelManager.MadLevel.Continue();
			}
			
			else if (MadLevelManager.MadLevel.HasNextInGroup(MadLevelManager.MadLevel.Type.Level)) {
				MadLevelManager.MadLevel.LoadNextInGroup(MadLevelManager.MadLevel.Type.Level);
			}
			else {
				
				LoadLevelSelectScreen();
			}
		}
		else 
			LoadLevelSelectScreen();
	}
	public void LoadLevelSelectScreen()
	{
		// Differs from Parking's version only in looking for MainMenu instead of MainLevel.
		if (MadLevelManager.MadLevel.activeConfiguration.FindLevelByName("MainMenu") != null) {
			MadLevelManager.MadLevel.LoadLevelByName("MainMenu");
		}
		else {
			// Load by level select
			string target = MadLevelManager.MadLevel.currentGroupName;
			
			MadLevelManager.MadLevelConfiguration.Group group = MadLevelManager.MadLevel.activeConfiguration.FindGroupByName(target);
			
			var query = (from level in MadLevelManager.MadLevel.activeConfiguration.levels
			             where level.groupId == @group.id && level.type == MadLevelManager.MadLevel.Type.Other
			             orderby level.order
			             select level);
			
			// return ordered by
			var firstOrDefault = query.FirstOrDefault();
			if (firstOrDefault != null) {
				MadLevelManager.MadLevel.LoadLevelByName(firstOrDefault.name);
			}
			else {
				Debug.LogError("Cannot found level to get back to :-(");
			}
		}
	}
}
