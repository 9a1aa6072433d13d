/*
 * Runs a level-select screen with immediate-mode GUI. Start loads button and lock textures from
 * Resources and seeds player prefs, OnGUI redraws every frame, and Update returns to the main menu
 * on Escape. A private page index moved by the forward and back buttons picks which of three level
 * cards OnGUI shows through createLevelItem. Picking an unlocked card starts the activity
 * indicator coroutine and loads the scene whose build index equals the level number. GetWidth and
 * GetHeight map an 800 by 480 layout onto the screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class levelmanue : MonoBehaviour
{
    public Texture2D bg;
    public GUIStyle forword;
    public GUIStyle backword;
    public GUIStyle buttonStyle;
    public Texture LevelLockedTexture;
    public Texture LevelLockedTexture2;
    public GUIStyle labels;
    public GUIStyle level1;
    public GUIStyle level2;
    public GUIStyle level3;
    /// <summary>
    /// Current page shown by OnGUI; the forward and back buttons keep it within 0..2.
    /// </summary>
    private int count;
	 
	 
public virtual void  Start (){
forword.normal. background  = Resources. Load ("forword") as Texture2D;
		forword.hover. background  = Resources. Load ("forword") as Texture2D;
		forword.active. background  = Resources. Load ("forword") as Texture2D;
		
		
		backword.normal. background  = Resources. Load ("backward") as Texture2D;
		backword.hover. background  = Resources. Load ("backward") as Texture2D;
		backword.active. background  = Resources. Load ("backward") as Texture2D;
		
		level1. normal. background  = Resources. Load ("level 1") as Texture2D;
		level1. hover. background  = Resources. Load ("level 1") as Texture2D;
		level1. active. background  = Resources. Load ("level 1") as Texture2D;
		
		level2. normal. background  = Resources. Load ("level 2") as Texture2D;
		level2. hover. background  = Resources. Load ("level 2") as Texture2D;
		level2. active. background  = Resources. Load ("level 2") as Texture2D;
		
		level3. normal. background  = Resources. Load ("level 3") as Texture2D;
		level3. hover. background  = Resources. Load ("level 3") as Texture2D;
		level3. active. background  = Resources. Load ("level 3") as Texture2D;
		
		LevelLockedTexture = Resources. Load ("4000 dolar") as Texture;
		LevelLockedTexture2 = Resources. Load ("8000 dollar") as Texture;
		
		// Writes the stored total score back to itself so the key exists; GetInt yields 0 when it
		// is absent.
		PlayerPrefs. SetInt ("TotalScore", PlayerPrefs. GetInt ("TotalScore"));
		PlayerPrefs. Save ();
		
		// Level 1 is unlocked on every start, because createLevelItem treats a zero or absent
		// value as locked.
		PlayerPrefs. SetInt ("LockedLevel1", 1);
		PlayerPrefs. Save ();
		
}

public virtual void  Update (){
if (Input. GetKeyDown (KeyCode.Escape)){
			print ("escape");
			Application. LoadLevel ("Mainmenu");
		
}
}

public virtual void  OnGUI (){
var scoreStyle  =  new GUIStyle ();
		scoreStyle.fontSize = 50;
		scoreStyle.normal.textColor = Color.white;
		GUI. DrawTexture ( new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), bg);
		GUI. Label ( new Rect (Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.height * 0.05f), "$ " + PlayerPrefs. GetInt ("TotalScore"), scoreStyle);
		if (GUI. Button ( new Rect (Screen.width * 0.9f, Screen.height * 0.48f, Screen.width * 0.07f, Screen.height * 0.11f), "", forword)){
			// Raises the page only from 0 or 1, so count never passes 2.
			if (count >= 0 && count < 2){
				count++;
				
}
}
		
		if (GUI. Button ( new Rect (Screen.width * 0.028f, Screen.height * 0.48f, Screen.width * 0.07f, Screen.height * 0.11f), "", backword)){
			if (count > 0){
				count--;
				
}
}
		
		if (count == 0){
			createLevelItem (1, GetWidth (230), GetHeight (110), GetWidth (310), GetHeight (290), level1);
}
		 else if (count == 1){
			// The lock overlay drawn by createLevelItem uses buttonStyle, so its background is set
			// to this page's price texture before the call.
			buttonStyle.normal. background  = LevelLockedTexture as Texture2D;
			createLevelItem (2, GetWidth (230), GetHeight (110), GetWidth (310), GetHeight (290), level2);
}
		 else if (count == 2){
			buttonStyle.normal. background  = LevelLockedTexture2 as Texture2D;
			createLevelItem (3, GetWidth (230), GetHeight (110), GetWidth (310), GetHeight (290), level3);
		
}
}
 public virtual void  createLevelItem ( int  level ,  float  x ,  float  y ,  float  w ,  float  h , GUIStyle levelStyle){
var  isLevelLocked  =  true;
		
		// A missing key reads as 0, so any level without a stored value counts as locked.
		if (PlayerPrefs. GetInt ("LockedLevel" + level) == 0){
			isLevelLocked = true;
			
}
		 else {
			isLevelLocked = false;
			
}
		var levelItemRect  =  new Rect (x, y, w, h);
		if (GUI. Button (levelItemRect, "", levelStyle)){
			if (! isLevelLocked){
				StartCoroutine(Load());
				Application.LoadLevel(level);
}
}
		if ((isLevelLocked && GUI. Button ( new Rect (x + GetWidth (80), y + GetHeight (70), GetWidth (160), GetHeight (130)), "", buttonStyle))){
			
}
}
 
 public virtual int  GetHeight ( float  value ){
    // Scales a height from a 480-pixel layout: 240 gives 50 percent, so on a 1080-pixel screen the
    // result is 540.
    var  percentage  =  value * 100 / 480;
    return UnityScript.Lang.UnityBuiltins.parseInt (Screen.height * percentage / 100);
}

public virtual int  GetWidth ( float  value ){
    var  percentage  =  value * 100 / 800;
    return UnityScript.Lang.UnityBuiltins.parseInt (Screen.width * percentage / 100);
}
public virtual IEnumerator  Load (){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);

}


		 public virtual void  Main (){}
	}
