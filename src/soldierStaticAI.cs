/*
 * Update runs the soldier each frame in three stages: a distance check against attackDist calls
 * Attack, a raycast raised by a per-scene height sets startAttack, and a wider activation radius
 * decides turning, pausing or restoring localSpeed, and scheduling EnemyRun. Attack starts a
 * repeating Anim call that spawns muzzle flashes. parachuteDetach and AddBoxCollider release the
 * parachute in two timed steps. Several flags are static, so all instances share isRigidBodyAdd,
 * iscolliderAdd, boolmove and isEnemyHitPlayer.
 */
using System;
using UnityEngine;

/// <summary>
/// Enemy that turns toward the player and attacks within attackDist. It lowers
/// GameController.MAX_HEALTH on every frame that its ray reaches a collider tagged "player", by an
/// amount scaled to the frame time.
/// </summary>
[Serializable]
public class soldierStaticAI : MonoBehaviour
{
	public AnimationClip walkAnim;

	public AnimationClip runAnim;

	public AnimationClip pointingGunAnim;

	public AnimationClip idleAnim;

	public AnimationClip attackAnim;

	[NonSerialized]
	public static bool isRigidBodyAdd;

	[NonSerialized]
	public static bool iscolliderAdd;

	public AnimationClip fireAnim;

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
	/// Holds the value localSpeed had in Start, so it can be restored after an attack sets
	/// localSpeed to 0.
	/// </summary>
	private float tempspeed;

	public float localSpeed = 5f;

	public float attackDist = 5f;

	private float time;

	private float alpha;

	private bool isEnemyHit;

	private bool isEnemyRun;

	[NonSerialized]
	public static bool isEnemyHitPlayer;

	public bool isDrawBloodTexture;

	private bool isMachineFire;

	[NonSerialized]
	public static int enemyActivationDistance = 60;

	public bool startAttack;

	private bool isAttackAnimationStart;

	private int stopMiniTankFireing;

	private int countBullets;

	private float nextFire;

	private float fireRate = 0.2f;

	public float bulletSpeed = 10f;

	public Texture bloodTexture;

	public Transform bullet;

	public GameObject muzzelFlash;

	public GameObject muzzelFlashPosition;

	[NonSerialized]
	public static float currentHealth;

	[NonSerialized]
	public static bool startEnemyAttack;

	private GameObject bloodEffect;

	public GameObject prefebBlood;

	private bool bloodr;

	public GameObject parachute;

	private GameObject[] parachuteEnemies;

	public GameObject terraindistance;

	private float damage = 0.5f;

	/// <summary>
	/// Height added to the ray origin. Update sets it only for the four listed scenes, so elsewhere
	/// it keeps its earlier value, which starts at 0.
	/// </summary>
	private float ydec;

	[NonSerialized]
	public static bool boolmove;

	[NonSerialized]
	public bool deathbool;

	public virtual void Start()
	{
		// Both flags are static, so each soldier that starts clears them for all soldiers.
		isRigidBodyAdd = false;
		iscolliderAdd = false;
		player = GameObject.Find("player").transform;
		tempspeed = localSpeed;
		if (!_me)
		{
			_me = transform;
		}
		// The attack clip loops until it is stopped, while idle plays once and ends.
		model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;
		// Replaces any texture assigned in the inspector with the "damage" asset from Resources.
		bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
		boolmove = false;
		deathbool = false;
	}

