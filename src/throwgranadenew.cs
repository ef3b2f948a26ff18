/*
 * Shows a grenade button. When it is pressed, it turns the player to a fixed angle for the current
 * patrol point, plays the throw clip and, after 1.5 seconds, launches a grenade along a stepped
 * arc. OnGUI draws nothing unless showGrenadeBtn is true and at least one object with any of the
 * eight enemy tags exists. A click sets isgrenade, picks Euler angles from the scene name and that
 * scene's patrol index, and schedules throwGrenade, which starts the SimulateProjectile coroutine.
 * The coroutine takes the targetArray entry for the same index, enables its collider, spawns
 * prefebG at grenadePostion and moves it each frame until the computed flight time has passed.
 */
using UnityEngine;
using System.Collections;

public class throwgranadenew : MonoBehaviour {
	/// <summary>
	/// Static flags shared with other scripts; Start clears both each time this component starts.
	/// </summary>
	public static bool showGrenadeBtn;
	public GameObject grenade;
	public AnimationClip gernadethru;
	public Transform mainplayer;
	GameObject target;
	public GameObject grenadePostion;

	private GameObject  prefebgrenade; 

	public GameObject prefebG;
	public GUISkin fireb;
	public Texture grenadeTexture;
	public static bool isgrenade;
	Transform Targt;
	/// <summary>
	/// Launch angle in degrees and downward acceleration used for the arc in SimulateProjectile.
	/// </summary>
	private float firingAngle = 45.0f; 
	private float gravity = 9.8f; 
	/// <summary>
	/// Indexed by patrol point: scene1 reads indices 0 to 7, and scene2 and scene3 read 0 to 4, so
	/// the array needs that many entries for its scene.
	/// </summary>
	public Transform[] targetArray;
	public Texture hidebutton;
	
	void Start () { 
		
		showGrenadeBtn = false;	
		isgrenade = false;
		
		
		// The throw clip goes on layer 1 so it plays over the player's clips on layer 0.
		mainplayer.GetComponent<Animation>()[gernadethru.name].layer = 1;

	}
	
	// Update is called once per frame
	void  Update (){

	}
	
