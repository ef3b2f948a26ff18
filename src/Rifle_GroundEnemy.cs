/*
 * Drives a rifle enemy that runs at the player and shoots once close enough. Each frame Update
 * measures the model's distance to the player against attackDist. Beyond it, the Rigidbody is
 * turned toward the player, moved forward and given the move clip. Within it, speed drops to zero,
 * the body is frozen and Attack runs. Attack plays the attack clip and, the first time that clip
 * is seen playing, schedules Anim every half second. Anim shows the muzzle flash and casts a ray
 * that lowers GameController.MAX_HEALTH when it strikes the collider tagged "player".
 */
using UnityEngine;

[System.Serializable]
public class Rifle_GroundEnemy : MonoBehaviour
{
	/// <summary>
	/// Update chases and measures distance against this reference. Attack ignores it and looks up
	/// its own target by name.
	/// </summary>
	public Transform player;
	public Transform target;
	public Transform model;
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;
	public AnimationClip moveAnim; 
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;
	public AnimationClip idleAnim;
	
	public AudioClip enemyFootStep;
	public AudioClip enemyAttack1;
	public AudioClip enemyAttack2;
	
	
	/// <summary>
	/// Holds the inspector speed so it can be restored after the in-range branch sets localSpeed to
	/// zero.
	/// </summary>
	private float tempspeed;
	public float localSpeed=9;
	private bool isEnemyHit = false;
	private bool isEnemyRun = false;
	/// <summary>
	/// Static, so one value is shared by every instance of this class.
	/// </summary>
	[System.NonSerialized]public static bool isEnemyHitPlayer = false;
	
	private bool isAttackAnimationStart = false;

	private float damage=0.5f;
	public float attackDist=5;
	
	[System.NonSerialized]public static float currentHealth;
	/// <summary>
	/// Gates the clip and the firing in Attack. Because it is static, one assignment switches every
	/// rifle enemy at once.
	/// </summary>
	[System.NonSerialized]public static bool startEnemyPlayerAttack = false;
	
	/// <summary>
	/// Height of the ray origin above the transform. It stays 0 unless the loaded scene is one of
	/// the three named in Anim.
	/// </summary>
	float ydec;
	
	public virtual void  Start ()
	{
		tempspeed = localSpeed;
		// The move clip loops across frames, while the attack clip stops by itself after one pass.
		model.GetComponent<Animation>()[moveAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Once;
	}
 	
	
	public virtual void  Update ()
	{
		
		
		if(Vector3.Distance(model.position, player.position) > attackDist)
		{
			
			// While any listed death clip plays, the body is pinned and the move and attack clips
			// are stopped, so the enemy neither slides nor starts running again.
			if(model.GetComponent<Animation>().IsPlaying("Daying_on_back") || 
			model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || 
			model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") 
			|| model.GetComponent<Animation>().IsPlaying("Daying_squat")|| model.GetComponent<Animation>().IsPlaying("Daying_lying")
			|| model.GetComponent<Animation>().IsPlaying("MG_Die_belly")|| model.GetComponent<Animation>().IsPlaying("MG_Die_squat")||model.GetComponent<Animation>().IsPlaying("Die"))
			{
				gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
				model.GetComponent<Animation>().Stop(moveAnim.name);
				model.GetComponent<Animation>().Stop(attackAnim.name);
			}
			else
			{
			isEnemyHitPlayer = false;
			// The freeze set in range is lifted so the chase can move the body; it stays upright.
			gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotation;
		// A factor of deltaTime * 9 turns about 15% of the remaining angle per frame at 60 fps
		// (1/60 * 9 = 0.15). The next line then drops pitch and roll.
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		
		// Forward in world space with length localSpeed. Scaled by deltaTime this gives 9 * 1/60 =
		// 0.15 units per frame at the default speed.
		Vector3 velocity = model.TransformDirection(0, 0, localSpeed);
			gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3(gameObject.GetComponent<Rigidbody>().position.x,gameObject.GetComponent<Rigidbody>().position.y,gameObject.GetComponent<Rigidbody>().position.z) + velocity * Time.deltaTime);
			model.GetComponent<Animation>().Play(moveAnim.name);
			}
		
			// Only this method sets the flag and nothing in this class clears it, so the footstep
			// plays a single time, 0.1 s after the first frame out of range.
			if(!isEnemyRun){
				isEnemyRun = true;
				Invoke("EnemyRun",0.1f);
			}
		}
	
	if(Vector3.Distance(model.position, player.position) > attackDist)
	{
		// Layer -1 keeps the attack clip below the move clip while chasing.
		model.GetComponent<Animation>()[attackAnim.name].layer = -1;
		localSpeed = tempspeed;
	}
	else
	{
			// Speed is zeroed before Attack, and the body is frozen after it.
			localSpeed=0;
			Attack();
			gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
	}
}
	
