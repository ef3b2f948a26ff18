/*
 * Plays a scripted jeep arrival on terrain. Update moves the jeep along its local -z at three
 * times speed, and LateUpdate then snaps it to the terrain height. A trigger tagged pt1 stops the
 * jeep, spawns dust for 3 s, sets the shared weelsbool and customcamera2.SecondaryView flags, and
 * starts a chain of timed calls. After 2 s the trooper model is swapped for the player, 0.5 s
 * later the reload plays, and 4 s after that the player's scripts and the enemies are enabled and
 * cam2 takes over.
 */
using UnityEngine;

[System.Serializable]
public class move_jeep : MonoBehaviour
{
	
	private float speed = 5.0f;
	public GameObject player;
	public GameObject marineTrooperModel;
	public Camera cam1;
	public Camera cam2;
	public GameObject[] wheels;
	private float wheelRadius = 2;
	private bool zoomIt;
	[System.NonSerialized]
	public static bool weelsbool = false;
	public GameObject car;
	public GameObject enemies1;
	
	public AudioClip carAudio;
	public AudioClip brakeAudio;
	public AudioClip ReloadSound;
	
	private GameObject dustEffect1;
	private GameObject dustEffect2;
	private GameObject dustEffect3;
	private GameObject dustEffect4;
	
	public GameObject PrefabDust;
	
	public void Start() {

   		Time.timeScale = 1;
   		
		player.SetActive(false);
        zoomIt = false;
        weelsbool=false;
        GameController.hideBullets=true;
        patrolbehavior_player3.showFirebutton=false;
        
        if (PlayerPrefs.GetString("SoundOn") == "False")
      		AudioListener.volume=0;
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }
        
      GetComponent<AudioSource>().PlayOneShot(carAudio,2);
        
    }
	public void Update ()
	{
       // With speed 5, the jeep covers 15 units per second.
       transform.Translate(new Vector3(0, 0, -3) * Time.deltaTime * speed);
       
        if(zoomIt==true)
		cam2.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,50,Time.deltaTime*4);
        
	}
	
	public void OnTriggerEnter (Collider collider)
	{
		
		if(collider.gameObject.name =="trigger1")
		GetComponent<AudioSource>().PlayOneShot(brakeAudio,2);
	
		if(collider.gameObject.tag =="pt1")
		{	
		
			speed=0;
			weelsbool=true;
			dustEffect1 = (GameObject)Instantiate (PrefabDust,collider.transform.position, collider.transform.rotation);
			// Indexes 1 to 3 need at least four wheels assigned.
			dustEffect2 = (GameObject)Instantiate (PrefabDust,wheels[2].transform.position, wheels[2].transform.rotation);
			dustEffect3 = (GameObject)Instantiate (PrefabDust,wheels[3].transform.position, wheels[3].transform.rotation);
			dustEffect4 = (GameObject)Instantiate (PrefabDust,wheels[1].transform.position, wheels[1].transform.rotation);
			Destroy(dustEffect1,3);
			Destroy(dustEffect2,3);
			Destroy(dustEffect3,3);
			Destroy(dustEffect4,3);
			
			customcamera2.SecondaryView=true;
			
			Invoke("setActiveplayer",2);
			
		}
	}
	
	public void setActiveplayer()
	{
	marineTrooperModel.SetActive(false);
	player.SetActive(true);
	customcamera2.SecondaryView=false;
		// Places the player at the terrain height under the jeep while keeping the player's own x
		// and z.
		player.transform.position=new Vector3(player.transform.position.x,Terrain.activeTerrain.SampleHeight(this.transform.position),player.transform.position.z);
		Invoke("playPlayerAnim",0.5f);
		
	}
	
	public void LateUpdate()
    {
    // Running after Update means the height set here is the one rendered each frame.
    transform.position = new Vector3(transform.position.x, Terrain.activeTerrain.SampleHeight(transform.position),transform.position.z);
    }
	
	public void playPlayerAnim()
	{
		player.GetComponent<Animation>()["Reload_"].layer=1;
		player.GetComponent<Animation>().Play("Reload_");
		// Unlike the car, the jeep's audio source is not muted, so the reload sound plays from it.
		GetComponent<AudioSource>().PlayOneShot(ReloadSound);
		
		Invoke("playerMove",4);
	}
	
	public void setActiveCamera()
	{
	cam2.gameObject.SetActive(false);
	cam1.gameObject.SetActive(true);	
	}
	
	public void playerMove()
	{
	// GameObject.Find returns only active objects, so this needs an active object named body.
	GameObject.Find("body").SetActive(false);
		player.GetComponentInChildren<patrolbehavior_player3>().enabled=true;
		player.GetComponentInChildren<rotationlimit>().enabled=true;
		
		enemies1.SetActive(true);
		// Ends on cam2, the reverse of setActiveCamera.
		cam1.gameObject.SetActive(false);
		cam2.gameObject.SetActive(true);
	}
	
	
}
