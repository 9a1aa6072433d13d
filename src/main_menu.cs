/*
 * Draws the main menu with immediate-mode GUI. Start loads button textures from Resources and
 * computes the button rectangles once from an 800 by 480 layout, OnGUI draws the background, title
 * and buttons every frame, and Update quits the application on Escape. The play button loads the
 * "levelmanue" scene. The sound button flips IsSound and sets the global listener volume to match.
 */
using UnityEngine;

[System.Serializable]
public class main_menu : MonoBehaviour
{
    public Texture2D bg;
    public Texture2D title;
    public GUIStyle playStyle;
    public GUIStyle moreStyle;
    public GUIStyle soundon;
    public GUIStyle soundoff;
	
	    public GUIStyle sharebtn;
    public Rect morePos;
    public Rect soundpos;
	public Rect sharepos;
    public Rect playPos;
    /// <summary>
    /// Picks whether OnGUI draws the soundon or the soundoff style.
    /// </summary>
    public bool IsSound = true;
	 
    public virtual void  Start (){
    playStyle.normal. background  = Resources. Load ("menu_Play_N") as Texture2D;
		playStyle.hover. background  = Resources. Load ("menu_Play_H") as Texture2D;
		playStyle.active. background  = Resources. Load ("menu_Play_H") as Texture2D;
		
			sharebtn.normal. background  = Resources. Load ("Share_off") as Texture2D;
		sharebtn.hover. background  = Resources. Load ("Share_on") as Texture2D;
		sharebtn.active. background  = Resources. Load ("Share_on") as Texture2D;
		
		moreStyle.normal. background  = Resources. Load ("more-games_off") as Texture2D;
		moreStyle.hover. background  = Resources. Load ("more-games_on") as Texture2D;
		moreStyle.active. background  = Resources. Load ("more-games_on") as Texture2D;
		
		soundon.normal. background  = Resources. Load ("music_on") as Texture2D;
		soundon.hover. background  = Resources. Load ("music_on") as Texture2D;
		soundon.active. background  = Resources. Load ("music_on") as Texture2D;
		
		soundoff.normal. background  = Resources. Load ("music_off") as Texture2D;
		soundoff.hover. background  = Resources. Load ("music_off") as Texture2D;
		soundoff.active. background  = Resources. Load ("music_off") as Texture2D;
		
		// Rectangles are computed once here from the screen size at start; for example,
		// GetWidth(300) on a 1600-pixel-wide screen gives 600.
		playPos = new Rect (GetWidth (300),GetHeight (330), GetWidth (230), GetHeight (120));
        morePos = new Rect (GetWidth (650), GetHeight (380), GetWidth (110), GetHeight (100));
        soundpos = new Rect (GetWidth (10),GetHeight (10), GetWidth (60), GetHeight (60));
		sharepos = new Rect( GetWidth ( 50) , GetHeight (380) ,GetWidth (100),GetHeight (80));

		
}

 public virtual void  Update (){
if (Input. GetKeyDown (KeyCode.Escape)){
			Application.Quit ();
}
       
}

 public virtual void  OnGUI (){
         GUI. DrawTexture ( new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), bg);
        
         GUI. DrawTexture ( new Rect (Screen.width * 0.13f, Screen.height * 0.07f, Screen.width * 0.45f, Screen.height * 0.25f), title);
        
         if (GUI. Button (playPos , "", playStyle)){
			 Application.LoadLevel ("levelmanue");
}

			if(GUI. Button (sharepos , "" , sharebtn )){
			
			}
         
          if (GUI. Button (morePos, "", moreStyle)){
}

          if (GUI. Button (soundpos, "", IsSound ? soundon : soundoff)){
			IsSound = !IsSound;
			// Volume goes to 1 when sound turns on and to 0 when it turns off, muting all audio
			// heard through the listener.
			AudioListener.volume = IsSound ? 1 : 0;
}
         
                
}

 public virtual int  GetHeight ( float  value ){
    // Maps a height from the 480-pixel layout to the screen: 120 is 25 percent, so on a 1080-pixel
    // screen it becomes 270.
    var  percentage  =  value * 100 / 480;
    return UnityScript.Lang.UnityBuiltins.parseInt (Screen.height * percentage / 100);
}
public virtual int  GetWidth ( float  value ){
    // Same mapping for widths, against an 800-pixel layout.
    var  percentage  =  value * 100 / 800;
    return UnityScript.Lang.UnityBuiltins.parseInt (Screen.width * percentage / 100);
}
 public virtual void  Main (){}
} 