	public virtual void Update()
	{
		Vector3 toPlayer = player.position - transform.position;
		RaycastHit hitInfo;
		// This runs every frame the player stays in range, so Attack is called repeatedly, not
		// once.
		if (Vector3.Distance(model.position, player.position) <= attackDist && !deathbool)
		{
			boolmove = true;
			Attack();
			print("************");
		}
		if (GameController.MAX_HEALTH >= 0 && !GameController.isPause && !GameController.showInAppScreen)
		{
			if (Application.loadedLevelName == "scene1")
			{
				ydec = 2f;
			}
			else if (Application.loadedLevelName == "scene2" || Application.loadedLevelName == "scene3")
			{
				ydec = 0.7f;
			}
			else if (Application.loadedLevelName == "scene4")
			{
				ydec = 0.7f;
			}
			// The direction comes from the unraised position, so the ray runs parallel to the
			// straight line to the player, offset upward by ydec.
			if (Physics.Raycast(transform.position + new Vector3(0f, ydec, 0f), toPlayer, out hitInfo))
			{
				print(hitInfo.collider.name);
				if (hitInfo.collider.tag == "player")
				{
					// Damage is scaled by Time.deltaTime, so it does not depend on frame rate: 18
					// per second in scene3. Unlisted levels do no damage but still set startAttack.
					if (Application.loadedLevelName == "scene1")
					{
						GameController.MAX_HEALTH -= 12f * Time.deltaTime;
					}
					else if (Application.loadedLevelName == "scene2")
					{
						GameController.MAX_HEALTH -= 12f * Time.deltaTime;
					}
					else if (Application.loadedLevelName == "scene3")
					{
						GameController.MAX_HEALTH -= 18f * Time.deltaTime;
					}
					else if (Application.loadedLevelName == "scene4")
					{
						GameController.MAX_HEALTH -= 36f * Time.deltaTime;
					}
					startAttack = true;
					// The outer check needs health of 0 or more before the damage is taken. Blood
					// therefore spawns on the frame health drops to 0 or below, and then stops
					// once health is negative.
					if (GameController.MAX_HEALTH <= 0f)
					{
						bloodEffect = Instantiate(prefebBlood, hitInfo.point, transform.rotation) as GameObject;
						Destroy(bloodEffect, 0.8f);
					}
				}
				else
				{
					startAttack = false;
				}
				Vector3 toHit = hitInfo.point - transform.position;
				Vector3 reflection = Vector3.Reflect(toHit, hitInfo.normal);
				Debug.DrawLine(transform.position, hitInfo.point, Color.red);
				Debug.DrawRay(hitInfo.point, reflection, Color.green);
			}
		}
		// Everything below runs only within 60 units by default, measured between the two marker
		// transforms rather than model and player.
		if (Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance)
		{
			// Both halves hold only when none of the six death clips is playing, so that is the
			// only case in which the soldier turns.
			if ((!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || !model.GetComponent<Animation>().IsPlaying("Daying_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || !model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") || !model.GetComponent<Animation>().IsPlaying("Daying_squat") || !model.GetComponent<Animation>().IsPlaying("Daying_lying")) && !(model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_squat") || model.GetComponent<Animation>().IsPlaying("Daying_lying")))
			{
				// A factor of 9 × deltaTime is about 0.15 at 60 fps, so each frame closes roughly
				// 15% of the remaining angle.
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
			}
			// Pitch and roll are removed every frame, even during a death clip, so the soldier
			// stays upright.
			model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
			if (Vector3.Distance(_me.position, player.position) <= attackDist)
			{
				if (startAttack)
				{
					// Zeroed while the ray reaches the player and restored from tempspeed once it
					// does not.
					localSpeed = 0f;
					if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_squat") || model.GetComponent<Animation>().IsPlaying("Daying_lying"))
					{
						model.GetComponent<Animation>().Stop(attackAnim.name);
					}
				}
				else
				{
					// Layer -1 ranks the attack clip below the other clips, which are on layer 0
					// or higher.
					model.GetComponent<Animation>()[attackAnim.name].layer = -1;
					localSpeed = tempspeed;
				}
			}
			else
			{
				if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("Daying_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") && !model.GetComponent<Animation>().IsPlaying("MG_Die_on_belt") && !model.GetComponent<Animation>().IsPlaying("Daying_squat") && !model.GetComponent<Animation>().IsPlaying("Daying_lying"))
				{
					model.GetComponent<Animation>().Stop(attackAnim.name);
					localSpeed = tempspeed;
					isEnemyHitPlayer = false;
					model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
					model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
					// isEnemyRun lets only one EnemyRun call be pending at a time. Attack clears
					// it, so the next move out of range schedules another.
					if (!isEnemyRun)
					{
						isEnemyRun = true;
						Invoke("EnemyRun", 0.5f);
					}
				}
			}
		}
	}

	public virtual void death()
	{
		deathbool = true;
		// Layer 50 ranks Die above the attack clip (1) and Butt_kick (30). From now on this enemy
		// skips the distance-triggered Attack.
		gameObject.GetComponent<Animation>()["Die"].layer = 50;
		// This uses the Animation on this object, not on model. The object is destroyed 5 seconds
		// after Die starts.
		gameObject.GetComponent<Animation>().Play("Die", PlayMode.StopAll);
		Destroy(gameObject, 5f);
	}

	public virtual void Anim()
	{
		// Runs every 0.5 s once Attack has started it. Each muzzle flash lasts 0.07 s and appears
		// only while the attack clip is playing and Die is not.
		if (model.GetComponent<Animation>().IsPlaying(attackAnim.name) && !model.GetComponent<Animation>().IsPlaying("Die"))
		{
			GameObject flash = Instantiate(muzzelFlash, muzzelFlashPosition.transform.position, muzzelFlashPosition.transform.rotation) as GameObject;
			Destroy(flash, 0.07f);
		}
	}

	public virtual void parachuteDetach()
	{
		if (!model.GetComponent<Animation>().IsPlaying("Daying_on_belt"))
		{
			// Layer 30 lets Butt_kick override the attack clip on layer 1.
			model.GetComponent<Animation>()["Butt_kick"].layer = 30;
			model.GetComponent<Animation>().Play("Butt_kick");
			isRigidBodyAdd = true;
			// Only this enemy's own parachute is let fall with a Rigidbody.
			parachuteEnemies = new GameObject[] { parachute };
			foreach (GameObject parachuteEnemy in parachuteEnemies)
			{
				// Unparenting lets the parachute move on its own instead of with the soldier. A
				// Rigidbody is added only if one is missing, so repeated calls don't stack
				// components.
				parachuteEnemy.transform.parent = null;
				if (parachuteEnemy.GetComponent(typeof(Rigidbody)) == null)
				{
					parachuteEnemy.AddComponent(typeof(Rigidbody));
				}
				// The delay depends on the model's tag.
				if (model.gameObject.tag == "Hillrifleenemy" || model.gameObject.tag == "Hillrifleenemy2")
				{
					// Models with other tags never schedule AddBoxCollider, so their parachute
					// collider stays as it was.
					Invoke("AddBoxCollider", 1f);
				}
				if (model.gameObject.tag == "Hillrifleenemy3")
				{
					Invoke("AddBoxCollider", 0.5f);
				}
			}
		}
	}

	/// <summary>
	/// Reads parachuteEnemies, which parachuteDetach fills, so it must not run before that call.
	/// The collider is enabled and then told to ignore the soldier's own collider, so the falling
	/// parachute cannot push the soldier.
	/// </summary>
	public virtual void AddBoxCollider()
	{
		if (model.gameObject.activeInHierarchy)
		{
			foreach (GameObject parachuteEnemy in parachuteEnemies)
			{
				parachuteEnemy.GetComponent<Collider>().enabled = true;
				Physics.IgnoreCollision(parachuteEnemy.GetComponent<Collider>(), GetComponent<Collider>());
			}
		}
	}

	public virtual void Attack()
	{
		// Attack does nothing while a hit or death clip is playing, so these clips are never cut
		// off by it.
		if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_on_back") || model.GetComponent<Animation>().IsPlaying("MG_Die_on_back") || model.GetComponent<Animation>().IsPlaying("hit1") || model.GetComponent<Animation>().IsPlaying("Daying_squat") || model.GetComponent<Animation>().IsPlaying("Daying_lying") || model.GetComponent<Animation>().IsPlaying("Die"))
		{
			return;
		}
		// A speed of 0.7 plays the attack clip at 70% of its normal rate.
		model.GetComponent<Animation>()[attackAnim.name].speed = 0.7f;
		model.GetComponent<Animation>().Play(attackAnim.name, PlayMode.StopAll);
		// isAttackAnimationStart is never cleared in this class, so Anim is scheduled at most once
		// for each component.
		if (model.GetComponent<Animation>().IsPlaying(attackAnim.name) && !isAttackAnimationStart)
		{
			InvokeRepeating("Anim", 0f, 0.5f);
			isAttackAnimationStart = true;
		}
		model.GetComponent<Animation>()[attackAnim.name].layer = 1;
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9f);
		model.eulerAngles = new Vector3(0f, model.eulerAngles.y, 0f);
		// Clearing isEnemyRun lets the out-of-range branch schedule EnemyRun again.
		isEnemyRun = false;
		if (!isEnemyHit)
		{
			isEnemyHit = true;
		}
	}

	public virtual void EnemyHitPlayer()
	{
		// Random.Range with int arguments excludes the maximum, so the result is 0 or 1, giving
		// each clip an even chance.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			// Sound plays only when the PlayerPrefs value "SoundOn" is exactly "True".
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				GetComponent<AudioSource>().PlayOneShot(enemyAttack1, 0.5f);
			}
		}
		else if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			GetComponent<AudioSource>().PlayOneShot(enemyAttack2, 0.35f);
		}
		isEnemyHit = false;
	}

	public virtual void EnemyRun()
	{
	}

	public virtual void PlayerHit()
	{
		// Plays at volume 2 without checking the "SoundOn" setting.
		GetComponent<AudioSource>().PlayOneShot(playerHit1, 2f);
	}

	public virtual void ForDrawingBloodTexture()
	{
		isDrawBloodTexture = false;
	}

	public virtual void blood()
	{
		bloodr = true;
	}
}