	void OnGUI(){
	
		if (!showGrenadeBtn)
			return;

		// Counts objects under eight tags on every OnGUI call; when the total is zero, no button
		// is drawn.
		if (GameObject.FindGameObjectsWithTag ("rifleenemy").Length
		    + GameObject.FindGameObjectsWithTag ("rifleenemy2").Length
		    + GameObject.FindGameObjectsWithTag ("rifleenemy3").Length
		    + GameObject.FindGameObjectsWithTag ("rifleenemy4").Length
		    + GameObject.FindGameObjectsWithTag ("gunenemy").Length
		    + GameObject.FindGameObjectsWithTag ("gunenemy2").Length
		    + GameObject.FindGameObjectsWithTag ("gunenemy3").Length
		    + GameObject.FindGameObjectsWithTag ("gunenemy4").Length == 0)
			return;

		// True during the first second of every two, so this button blinks: at Time.time 4.3 it
		// shows, and at 5.3 it does not.
		if (Time.time % 2 < 1) {
			if (GUI.Button (new Rect (Screen.width * 0.80f, Screen.height * 0.4f, Screen.width * 0.13f, Screen.width * 0.13f), grenadeTexture, fireb.customStyles [0])) { 

				isgrenade = true;
			
				// Angles are fixed per scene and patrol index. An index with no entry, or a scene
				// other than the three named, leaves the player's rotation unchanged.
				if (Application.loadedLevelName == "scene1") {
					if (PatrolBehavior.patrolPointIndex == 0)
						mainplayer.transform.eulerAngles = new Vector3 (3.5f, 302.1996f, 0.0f);

					if (PatrolBehavior.patrolPointIndex == 1)
						mainplayer.transform.eulerAngles = new Vector3 (3.000001f, 248.6413f, 0.0f);

					if (PatrolBehavior.patrolPointIndex == 2)
						mainplayer.transform.eulerAngles = new Vector3 (5.750001f, 245.3843f, 2.145228e-07f);

					if (PatrolBehavior.patrolPointIndex == 3)
						mainplayer.transform.eulerAngles = new Vector3 (1.200001f, 292.7113f, -5.337256e-08f);

					if (PatrolBehavior.patrolPointIndex == 4)
						mainplayer.transform.eulerAngles = new Vector3 (0.4999982f, 335.6607f, 6.670361e-09f);
				} else if (Application.loadedLevelName == "scene2") {
					if (patrolBehavior_player2.patrolPointIndex == 0)
						mainplayer.transform.eulerAngles = new Vector3 (3.700001f, 44.88703f, 0.0f);
				
					if (patrolBehavior_player2.patrolPointIndex == 1)
						mainplayer.transform.eulerAngles = new Vector3 (3.6f, 51.81189f, 0.0f);
				
					if (patrolBehavior_player2.patrolPointIndex == 2)
						mainplayer.transform.eulerAngles = new Vector3 (1.2f, 116.6865f, 0.0f);
				
					if (patrolBehavior_player2.patrolPointIndex == 3)
						mainplayer.transform.eulerAngles = new Vector3 (8.700002f, 80.69196f, 0.0f);
				
					if (patrolBehavior_player2.patrolPointIndex == 4)
						mainplayer.transform.eulerAngles = new Vector3 (4.799999f, 57.44993f, 0.0f);
				} else if (Application.loadedLevelName == "scene3") {
					if (patrolbehavior_player3.patrolPointIndex == 0)
						mainplayer.transform.eulerAngles = new Vector3 (5.999996f, 170.4833f, 0.0f);
				
					if (patrolbehavior_player3.patrolPointIndex == 1)
						mainplayer.transform.eulerAngles = new Vector3 (7.8f, 230.4788f, 0.0f);
				
					if (patrolbehavior_player3.patrolPointIndex == 2)
						mainplayer.transform.eulerAngles = new Vector3 (358.2f, 171.5491f, 0.0f);
				
					if (patrolbehavior_player3.patrolPointIndex == 3)
						mainplayer.transform.eulerAngles = new Vector3 (0.6000022f, 104.6976f, 0.0f);
				
					if (patrolbehavior_player3.patrolPointIndex == 4)
						mainplayer.transform.eulerAngles = new Vector3 (4.200001f, 134.8408f, -2.140182e-07f);
				}

			
				// The throw clip starts now, and the grenade leaves 1.5 s later when throwGrenade
				// runs.
				mainplayer.GetComponent<Animation>().Play(gernadethru.name);
			
				Invoke ("throwGrenade", 1.5f);
			}
		}

		// Drawn on every call in the same rect as the blinking button, with hidebutton, and a
		// click runs the same steps.
		if (GUI.Button (new Rect (Screen.width * 0.80f, Screen.height * 0.4f, Screen.width * 0.13f, Screen.width * 0.13f), hidebutton, fireb.customStyles [0])) { 
			
			isgrenade = true;
			
			if (Application.loadedLevelName == "scene1") {
				if (PatrolBehavior.patrolPointIndex == 0)
					mainplayer.transform.eulerAngles = new Vector3 (3.5f, 302.1996f, 0.0f);
			
				if (PatrolBehavior.patrolPointIndex == 1)
					mainplayer.transform.eulerAngles = new Vector3 (3.000001f, 248.6413f, 0.0f);
			
				if (PatrolBehavior.patrolPointIndex == 2)
					mainplayer.transform.eulerAngles = new Vector3 (5.750001f, 245.3843f, 2.145228e-07f);
			
				if (PatrolBehavior.patrolPointIndex == 3)
					mainplayer.transform.eulerAngles = new Vector3 (1.200001f, 292.7113f, -5.337256e-08f);
			
				if (PatrolBehavior.patrolPointIndex == 4)
					mainplayer.transform.eulerAngles = new Vector3 (0.4999982f, 335.6607f, 6.670361e-09f);
			} else if (Application.loadedLevelName == "scene2") {
				if (patrolBehavior_player2.patrolPointIndex == 0)
					mainplayer.transform.eulerAngles = new Vector3 (3.700001f, 44.88703f, 0.0f);
				
				if (patrolBehavior_player2.patrolPointIndex == 1)
					mainplayer.transform.eulerAngles = new Vector3 (3.6f, 51.81189f, 0.0f);
				
				if (patrolBehavior_player2.patrolPointIndex == 2)
					mainplayer.transform.eulerAngles = new Vector3 (1.2f, 116.6865f, 0.0f);
				
				if (patrolBehavior_player2.patrolPointIndex == 3)
					mainplayer.transform.eulerAngles = new Vector3 (8.700002f, 80.69196f, 0.0f);
				
				if (patrolBehavior_player2.patrolPointIndex == 4)
					mainplayer.transform.eulerAngles = new Vector3 (4.799999f, 57.44993f, 0.0f);
			} else if (Application.loadedLevelName == "scene3") {
				if (patrolbehavior_player3.patrolPointIndex == 0)
					mainplayer.transform.eulerAngles = new Vector3 (5.999996f, 170.4833f, 0.0f);
				
				if (patrolbehavior_player3.patrolPointIndex == 1)
					mainplayer.transform.eulerAngles = new Vector3 (7.8f, 230.4788f, 0.0f);
				
				if (patrolbehavior_player3.patrolPointIndex == 2)
					mainplayer.transform.eulerAngles = new Vector3 (358.2f, 171.5491f, 0.0f);
				
				if (patrolbehavior_player3.patrolPointIndex == 3)
					mainplayer.transform.eulerAngles = new Vector3 (0.6000022f, 104.6976f, 0.0f);
				
				if (patrolbehavior_player3.patrolPointIndex == 4)
					mainplayer.transform.eulerAngles = new Vector3 (4.200001f, 134.8408f, -2.140182e-07f);
			}
			
			
			mainplayer.GetComponent<Animation>().Play(gernadethru.name);
			
			Invoke ("throwGrenade", 1.5f);
		}
	}
	/// <summary>
	/// Starts the coroutine by name, so the flight runs across frames.
	/// </summary>
	void throwGrenade()
	{
		StartCoroutine("SimulateProjectile");
			
	}
	IEnumerator SimulateProjectile()
	{ 



		// The target comes from the current scene's patrol index, and its collider is turned on.
		// If no case matches, Targt keeps the target from an earlier throw.
		if (Application.loadedLevelName == "scene1") {
			if (PatrolBehavior.patrolPointIndex == 0) {
				Targt = targetArray [0];
				targetArray [0].GetComponent<Collider> ().enabled = true;
			}
		
			if (PatrolBehavior.patrolPointIndex == 1) {
				Targt = targetArray [1];
				targetArray [1].GetComponent<Collider> ().enabled = true;
			}
		
			if (PatrolBehavior.patrolPointIndex == 2) {
				Targt = targetArray [2];
				targetArray [2].GetComponent<Collider> ().enabled = true;
			}
		
			if (PatrolBehavior.patrolPointIndex == 3) {
				Targt = targetArray [3];
				targetArray [3].GetComponent<Collider> ().enabled = true;
			}
		
			if (PatrolBehavior.patrolPointIndex == 4) {
				Targt = targetArray [4];
				targetArray [4].GetComponent<Collider> ().enabled = true;
			}
		
			if (PatrolBehavior.patrolPointIndex == 5) {
				Targt = targetArray [5];
				targetArray [5].GetComponent<Collider> ().enabled = true;
			}
		
			if (PatrolBehavior.patrolPointIndex == 6) {
				Targt = targetArray [6];
				targetArray [6].GetComponent<Collider> ().enabled = true;
			}
		
			if (PatrolBehavior.patrolPointIndex == 7) {
				Targt = targetArray [7];
				targetArray [7].GetComponent<Collider> ().enabled = true;
			}
		} else if (Application.loadedLevelName == "scene2") {
			if (patrolBehavior_player2.patrolPointIndex == 0) {
				Targt = targetArray [0];
				targetArray [0].GetComponent<Collider> ().enabled = true;
			}
		
			if (patrolBehavior_player2.patrolPointIndex == 1) {
				Targt = targetArray [1];
				targetArray [1].GetComponent<Collider> ().enabled = true;
			}
		
			if (patrolBehavior_player2.patrolPointIndex == 2) {
				Targt = targetArray [2];
				targetArray [2].GetComponent<Collider> ().enabled = true;
			}
		
			if (patrolBehavior_player2.patrolPointIndex == 3) {
				Targt = targetArray [3];
				targetArray [3].GetComponent<Collider> ().enabled = true;
			}
		
			if (patrolBehavior_player2.patrolPointIndex == 4) {
				Targt = targetArray [4];
				targetArray [4].GetComponent<Collider> ().enabled = true;
			}
		} else if (Application.loadedLevelName == "scene3") {
			if (patrolbehavior_player3.patrolPointIndex == 0) {
				Targt = targetArray [0];
				targetArray [0].GetComponent<Collider> ().enabled = true;
			}
		
			if (patrolbehavior_player3.patrolPointIndex == 1) {
				Targt = targetArray [1];
				targetArray [1].GetComponent<Collider> ().enabled = true;
			}
		
			if (patrolbehavior_player3.patrolPointIndex == 2) {
				Targt = targetArray [2];
				targetArray [2].GetComponent<Collider> ().enabled = true;
			}
		
			if (patrolbehavior_player3.patrolPointIndex == 3) {
				Targt = targetArray [3];
				targetArray [3].GetComponent<Collider> ().enabled = true;
			}
		
			if (patrolbehavior_player3.patrolPointIndex == 4) {
				Targt = targetArray [4];
				targetArray [4].GetComponent<Collider> ().enabled = true;
			}
		}

		// A new grenade is created on each throw, and print logs it to the console.
		prefebgrenade = Instantiate(prefebG,grenadePostion.transform.position,grenadePostion.transform.rotation)as GameObject;
		print (prefebgrenade);
		prefebgrenade.transform.position=grenadePostion.transform.position+new Vector3(0,0f,0);  
		
		// projectile_Velocity is d·g / sin(2θ), the squared launch speed from the range formula.
		// At 45° sin(90°) is 1, so d = 10 gives 98, a speed of about 9.9 and Vx = Vy ≈ 7.0.
		float target_Distance = Vector3.Distance(prefebgrenade.transform.position, Targt.transform.position);
		float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
		float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
		// Flight time is distance over Vx: about 10 / 7.0 ≈ 1.43 s in that example.
		float flightDuration = target_Distance / Vx;
		// Points the grenade's forward axis at the target, so the local z step below moves toward
		// it.
		prefebgrenade. transform.rotation = Quaternion.LookRotation(Targt.position - prefebgrenade.transform.position);
		
		float elapse_time = 0;
		// The loop ends once frame times add up to flightDuration, and the grenade stays where the
		// last step put it.
		while (elapse_time < flightDuration)
		{	
			// Translate uses the grenade's local axes: up by Vy/1.6 − g·t and forward by Vx·1.65
			// per second. Forward travel over the loop is about 1.65 × target_Distance. The up
			// term turns negative at t = Vy/(1.6·g), about 0.45 s when Vy is 7.0.
			prefebgrenade.transform.Translate(0, (Vy/1.6f - (gravity * elapse_time)) * Time.deltaTime, Vx*1.65f * Time.deltaTime);
			elapse_time += Time.deltaTime;
			// Resumes next frame, so each step uses that frame's deltaTime.
			yield return null; 
		}
	}	
}
