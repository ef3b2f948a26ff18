/*
 * Drives an enemy that stays where it is, turns to face the player and shoots while the player is
 * inside attackDist. Update does three jobs each frame. It calls Attack in range, casts a damage
 * ray toward the player whenever the static startEnemyAttack flag allows, and, within
 * enemyActivationDistance, turns the model and swaps between chase and attack state. Attack plays
 * the looping attack clip and starts Anim, which only spawns muzzle flashes, so health loss comes
 * from the per-frame ray. parachuteDetach frees this enemy's parachute, and AddBoxCollider must
 * run after it, because it walks the array that parachuteDetach fills.
 */
using UnityEngine;

[System.Serializable]
public class StaticEnemyAI : MonoBehaviour {
	public AnimationClip walkAnim;
	public AnimationClip runAnim;
	public AnimationClip pointingGunAnim;
	public AnimationClip idleAnim;
	public AnimationClip attackAnim;
	public AnimationClip fireAnim;
	
	/// <summary>
	/// These static flags are shared by every instance and are reset in each instance's Start.
	/// </summary>
	[System.NonSerialized]public static bool isRigidBodyAdd=false;
	[System.NonSerialized]public static bool iscolliderAdd=false;
	
	
	
	public AudioClip enemyFootStep;
	public AudioClip enemyAttack1;
	public AudioClip enemyAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	 
	public Transform player;
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	
	public Transform checkHitByEnemy;
	/// <summary>
	/// Keeps the inspector speed so it can be restored after the attack state sets localSpeed to 0.
	/// </summary>
	private float tempspeed;
	public float localSpeed = 5f;
	
	
	
	public float attackDist =5;
	
	private float time;
	private float alpha;
	private bool isEnemyHit = false;
	private bool isEnemyRun = false;
	[System.NonSerialized]public static bool isEnemyHitPlayer = false;
	
	public bool isDrawBloodTexture = false;
	
	
	private bool isMachineFire = false;
	
	/// <summary>
	/// Set each frame by the damage ray: true while the ray's first hit is tagged "player". It
	/// chooses between the two in-range branches in Update.
	/// </summary>
	public bool startAttack = false;
	
	
	private bool isAttackAnimationStart = false;
	
	private int stopMiniTankFireing = 0;
	private int countBullets = 0;
	
	

	private float nextFire;
	private float fireRate = 0.2f;
	public float bulletSpeed=10f;
	public Texture bloodTexture = null;
	public Transform bullet = null;	
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;
	
	/// <summary>
	/// Static and shared. It is the distance in world units between playerForDist and enemyForDist
	/// within which Update turns and updates state.
	/// </summary>
	[System.NonSerialized]public static int enemyActivationDistance = 60;
	
	[System.NonSerialized]public static float currentHealth;
	/// <summary>
	/// Static, so a single assignment enables or disables both the damage ray and the attack clip
	/// for every instance.
	/// </summary>
	[System.NonSerialized]public static bool startEnemyAttack = false;
	private GameObject bloodEffect;
	public GameObject prefebBlood;
	
	private bool bloodr;
	public GameObject parachute;
	
	/// <summary>
	/// Height of the ray origin. It stays 0 in scenes other than the three named.
	/// </summary>
	float ydec;


	private float damage=0.5f;
	
	/// <summary>
	/// Filled by parachuteDetach and read by AddBoxCollider.
	/// </summary>
	GameObject[] parachuteEnemies;
	
