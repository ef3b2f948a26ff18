/*
 * Handles the player's rifle: it turns touch, keyboard and mouse input into shots, keeps the
 * magazine count, draws the ammo HUD and fire button, and works out what each shot hits with a
 * raycast from the middle of the main camera's view. On touch, Update calls Shoot to take a round
 * and clears checkhitmul. The next OnGUI pass sees the cleared flag, sets it again and runs
 * checkhit, or runs checkhit2 once when grenadeTaken is set. On Windows editor and WSA players,
 * OnGUI itself calls checkhit and then Shoot, at most every 0.2 s. checkhit sorts the hit collider
 * by tag: enemy bodies lose hits tracked per collider, head tags kill at once and add score, and
 * surface tags spawn impact effects. Each kill schedules enemycounter, which raises the shared
 * enemys.enemycount that Start sets to zero.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class firebutton : MonoBehaviour
{
    /// <summary>
    /// Reused by every shot; each Physics.Raycast call overwrites it with the newest hit.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Rebuilt from the screen centre of Camera.main on each shot before it is cast.
    /// </summary>
    private Ray ray;
    /// <summary>
    /// Serves as the muzzle point: the flash, the grenade launcher effect and the debug line all
    /// start at its position.
    /// </summary>
    public GameObject cube ;
    public GameObject enemy ;
    /// <summary>
    /// Holds the Animation that plays "Reload_" and "Standing_Fire_One_Shot". While "Reload_" is
    /// playing, Shoot takes no round and checkhit fires nothing.
    /// </summary>
    public Transform player ;
    public Texture FireTexture;
    /// <summary>
    /// Style indexes used here: 1 for the ammo and grenade counts, 6 for the idle fire button, 19
    /// for the reload button. Start scales style 1's font to the screen width.
    /// </summary>
    public GUISkin fireb;
    private GameObject bloodEffect;
    public GameObject prefebBlood;
    public GameObject muzzleFlash;
    private GameObject muzzleEffect;
    /// <summary>
    /// The body hits left on the enemy just hit: checkhit reads it from hitsLeft for that enemy's
    /// collider and stores it back, so each enemy needs its own two hits. It is put back to 2 after
    /// each kill.
    /// </summary>
    int enemyLife = 2;
    /// <summary>
    /// Keyed by the collider the ray hit, and a collider with no entry counts as a fresh 2.
    /// checkhit writes enemyLife back for any collider it hits, surfaces and heads included, so
    /// those get entries as well.
    /// </summary>
    Dictionary<Collider, int> hitsLeft = new Dictionary<Collider, int>();
    /// <summary>
    /// The helicopter counter: one value for every "HeliEffct" collider, reset to 2 when it
    /// reaches zero.
    /// </summary>
    int heliLife = 2;
    /// <summary>
    /// Set true when the desktop fire input fires. Being public static, it can be read without a
    /// reference to this component.
    /// </summary>
    public static bool fireClicked = false;
    public AudioClip FireSound;
    public AudioClip silencerSound;
    public AudioClip bullethitboxSound;
    public AudioClip playerhitenemy;
    public AudioClip bullethitstoneSound;
    public AudioClip bullethitmetalSound;
    public AudioClip ReloadSound;
    /// <summary>
    /// The touch area for the fire button, rebuilt by OnGUI on every pass while the button shows.
    /// Before the first pass it is the default empty Rect, so no touch falls inside it.
    /// </summary>
    Rect rect;
    public static int countenemynumber;
    public static int countrifleenemy2;
    public static int countrifleenemy3;
    public static int countrifleenemy4;
    public static int countenemynumb;
    public static int countgunenemy2;
    public static int countgunenemy3;
    public static int countgunenemy4;
    public static int countenemynum;
    public static int countenemy;
    public static bool checkenemynumber;
    public Camera cam;
    int a = 1;
    /// <summary>
    /// Handshake between input and the hit check. false means a shot is waiting for its hit check;
    /// the next OnGUI pass sets it back to true and runs the check once.
    /// </summary>
    public static bool checkhitmul = true;

    public GameObject explosionHeli;
    private GameObject explosionHeliEffect;
    public GameObject prefabConcrete;
    private GameObject concreteEffect;
    public GameObject prefabdust;
    private GameObject dustEffect;
    public GameObject prefabwood;
    private GameObject woodEffect;
    public GameObject prefabMetal;
    private GameObject metalEffect;
    private Touch touch;
    /// <summary>
    /// The earliest Time.time at which the desktop fire input may fire again.
    /// </summary>
    private float timer = 0;
    private int counter = 0;
    private GameObject locateParent;
    private Vector3 temp;
    /// <summary>
    /// Rounds left in the magazine. Start, Reload and the reload button set it to 50, and Shoot
    /// takes one per shot down to 0 but never below.
    /// </summary>
    public static int ammo;
    public AudioClip explosionSound;
    public GameObject ragdollPrefab;
    private GameObject enemyRagdoll;
    public Texture grenadeTex;
    public static bool showGrenadebtn;
    /// <summary>
    /// When true, the next pending touch shot goes to checkhit2, which clears it again, so it
    /// covers exactly one shot.
    /// </summary>
    public static bool grenadeTaken;
    GameObject[] rifleenemies ;
    GameObject[] gunenemies;
    GameObject[] rifleenemies3 ;
    GameObject[] gunenemies3;
    GameObject[] rifleenemies4 ;
    GameObject[] gunenemies4;
    GameObject[] soldierenemies ;
    GameObject[] soldierenemies2;
    public GameObject grenadeLauncherPrefab;
    private GameObject grenadeLauncherEffect;
    public GameObject headshotpopup;
    private GameObject headshotEffect;
    /// <summary>
    /// Read from PlayerPrefs "magazines" in Start, which gives 0 when the key is missing. The
    /// reload button adds one and saves it back.
    /// </summary>
    int magazines;

    void Start()
    {
        enemyLife = 2;
        grenadeTaken = false;
        counter = 0;
        // ammo is static, so it would otherwise keep its value from an earlier scene. It is set to
        // a full magazine here.
        ammo = 50;
        checkhitmul = true;
        // The font size is 2% of the screen width, cast down to an int. For example, 1280 pixels
        // gives 25.6, which becomes 25.
        fireb.customStyles[1].fontSize = (int)(Screen.width * 0.02f);
        showGrenadebtn = false;
        magazines = PlayerPrefs.GetInt("magazines");
        // The kill count starts from zero for this scene; every enemycounter call adds one.
        enemys.enemycount = 0;
        // These three fields drive the out-of-ammo reload button. myTimer starts at 2, so it is at
        // or above the 1.5 that Update tests.
        myTimer = 2;
        istry = false;
        showTex = false;
    }
    /// <summary>
    /// Counts down during out-of-ammo OnGUI passes. reset puts it back to 2.
    /// </summary>
    float myTimer;
    /// <summary>
    /// Picks which of the two reload button sizes OnGUI draws: false the larger 0.14-width square,
    /// true the 0.12 one.
    /// </summary>
    bool istry;
    /// <summary>
    /// Set once the reload button is pressed, which stops Update from requesting reset1. Only Start
    /// sets it back to false.
    /// </summary>
    bool showTex;
    void Update()
    {
        // R reloads whether or not the fire button shows, and even while a reload is already
        // playing.
        if (Input.GetKeyDown(KeyCode.R))
            Reload();

        if (GameController.showfirebtn)
        {
            // Each touch is tested on its own, so a second finger on the button works like the
            // first.
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                // A touch that begins inside rect fires at once. Shoot takes a round, clearing
                // checkhitmul asks OnGUI for the hit check, and the pending repeat is cancelled so
                // that the repeat timing restarts from this tap.
                if (rect.Contains(touch.position))
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        Shoot();
                        checkhitmul = false;
                        CancelInvoke("Shoot");
                    }

                // While a finger stays in rect and no repeat is pending, Shoot is scheduled 0.2 s
                // later. On a tap this runs in the same frame, right after the cancel. checkhitmul
                // is cleared now, so that round's hit check runs on the next OnGUI pass, before
                // Invoke takes the round. For example, a hold from t=0 takes rounds at about 0,
                // 0.2, 0.4 and so on, roughly five a second.
                if ((rect.Contains(Input.GetTouch(i).position) && !IsInvoking("Shoot")))
                {
                    checkhitmul = false;
                    Invoke("Shoot", 0.2f);
                }
				// Lifting any finger cancels the pending repeat, even a finger outside rect.
				if (touch.phase == TouchPhase.Ended)
                CancelInvoke("Shoot");

            }
            // Until the reload button is first pressed, reset1 is requested every frame that
            // myTimer is still at or above 1.5.
            if (myTimer >= 1.5f && showTex == false)
            {
                Invoke("reset1", 0);
            }


        }
    }

    /// <summary>
    /// OnGUI can run more than once per frame. Everything here that changes state (timer,
    /// PlayerPrefs writes) may therefore run several times a frame; the hit checks are guarded.
    /// </summary>
    void OnGUI()
    {
        // The pause check covers only the HUD and reload button. The fire handling under
        // showfirebtn below still runs while paused.
        if (!GameController.isPause)
        {
			// The ammo count is drawn only while MAX_HEALTH is above 0. Joining it to string.Empty
			// turns the int into text.
			if (GameController.MAX_HEALTH > 0) {
				GUI.Label (new Rect (Screen.width * 0.89f, Screen.height * 0.02f, Screen.width * 0.14f, Screen.height * 0.21f), string.Empty + ammo, fireb.customStyles [1]);
			}

            // Once the stored string is exactly "True", the grenade count is shown out of 3. The
            // whole reload-button block in the else is then skipped.
            if (PlayerPrefs.GetString("grenadePurchased") == "True")
            {
                GUI.Label(new Rect(Screen.width * 0.71f, Screen.height * 0.02f, Screen.width * 0.14f, Screen.height * 0.21f), string.Empty + PlayerPrefs.GetInt("level1grenadeno") + "/3", fireb.customStyles[1]);
            }

            else
            {
                if (ammo < 1)
                {
                    // Frame time is taken off once per pass, so two passes in a 0.016 s frame take
                    // 0.032 off.
                    myTimer -= Time.deltaTime;
                    // Both branches do the same things on press and differ only in the size and
                    // place of the button.
                    if (istry == true)
                    {
                        if (GameController.showInAppScreen == false)
                        {
                            // Pressing refills to 50, as Reload does, and also counts and saves a
                            // magazine. Setting showTex stops Update from requesting reset1.
                            if (GUI.Button(new Rect(Screen.width * 0.84f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, fireb.customStyles[19]))
                            {
                                showTex = true;
                                ammo = 50;
                                magazines++;
                                PlayerPrefs.SetInt("magazines", magazines);
                                PlayerPrefs.Save();
                                // The reload clip plays on layer 8; the fire clip uses layer 11.
                                // PlayMode.StopAll stops the other clips on that Animation first.
                                player.GetComponent<Animation>()["Reload_"].layer = 8;
                                player.GetComponent<Animation>().Play("Reload_", PlayMode.StopAll);
                                GetComponent<AudioSource>().PlayOneShot(ReloadSound);
                            }
                        }
                    }
                    else if (istry == false)
                    {
                        if (GameController.showInAppScreen == false)
                        {
                            if (GUI.Button(new Rect(Screen.width * 0.835f, Screen.height * 0.495f, Screen.width * 0.14f, Screen.width * 0.14f), string.Empty, fireb.customStyles[19]))
                            {
                                showTex = true;
                                ammo = 50;
                                magazines++;
                                PlayerPrefs.SetInt("magazines", magazines);
                                PlayerPrefs.Save();
                                player.GetComponent<Animation>()["Reload_"].layer = 8;
                                player.GetComponent<Animation>().Play("Reload_", PlayMode.StopAll);
                                GetComponent<AudioSource>().PlayOneShot(ReloadSound);
                            }
                        }
                    }
                }
                // These flags are written on every non-paused pass. Below 4 and exactly 4 each
                // write one. Above 4 neither is written, so a count of 5 leaves whatever was
                // stored before.
                if (magazines < 4)
                {
                    PlayerPrefs.SetString("FreemagazinessGained", "False");
                    PlayerPrefs.Save();
                }
                if (magazines == 4)
                {

                    PlayerPrefs.SetString("FreeGrenadesGained", "True");
                    PlayerPrefs.Save();
                }
            }
        }
        // This block runs outside the pause check, so a pending hit check is still handled while
        // paused.
        if (GameController.showfirebtn)
        {
            // rect is tested against Touch.position, which counts y up from the bottom of the
            // screen, while GUI rects count down from the top. On 1920x1080, rect spans touch y
            // 10.8 to 241.2. The button drawn at GUI y 799 with a height of 288 covers the same
            // strip near the bottom.
            rect = new Rect(Screen.width * 0.83f, Screen.height * 0.01f, Screen.width * 0.12f, Screen.width * 0.12f);
            // The flag is set again before the check, so one request runs checkhit only once even
            // over several passes.
            if (!checkhitmul)
            {
                checkhitmul = true;
                // The pressed texture is drawn only in the pass that takes the request.
                GUI.DrawTexture(new Rect(Screen.width * 0.84f, Screen.height * 0.75f, Screen.width * 0.12f, Screen.width * 0.15f), FireTexture);
                // grenadeTaken sends this one shot to checkhit2 instead of the rifle hit check.
                if (grenadeTaken == false)
                    checkhit();
                else
                    checkhit2();
            }

            else if (GUI.Button(new Rect(Screen.width * 0.84f, Screen.height * 0.74f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty, fireb.customStyles[6]))
            {

            }
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86)
                // A held key or button fires every 0.2 s, as a held finger does, however many GUI
                // passes a frame has. checkhit plays the fire sound.
                if ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.Mouse0)) && Time.time >= timer)
                {
                    // For example, a press at Time.time 3.00 sets the next allowed shot to 3.20,
                    // however many passes run in between.
                    timer = Time.time + 0.2f;
                    fireClicked = true;
                    // checkhit tests ammo > 0 before Shoot spends the round, so the last round
                    // fires.
                    checkhit();
                    Shoot();
                }
        }
    }




    public virtual void checkhit2()
    {
        // The flag is cleared first, so only this one shot takes the grenade path.
        grenadeTaken = false;
        ray.origin = cube.transform.position;
        ray.direction = cube.transform.forward;
        // Viewport (0.5, 0.5) is the centre of the main camera's view, so the shot goes where the
        // screen centre points.
        ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        // Nothing here checks ammo or health, takes a round or plays a sound. The fire clip plays
        // even when the ray hits nothing.
        player.GetComponent<Animation>().Play("Standing_Fire_One_Shot", PlayMode.StopAll);


        // The range is 200 units; on a miss, no launcher effect is spawned.
        if (Physics.Raycast(ray, out hit, 200))
        {


            Debug.DrawLine(cube.transform.position, hit.point, Color.blue);
            // Spawned at the muzzle with this object's rotation, then turned to face the hit
            // point. It is not destroyed here.
            grenadeLauncherEffect =
                Instantiate(grenadeLauncherPrefab, cube.transform.position, this.transform.rotation) as GameObject;

            grenadeLauncherEffect.transform.LookAt(hit.point);

            // Each lookup scans the active objects with that tag and replaces the array with a
            // fresh one on every grenade hit.
            soldierenemies = GameObject.FindGameObjectsWithTag("soldier1");
            soldierenemies2 = GameObject.FindGameObjectsWithTag("soldier2");

            rifleenemies = GameObject.FindGameObjectsWithTag("rifleenemy");
            gunenemies = GameObject.FindGameObjectsWithTag("gunenemy");

            rifleenemies3 = GameObject.FindGameObjectsWithTag("rifleenemy3");
            gunenemies3 = GameObject.FindGameObjectsWithTag("gunenemy3");

            rifleenemies4 = GameObject.FindGameObjectsWithTag("rifleenemy4");
            gunenemies4 = GameObject.FindGameObjectsWithTag("gunenemy4");
        }
    }
    public virtual void checkhit()
    {
        // At zero health, or with an empty magazine, the call does nothing. On touch, Shoot runs
        // before this, so ammo is already the count after the round was taken: from 1, Shoot makes
        // 0 and this returns at once.
        if (GameController.MAX_HEALTH > 0)
        {
            if (ammo > 0)
            {
                ray.origin = cube.transform.position;
                ray.direction = cube.transform.forward;
                // Layer 11 puts the fire clip above the reload clip's layer 8.
                player.GetComponent<Animation>()["Standing_Fire_One_Shot"].layer = 11;
                // During a reload no sound, flash or raycast happens; Shoot likewise takes no
                // round then.
                if (!player.GetComponent<Animation>().IsPlaying("Reload_"))
                {

                    player.GetComponent<Animation>().Play("Standing_Fire_One_Shot", PlayMode.StopAll);
                    // A stored "True" for barrelGained swaps in the silencer sound.
                    if (PlayerPrefs.GetString("barrelGained") == "True")
                        AudioSource.PlayClipAtPoint(silencerSound, cam.transform.position);
                    else
                        AudioSource.PlayClipAtPoint(FireSound, cam.transform.position);
                    // The flash sits at the muzzle with its rotation and is removed after 0.1 s.
                    muzzleEffect = Instantiate(muzzleFlash, cube.transform.position, cube.transform.rotation) as GameObject;
                    Destroy(muzzleEffect, 0.1f);
                    ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
                    // Range is 200 units. On a miss nothing below runs and hitsLeft is not
                    // written.
                    if (Physics.Raycast(ray, out hit, 200))
                    {


                        Debug.DrawLine(cube.transform.position, hit.point, Color.blue);
                        // For example, on an enemy's first hit there is no entry, so the count
                        // starts at 2, drops to 1 and is stored. On the second hit it reads 1,
                        // drops to 0 and the enemy dies.
                        enemyLife = hitsLeft.ContainsKey(hit.collider) ? hitsLeft[hit.collider] : 2;


                        // The tag tests are separate ifs, but a collider has one tag, so at most
                        // one branch acts. Names other than Enemy1a and Enemy1b only get their
                        // collider switched off when the count reaches 0.
                        if (hit.collider.tag == "Hillrifleenemy" || hit.collider.tag == "Hillrifleenemy2" || hit.collider.tag == "Hillrifleenemy3")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                // Switching the collider off lets later shots pass through the
                                // body while its death clip plays.
                                hit.collider.enabled = false;
                                if (hit.collider.gameObject.name == "Enemy1a")
                                {
                                    // The constraints are lifted so this body can move freely
                                    // while it falls.
                                    hit.transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                                    hit.collider.gameObject.GetComponent<Animation>()["Daying_on_belt"].layer = 12;
                                    hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
                                    // The kill is counted after 0.5 s, and the body stays for 2.7
                                    // s so the clip can play.
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(hit.collider.gameObject, 2.7f);

                                }
                                else if (hit.collider.gameObject.name == "Enemy1b")
                                {
                                    hit.collider.gameObject.GetComponent<Animation>()["Daying_on_back"].layer = 13;
                                    hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(hit.collider.gameObject, 1f);
                                }
                                // The killed enemy's count goes back to 2.
                                enemyLife = 2;
                            }

                        }

                        if (hit.collider.tag == "rifleenemy" || hit.collider.tag == "rifleenemy2")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                hit.collider.enabled = false;
                                if (hit.collider.gameObject.name == "Enemy1a")
                                {
                                    hit.collider.gameObject.GetComponent<Animation>()["Daying_on_belt"].layer = 14;
                                    hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(hit.collider.gameObject, 2.7f);
                                }
                                else if (hit.collider.gameObject.name == "Enemy1b")
                                {
                                    hit.collider.gameObject.GetComponent<Animation>()["Daying_on_back"].layer = 15;
                                    hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(hit.collider.gameObject, 1.1f);
                                }
                                // The count goes back to 2 so that the write-back stores a fresh
                                // value for the next shot.
                                enemyLife = 2;
                            }
                        }
                        // This branch works like the rifle branches above, but its death is chosen
                        // by name.
                        if (hit.collider.tag == "soldier1")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                hit.collider.enabled = false;
                                // An object named "enemy" is swapped for a ragdoll at the same
                                // pose and deactivated rather than destroyed. Its kill is counted
                                // after 1 s.
                                if (hit.collider.gameObject.name == "enemy")
                                {
                                    enemyRagdoll =
                                        Instantiate(ragdollPrefab, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
                                    hit.collider.gameObject.SetActive(false);
                                    Invoke("enemycounter", 1);
                                }
                                else
                                {
                                    hit.collider.gameObject.GetComponent<Animation>()["Die"].layer = 50;
                                    hit.collider.gameObject.GetComponent<Animation>().Play("Die", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(hit.collider.gameObject, 2f);
                                }
                                enemyLife = 2;
                            }
                        }
                        // The same as soldier1, except the ragdoll kill is counted after 0.5 s.
                        if (hit.collider.tag == "soldier2")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                hit.collider.enabled = false;
                                if (hit.collider.gameObject.name == "enemy")
                                {
                                    enemyRagdoll =
                                        Instantiate(ragdollPrefab, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
                                    hit.collider.gameObject.SetActive(false);
                                    Invoke("enemycounter", 0.5f);
                                }
                                else
                                {
                                    hit.collider.gameObject.GetComponent<Animation>()["Die"].layer = 50;
                                    hit.collider.gameObject.GetComponent<Animation>().Play("Die", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(hit.collider.gameObject, 2f);
                                }
                                enemyLife = 2;
                            }
                        }

                        // The same death clip plays whatever the object is named.
                        if (hit.collider.tag == "rifleenemy3")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                hit.collider.enabled = false;
                                hit.collider.gameObject.GetComponent<Animation>()["Daying_on_back"].layer = 16;
                                hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
                                Invoke("enemycounter", 0.5f);
                                Destroy(hit.collider.gameObject, 1.1f);
                                enemyLife = 2;
                            }
                        }
                        if (hit.collider.tag == "rifleenemy4")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                hit.collider.enabled = false;
                                hit.collider.gameObject.GetComponent<Animation>()["Daying_lying"].layer = 17;
                                hit.collider.gameObject.GetComponent<Animation>().Play("Daying_lying", PlayMode.StopAll);
                                // The kill is counted at 0.4 s, before the body is destroyed at
                                // 0.5 s.
                                Invoke("enemycounter", 0.4f);
                                Destroy(hit.collider.gameObject, 0.5f);
                                enemyLife = 2;
                            }
                        }
                        // A head hit kills in one shot and does not touch enemyLife. It switches
                        // the head collider off and adds 100 to both score and bestScore.
                        if (hit.collider.tag == "headrifle")
                        {
                            hit.collider.enabled = false;
                            print(hit.collider.tag);
							GameController.score += 100;
							GameController.bestScore += 100;
							print(GameController.score);
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            // The popup is spawned 1.5 units above the hit, turned 270 degrees
                            // about Y, and is not destroyed here.
                            headshotEffect = Instantiate(headshotpopup, hit.point + new Vector3(0, 1.5f, 0), Quaternion.AngleAxis(270, Vector3.up)) as GameObject;
                            // The head collider must sit exactly six transforms below the enemy
                            // root. The death is then chosen from the root's tag and name, as in
                            // the body branches.
                            locateParent = hit.collider.transform.parent.parent.parent.parent.parent.parent.gameObject;
                            if (locateParent.tag == "rifleenemy3")
                            {
                                locateParent.GetComponent<Animation>()["Daying_on_back"].layer = 17;
                                locateParent.GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
                                Invoke("enemycounter", 0.5f);
                                Destroy(locateParent, 1.1f);
                            }
                            else if (locateParent.tag == "rifleenemy" || locateParent.tag == "rifleenemy2")
                            {
                                if (locateParent.name == "Enemy1a")
                                {
                                    locateParent.GetComponent<Animation>()["Daying_on_belt"].layer = 14;
                                    locateParent.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
                                    Destroy(locateParent, 2.7f);
                                    Invoke("enemycounter", 0.5f);
                                }
                                else if (locateParent.name == "Enemy1b")
                                {
                                    locateParent.GetComponent<Animation>()["Daying_on_back"].layer = 15;
                                    locateParent.GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(locateParent, 1.1f);
                                }

                            }
                            else if (locateParent.tag == "rifleenemy4")
                            {
                                locateParent.GetComponent<Animation>()["Daying_lying"].layer = 17;
                                locateParent.GetComponent<Animation>().Play("Daying_lying", PlayMode.StopAll);
                                Invoke("enemycounter", 0.4f);
                                Destroy(locateParent, 0.5f);
                            }
                            else if (locateParent.tag == "Hillrifleenemy" || locateParent.tag == "Hillrifleenemy2" || locateParent.tag == "Hillrifleenemy3")
                            {
                                if (locateParent.name == "Enemy1a")
                                {
                                    locateParent.transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                                    locateParent.GetComponent<Animation>()["Daying_on_belt"].layer = 12;
                                    locateParent.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(locateParent, 2.7f);

                                }
                                else if (locateParent.name == "Enemy1b")
                                {
                                    locateParent.GetComponent<Animation>()["Daying_on_back"].layer = 13;
                                    locateParent.GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(locateParent, 1f);
                                }
                            }

                        }

                        // Here the head collider's direct parent is the soldier root. The popup
                        // turns -270 degrees, the opposite way to the rifle and gun heads.
                        if (hit.collider.tag == "headsoldier1")
                        {
                            hit.collider.enabled = false;
							GameController.score += 100;
							GameController.bestScore += 100;
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            headshotEffect = Instantiate(headshotpopup, hit.point + new Vector3(0, 1.5f, 0), Quaternion.AngleAxis(270 * (-1), Vector3.up)) as GameObject;
                            // Both soldier tags play "Die" on layer 51 and are destroyed after 2
                            // s. The ragdoll swap of the body branches is not used.
                            locateParent = hit.collider.transform.parent.gameObject;
                            if (locateParent.tag == "soldier1")
                            {
                                locateParent.GetComponent<Animation>()["Die"].layer = 51;
                                locateParent.GetComponent<Animation>().Play("Die", PlayMode.StopAll);
                                Invoke("enemycounter", 0.5f);
                                Destroy(locateParent, 2f);
                            }
                            else if (locateParent.tag == "soldier2")
                            {
                                locateParent.GetComponent<Animation>()["Die"].layer = 51;
                                locateParent.GetComponent<Animation>().Play("Die", PlayMode.StopAll);
                                Invoke("enemycounter", 0.5f);
                                Destroy(locateParent, 2f);
                            }
                        }
                        // Works like headrifle, with the root again six levels up, but uses the
                        // machine-gun clips. gunenemya falls on its back and gunenemyb on its
                        // belly.
                        if (hit.collider.tag == "headgun")
                        {
                            hit.collider.enabled = false;
							GameController.score += 100;
							GameController.bestScore += 100;
							print(GameController.score);
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            headshotEffect = Instantiate(headshotpopup, hit.point + new Vector3(0, 1.5f, 0), Quaternion.AngleAxis(270, Vector3.up)) as GameObject;
                            locateParent = hit.collider.transform.parent.parent.parent.parent.parent.parent.gameObject;
                            if (locateParent.tag == "gunenemy3")
                            {
                                locateParent.GetComponent<Animation>()["MG_Die_on_back"].layer = 17;
                                locateParent.GetComponent<Animation>().Play("MG_Die_on_back", PlayMode.StopAll);
                                Invoke("enemycounter", 0.5f);
                                Destroy(locateParent, 1f);
                            }
                            else if (locateParent.tag == "gunenemy" || locateParent.tag == "gunenemy2")
                            {
                                if (locateParent.name == "gunenemya")
                                {
                                    locateParent.GetComponent<Animation>()["MG_Die_on_back"].layer = 14;
                                    locateParent.GetComponent<Animation>().Play("MG_Die_on_back", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(locateParent, 1f);
                                }
                                else if (locateParent.name == "gunenemyb")
                                {
                                    locateParent.GetComponent<Animation>()["MG_Die_on_belt"].layer = 15;
                                    locateParent.GetComponent<Animation>().Play("MG_Die_on_belt", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(locateParent, 2.7f);
                                }

                            }
                            else if (locateParent.tag == "gunenemy4")
                            {
                                locateParent.GetComponent<Animation>()["MG_Die_belly"].layer = 17;
                                locateParent.GetComponent<Animation>().Play("MG_Die_belly", PlayMode.StopAll);
                                Invoke("enemycounter", 0.5f);
                                Destroy(locateParent, 0.53f);
                            }
                        }
                        // Every hit spawns the explosion and plays its sound. When the shared
                        // counter reaches 0, the hit object is destroyed without a call to
                        // enemycounter.
                        if (hit.collider.tag == "HeliEffct")
                        {
                            print(hit.collider.name);
                            AudioSource.PlayClipAtPoint(explosionSound, cam.transform.position);
                            explosionHeliEffect = Instantiate(explosionHeli, hit.point, this.transform.rotation) as GameObject;
                            Destroy(explosionHeliEffect, 0.5f);
                            heliLife--;
                            if (heliLife == 0)
                            {
                                hit.collider.enabled = false;
                                Destroy(hit.collider.gameObject, 0.01f);
                                heliLife = 2;
                            }

                        }
                        // Boxes and Terrain share one impact sound but spawn different effects.
                        if (hit.collider.tag == "boxes")
                        {
                            GetComponent<AudioSource>().PlayOneShot(bullethitboxSound);
                            woodEffect = Instantiate(prefabwood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(woodEffect, 0.5f);
                        }
                        if (hit.collider.tag == "Terrain")
                        {
                            GetComponent<AudioSource>().PlayOneShot(bullethitboxSound);
                            dustEffect = Instantiate(prefabdust, hit.point, this.transform.rotation) as GameObject;
                            Destroy(dustEffect, 0.5f);
                        }
                        // Concrete and sandbags use the same effect and the same sound.
                        if (hit.collider.tag == "concrete")
                        {

                            concreteEffect = Instantiate
                                            (prefabConcrete, hit.point, this.transform.rotation) as GameObject;
                            Destroy(concreteEffect, 0.3f);
                            GetComponent<AudioSource>().PlayOneShot(bullethitstoneSound);
                        }
                        if (hit.collider.tag == "sandbags")
                        {
                            concreteEffect = Instantiate
                                           (prefabConcrete, hit.point, this.transform.rotation) as GameObject;
                            Destroy(concreteEffect, 0.3f);
                            GetComponent<AudioSource>().PlayOneShot(bullethitstoneSound);

                        }
                        if (hit.collider.tag == "metal")
                        {
                            metalEffect = Instantiate
                                (prefabMetal, hit.point, this.transform.rotation) as GameObject;
                            Destroy(metalEffect, 0.3f);
                            GetComponent<AudioSource>().PlayOneShot(bullethitmetalSound);
                        }
                        // Needs two hits like the rifle bodies. Only the names gunenemya and
                        // gunenemyb have death clips.
                        if (hit.collider.tag == "gunenemy" || hit.collider.tag == "gunenemy2")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                hit.collider.enabled = false;
                                if (hit.collider.gameObject.name == "gunenemya")
                                {
                                    hit.collider.gameObject.GetComponent<Animation>()["MG_Die_on_back"].layer = 18;
                                    hit.collider.gameObject.GetComponent<Animation>().Play("MG_Die_on_back", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(hit.collider.gameObject, 1f);
                                }
                                else if (hit.collider.gameObject.name == "gunenemyb")
                                {
                                    hit.collider.gameObject.GetComponent<Animation>()["MG_Die_on_belt"].layer = 22;
                                    hit.collider.gameObject.GetComponent<Animation>().Play("MG_Die_on_belt", PlayMode.StopAll);
                                    Invoke("enemycounter", 0.5f);
                                    Destroy(hit.collider.gameObject, 2.7f);
                                }
                                enemyLife = 2;
                            }
                        }
                        if (hit.collider.tag == "gunenemy3")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                hit.collider.enabled = false;
                                hit.collider.gameObject.GetComponent<Animation>()["MG_Die_on_back"].layer = 19;
                                hit.collider.gameObject.GetComponent<Animation>().Play("MG_Die_on_back", PlayMode.StopAll);
                                Invoke("enemycounter", 0.5f);
                                Destroy(hit.collider.gameObject, 1f);
                                enemyLife = 2;
                            }
                        }
                        if (hit.collider.tag == "gunenemy4")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            enemyLife--;
                            if (enemyLife == 0)
                            {
                                hit.collider.enabled = false;
                                hit.collider.gameObject.GetComponent<Animation>()["MG_Die_belly"].layer = 20;
                                hit.collider.gameObject.GetComponent<Animation>().Play("MG_Die_belly", PlayMode.StopAll);
                                Invoke("enemycounter", 0.5f);
                                // The body is destroyed after 0.53 s, just after the kill is
                                // counted at 0.5 s.
                                Destroy(hit.collider.gameObject, 0.53f);
                                enemyLife = 2;
                            }
                        }
                        // Dies on the first hit with no count change. Its collider stays on, no
                        // kill is counted and no score is added.
                        if (hit.collider.tag == "towerenemy")
                        {
                            GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
                            bloodEffect = Instantiate(prefebBlood, hit.point, this.transform.rotation) as GameObject;
                            Destroy(bloodEffect, 1.2f);
                            hit.collider.gameObject.GetComponent<Animation>()["Daying_on_belt"].layer = 21;
                            hit.collider.gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
                            Destroy(hit.collider.gameObject, 2.7f);
                        }
                        // Stores the count for this collider after all tag checks. A killed body
                        // gets 2, because the branches reset enemyLife first.
                        hitsLeft[hit.collider] = enemyLife;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Refills to 50 with no magazine bookkeeping. While "Reload_" plays, Shoot and checkhit ignore
    /// fire input.
    /// </summary>
    public virtual void Reload()
    {
        ammo = 50;
        player.GetComponent<Animation>()["Reload_"].layer = 8;
        player.GetComponent<Animation>().Play("Reload_", PlayMode.StopAll);
        GetComponent<AudioSource>().PlayOneShot(ReloadSound);
    }

    /// <summary>
    /// Takes exactly one round when not reloading and the magazine is not empty; otherwise it
    /// changes nothing.
    /// </summary>
    public virtual void Shoot()
    {
        if (!player.GetComponent<Animation>().IsPlaying("Reload_"))
        {
            if (ammo > 0)
                ammo--;
        }
    }
    /// <summary>
    /// The call adds one kill; each kill schedules its own call.
    /// </summary>
    public virtual void enemycounter()
    {
        enemys.enemycount++;
    }
    public virtual void reset()
    {
        istry = true;
        myTimer = 2;
    }
    /// <summary>
    /// Pairs with reset: this sets istry false and schedules reset 0.5 s later, which sets it true
    /// and refills myTimer to 2. Update requests this every frame while myTimer is at least 1.5, so
    /// several reset calls can be queued at once, since Invoke does not merge them.
    /// </summary>
    public virtual  void reset1()
    {
        istry = false;
        Invoke("reset", 0.5f);
    }

    public virtual void Main()
    {
    }
}
