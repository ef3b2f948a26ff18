/*
 * Runs the in-level HUD and game-state flow for a shooter scene. Start resets the shared static
 * flags, lays out button rectangles as fractions of the screen, and reads the stored scores and
 * sound setting. Update handles the Escape key and eases the main camera's field of view for the
 * scope zoom. OnGUI draws the score ribbon, health bar, crosshair, shop, pause and scope buttons,
 * then picks the playing, paused or dead branch. resumefunx, DrawPauseDialog and OnDeath flip the
 * public static flags together and set Time.timeScale and AudioListener.volume to freeze or resume
 * play; death is read from currentHealth and shows the game-over dialog after a delayed call to
 * hit.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameController : MonoBehaviour {
	//crosshair for the center of screen
	private Texture targetPointer;
	
	
	public GUISkin guiSkin;

	//texPause is image of pause Button
	private Texture texPause;
	//texResume is image of Resume Button
	private Texture texResume;
	//texRestart is image of Restart Button

	private Texture texRestart;
	private Texture texMenu;
	//texBG is Booard image
	public Texture texBG;
	//Pause Text image


	public Texture PauseText;
	//Level failed text image

	public Texture levelFailedText;
	//pauseText is pause image
	private Texture pausetex;
	private Texture gameOver;
	//isPause is to check player is in game or pause
	public static bool isPause;
	//gamepaused for stop game
	public static bool gamepaused;
	//hideBullets to show bullets
	public static bool hideBullets;
	
	

	//clockBG is image of health bar background

	private Texture clockBG;
	//clockFG is image of health bar forground
	private Texture clockFG;
	public Texture levelClearTex;
	public Texture comingsoon;
	
	

	//texSnipper is image of crosshair in snipper view
	public Texture texSnipper;
	//MAX_HEALTH Maximum health
	public static float MAX_HEALTH;
	
	
	//INITIAL_HEALTH is the starting position of green bar
	private int INITIAL_HEALTH=1000;
	//btnHealthX is position of health in x direction
	private int btnHealthX;
	//btnHealthY is the position of health bar in y direction
	private int btnHealthY;
	//bthHealthWidth is width of health bar
	private int btnHealthWidth;
	//btnHealthHeight is height of of bar
	private int btnHealthHeight;
	public bool isDeathAds;
	public GameObject joystick;
	public GameObject fireButton;
	public GameObject level;
	//boolean for snipper
	public static bool isSnipper;
	//image of snipper
	public Texture snipper;
	public Texture fireButtonTex;

	
	
	public int timeReload;
	
	
    //crosshair image for the crosshair of Player 
	private Texture crosshair;
	private float temp;
	/// <summary>
	/// Starts at 1000 and is reset to INITIAL_HEALTH in Start. OnGUI treats any value at or below 0
	/// as death, and it is overwritten with MAX_HEALTH whenever MAX_HEALTH differs from
	/// INITIAL_HEALTH.
	/// </summary>
	public static float currentHealth=1000;
	//isGameOver true if Player is dead
	public static bool isGameOver;
	public AudioClip buttonclick;
	public Texture gameoverTex;
	
	//boolean to show cross hair in the center of screen
	public static bool showcrossAir;

	public static bool showgameOverAd;
	//boolean to restart game
	public static bool isRestart;

	/// <summary>
	/// death becomes true only through hit, which OnGUI invokes 1.7 seconds after health reaches 0.
	/// While it is true, OnGUI calls OnDeath to draw the game-over dialog.
	/// </summary>
	public static bool explode,
	death,dontzoomsecondcam;
	//boolean to check player is in snipper view or not
	public static bool sniperView;
	/// <summary>
	/// zoomfastin is true while the camera is easing into the scope and blocks the crosshair.
	/// leftScope is set on the first scope exit and then lets Update pull the field of view back
	/// toward 25.
	/// </summary>
	private bool zoomfastin,leftScope;
	public static bool zoom;
	public GameObject explosion;
	//bool for offscope
	public static bool offsniper,showSniperButton, notshowhealth,showMyscore;
	private GameObject bloodEffect;
	public GameObject prefebBlood;
	private SkinnedMeshRenderer child1, child2;
	public MainMenu mainMenu;
	public Texture aim,aimSniper;
	private Texture sniperBtn;
	/// <summary>
	/// One-shot guards for the pause and game-over "ads" log and preference. a1 is reset on resume,
	/// but b1 is reset only in Start.
	/// </summary>
	public int a1 = 0, b1 = 0;
	bool playDeathSound;
	// rects for pause display
	Rect smallpauseRect;
	Rect bigpauseRect;
	Rect smallrestartRect;
	Rect bigrestartRect;
	Rect smallresumeRect;
	Rect bigresumeRect;
	Rect smallmenuRect;
	Rect bigmenuRect;
	Rect smallgameovermenu;
	Rect biggameovermenu;
	Rect smallgameoverrestart;
	Rect biggameoverrestart;
	/// <summary>
	/// Each OnGUI call copies the small rect of a pair, or the big one when the pointer is inside
	/// the small one. The big rect is 0.02 of the width larger and shifted by -0.005, which gives a
	/// hover-grow effect.
	/// </summary>
	Rect pauserect;
	Rect restartRect;
	Rect resumeRect;
	Rect menuRect;
	Rect gameoverrestartRect;
	Rect gameovermenuRect;

	public AudioClip playerdeathSound;
	
	public static int bestScore;
	public static int score;
	public Texture scoreTexture;
	public Texture bestscoreTexture;
	
	//boolean to for OnDeath menu variable
	public static bool onlyGameOver;

	public Texture InAppPurchase;
	public static bool showInAppScreen;
	Rect smallbackRect ;
	Rect bigbackRect ;
	public GameObject showBarrelButton;
	bool Shop;
	public Texture ribbonbg;
	public static bool showfirebtn;
	Rect smallshoprect ;
	Rect bigshoprect;
	Rect  shoprect;
	public static bool LevelClearMessage;

	
	public GameController() {
		INITIAL_HEALTH = 1000;
	}
 
	

	// Use this for initialization
	public virtual void Start(){
		
		a1 = 0;
		b1 = 0;
		MainMenu.adfirst = false;
		PlayerPrefs.SetInt( "ads",1 );
		playDeathSound = false;
		showMyscore = false;
		showInAppScreen = false;
		Shop = false;
		showfirebtn = false;
		LevelClearMessage = false;
		// Every size is a fraction of Screen.width, so the buttons keep their shape. At 1920x1080,
		// smallrestartRect is 384 wide and 384*1/3 = 128 high.
		smallshoprect = new Rect(Screen.width * 0.93f , Screen.height * 0 , Screen.width * 0.06f , Screen.width * 0.06f );
		bigshoprect = new Rect(Screen.width * 0.925f , Screen.height * -0.005f , Screen.width * 0.07f , Screen.width * 0.07f );
		smallpauseRect = new Rect(0, Screen.height*0,Screen.width*0.06f,Screen.width*0.06f);
		bigpauseRect = new Rect(0-0.005f,Screen.height*-0.005f,Screen.width*0.07f,Screen.width*0.07f);
		
		smallrestartRect = new Rect(Screen.width * 0.1f,Screen.height * 0.45f,Screen.width*0.2f,Screen.width*0.2f*1/3);

		bigrestartRect = new Rect(Screen.width * 0.095f, Screen.height * 0.445f,Screen.width*0.22f,Screen.width*0.22f*1/3);
		
		smallresumeRect = new Rect(Screen.width * 0.7f,Screen.height * 0.45f ,Screen.width*0.2f,Screen.width*0.2f*1/3);
		bigresumeRect = new Rect(Screen.width * 0.695f,Screen.height * 0.445f ,Screen.width*0.22f,Screen.width*0.22f*1/3);
		
		smallmenuRect = new Rect(Screen.width * 0.4f,Screen.height * 0.45f,Screen.width*0.2f,Screen.width*0.2f * 1/3);

		bigmenuRect = new Rect(Screen.width * 0.395f,Screen.height * 0.445f,Screen.width*0.22f,Screen.width * 0.22f * 1/3);

		smallgameovermenu = new Rect(Screen.width * 0.6f, Screen.height * 0.47f, Screen.width * 0.2f, Screen.width * 0.2f*1/3);

		biggameovermenu = new Rect(Screen.width * 0.595f, Screen.height * 0.465f, Screen.width * 0.22f, Screen.width * 0.22f*1/3);

		smallgameoverrestart = new Rect(Screen.width * 0.2f, Screen.height * 0.47f, Screen.width * 0.2f, Screen.width * 0.2f*1/3);
		
		biggameoverrestart = new Rect(Screen.width * 0.195f, Screen.height * 0.465f, Screen.width * 0.22f, Screen.width * 0.22f*1/3);
		
		

		smallbackRect = new Rect(Screen.width * 0.02f , Screen.height * 0.84f , Screen.width * 0.13f , Screen.width * 0.13f * 1/3);
		bigbackRect = new Rect(Screen.width * 0.015f , Screen.height * 0.835f , Screen.width * 0.15f , Screen.width * 0.15f * 1/3);

		
        // Both objects must exist by these names, or GetComponent is called on null. The renderers
        // are hidden while the scope overlay is shown and re-enabled in zoomfastinfalse and on
        // death.
        child1 = (SkinnedMeshRenderer) GameObject.Find("Marine_character").GetComponent(typeof(SkinnedMeshRenderer));
	    child2=(SkinnedMeshRenderer)GameObject.Find ("AK74M_Scope_LOD0").GetComponent(typeof(SkinnedMeshRenderer));
		
		gamepaused=true;
		
		sniperView=false;
		
		hideBullets=false;
		isSnipper=false;
		isPause=false;
		zoomfastin=false;
		zoom=false;
		death=false;
		onlyGameOver=false;
		// The first two checks stand alone, and the else binds only to the scene4 check. scene2,
		// scene3 and scene4 each read their own key, scene1 gets 0, and any other scene keeps the
		// static value left from the previous scene.
		if(Application.loadedLevelName=="scene2")
			bestScore=PlayerPrefs.GetInt("bestScore1");
		
		if(Application.loadedLevelName=="scene3")
			bestScore=PlayerPrefs.GetInt("bestScore1+2");
		
		if(Application.loadedLevelName=="scene4")
			bestScore=PlayerPrefs.GetInt("bestScore1+2+3");
		else if(Application.loadedLevelName=="scene1")
			bestScore=0;
		score=PlayerPrefs.GetInt("score");
		
		
		// Styles 8 and 9 draw the score and best-score labels, so at 1920 wide the font size is
		// (int)38.4 = 38.
		guiSkin.customStyles[8].fontSize=(int)(Screen.width * 0.02f);
		guiSkin.customStyles[9].fontSize=(int)(Screen.width * 0.02f);


		showgameOverAd = false;
		
		notshowhealth=false;
		showSniperButton=false;
		
		// The health bar is sized from the screen height. At 1080 high this gives width
		// (int)361.26 = 361, height 46, X 108 and Y 21.
		btnHealthWidth=(int)(Screen.height*0.3345f);
		btnHealthHeight=(int)(Screen.height*0.043f);
		btnHealthX=(int)(Screen.height*0.1f);
		btnHealthY=(int)(Screen.height*0.02f);
		Time.timeScale=1f;
		loadResources();
		
		MAX_HEALTH=INITIAL_HEALTH;
		isPause=false;
		isGameOver=false;
		currentHealth=INITIAL_HEALTH;
		// Only the stored string "False" mutes audio. Any other value, including an unset key, is
		// rewritten as "True" with full volume.
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{		
			
			AudioListener.volume=0f;
		}

		else {
			PlayerPrefs.SetString("SoundOn","True");
			AudioListener.volume=1f;
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update(){		
		// Each press of H adds 500 to currentHealth. The bar drawn in OnGUI is sized from
		// MAX_HEALTH, so this shows only in the death check.
		if(Input.GetKeyDown(KeyCode.H))
			currentHealth+=500;
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape first closes the shop screen if it is open. Otherwise it pauses, but only
			// when play is not already paused and the game-over state has not been reached, and a
			// second press resumes.
			if (showInAppScreen == true) {
				showInAppScreen=false;
				resumefunx();
				
			}
			else {
			if(!isPause && !onlyGameOver ) {
			  isPause=!isPause;
			  PlayerPrefs.SetInt( "ads",4 );
			}
			else if(isPause)
				resumefunx();
			}
		
	}
		// leftScope is only ever set to true in this class. After the first scope exit, the field of
		// view is pulled toward 25 every frame whenever it is not zooming in. Setting zoom to true
		// on death stops both Lerps.
		if(zoomfastin && !zoom)
			Camera.main.fieldOfView=Mathf.Lerp(Camera.main.fieldOfView,6,Time.deltaTime*4);
		else if(!zoomfastin && leftScope && !zoom)
			Camera.main.fieldOfView=Mathf.Lerp(Camera.main.fieldOfView,25,Time.deltaTime*4);
		
	}
	
	//Load the textures in the assets
	public virtual void loadResources(){
		crosshair=(Texture)Resources.Load ("icon_aim_new",typeof(Texture));
		
		
		
		clockBG = (Texture) Resources.Load ("health-bar_bg1", typeof(Texture));
		clockFG = (Texture) Resources.Load ("health-bar_new_fill", typeof(Texture));
		
		
		
		
		
		
	}
	//Function called for display on device screen
	public virtual void OnGUI(){
	    // Event.current.mousePosition is in GUI coordinates, so the hover test needs no flip of
	    // the y axis.
	    pauserect=smallpauseRect;
		if (smallpauseRect.Contains(Event.current.mousePosition))
			pauserect=bigpauseRect;

		shoprect = smallshoprect;
		if (smallshoprect.Contains(Event.current.mousePosition))
			shoprect = bigshoprect;

		
		restartRect=smallrestartRect;
		
		if (smallrestartRect.Contains(Event.current.mousePosition))
			restartRect=bigrestartRect;
		
		
		resumeRect=smallresumeRect;
		
		if (smallresumeRect.Contains(Event.current.mousePosition))
			resumeRect=bigresumeRect;
		
		
		
		
		menuRect=smallmenuRect;
		
		if(smallmenuRect.Contains(Event.current.mousePosition))
			menuRect=bigmenuRect;

		gameovermenuRect = smallgameovermenu;

		if(smallgameovermenu.Contains(Event.current.mousePosition))
			gameovermenuRect = biggameovermenu; 

		gameoverrestartRect = smallgameoverrestart;
		
		if(smallgameoverrestart.Contains(Event.current.mousePosition))
			gameoverrestartRect = biggameoverrestart; 

		Rect backRect = smallbackRect;
		

		
		if(smallbackRect.Contains(Event.current.mousePosition))
			backRect = bigbackRect;
		
		
		// The playing HUD is drawn only while unpaused and alive. The pause and death branches
		// below draw their own dialogs instead.
		if(!isPause && !(currentHealth <= 0))
		{
			
			
			
			if(!showInAppScreen)

			{
				// Scope flow: the zoom button sets zoomfastin so Update eases the field of view
				// toward 6, and sniperViewTrue fires 0.7 seconds later. The overlay then hides
				// both renderers, and leaving calls zoomfastinfalse at once and sets leftScope.
				if(sniperView)
				{
					child1.enabled=false;
					child2.enabled=false;
					// The overlay is a square with side Screen.width, centred vertically. At
					// 1920x1080 its y is (1080-1920)/2 = -420, done in integer arithmetic.
					GUI.DrawTexture(new Rect(0,(Screen.height-Screen.width * 1/1)/2,Screen.width,Screen.width*1/1),aimSniper);
					if(GUI.Button(new Rect(Screen.width * 0.02f,Screen.height * 0.4f,Screen.width*0.1f,Screen.width*0.1f),string.Empty,guiSkin.customStyles[4])||(Input.GetKeyUp(KeyCode.Mouse1)&&Input.touchCount==0))
					{
						sniperView=false;
						Invoke("zoomfastinfalse",0);
						leftScope=true;
					}
				}


				// A right mouse press counts only when there are no touches, so touch devices rely
				// on the GUI button. The button is not drawn in scene4.
				if(!(currentHealth <= 0) && showSniperButton && (Application.loadedLevelName != "scene4"))
					if(GUI.Button(new Rect(Screen.width * 0.02f,Screen.height * 0.4f,Screen.width*0.1f,Screen.width*0.1f),string.Empty,guiSkin.customStyles[4])||(Input.GetKeyDown(KeyCode.Mouse1)&&Input.touchCount==0))
					{
						zoomfastin=true;
						Invoke("sniperViewTrue",0.7f);
						dontzoomsecondcam=true;
					}
			}


			
			if(!notshowhealth)
			{

				// Screen.width*71/1280 is integer arithmetic, so at 1920 wide the ribbon is
				// 136320/1280 = 106 pixels high.
				GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.width * 71/1280),ribbonbg);

				GUI.DrawTexture(new Rect(Screen.width * 0.448f,Screen.height * 0.01f, Screen.width * 0.1f,Screen.width * 0.13f * 48/166),scoreTexture);
				GUI.Label(new Rect(Screen.width * 0.489f,Screen.height * 0.02f, Screen.width * 0.14f,Screen.height * 0.21f), ""+score,guiSkin.customStyles[8]);
				GUI.DrawTexture(new Rect(Screen.width * 0.558f,Screen.height * 0.01f, Screen.width * 0.1f,Screen.width * 0.13f * 48/166),bestscoreTexture);
				GUI.Label(new Rect(Screen.width * 0.599f,Screen.height * 0.02f, Screen.width * 0.14f,Screen.height * 0.21f), ""+bestScore,guiSkin.customStyles[9]);
				// Opening the shop freezes time and mutes audio. Escape later closes it through
				// resumefunx.
				if(!showInAppScreen && !LevelClearMessage &&GUI.Button (shoprect ,string.Empty, guiSkin.customStyles[12]))
				{

					showBarrelButton.SetActive(true);
					showInAppScreen = true;
					showfirebtn = false;
					gamepaused = true;
					Time.timeScale = 0;
					AudioListener.volume = 0;
				}
				float wid;
				// With MAX_HEALTH equal to INITIAL_HEALTH, the fill is 1000/1000*361/1.23 ≈ 293.5
				// pixels at 1080 high. Otherwise currentHealth is set to MAX_HEALTH and scaled
				// against 1000 the same way.
				if(MAX_HEALTH== INITIAL_HEALTH)
					wid = MAX_HEALTH/INITIAL_HEALTH*btnHealthWidth/1.23f;
				else
				{
					currentHealth = MAX_HEALTH;
					wid = currentHealth/INITIAL_HEALTH*btnHealthWidth/1.23f;
				}
				
				GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight),clockBG);
				if(MAX_HEALTH>0)
					GUI.DrawTexture(new Rect(Screen.height * 0.15f,btnHealthY + btnHealthY*1.7f,wid,btnHealthHeight - btnHealthHeight*1.6f),clockFG);
			}
			
			
			
			if(!LevelClearMessage &&GUI.Button(pauserect,string.Empty,guiSkin.customStyles[0]))
			{
				PlayerPrefs.SetInt( "ads",4 );
				isPause=true;
			}
			
			if(!showInAppScreen &&showcrossAir && !zoomfastin)
				GUI.DrawTexture(new Rect(Screen.width * 0.47f ,Screen.height * 0.46f , Screen.width *0.05f , Screen.width *0.05f ),crosshair);
		}
		// OnGUI runs several times per frame, so these assignments are reapplied on every call
		// while paused. This keeps time frozen and audio stopped even if another script changes
		// them.
		if(isPause && !(currentHealth <= 0))
		{
			if(a1 == 0){
				a1++;
				print("pasue ads");

			}
			notshowhealth=true;
			
			Time.timeScale=0;
			showfirebtn = false;
			gamepaused=true;
			hideBullets=true;
			showcrossAir=false;
			showSniperButton = false;
			
			AudioListener.volume=0;
			GetComponent<AudioSource>().Stop();
			
			DrawPauseDialog();
		}
		// Setting zoom stops both field-of-view Lerps in Update, so only the ease toward 100 here
		// acts after death.
		if(currentHealth <= 0)
		{
			zoom=true;
			onlyGameOver=true;
			// Lerp with deltaTime*2 moves a fraction of the remaining gap on each call, so the
			// field of view approaches 100 without a fixed end time.
			Camera.main.fieldOfView=Mathf.Lerp(Camera.main.fieldOfView,100,Time.deltaTime*2);
			child1.enabled=true;
			GameObject.Find("player").GetComponent<Animation>()["Dead_HeadShot"].layer=1;
			GameObject.Find("player").GetComponent<Animation>().Play("Dead_HeadShot",PlayMode.StopAll);
			sniperView=false;
			
			
			AudioListener.volume=0;
			// The death block runs on every OnGUI call, so hit is scheduled repeatedly. Any one of
			// those calls sets death and brings in OnDeath.
			Invoke("hit",1.7f);
			if(death)
				OnDeath();
		}
	}
	
	/// <summary>
	/// Undoes the pause state set in OnGUI and resets a1 so the next pause logs again. Volume
	/// returns only through PlayButtonSound, and only when the sound setting is "True".
	/// </summary>
	public virtual void resumefunx()
	{
		a1 = 0;
		isPause=false;
		notshowhealth=false;
		showcrossAir=true;
		showSniperButton = true;
		showfirebtn = true;
		gamepaused=false;
		hideBullets=false;
		Time.timeScale=1;
		
		PlayButtonSound();
	}
	
	public virtual void DrawPauseDialog()
	{
		
		
		GUI.DrawTexture(new Rect(Screen.width * 0.05f,Screen.height * 0.1f,Screen.width*0.9f,Screen.width * 0.83f * 47/90),texBG);
		
		
		GUI.DrawTexture(new Rect(Screen.width * 0.35f,Screen.height * 0.19f,Screen.width*0.3f,Screen.width*0.3f *59/293),PauseText);
		
		
		// The resume button makes the same assignments as resumefunx.
		if(GUI.Button (resumeRect,string.Empty, guiSkin.customStyles[1]))
		{
			isPause=false;
			a1 = 0;
			notshowhealth=false;
			showcrossAir=true;
			showSniperButton = true;
			showfirebtn = true;
			gamepaused=false;
			hideBullets=false;
			Time.timeScale=1;
			
			PlayButtonSound();
		}
		
		
		
		
		
		if(GUI.Button (menuRect,string.Empty, guiSkin.customStyles[2]))
		{
			Time.timeScale=1;
			PlayButtonSound();
			// LoadLevel takes effect after the current frame, so the score save and the flag set
			// below still run before the scene changes.
			Application.LoadLevel("MainMenu");
			PlayerPrefs.SetInt("score",score);
			
			PlayerPrefs.Save();

			AudioListener.volume=1;
			
			MainMenu.level_window=true;
		}
		
		
		
		
		// Reloading the current scene runs Start again, which resets most static flags. isRestart
		// stays true because Start does not clear it.
		if(GUI.Button (restartRect ,string.Empty, guiSkin.customStyles[7]))
		{
			Time.timeScale=1;
			PlayButtonSound();
			isRestart=true;
			
			PlayerPrefs.SetInt("score",score);
			PlayerPrefs.Save();
			
			
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	
	/// <summary>
	/// Volume is raised to 1 before PlayOneShot because pause and the shop set it to 0. With sound
	/// off, no click plays and the volume stays as it was.
	/// </summary>
	public virtual void PlayButtonSound()
	{
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			AudioListener.volume=1;	
			GetComponent<AudioSource>().PlayOneShot(buttonclick,1);
		}
		
	}
	
	
	/// <summary>
	/// Invoked 0.7 seconds after the scope button, so the overlay appears once the field of view
	/// has mostly eased toward 6.
	/// </summary>
	public virtual void sniperViewTrue ()
	{
		sniperView=true;
	}
	
	public virtual void zoomfastinfalse()
	{
		child1.enabled=true;
		child2.enabled=true;
		zoomfastin=false;
	}
	
	/// <summary>
	/// Called from OnGUI on each GUI event while death is true, so it both draws the dialog and
	/// freezes play. The b1 guard keeps the "ads" value 6 from being written more than once per
	/// scene.
	/// </summary>
	public virtual void OnDeath()
	{
		showMyscore = true;
		if (b1 == 0) {
				b1++;
				print ("game over ads");
				PlayerPrefs.SetInt ("ads", 6);
		}
		GUI.DrawTexture(new Rect(Screen.width * 0.05f,Screen.height * 0.1f,Screen.width*0.9f,Screen.width * 0.83f * 470/900),gameoverTex);
		
		GUI.DrawTexture(new Rect(Screen.width * 0.26f,Screen.height * 0.19f,Screen.width*0.5f,Screen.width*0.5f *46/606),levelFailedText);
		
		showcrossAir=false;
		showSniperButton = false;
		notshowhealth=true;
		showfirebtn = false;
		gamepaused=true;
		hideBullets=true;
		Time.timeScale=0;
		
		
		if(GUI.Button (gameoverrestartRect,string.Empty, guiSkin.customStyles[3]))
		{
			
			
			
			
			PlayButtonSound();
			
		
			Time.timeScale=1;
			isRestart=true;
			
			PlayerPrefs.SetInt("score",score);
			PlayerPrefs.Save();
			// The best-score key written here is "bestScore", while Start reads the per-scene keys
			// such as "bestScore1".
			PlayerPrefs.SetInt("bestScore",0);
			PlayerPrefs.Save();
			
			Application.LoadLevel(Application.loadedLevelName);
			
		}
		
		if(GUI.Button (gameovermenuRect,string.Empty, guiSkin.customStyles[2]))
		{
			Time.timeScale=1;
			PlayButtonSound();
			
			PlayerPrefs.SetInt("score",score);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("bestScore",0);
			PlayerPrefs.Save();
			
			Application.LoadLevel("MainMenu");
			
			MainMenu.level_window=true;
			
			
			
		}
		
		
	}

	/// <summary>
	/// Target of the delayed Invoke in the death branch of OnGUI; it switches on the game-over
	/// dialog.
	/// </summary>
	public virtual void hit(){
		death = true;

	}
}
