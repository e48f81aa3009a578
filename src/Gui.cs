/*
 * Draws a menu while num is true: it freezes game time and offers buttons to load the main level
 * or the level select scene, or to quit.
 */
using UnityEngine;

public class Gui : MonoBehaviour {

	public GUIStyle style;
	public GUISkin MenuSkin;
	public bool num;
	
	
	void  Start (){
		
		 num=false;
	}
	
	
	void  Update (){
	
	}
	
	void  OnGUI (){
	GUI.skin = MenuSkin;	
		if(num){	
			
			
			Time.timeScale = 0.0f;
			
			// Offsetting by 150 on each axis centres the 300 by 300 box on screen.
			GUI.BeginGroup(new Rect (Screen.width / 2-150, Screen.height / 2-150, 800, 400));
			GUI.Box(new Rect(0,0,300,300),"City Car Traffic");
			
			if(GUI.Button(new Rect(100,50,100,30),"PLAY"))
			{
				Application.LoadLevel("MainLevel");
				
			
		}
			
			if (GUI.Button(new Rect(50,100,200,30), "Level Select"))
			{
				
				Application.LoadLevel("LevelScreen");
			}
			
			
			if(GUI.Button(new Rect(100,150,100,30),"QUIT"))
			{
				
				Application.Quit();
				
			}
			
		
			GUI.EndGroup();
		}
		
		
		
	}
}
