/*
 * Plays a scripted car arrival that hands control to the player. Update drives the car forward and
 * spins every object tagged wheel. Reaching a trigger tagged pt1 stops the car and mutes it. Timed
 * Invoke calls then show the player after 2 s, play the reload animation 0.5 s later, and 4 s
 * after that enable the player's scripts, the enemies and the helicopter and switch cameras.
 */
using UnityEngine;

[System.Serializable]
public class move_car : MonoBehaviour
{
	
	private float speed = 4.0f;
	public GameObject player;
	public Camera cam1;
	public Camera cam2;
	public GameObject[] wheels;
	private float wheelRadius = 2;
	private bool zoomIt;
	public GameObject car;
	public GameObject enemies1;
	public GameObject heli;
	public AudioClip ReloadSound;

	public AudioClip carAudio;
	
	
	public void Start() {

   		// Sets the scene to run at normal speed even if the time scale was changed before it
   		// loaded.
   		Time.timeScale = 1;
   		
		player.SetActive(false);
        zoomIt = false;
        GameController.hideBullets=true;
        patrolBehavior_player2.showFirebutton=false;
        
        // Any stored value other than "False" turns sound on and stores "True".
        if (PlayerPrefs.GetString("SoundOn") == "False")
      		AudioListener.volume=0;
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }
        
    }
	public void Update ()
	{
		 // The wheels are looked up each frame, so every active object tagged wheel is spun.
		 wheels = GameObject.FindGameObjectsWithTag("wheel");
       
        transform.Translate(0, 0, Time.deltaTime * speed);
		foreach (GameObject wheel in wheels)
        {
           
           GetComponent<AudioSource>().PlayOneShot(carAudio,2);
           
           float distance = speed * Time.deltaTime;
   
                float circumference = 2.0f * Mathf.PI * wheelRadius;
                // At speed 4 and a 0.02 s frame the car moves 0.08; the circumference is about
                // 12.57, giving 0.0064 turns, or about 2.3 degrees.
                float wheelRotation = distance / circumference;
                float angle = wheelRotation * 360;                    // Rotation in degrees
   
                wheel.transform.Rotate(angle,0,0);
        }
        
        if(zoomIt==true)
		cam2.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,50,Time.deltaTime*4);
	}
	
	public void OnTriggerEnter (Collider collider)
	{
	
		if(collider.gameObject.tag =="pt1")
		{	
		
			GetComponent<AudioSource>().volume=0;
			// Setting speed to 0 also stops the wheel spin, since the angle is derived from it.
			speed=0;
			
			Invoke("setActiveplayer",2);
			
		}
	}
	
	public void setActiveplayer()
	{
		
		player.SetActive(true);
		player.transform.position=new Vector3(player.transform.position.x,player.transform.position.y,player.transform.position.z);
		Invoke("playPlayerAnim",0.5f);
		
	}
	
	public void playPlayerAnim()
	{
		player.GetComponent<Animation>()["Reload_"].layer=1;
		player.GetComponent<Animation>().Play("Reload_");
		// The car's own source is muted, so the reload sound plays at the player.
		AudioSource.PlayClipAtPoint(ReloadSound, player.transform.position);
		
		Invoke("playerMove",4);
	}
	
	public void setActiveCamera()
	{
	cam2.gameObject.SetActive(false);
	cam1.gameObject.SetActive(true);	
	}
	
	public void playerMove()
	{
	
		player.GetComponentInChildren<patrolBehavior_player2>().enabled=true;
		player.GetComponentInChildren<rotationlimit>().enabled=true;
		
		enemies1.SetActive(true);
		heli.SetActive(true);
		cam2.gameObject.SetActive(false);
		cam1.gameObject.SetActive(true);
		
	}
	
}
