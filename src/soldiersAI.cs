/*
 * Drives one enemy soldier. Each frame Update turns the model toward player and moves toward it
 * while out of attackDist. Once within range, and while deathbool is false, it stops and calls
 * Attack. Attack faces the target, plays the attack clip, casts a ray and drains
 * GameController.MAX_HEALTH at a per-scene rate while the ray hits the player-tagged collider. The
 * first attack starts a repeating Anim call that spawns muzzle flashes, and death sets deathbool,
 * plays Die and destroys the object after five seconds.
 */
using UnityEngine;

public class soldiersAI : MonoBehaviour
{
	public Transform player,target;
	public Transform model;
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;
	public AnimationClip moveAnim, attackAnim,dieAnim,idleAnim;
	public AudioClip enemyFootStep, enemyAttack1, enemyAttack2;
	private float tempspeed;
	public float localSpeed = 9;
	/// <summary>
	/// Set once the attack clip is first seen playing, so the repeating Anim call is started only
	/// once per soldier.
	/// </summary>
	private bool isAttackAnimationStart;
	public float attackDist = 5;
	/// <summary>
	/// Static fields are shared by every soldier in the scene. deathbool is each soldier's own: it
	/// ends only this soldier's attack.
	/// </summary>
	public static float currentHealth;
	public static bool startEnemyPlayerAttack;
	/// <summary>
	/// Ray origin height above this soldier's position, chosen per scene in Attack; any other scene
	/// keeps the earlier value, 0 at first.
	/// </summary>
	float ydec;
	public bool deathbool;
	void Start ()
	{
		// Remember the inspector speed, since Update zeroes localSpeed while attacking and copies
		// this back once the player leaves range.
		tempspeed = localSpeed;
		model.GetComponent<Animation> ()[moveAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation> ()[attackAnim.name].wrapMode = WrapMode.Once;
		deathbool = false;

	}
	void Update ()
	{
		
		// Inside attackDist the chase does nothing; the attack block below handles that range.
		if (Vector3.Distance (model.position, player.position) <= attackDist) {
			
		   } else {
			// Out of range while any listed death clip plays: pin the body and stop the walk and
			// attack clips instead of chasing.
			if (model.GetComponent<Animation> ().IsPlaying ("Daying_on_back") ||
				model.GetComponent<Animation> ().IsPlaying ("Daying_on_belt")  ||
				model.GetComponent<Animation> ().IsPlaying ("MG_Die_on_back")  ||
				model.GetComponent<Animation> ().IsPlaying ("MG_Die_on_belt")  ||
				model.GetComponent<Animation> ().IsPlaying ("Daying_squat")    ||
				model.GetComponent<Animation> ().IsPlaying ("Daying_lying")   ||
				model.GetComponent<Animation> ().IsPlaying ("MG_Die_belly")    ||
				model.GetComponent<Animation> ().IsPlaying ("MG_Die_squat")   ||
				model.GetComponent<Animation> ().IsPlaying ("Die")) {

				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				model.GetComponent<Animation> ().Stop (moveAnim.name);
				model.GetComponent<Animation> ().Stop (attackAnim.name);
			} else {

				player = player.transform;				
				// Determine which direction to rotate towards
				//in the direction we are moving in
				// so the step is smooth
				model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (player.position - model.position), Time.deltaTime * 9);					
				// Keep the object straight up, so sharp turns don't make it tilt
				model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);

				// Moves the root transform, while the rotation above turns only model; at
				// localSpeed 9 and 60 fps that is 0.15 units per frame.
				transform.position =  Vector3.MoveTowards (transform.position, player.transform.position, localSpeed * Time.deltaTime);
				model.GetComponent<Animation> ().Play (moveAnim.name);

			}
		}
		// Checked every frame after the chase block; once deathbool is set, this soldier attacks
		// no more.
		if (Vector3.Distance (model.position, player.position) <= attackDist && !deathbool) {
			localSpeed = 0;
			Attack ();
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;

		} else {
			// Outside range or dead, the attack clip drops to layer -1 and the chase speed comes
			// back.
			model.GetComponent<Animation> () [attackAnim.name].layer = -1;
			localSpeed = tempspeed;

		}

	}
	/// <summary>
	/// Stops walking and plays the idle clip on layer 7.
	/// </summary>
	void idle ()
	{
		model.GetComponent<Animation> ().Stop (moveAnim.name);
		model.GetComponent<Animation> () [idleAnim.name].layer = 7;
		model.GetComponent<Animation> ().Play (idleAnim.name);

	
	}
	void Attack ()
	{

		// The target is looked up by object name on every attack frame, while the chase uses the
		// player field.
		target = GameObject.Find ("player").transform;
		Vector3 BulletFlyDirection = target.position - transform.position;

		Quaternion BulletToRotation = Quaternion.LookRotation (BulletFlyDirection * 2f);
		// Zeroing the x and z parts keeps only a turn about the vertical axis, so the soldier
		// faces the target without pitching.
		BulletToRotation.x = 0;
		BulletToRotation.z = 0;
		transform.rotation = BulletToRotation;

	
		model.GetComponent<Animation> ().Stop (moveAnim.name);
		model.GetComponent<Animation> ().Stop (idleAnim.name);
		// The attack clip starts on layer 9 and is moved to layer 1 at the end once damage has
		// been checked.
		model.GetComponent<Animation> () [attackAnim.name].layer = 9;
		model.GetComponent<Animation> () [attackAnim.name].speed = 0.7f;
		model.GetComponent<Animation> ().Play (attackAnim.name);
		Vector3 direction = target.position - transform.position;

		RaycastHit hit;
		// No ray or damage once health is below zero or while paused or on the in-app screen; the
		// attack clip still plays.
		if (GameController.MAX_HEALTH < 0) {
			
		} else if (GameController.isPause || GameController.showInAppScreen) {
			
		} else {
			if (Application.loadedLevelName == "scene1")
				ydec = 2.0f;
			else if (Application.loadedLevelName == "scene2")
				ydec = 0.7f;
			else if (Application.loadedLevelName == "scene3")
				ydec = 0.7f;
			else if (Application.loadedLevelName == "scene4")
				ydec = 0.7f;
			// In scene1, for example, the ray starts 2 units above the soldier's pivot and points
			// at the target's position.
			if (Physics.Raycast (transform.position + new Vector3 (0, ydec, 0), direction, out hit)) {
				if (hit.collider.tag == "player") {

					// Damage is applied every frame the ray hits, scaled by the frame time, so
					// scene4 removes 36 health per second whatever the frame rate.
					if (Application.loadedLevelName == "scene1")
						GameController.MAX_HEALTH -= 12f * Time.deltaTime;
					else if (Application.loadedLevelName == "scene2")
						GameController.MAX_HEALTH -= 12f * Time.deltaTime;
					else if (Application.loadedLevelName == "scene3")
						GameController.MAX_HEALTH -= 18f * Time.deltaTime;
					else if (Application.loadedLevelName == "scene4")
						GameController.MAX_HEALTH -= 36f * Time.deltaTime;
					Vector3 inDirection = hit.point - transform.position;
					Vector3 outDirection = Vector3.Reflect (inDirection, hit.normal);
					Debug.DrawLine (transform.position, hit.point, Color.red);
					Debug.DrawRay (hit.point, outDirection, Color.green);
				}
			}
		
			// Runs Anim at once and then every 0.5 s; Anim spawns a flash only on calls where the
			// attack clip is playing.
			if (model.GetComponent<Animation> ().IsPlaying (attackAnim.name) && !isAttackAnimationStart) {
				InvokeRepeating ("Anim", 0, 0.5f);
				isAttackAnimationStart = true;
			}
		

			model.GetComponent<Animation> () [attackAnim.name].layer = 1;
		}
	}

	void death ()
	{
		deathbool = true;
		// Die is played on this object's own Animation rather than on model, on layer 50 and with
		// every other clip stopped.
		this.gameObject.GetComponent<Animation> () ["Die"].layer = 50;
		this.gameObject.GetComponent<Animation> ().Play ("Die", PlayMode.StopAll);
		Destroy (this.gameObject, 5.0f);

	}


	void Anim ()
	{
		// No flash while Die plays; each flash clone is destroyed after 0.07 s.
		if (model.GetComponent<Animation> ().IsPlaying (attackAnim.name)&& !model.GetComponent<Animation> ().IsPlaying ("Die")) {
			GameObject muzzelFlashClone = Instantiate (muzzelFlash, muzzelFlashPosition.transform.position, muzzelFlashPosition.transform.rotation) as GameObject;
			Destroy (muzzelFlashClone, 0.07f);
		}
	}
}
