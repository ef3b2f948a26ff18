/*
 * Drives one enemy that chases the player and shoots once it is in range. Each frame Update
 * compares the model's distance to the player with attackDist. Beyond that distance the model
 * turns toward the player, moves forward by localSpeed and plays a footstep once. Within it,
 * movement stops and Attack aims; once the shared startEnemyPlayerAttack flag is set, Attack
 * starts Anim repeating every half second. Anim shows a muzzle flash and raycasts at the player,
 * lowering GameController.MAX_HEALTH on a hit, and leaving range cancels the repeat so the next
 * approach can start it again.
 */
using UnityEngine;

[System.Serializable]
public class mechanimenemies : MonoBehaviour
{
	public Transform player;
	public Transform target;
	public Transform model;
	public GameObject muzzelFlash;
    public GameObject muzzelFlashPosition;
	public AudioClip enemyFootStep;
	public AudioClip enemyAttack1;
	public AudioClip enemyAttack2;
	/// <summary>
	/// Holds the Inspector value of localSpeed, which Update sets to zero in range and restores
	/// from here once the enemy is out of range.
	/// </summary>
	private float tempspeed;
	public float localSpeed = 9;
	private bool isEnemyHit = false;
	private bool isEnemyRun = false;

	[System.NonSerialized]
	public static bool isEnemyHitPlayer = false;
	private bool isAttackAnimationStart = false;
	private float damage = 0.5f;
	public float attackDist = 5;

	[System.NonSerialized]
	public static float currentHealth;

	[System.NonSerialized]
	public static bool startEnemyPlayerAttack = false;

	public int animationValue;

	public int animationValue1;
    public Animator animator;
    private float ydec;

	public void Start()
	{
        
		tempspeed = localSpeed;
        
		animationValue = 0;
	}
	
	public void Update ()
	{
		if (Vector3.Distance (model.position, player.position) > attackDist)
		{
			isEnemyHitPlayer=false;
			// Out of range the shots stop; Attack starts them again back in range.
			CancelInvoke("Anim");
			isAttackAnimationStart=false;
			model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (player.position -model.position), Time.deltaTime * localSpeed );
			// Keeps only the yaw, so the enemy stays upright while it turns.
			model.eulerAngles = new Vector3(0,model.eulerAngles.y,0);
			Vector3 forward = model.TransformDirection (0 ,0, localSpeed);
			// Moving through the Rigidbody keeps collisions; at localSpeed 9 and 60 fps, one frame
			// moves the enemy 0.15 units forward.
			GetComponent<Rigidbody>().MovePosition(new Vector3 (GetComponent<Rigidbody>().position.x,GetComponent<Rigidbody>().position.y,GetComponent<Rigidbody>().position.z) + forward * Time.deltaTime);
			animator.SetInteger("PlayerStatus", animationValue);
			// isEnemyRun is never cleared, so the footstep plays only the first time the enemy
			// starts chasing.
			if(!isEnemyRun)
			{
				isEnemyRun=true;
				Invoke("EnemyRun",0.1f);
			}
						
		}
		
		// If player is close enough then attack him...
        
		if (Vector3.Distance (model.position, player.position) <= attackDist)
		{
		
			// The restore to tempspeed happens in the else branch, after the chase code, so the
			// first out-of-range frame still moves with localSpeed 0.
			localSpeed = 0;
			Attack ();
			
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ
			| RigidbodyConstraints.FreezeRotationX
			| RigidbodyConstraints.FreezePositionY
			| RigidbodyConstraints.FreezePositionY;
			
		}
		else
		localSpeed = tempspeed;

	}
	
	public void Attack ()
	{
		target = GameObject.Find("player").transform;
        Vector3 toTarget = target.position - transform.position;
        Quaternion rotation = Quaternion.LookRotation(toTarget * 2);

        // Zeroing x and z leaves a turn about the vertical axis only.
        rotation.x = 0;
        rotation.z=0;
         transform.rotation = rotation;
		if(	startEnemyPlayerAttack)
		{
		animator.SetInteger("PlayerStatus",animationValue1);
			// The flag keeps InvokeRepeating from stacking a new repeat every frame; Update clears
			// it when it cancels Anim.
			if(!isAttackAnimationStart)
			{
				InvokeRepeating("Anim",0, 0.5f);	
				isAttackAnimationStart=true;
			}
			
		}
	}
	
	public void EnemyHitPlayer ()
	{
		// Random.Range with ints excludes the upper bound, so index is 0 or 1 with equal chance.
		int index = Random.Range (0,2);
		if(index==0)		
		GetComponent<AudioSource>().PlayOneShot(enemyAttack1,2);
		else
		GetComponent<AudioSource>().PlayOneShot(enemyAttack2,2);
	}
	
	public void EnemyRun()
	{
		GetComponent<AudioSource>().PlayOneShot (enemyFootStep,5);
	}
	
	public void Anim()
	{
		GameObject flash = (GameObject)Instantiate(muzzelFlash,muzzelFlashPosition.transform.position,muzzelFlashPosition.transform.rotation);
		Destroy(flash,0.07f);
		Vector3 forwardRay = player.position - transform.position;
		RaycastHit hit;
		// ydec lifts the ray origin. In other scenes it keeps its last value, which starts at 0.
		if(Application.loadedLevelName== "scene1")
		ydec=2;
		else if(Application.loadedLevelName== "scene2")
		ydec=0.7f;
		
	    if (Physics.Raycast(transform.position + new Vector3(0, ydec,0), forwardRay, out hit))
	    {
	        if (hit.collider.tag == "player")
	        {
	            // The scene name sets the damage per hit: 0.2 in scene1 and scene2, 0.3 in scene3,
	            // and none elsewhere. At one shot per 0.5 s, scene3 removes 0.6 per second.
	            if(Application.loadedLevelName== "scene1")
				GameController.MAX_HEALTH-=0.2f;
				else if(Application.loadedLevelName== "scene2")
				GameController.MAX_HEALTH-=0.2f;
				else if(Application.loadedLevelName== "scene3")
				GameController.MAX_HEALTH-=0.3f;
	 
	 
	            Vector3 reflect = hit.point - transform.position;
	            Vector3 reflection = Vector3.Reflect (reflect, hit.normal);
 
	            // These lines show only in the Scene view, for debugging.
	            Debug.DrawLine (transform.position, hit.point, Color.red);
	            Debug.DrawRay (hit.point, reflection, Color.green);
	        }
    	}
    	
	}	
}
