/*
 * Runs the main menu as an immediate-mode GUI. Start sizes every button rectangle from the screen
 * size and resets the shared static flags. Update treats Escape as a back step through whatever
 * panel is open and applies the "SoundOn" preference to the audio listener. OnGUI draws the panel
 * that the flags isQuit, level_window, help_window, showtext and showtext2 select, and shows the
 * main-menu buttons only when none of them is set. TypeText and TypeText2 type a message into text
 * and advance count, which OnGUI compares with the message length to decide how the proceed button
 * behaves.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	bool istexTryMe =true;
	
 	Texture musicOnText;
	Texture musicOffText;
	Texture texShare;
	Texture texSoundOn;
	Texture texSoundOff;
	
	public Texture texTitle;
	
	public Texture DialogueQuit;
	public Texture TextQuit;
	public Texture quitTitle;
	
	public Texture BG;
	
	public GUISkin mySkin;
	
	/// <summary>
	/// When true, OnGUI shows only the quit dialog. Being static, it is shared by all instances and
	/// keeps its value across scene loads until Start sets it back to false.
	/// </summary>
	public static bool isQuit;
	public bool isSetting;
	public bool isHelp;
	
	public AudioClip buttonClick;
	
	public Texture generalOfficerScreen;
	public Texture levelTitle;
	
	
	public string message;
	public string message2;
	/// <summary>
	/// Number of characters typed so far by TypeText or TypeText2. OnGUI treats count equal to the
	/// message length as typing finished, so count must go back to 0 whenever a story panel is
	/// left.
	/// </summary>
	public int count;
	public string text="";
	public AudioClip soundletter;
	/// <summary>
	/// Seconds between typed characters; at 0.05 a 100-character message takes about 5 seconds.
	/// </summary>
	public float letterPause = 0.05f;
	
	public bool showtext=false;
	public bool showtext2=false;
	
	public static bool level_window=false;
	
	public Texture levelBg;
	
	public Texture level2;
	public Texture level3;
	public Texture level4;
	public Texture level5;
	public Texture level6;
	
	public Texture helpScreen;
	public Texture bg_wall;
	
	public bool help_window=false;
	
	public Texture button;
	/// <summary>
	/// Counts OnGUI calls, not seconds, after typing finishes, and drives the blinking proceed
	/// button.
	/// </summary>
	int timer;
	public bool blinkButton;
	
	public static bool adfirst=true;
	public static bool bannerAd=true;
	
	public static bool shareAdbool=false;
	
	public GameObject cam;
	
	
	public GameObject AudioListenerObj;
	
	
	/// <summary>
	/// Each small/big pair shares one purpose: the small rect is the hit test, and the big one,
	/// shifted 0.005 of the width up and left, is drawn while the pointer is inside the small one.
	/// On a 1000x500 screen, play goes from (700,305,230,69) to (695,302.5,250,75).
	/// </summary>
	Rect smallplayRect;
 	Rect bigplayRect;
	
	Rect smallhelpRect;
	Rect bighelpRect;
	
	Rect smallmoregameRect;
	Rect bigmoregameRect;
	
	Rect smallsoundonRect;
 	Rect bigsoundonRect;

 	Rect smallsoundoffRect;
 	Rect bigsoundoffRect;
	
	Rect smallbackRect;
	Rect bigbackRect;
	
	Rect smallproceedRect;
 	Rect bigproceedRect;
	
	
	public static bool isPlay = false;
	
	// Use this for initialization
	public virtual void  Start (){
		
		// The typed-text style scales with width; a 1000 px wide screen gives font size 35.
		mySkin.customStyles[10].fontSize = (int)((Screen.width)*0.035f);
		
		// Height is derived from width (3/10), so the button keeps its shape on any screen height.
		smallplayRect= new Rect(Screen.width*0.7f,Screen.height*0.61f,Screen.width*0.23f,Screen.width*0.23f*3/10);
		bigplayRect= new Rect(Screen.width*0.695f,Screen.height*0.605f,Screen.width*0.25f,(Screen.width*0.25f)*3/10);
		
		smallhelpRect = new Rect(Screen.width*0.015f,Screen.height*0.13f,Screen.width*0.07f,(Screen.width*0.07f));
		bighelpRect = new Rect(Screen.width*0.01f,Screen.height*0.125f,Screen.width*0.08f,(Screen.width*0.08f));
	
		smallmoregameRect = new Rect(Screen.width*0.015f,Screen.height*0.35f,Screen.width*0.07f,(Screen.width*0.07f));
		bigmoregameRect = new Rect(Screen.width*0.01f,Screen.height*0.345f,Screen.width*0.08f,(Screen.width*0.08f));
		
 		smallsoundonRect = new Rect(Screen.width*0.015f,Screen.height*0.61f,Screen.width*0.07f,(Screen.width*0.07f));
		bigsoundonRect = new Rect(Screen.width*0.01f,Screen.height*0.605f,Screen.width*0.08f,(Screen.width*0.08f));
 		
		smallsoundoffRect = new Rect(Screen.width*0.015f,Screen.height*0.61f,Screen.width*0.07f,(Screen.width*0.07f));
		bigsoundoffRect = new Rect(Screen.width*0.01f,Screen.height*0.605f,Screen.width*0.08f,(Screen.width*0.08f));
 		
		smallbackRect = new Rect(Screen.width*0.01f,Screen.height*0.8f,Screen.width*0.13f,(Screen.width*0.13f)*1/3);
		bigbackRect = new Rect(Screen.width*0.005f,Screen.height*0.795f,Screen.width*0.15f,(Screen.width*0.15f)*1/3);
		
		smallproceedRect= new Rect(Screen.width*0.75f,Screen.height*0.84f,Screen.width*0.13f,(Screen.width*0.13f)*1/3);
 		bigproceedRect= new Rect(Screen.width*0.745f,Screen.height*0.835f,Screen.width*0.15f,(Screen.width*0.15f)*1/3);
	
		shareAdbool=false;
		
		
		isPlay=false;

		count=0;
		timer=0;
		Time.timeScale=1;
		
		bannerAd=true;
		
		isQuit=false;
		showtext=false;
		showtext2=false;
		
		blinkButton=false;
		
		// Anything other than exactly "False", including a missing key, is stored as "True", so
		// later code only has to compare against those two strings.
		if(PlayerPrefs.GetString("SoundOn") == "False"){
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		
		message="Thankyou officer for\n volunteering yourself\n for such an important\n mission.\nI am proud of you.\n Good Luck!!!...";
		text = string.Empty;	
		
		
		message2="Its a great achievement\n that you have found the\n map,it will be very\n helpful to defeat\n our enemy...";
		text = string.Empty;		
		
		
		
		PlayerPrefs.SetInt("ads",2);
	
		// "ads" ends up as 7 or 3 depending on adfirst; OnGUI later overwrites it with 1, 2 or 4
		// as panels open, close or a scene loads.
		if(adfirst)
			PlayerPrefs.SetInt("ads",7);
		else
			PlayerPrefs.SetInt("ads",3);
		
	}
	
	/// <summary>
	/// Appends one character of message to text every letterPause seconds, increments count and
	/// plays soundletter if one is assigned; it needs an AudioSource on this GameObject. It types
	/// nothing if the quit dialog is up when it starts, and StopAllCoroutines cuts it short when
	/// the panel is skipped or left.
	/// </summary>
	public virtual IEnumerator TypeText()
 	{
		if(!isQuit){
		foreach (char letter in message.ToCharArray()) 
		{
			count++;
			text += letter;
			if (soundletter)
			GetComponent<AudioSource>().PlayOneShot(soundletter);
			yield return new WaitForSeconds(letterPause);
			
		}
 		
	}
    }
	
	/// <summary>
	/// Same typing as TypeText, but for message2, which feeds the showtext2 panel.
	/// </summary>
	public virtual IEnumerator TypeText2()
 	{
		if(!isQuit){
		foreach (char letter in message2.ToCharArray()) 
		{
			count++;
			text += letter;
			if (soundletter)
			GetComponent<AudioSource>().PlayOneShot(soundletter);
			yield return new WaitForSeconds(letterPause);
			
		}
 		
	}
    }
	
	
	// Update is called once per frame
	public virtual void   Update (){
		
		// Escape closes the topmost panel: a story panel falls back to the level window, while the
		// level window or help returns to the main menu. Only with nothing open does it toggle the
		// quit dialog.
		if(Input.GetKeyDown(KeyCode.Escape))
 		{
			GetComponent<AudioSource>().volume=1;
			
			if(showtext){
				showtext=false;
				isQuit=false;
				count=0;
				level_window=true;
				// Clearing text, resetting count and stopping the coroutine keeps a half-typed
				// message from continuing behind the level window.
				text=null;
				StopAllCoroutines();
			}
			else if(showtext2){
				showtext2=false;
				isQuit=false;
				count=0;
				level_window=true;
				text=null;
				StopAllCoroutines();
			}
			
			else if(level_window){
				level_window=false;
			}
			else if(help_window){
					
				help_window=false;

			}else{
              isQuit = !isQuit;
			 }
		}
		
		
		
		// This is checked every frame, so a toggle made in OnGUI takes effect on the next Update;
		// a value other than "True" or "False" leaves the listener as it was.
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			AudioListener.volume=1f;
            AudioListenerObj.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetString("SoundOn") == "False"){
			AudioListener.volume=0;
            AudioListenerObj.gameObject.SetActive(false);
		}
		
	}
	
	public virtual void   OnGUI(){
		GUI.skin=mySkin;

		// Drawn before the isQuit branch, so the title also shows behind the quit dialog; its
		// height is half its width.
		GUI.DrawTexture(new Rect(Screen.width*0.4f,Screen.height*0.02f,Screen.width*0.6f,Screen.width*0.3f),texTitle);
		
		// Hover is tested against the small rect; once hovered, the button is both drawn and
		// clicked in the enlarged rect.
		Rect rectplay = smallplayRect;
		if(smallplayRect.Contains(Event.current.mousePosition))
				rectplay = bigplayRect;
				
		Rect recthelp = smallhelpRect;
		if(smallhelpRect.Contains(Event.current.mousePosition))
				recthelp = bighelpRect;
				
		Rect rectmoregame = smallmoregameRect;
		if(smallmoregameRect.Contains(Event.current.mousePosition))
				rectmoregame = bigmoregameRect;
				
		Rect rectsoundon = smallsoundonRect;
		if(smallsoundonRect.Contains(Event.current.mousePosition))
				rectsoundon = bigsoundonRect;
				
		Rect rectsoundoff = smallsoundoffRect;
		if(smallsoundoffRect.Contains(Event.current.mousePosition))
				rectsoundoff = bigsoundoffRect;
				
		Rect rectback = smallbackRect;
		if(smallbackRect.Contains(Event.current.mousePosition))
				rectback = bigbackRect;
				
				
				
		Rect rectproceed = smallproceedRect;
		if(smallproceedRect.Contains(Event.current.mousePosition))
				rectproceed = bigproceedRect;
				
				
				
		if(!isQuit)
		{
			if(!level_window && !showtext && !help_window && !showtext2) 
			{
				// Sized from screen height, with height 60/11 of width; on a 500 px tall screen
				// that is 65 by about 354.5.
				GUI.DrawTexture(new Rect(Screen.width*0.01f,Screen.height*0.08f,Screen.height*0.13f,(Screen.height*0.13f)*60/11),bg_wall);
				
				
				if(GUI.Button (rectplay,"",mySkin.customStyles[1] )) 
				{
				   // Mutes this object's own AudioSource while the level window is open; Back from
				   // that window sets volume to 1 again.
				   GetComponent<AudioSource>().volume=0;
				   if(PlayerPrefs.GetString("SoundOn") == "True"){
						AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
					}
                	
					level_window=true;
				  isPlay=true;
				
				  
				}
			}
			

			
			
			// The help button sits outside the panel check, so it is also emitted while panels are
			// open; panels drawn later in this method are painted over it.
			if(GUI.Button(recthelp,"",mySkin.customStyles[14])){
					
				GetComponent<AudioSource>().volume=0;
				 if(PlayerPrefs.GetString("SoundOn") == "True"){
					AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
				}
				
				help_window=true;
				
				PlayerPrefs.SetInt("ads",1);
				
			}
		
			if(help_window){
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),helpScreen);
				
				// A button covering the whole screen, so a click anywhere on the help image closes
				// it.
				if(GUI.Button(new Rect(0,0,Screen.width,Screen.height),"",mySkin.customStyles[15] ))
					{
						help_window=false;
						
						PlayerPrefs.SetInt("ads",2);
						
						GetComponent<AudioSource>().volume=1;
											
					}
			}
			
			
			
			
		
			if(showtext)
			{
			
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),generalOfficerScreen);
				
				// Once typing is done, timer rises on each OnGUI call. blinkButton turns on at 21
				// and stays on until 80, where it is cleared and timer restarts. Proceed is
				// therefore clickable for counts 21 to 79 of every 80-call cycle.
				if(count == message.Length){
					
					timer++;
					if(timer>20 && timer <40)
						blinkButton=true;
					
					
					
					if(timer==80){
							
							blinkButton=false;
							timer=0;
					}
					
					if(blinkButton){  
						if (GUI.Button(rectproceed,"",mySkin.customStyles[11]))
						{
							if(PlayerPrefs.GetString("SoundOn") == "True"){
								AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
							}
						
							timer=0;
							Load();
			
							PlayerPrefs.SetInt("ads",4);
							
							 Application.LoadLevel("scene1"); 
					}
					}
					
				}else{
				
				// While typing is still running, proceed acts as a skip: it stops the typing,
				// fills in the full text and loads the scene straight away.
				if(count != message.Length)
				{
					if(GUI.Button(rectproceed,"",mySkin.customStyles[11]))
						{
							if(PlayerPrefs.GetString("SoundOn") == "True"){
								AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
							}
						
							StopAllCoroutines();
							text = message;
							Load();
			
							PlayerPrefs.SetInt("ads",4);
							
							 Application.LoadLevel("scene1"); 
					}
				  }
				  
				 }
				 
				 
				 // Back returns to the level window and resets the typing state, the same as
				 // Escape does.
				 if(GUI.Button(rectback,"",mySkin.customStyles[13] ))
				{
					
					if(PlayerPrefs.GetString("SoundOn") == "True"){
						AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
					}
				
				showtext=false;
				isQuit=false;
				
			   
				level_window=true;
				count=0;
				text=null;
				StopAllCoroutines();

            }
			
			}
			
			// Mirrors the showtext panel, but typing is measured against message2 and proceed
			// loads scene2.
			if(showtext2)
			{
			
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),generalOfficerScreen);
				
				if(count == message2.Length){
					
					timer++;
					if(timer>20 && timer <40)
						blinkButton=true;
					
					
					
					if(timer==80){
							
							blinkButton=false;
							timer=0;
					}
					
					if(blinkButton){  
						if (GUI.Button(rectproceed,"",mySkin.customStyles[11]))
						{
							if(PlayerPrefs.GetString("SoundOn") == "True"){
								AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
							}
						
							timer=0;
							Load();
			
							PlayerPrefs.SetInt("ads",4);
							
							 Application.LoadLevel("scene2"); 
					}
					}
					
				}
				
				
				else
				{
					if(count != message2.Length )
				{
					if(GUI.Button(rectproceed,"",mySkin.customStyles[11]))
						{
							if(PlayerPrefs.GetString("SoundOn") == "True"){
								AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
							}
						
							StopAllCoroutines();
							text = message;
							Load();
			
							PlayerPrefs.SetInt("ads",4);
							
							  Application.LoadLevel("scene2"); 
					}
				  }
				}
				 
				 
				 if(GUI.Button(rectback,"",mySkin.customStyles[13] ))
				{
					
					if(PlayerPrefs.GetString("SoundOn") == "True"){
						AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
					}
				
				showtext2=false;
				isQuit=false;
				
			   count=0;
				level_window=true;
				text=null;
				StopAllCoroutines();

            }
			
			}
			
			
			
			
			// Drawn on every non-quit screen; text has content only while a story panel is typing,
			// because leaving one sets it to null.
			GUI.Label(new Rect(Screen.width*0.48f,Screen.height*0.26f,Screen.width*0.14f,Screen.height*0.21f),text, mySkin.customStyles[10]);
			
			
			// Level 1 is always playable. Levels 2 to 4 show a button only when the previous
			// level's "LevelNClear" preference equals "True", and otherwise show a locked image in
			// the same rect. Levels 5 and 6 are always images only.
			if(level_window){
				GetComponent<AudioSource>().volume=0;
				GUI.DrawTexture(new Rect(0,Screen.height*0,Screen.width,Screen.height),levelBg );
				
				if(GUI.Button(rectback,"",mySkin.customStyles[13] ))
				{
					if(PlayerPrefs.GetString("SoundOn") == "True"){
						AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
					}
				GetComponent<AudioSource>().volume=1;  
				level_window=false;
			   
				}
				
				
				
				// Each level tile is 0.2 of the width with height 30/45 of that; on a 1000 px wide
				// screen that is 200 by about 133.3.
				if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.width*0.2f,(Screen.width*0.2f)*30/45),"",mySkin.customStyles[12] ))
				{
					if(PlayerPrefs.GetString("SoundOn") == "True"){
						AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
					}
					
					// Every scene load in this class calls Load first, so an override can prepare
					// state before the level changes.
					Load();
					
					PlayerPrefs.SetInt("ads",4);
					
					 Application.LoadLevel("scene1");
					
					
				}
				
				
				
				if(PlayerPrefs.GetString("Level1Clear") == "True")	{
					if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.25f,Screen.width*0.2f,(Screen.width*0.2f)*30/45),"" ,mySkin.customStyles[16]))
					{
							if(PlayerPrefs.GetString("SoundOn") == "True"){
								AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
							}
							Load();
							PlayerPrefs.SetInt("ads",4);
							Application.LoadLevel("scene2");
						
						
					}
				}else{
					GUI.DrawTexture(new Rect(Screen.width*0.4f,Screen.height*0.25f,Screen.width*0.2f,(Screen.width*0.2f)*30/45), level2 );      
				}				
					
					
				if(PlayerPrefs.GetString("Level2Clear") == "True")	 {	
					if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.25f,Screen.width*0.2f,(Screen.width*0.2f)*30/45) ,"" ,mySkin.customStyles[18]))
					{
							if(PlayerPrefs.GetString("SoundOn") == "True"){
								AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
							}
							Load();
							PlayerPrefs.SetInt("ads",4);
							 Application.LoadLevel("scene3");
						
					}	
				}
				else{
						GUI.DrawTexture(new Rect(Screen.width*0.7f,Screen.height*0.25f,Screen.width*0.2f,(Screen.width*0.2f)*30/45), level3 ); 
				}
				
				
				if(PlayerPrefs.GetString("Level3Clear") == "True")	 {	
					if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.55f,Screen.width*0.2f,(Screen.width*0.2f)*30/45),"" ,mySkin.customStyles[20] ))
					{
							if(PlayerPrefs.GetString("SoundOn") == "True"){
								AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
							}
							
							Load();
							PlayerPrefs.SetInt("ads",4);
							
							Application.LoadLevel("scene4");
						
					}	
				}
				else{
					GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.55f,Screen.width*0.2f,(Screen.width*0.2f)*30/45), level4);  
				}
				
					
				GUI.DrawTexture(new Rect(Screen.width*0.4f,Screen.height*0.55f,Screen.width*0.2f,(Screen.width*0.2f)*30/45), level5);
                GUI.DrawTexture(new Rect(Screen.width*0.7f,Screen.height*0.55f,Screen.width*0.2f,(Screen.width*0.2f)*30/45), level6);
				
				
				
			}
			
		
		{
		
		
			// The sound toggle and the external-link button appear only on the bare main menu. The
			// sound-on state draws a style 4 button that turns sound off, and the sound-off state
			// draws a style 5 button that turns it back on.
			if(!level_window && !showtext && !help_window && !showtext2) 
			{
				if(PlayerPrefs.GetString("SoundOn") == "True"){
			
					if(GUI.Button(rectsoundon,"",mySkin.customStyles[4] ))
					{
						// Save writes the preference immediately; Update applies it to the
						// listener on the next frame.
						PlayerPrefs.SetString("SoundOn","False");
						PlayerPrefs.Save();
					}
				
				}else{
				
					if(GUI.Button(rectsoundoff,"",mySkin.customStyles[5] ))
					{
						// The click plays regardless of the setting, because sound is being
						// switched on at this moment.
						AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
						PlayerPrefs.SetString("SoundOn","True");
						PlayerPrefs.Save();
					}
					
				}
			
			
			
		
			if(!level_window && !showtext && !help_window && !showtext2) 
			{

				// Opening the link leaves every panel flag as it was, so the menu is unchanged on
				// return.
				if(GUI.Button(rectmoregame,"",mySkin.customStyles[6] ))
				{
					if(PlayerPrefs.GetString("SoundOn") == "True"){
						AudioSource.PlayClipAtPoint(buttonClick,cam.transform.position);
					}
					
					
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Seltabex+Technologies");
				
				}
			}
		}
		}
			
		}
		else {
			
			// The quit dialog replaces the whole menu. Each texture keeps a fixed aspect by
			// deriving its height from its width, for example 47/90 for the frame.
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.3f,Screen.width*0.5f,(Screen.width*0.5f)*47/90
			),
			            DialogueQuit);
			GUI.DrawTexture(new Rect(Screen.width*0.42f,Screen.height*0.35f,Screen.width*0.1f,(Screen.width*0.1f)*63/177
			),quitTitle);
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.45f,Screen.width*0.3f,(Screen.width*0.3f)*45/523),TextQuit);
			
			// The yes button quits the application; Application.Quit has no effect in the editor.
			if( GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.34f+(Screen.height*0.2f),Screen.width*0.12f,(Screen.width*0.12f)*5/14),"", mySkin.customStyles[8] )) 
            {
                Application.Quit();
 
            }
            // The no button only clears isQuit, returning to whatever panel flags were already
            // set.
            if (GUI.Button(new Rect(Screen.width*0.58f,Screen.height*0.34f+(Screen.height*0.2f),Screen.width*0.12f,(Screen.width*0.12f)*50/98),"",mySkin.customStyles[9] )) 
            {
                
                isQuit = false;
 
            }

		}
		
	}
	
	
	
	/// <summary>
	/// An empty virtual hook run before every Application.LoadLevel in OnGUI.
	/// </summary>
	public virtual  void   Load (){}
	public virtual  void   Main (){}
}