	public GameObject terraindistance;
	
	
	public virtual void  Start(){
		
		isRigidBodyAdd = false;
		iscolliderAdd = false;
		// The object named "player" replaces any inspector value.
		player=GameObject.Find("player").transform;
		
		tempspeed = localSpeed;
		if(!_me) _me = transform;
		
		// The attack clip loops for as long as the enemy fires, while idle plays once.
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;
    bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
    }
	public virtual void  Update (){
		
		// Direction for the damage ray, taken from the transform rather than the model.
		Vector3 vecT = (player.position-transform.position);
		RaycastHit hit;
		
		if(Vector3.Distance(model.position, player.position) <= attackDist)
		{
		Attack();
		}
		
		// The check runs every frame, and the damage is scaled by the frame time, so it does not
		// depend on frame rate: 12 health per second in scene1.
		if(GameController.MAX_HEALTH>=0 && !GameController.isPause && !GameController.showInAppScreen && startEnemyAttack==true)
		{
			
			if(Application.loadedLevelName=="scene1")
				ydec=2;
			else if(Application.loadedLevelName=="scene2" || Application.loadedLevelName=="scene3")
				ydec =0.7f;
				
			// The ray is cast toward the player each frame even when the player is out of
			// attackDist. Any collider in between blocks it and clears startAttack.
			if(Physics.Raycast(transform.position + new Vector3(0,ydec,0), vecT, out hit)){
				
				// The name of whatever the ray hits is logged every frame.
				print(hit.collider.name);
				
				if(hit.collider.tag == "player"){
					
					if(Application.loadedLevelName=="scene1")
						GameController.MAX_HEALTH -=12f*Time.deltaTime;
					else if(Application.loadedLevelName=="scene2")
						GameController.MAX_HEALTH -=12f*Time.deltaTime;
					else if(Application.loadedLevelName=="scene3")
						GameController.MAX_HEALTH -=18f*Time.deltaTime;
					startAttack = true;
					
					// Blood spawns on the hit that takes health to zero or below.
					if(GameController.MAX_HEALTH<=0){
							
						bloodEffect = Instantiate(prefebBlood, hit.point, transform.rotation) as GameObject;
						Destroy(bloodEffect,0.8f);
						}
				}
				else{
						startAttack = false;
						}
					 
					
						// The reflection is only drawn for editor debugging.
						Vector3 vecs = hit.point - transform.position;
						Vector3 reflection = Vector3.Reflect(vecs, hit.normal);
					
						Debug.DrawLine(transform.position, hit.point, Color.red);
						Debug.DrawRay(hit.point, reflection, Color.green);
		}
		}
		
		// Beyond this distance none of the turning or state updates below run, though the damage
		// ray above still may.
		if(Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance)
		{
		// This outer test has no braces and only guards the inner if. It passes unless all six
		// clips play together, so the inner test decides whether the model turns.
		if(!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || !model.GetComponent<Animation>().IsPlaying("Daying_on_back") 
			|| !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") 
			|| !model.GetComponent<Animation>().IsPlaying("Daying_squat") || !model.GetComponent<Animation>().IsPlaying("Daying_lying"))
		if(!(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") 
		|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") 
		|| model.GetComponent<Animation>().IsPlaying("Daying_squat")|| model.GetComponent<Animation>().IsPlaying("Daying_lying")))
		{
			model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
		
		}
		// Pitch and roll are cleared every frame so the model only yaws.
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		if(Vector3.Distance(_me.position, player.position) > attackDist)
		{
		
		if(!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") 
			&& !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") 
			&& !model.GetComponent<Animation>().IsPlaying("Daying_squat")&& !model.GetComponent<Animation>().IsPlaying("Daying_lying"))
		{
		
			// Out of range with no death clip playing, firing stops and the stored speed returns.
			model.GetComponent<Animation>().Stop(attackAnim.name);
			localSpeed = tempspeed;
			
				isEnemyHitPlayer = false;
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		
				
				// Attack clears this flag, so each return from attack range schedules one more
				// EnemyRun call after 0.5 s.
				if(!isEnemyRun){
					isEnemyRun = true;
					Invoke("EnemyRun",0.5f);
				}
			}
		}
	
	else
	{
		// In range with the player in line of sight, speed is held at 0. A death clip cuts the
		// attack clip.
		if(startAttack){
			localSpeed =0;
			if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") 
			|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") 
			|| model.GetComponent<Animation>().IsPlaying("Daying_squat")|| model.GetComponent<Animation>().IsPlaying("Daying_lying"))
			{
			model.GetComponent<Animation>().Stop(attackAnim.name);
			}
			
	}
	
	
	
	else
	{
		// In range without line of sight, the attack clip drops to layer -1 and speed is restored.
		model.GetComponent<Animation>()[attackAnim.name].layer = -1;
		localSpeed = tempspeed;
	}
	
	}
	}
}

	
	/// <summary>
	/// Repeated every 0.5 s once Attack starts it. Each flash lives 0.07 s and deals no damage.
	/// </summary>
	public virtual void  Anim (){
		
		if(model.GetComponent<Animation>().IsPlaying(attackAnim.name) && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") 
		&& !model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") 
		&& !model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt")&& !model.GetComponent<Animation>().IsPlaying("Daying_squat")
		&& !model.GetComponent<Animation>().IsPlaying("Daying_lying") && !model.GetComponent<Animation>().IsPlaying("MG_Die_belly"))
		{
		GameObject flash = (GameObject)Instantiate(muzzelFlash, muzzelFlashPosition.transform.position, muzzelFlashPosition.transform.rotation);
			Destroy(flash, 0.07f);
			
		}
	}
	
	
	public virtual void  parachuteDetach (){
		
		
		
		// Nothing happens while the Daying_on_belt clip plays.
		if(!model.GetComponent<Animation>().IsPlaying("Daying_on_belt"))
		{
		// Layer 30 puts Butt_kick above the other layers used in this class.
		model.GetComponent<Animation>()["Butt_kick"].layer = 30;
		model.GetComponent<Animation>().Play("Butt_kick");
	
	
	// Static, so this marks the state for every instance.
	isRigidBodyAdd= true;
			
		// Only this enemy's own parachute is unparented and given a Rigidbody if it has none.
		parachuteEnemies = new GameObject[] { parachute };
		
			foreach(GameObject child in parachuteEnemies)
			{
    			// Unparenting lets the parachute fall on its own instead of moving with the enemy.
    			child.transform.parent =null;
				
				if(child.GetComponent(typeof(Rigidbody)) == null)
					child.AddComponent(typeof(Rigidbody));
				
				// Enemies with other tags never get the collider enabled.
				if(model.gameObject.tag=="Hillrifleenemy" || model.gameObject.tag == "Hillrifleenemy2")
				Invoke("AddBoxCollider",1f);
				
				if(model.gameObject.tag == "Hillrifleenemy3")
				Invoke("AddBoxCollider",0.5f);
			 
			}
		}
	}
	
	/// <summary>
	/// Runs by Invoke from parachuteDetach and does nothing if the model is inactive by then.
	/// </summary>
	public virtual void  AddBoxCollider (){
		
			if(model.gameObject.activeInHierarchy)
			{
				foreach(GameObject child in parachuteEnemies)
			{
					
					child.GetComponent<Collider>().enabled=true;
					// Stops the freed parachute from colliding with this enemy's own collider.
					Physics.IgnoreCollision(child.GetComponent<Collider>(), GetComponent<Collider>());
			
				}
			}
		}
	
	
	public virtual void  Attack (){
		
		// No attack starts during a listed death clip or the hit1 clip.
		if(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") 
		|| model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("hit1")
		||model.GetComponent<Animation>().IsPlaying("Daying_squat")|| model.GetComponent<Animation>().IsPlaying("Daying_lying"))
		{
		return;
		}
		if(startEnemyAttack==true){
	
		model.GetComponent<Animation>()[attackAnim.name].speed = 0.7f;
		model.GetComponent<Animation>().Play(attackAnim.name);
		
		// The flag is never cleared, so the repeating Anim starts once per instance.
		if(model.GetComponent<Animation>().IsPlaying(attackAnim.name) && !isAttackAnimationStart)
		{
		InvokeRepeating("Anim",0F,0.5f);
		isAttackAnimationStart = true;
		}
			
		model.GetComponent<Animation>()[attackAnim.name].layer =1 ;
		
			if(model.GetComponent<Animation>().IsPlaying("hit1"))	{
			}
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		// Clearing this lets the chase branch in Update schedule the footstep again.
		isEnemyRun = false;
				if(!isEnemyHit)
				isEnemyHit = true;
		
	}
	
	
}
	
	
	
	public virtual void  EnemyHitPlayer (){
	
		// Random.Range(0, 2) on integers gives 0 or 1. Either sound plays only when the "SoundOn"
		// preference equals "True".
		int randomSound = Random.Range(0,2);
		
		if(randomSound == 0){
			if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(enemyAttack1, 0.5f);
			}
			else{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				GetComponent<AudioSource>().PlayOneShot(enemyAttack2, 0.35f);}
	isEnemyHit = false;
	}
	
	/// <summary>
	/// Invoked from Update, but has no body, so the scheduled footstep makes no sound.
	/// </summary>
	public virtual void  EnemyRun (){
	}
	
	public virtual void  PlayerHit (){
		GetComponent<AudioSource>().PlayOneShot(playerHit1, 2);
	}
	
	/// <summary>
	/// Resets the flag that enables the blood texture.
	/// </summary>
	public virtual void  ForDrawingBloodTexture (){
		isDrawBloodTexture = false;
	}
	public virtual void  blood (){
		bloodr = true;
	}
}
