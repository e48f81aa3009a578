/*
 * Runs a parking stage's win and penalty rules and its immediate-mode GUI menus. OnCollisionEnter
 * compares the physics layer of what the car touched with MadLevel.arguments. A match adds points
 * based on the time left, writes the total to PlayerPrefs, shows the success canvas of Popwindows,
 * resets the shared Timer, raises SetCarLocation.level and freezes time. Tagged obstacles take
 * time off the same Timer. When showMenu or winMenu is set, OnGUI draws a centred window whose
 * buttons load LoadingScene, keep this object alive and start WaitForAnimation, which later picks
 * the next scene and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Parking : MonoBehaviour {
    /// <summary>
    /// Replaced in Start by the first Timer found in the scene. Its myTimer is read for scoring and
    /// is also written, both as a penalty and as a reset.
    /// </summary>
    public Timer GameTimer;
    /// <summary>
    /// Its level field is set to the next stage after each win, which makes its Update show that
    /// stage's target and cones.
    /// </summary>
    public SetCarLocation location;
    public WheelCollider[] Wheel;
    /// <summary>
    /// On each frame that either flag is true, OnGUI draws the matching window and forces
    /// Time.timeScale to 0; the window's buttons clear the flag again.
    /// </summary>
    public bool showMenu;
    public bool winMenu;		
    bool levelDecsion;
    /// <summary>
    /// Set only by the next button of the win window, before WaitForAnimation starts, so the
    /// coroutine advances instead of returning to level select.
    /// </summary>
    bool completed;
    public GUISkin MenuSkin;
    public Popwindows pop;
    /// <summary>
    /// Running points earned by this instance. Nothing here resets it, so it keeps growing across
    /// wins, and Timer shows it on the fail canvas.
    /// </summary>
    public int score;	
    void Start () {
        // FindObjectOfType returns null when no such object is loaded, and every later use of
        // these three references would then throw.
        GameTimer = FindObjectOfType(typeof(Timer)) as Timer;
        location = FindObjectOfType(typeof(SetCarLocation)) as SetCarLocation;
        pop = FindObjectOfType(typeof(Popwindows)) as Popwindows;
        showMenu =false;
    }
    void Update ()
    {

    }
    /// <summary>
    /// Keeps the size and overwrites the position so the rectangle sits in the middle of the
    /// screen. For example, on an 800 by 600 screen a 400 by 300 rect gets x 200 and y 150.
    /// </summary>
    public Rect centerRectangle(Rect someRect)
    {
        someRect.x = (Screen.width - someRect.width)/2;
        someRect.y = (Screen.height - someRect.height)/2;
        
        return someRect;
    }
    void OnGUI()
    {
       


        if (showMenu)
        {
           
            
            // Half the screen in each direction; centerRectangle discards the 10,10 origin.
            var leftRect = new Rect(10, 10, Screen.width / 2, Screen.height / 2);
            Rect center = centerRectangle(leftRect);

            // Window ID 0 selects the no-star retry layout in DoMyWindow.
            GUI.Window(0, center, DoMyWindow, "successiure!!!");


            // Set on every OnGUI call while the flag holds, so the game stays frozen until a
            // button clears it.
            Time.timeScale = 0;
        }
        if (winMenu)
        {
            
            
            var leftRect = new Rect(10, 10, Screen.width / 2, Screen.height / 2);
            Rect center = centerRectangle(leftRect);
            
            // Window ID 1 selects the three-star win layout with the next button.
            GUI.Window(1, center, DoMyWindow, "Success!!!");
            Time.timeScale = 0;

            
        }
        
    }
    
    
    
    /// <summary>
    /// GUI.Window calls this with the ID passed in OnGUI, once per GUI event. Only IDs 0 and 1 draw
    /// anything.
    /// </summary>
    void DoMyWindow(int windowID)
    {
        if(windowID ==0){

            
            GUILayout.BeginHorizontal();
            if(windowID == 0)
            {
                // Resources.Load looks the texture up by name under a Resources folder each time
                // the window is drawn.
                GUILayout.Box(Resources.Load("NoStar") as Texture);
                GUILayout.Box(Resources.Load("NoStar") as Texture);
                GUILayout.Box(Resources.Load("NoStar") as Texture);
            }
            
            GUILayout.EndHorizontal();
            
            
            
            
            // GUILayout.Button returns true only for the event in which the click completes, so
            // this block runs once per click.
            if (GUILayout.Button(Resources.Load("restart") as Texture))
            {
                Application.LoadLevel("LoadingScene");
                // The load unloads this object and its coroutines, so it is kept through it.
                DontDestroyOnLoad(gameObject);
                
                // completed is still false on this path, so after its wait the coroutine goes to
                // the level select screen.
                StartCoroutine(WaitForAnimation());
                // The time scale must be restored here. The coroutine waits with WaitForSeconds,
                // which counts scaled time and would never finish at a scale of 0.
                Time.timeScale = 1f;
                showMenu = false;
                
                
                
                
            }
            // Goes straight to MainMenu without the coroutine, so this object is not kept and is
            // unloaded with the scene.
            if (GUILayout.Button(Resources.Load("back") as Texture))
            {
                showMenu = false;
                Application.LoadLevel("MainMenu");
                Time.timeScale = 1f;
                
                
            }
            
        }
        if(windowID == 1){
            
            
            GUILayout.BeginHorizontal();
            if(windowID == 1)
            {
                GUILayout.Box(Resources.Load("Star2") as Texture);
                GUILayout.Box(Resources.Load("Star2") as Texture);
                GUILayout.Box(Resources.Load("Star2") as Texture);
            }
            
            GUILayout.EndHorizontal();            
            
            
            
            if (GUILayout.Button(Resources.Load("next") as Texture))
            {
                Application.LoadLevel("LoadingScene");
                // Must be set before the coroutine reaches its check two seconds later; it makes
                // the coroutine advance to the next stage.
                completed =true;
                DontDestroyOnLoad(gameObject);
                StartCoroutine(WaitForAnimation());
                Time.timeScale = 1f;
                winMenu = false;

                
            }
            if (GUILayout.Button(Resources.Load("back") as Texture))
            {
                winMenu = false;
                Application.LoadLevel("MainMenu");
                Time.timeScale = 1f;
                
                
            }
            
            
        }
    }
    /// <summary>
    /// Each stage branch needs both the matching layer and the matching argument, so touching
    /// another stage's target does nothing. The layers run from 0x0c for C1, up by one per stage,
    /// to 0x1d for C18.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == 0x0c && MadLevelManager.MadLevel.arguments == "C1")
        {
            
             
            // Moves SetCarLocation on to stage 2 so that its Update activates that stage's target
            // and cones.
            location.level = 2;
            pop.success.enabled = true;

            // Thirty or more units left on the Timer earn 5000 and fewer earn 500. For example,
            // with 45 left and score 0, score becomes 5000.
            if(GameTimer.myTimer >= 30){
                score = score +5000;
                // Only in this branch is the stored value replaced by the running score rather
                // than having the score added to it.
                PlayerPrefs.SetInt("Score",(score));
            }
            else {
                score += 500;
                PlayerPrefs.SetInt("Score",score);

            }
            // Reads the value back from PlayerPrefs so the success canvas shows the stored total.
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            // Freezes scaled time, which also stops Timer's countdown because it decreases by
            // Time.deltaTime.
            Time.timeScale = 0f;
            
            // Resets the shared countdown to its full 60 for the next stage.
            GameTimer.myTimer = 60;
            
            
        }
        if (collision.gameObject.layer == 0x0D && MadLevelManager.MadLevel.arguments == "C2")
        {
            pop.success.enabled = true;
            Debug.Log("level 2 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }

            // Adds the whole running score to the stored total. For example, if 5000 is stored and
            // score goes from 5000 to 5500 here, the stored value becomes 10500.
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            GameTimer.myTimer = 60;
            // Set after scoring here. The order has no effect within this call, because
            // SetCarLocation reads level only in its Update.
            location.level = 3;
            Time.timeScale = 0f;

            
            
        }
        if (collision.gameObject.layer == 0x0E && MadLevelManager.MadLevel.arguments == "C3")
        {
            pop.success.enabled = true;
            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            Debug.Log("level 3 Completed");

            GameTimer.myTimer = 60;
            location.level = 4;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }
        if (collision.gameObject.layer == 0x0F && MadLevelManager.MadLevel.arguments == "C4")
        {
            pop.success.enabled = true;
            Debug.Log("level 4 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 5;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }
        if (collision.gameObject.layer == 0x10 && MadLevelManager.MadLevel.arguments == "C5")
        {
            pop.success.enabled = true;
            
            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 6;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
                        
            
        }
        if (collision.gameObject.layer == 0x11 && MadLevelManager.MadLevel.arguments == "C6")
        {
            pop.success.enabled = true;
            Debug.Log("level 6 Completed");
            
            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 7;

            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }
        if (collision.gameObject.layer == 0x12 && MadLevelManager.MadLevel.arguments == "C7")
        {
            pop.success.enabled = true;
            Debug.Log("level 7 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 8;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
                     
            
        }
        if (collision.gameObject.layer == 0x13 && MadLevelManager.MadLevel.arguments == "C8")
        {
            pop.success.enabled = true;
            Debug.Log("level 8 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 9;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }
        if (collision.gameObject.layer == 0x14 && MadLevelManager.MadLevel.arguments == "C9")
        {
            pop.success.enabled = true;
            Debug.Log("level 9 Completed");


            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 10;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }


        if (collision.gameObject.layer == 0x15 && MadLevelManager.MadLevel.arguments == "C10")
        {
            pop.success.enabled = true;
            Debug.Log("level 10 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 11;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }


        if (collision.gameObject.layer == 0x16 && MadLevelManager.MadLevel.arguments == "C11")
        {
            pop.success.enabled = true;
            Debug.Log("level 11 Completed");


            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 12;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }

        if (collision.gameObject.layer == 0x17 && MadLevelManager.MadLevel.arguments == "C12")
        {
            pop.success.enabled = true;
            Debug.Log("level 12 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 13;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }


        if (collision.gameObject.layer == 0x18 && MadLevelManager.MadLevel.arguments == "C13")
        {
            pop.success.enabled = true;
            Debug.Log("level 13 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 14;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }


        if (collision.gameObject.layer == 0x19 && MadLevelManager.MadLevel.arguments == "C14")
        {
            pop.success.enabled = true;
            Debug.Log("level 14 Completed");
            
            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 15;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }


        if (collision.gameObject.layer == 0x1a && MadLevelManager.MadLevel.arguments == "C15")
        {
            pop.success.enabled = true;
            Debug.Log("level 15 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 16;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }

        if (collision.gameObject.layer == 0x1b && MadLevelManager.MadLevel.arguments == "C16")
        {
            pop.success.enabled = true;
            Debug.Log("level 16 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 17;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            
            
        }

        if (collision.gameObject.layer == 0x1c && MadLevelManager.MadLevel.arguments == "C17")
        {
            pop.success.enabled = true;
            Debug.Log("level 17 Completed");

            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            GameTimer.myTimer = 60;
            location.level = 18;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
            Time.timeScale = 0f;
            
        }
        if (collision.gameObject.layer == 0x1d && MadLevelManager.MadLevel.arguments == "C18")
        {
            pop.success.enabled = true;
            Debug.Log("level 18 Completed");
            
            if(GameTimer.myTimer >= 30){
                score = score +5000;
            }
            else {
                score += 500;
            }
            // This last stage scores and resets the timer but leaves location.level unchanged, so
            // SetCarLocation keeps showing stage 18.
            GameTimer.myTimer = 60;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
            pop.score.text = PlayerPrefs.GetInt("Score").ToString();
            Time.timeScale = 0f;
         
            
            
        }



        
        // Each touch of a tagged obstacle costs 5 units of the countdown. Timer spends half a unit
        // per scaled second, so 5 units equal 10 seconds.
        if(collision.gameObject.tag == "hardals"){

            GameTimer.myTimer -= 5f;
        }

        // Traffic cars cost the same 5 units as the obstacles above.
        if (collision.gameObject.tag == "TrafficCar")
        {
            GameTimer.myTimer -= 5f;
        }
        
    }
    
    /// <summary>
    /// Waits 2 seconds of scaled time. A won stage then moves forward: a MAD Level Manager
    /// extension continuation first, then the next Level in the group, otherwise level select. Any
    /// other case goes straight back to level select. The object, kept through the LoadingScene load,
    /// then goes.
    /// </summary>
    IEnumerator WaitForAnimation()
    {
        // Uses scaled time, so it completes only after the caller has restored Time.timeScale to
        // 1.
        yield return new WaitForSeconds(2f);

        if (completed) 
        {
            // The MadLevel extension's continuation takes priority over the next Level in the
            // group.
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
        // Runs after the load call and removes the object that DontDestroyOnLoad carried over.
        Destroy(gameObject);
    }
    /// <summary>
    /// A level named MainLevel in the active configuration comes first. Otherwise the level of type
    /// Other with the lowest order in the current group is loaded, and if there is none, only an
    /// error is logged and no scene loads.
    /// </summary>
    public void LoadLevelSelectScreen()
    {
        if (MadLevelManager.MadLevel.activeConfiguration.FindLevelByName("MainLevel") != null) {
            MadLevelManager.MadLevel.LoadLevelByName("MainLevel");
        }
        else {
            // Load by level select
            string target = MadLevelManager.MadLevel.currentGroupName;
            
            MadLevelManager.MadLevelConfiguration.Group group = MadLevelManager.MadLevel.activeConfiguration.FindGroupByName(target);
            
            // The @ escapes the name because group is a keyword inside query expressions.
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