	public virtual void  idle (){
		model.GetComponent<Animation>().Stop(moveAnim.name);
		// Layer 7 lets idle override clips on lower layers.
		model.GetComponent<Animation>()[idleAnim.name].layer = 7;
		model.GetComponent<Animation>().Play(idleAnim.name);
		
	}
	
	public virtual void  Attack ()
	{
		// The target is looked up by object name on every call.
		target = GameObject.Find("player").transform;
		Vector3 toTarget = (target.position-transform.position);
        
		// LookRotation only uses the direction, so the factor of 2 does not change the result.
		Quaternion rotation = Quaternion.LookRotation(toTarget*2f);
		rotation.x = 0;
		rotation.z = 0;
        
		this.transform.rotation = rotation;
		
		
		if(startEnemyPlayerAttack){
			model.GetComponent<Animation>().Stop(moveAnim.name);
			model.GetComponent<Animation>().Stop(idleAnim.name);
		model.GetComponent<Animation>()[attackAnim.name].layer = 9;
		model.GetComponent<Animation>()[attackAnim.name].speed = 0.7f;
		model.GetComponent<Animation>().Play(attackAnim.name);
		// The flag is never cleared, so each instance starts the repeating Anim only once.
		if(model.GetComponent<Animation>().IsPlaying(attackAnim.name) && !isAttackAnimationStart)
		{
		InvokeRepeating("Anim",0F,0.5f);
		isAttackAnimationStart = true;
		}
		
		model.GetComponent<Animation>()[attackAnim.name].layer =1 ;
	}
	
	
}
	
	
	public virtual void  EnemyHitPlayer (){
		
		// The integer overload excludes the upper bound, so this yields 0 or 1 with equal odds.
		int randomSound = Random.Range(0,2);
		
		if(randomSound == 0)
				GetComponent<AudioSource>().PlayOneShot(enemyAttack1, 2);
			else
				GetComponent<AudioSource>().PlayOneShot(enemyAttack2, 2);
	}
	
	public virtual void  EnemyRun (){
		GetComponent<AudioSource>().PlayOneShot(enemyFootStep, 5);
	}
	
	public virtual void  Anim (){
		
		if(model.GetComponent<Animation>().IsPlaying(attackAnim.name) && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") 
		&& !model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") 
		&& !model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt")&& !model.GetComponent<Animation>().IsPlaying("Daying_squat")
		&& !model.GetComponent<Animation>().IsPlaying("Daying_lying") && !model.GetComponent<Animation>().IsPlaying("MG_Die_belly"))
		{
		GameObject flash = (GameObject)Instantiate(muzzelFlash, muzzelFlashPosition.transform.position, muzzelFlashPosition.transform.rotation);
			Destroy(flash, 0.07f);
			
			
			Vector3 toPlayer = player.position-transform.position;
			RaycastHit hitTemp;
			
			// The ray origin is raised by a per-scene height.
			if(Application.loadedLevelName=="scene1")
				ydec=2;
			else if(Application.loadedLevelName=="scene2" || Application.loadedLevelName=="scene3")
				ydec =0.7f;
			
			if(Physics.Raycast(transform.position + new Vector3(0,ydec,0), toPlayer, out hitTemp)){
				if(hitTemp.collider.tag == "player"){
					if(Application.loadedLevelName=="scene1"){
						// Each hit removes a fixed amount. At one shot per 0.5 s, that is 0.4
						// health per second in scene1 and scene2, and 0.6 in scene3.
						GameController.MAX_HEALTH -=0.2f;}
					else if(Application.loadedLevelName=="scene2")
						GameController.MAX_HEALTH -=0.2f;
					else if(Application.loadedLevelName=="scene3")
						GameController.MAX_HEALTH -=0.3f;
				
					
					// The reflection is only drawn as editor debug lines.
					Vector3 vecs = hitTemp.point - transform.position;
					Vector3 reflection = Vector3.Reflect(vecs, hitTemp.normal);
				
				
					Debug.DrawLine(transform.position, hitTemp.point, Color.red);
					Debug.DrawRay(hitTemp.point, reflection, Color.green);
				}
			}
		}
	}
}
