/*
 * When the grenade strikes an object tagged "grenadehitpoint", it spawns an explosion and a bomb
 * effect, plays its sound, and starts a chain of Invoke calls that play death animations on
 * enemies and destroy them. enemyDeath1 fans out into playam, playam3 and playam2. Each of these
 * searches the scene by one tag at the moment it runs, so only enemies present then are affected.
 * moveEnemyToNext runs one second after the hit and sets both static flags true.
 */
using UnityEngine;
[System.Serializable]
public class destroyGranadenew : MonoBehaviour {
private GameObject explosionEffect1;
public GameObject bombEffect1;
private GameObject[] enemyArray1;
private GameObject[] enemyArray2;
private GameObject[] enemyArray3;
private GameObject enemy;
private string nameToAdd;
public AudioClip grenadeSound;
public Transform cam2;
public GameObject circlebound;
public GameObject circlebound2;
public GameObject circlebound3;
public GameObject circlebound4;
public GameObject circlebound5;
public GameObject circlebound6;
public GameObject circlebound7;
public GameObject circlebound8;
/// <summary>
/// Static, so one value is shared by every instance, and any instance's Start resets both flags to
/// false.
/// </summary>
public static bool moveEnemyForward;
public static bool moveEnemyForward2;
 

public GameObject explosion;
public Camera cam;
public virtual void Start () {		

 nameToAdd= "Enemy7a";
 moveEnemyForward = false;
 moveEnemyForward2 = false;

}

public virtual void Update () {

}

public virtual void OnGUI () {

}

public virtual void OnCollisionEnter(Collision hit) {

 print("collision");
 if(hit.gameObject.tag == "grenadehitpoint")
{
  // Stops further contacts between this grenade and the struck collider, so the same object cannot
  // repeat the explosion block while the grenade still exists.
  Physics.IgnoreCollision (hit.collider, GetComponent<Collider>());
  print(hit.gameObject.name);
  // The explosion object lives 20 s, which outlasts the grenade removed at 4 s; the bomb effect
  // below lives 5 s.
  GameObject explosionInstance = Instantiate(explosion, transform.position, Quaternion.identity) as GameObject;
  Destroy(explosionInstance,20.0f);
  explosionEffect1 = Instantiate(bombEffect1, transform.position, Quaternion.identity) as GameObject;
    
  Invoke("moveEnemyToNext",1); 
 
  Destroy(explosionEffect1,5.0f);
   
   GetComponent<AudioSource>().PlayOneShot(grenadeSound);
   // Through enemyDeath1, the latest death call, playam2, runs about 1.5 s after the hit, well
   // inside the 4 s before the grenade is destroyed.
   Invoke("enemyDeath1",0);	
   
   // Removes this grenade after 4 seconds.
   Destroy(gameObject, 4);
   }
   
}

public virtual void playsound(){

}

/// <summary>
/// Schedules the deaths: "rifleenemy" and "rifleenemy3" enemies at 1 s, "gunenemy" ones at 1.5 s.
/// </summary>
public virtual void enemyDeath1(){

	Invoke("playam", 1.0f);
	Invoke("playam3", 1.0f);
	 Invoke("playam2", 1.5f);

}

public virtual void playam2(){
	
		enemyArray2 =  GameObject.FindGameObjectsWithTag("gunenemy");
	
			foreach(GameObject enemyObject in enemyArray2){
			if(enemyArray2 == null) 
				return;
				
				 // Both clips get their layers on every tagged object. Only objects named
				 // gunenemya or gunenemyb play a death clip and are removed a second later; other
				 // gunenemy objects stay in place.
				 enemyObject.GetComponent<Animation>()["MG_Die_on_back"].layer = 21;
				 enemyObject.GetComponent<Animation>()["MG_Die_on_belt"].layer = 22;
				if(enemyObject.gameObject.name == "gunenemya"){
				
					enemyObject.gameObject.GetComponent<Animation>().Play("MG_Die_on_back",PlayMode.StopAll);
					Destroy(enemyObject.gameObject, 1);
				}else if(enemyObject.gameObject.name == "gunenemyb"){
				
					 enemyObject.gameObject.GetComponent<Animation>().Play("MG_Die_on_belt",PlayMode.StopAll);
					Destroy(enemyObject.gameObject,1);
				}
				
}
}

public virtual void moveEnemyToNext(){

 moveEnemyForward = true;
  moveEnemyForward2 = true;
   
}

public virtual void playam3(){
	
		enemyArray3 =  GameObject.FindGameObjectsWithTag("rifleenemy3");
	
			foreach(GameObject enemyObject in enemyArray3){
			if(enemyArray3 == null) 
				return;
				
				// Every rifleenemy3 object plays the same back-fall clip, which stops all its
				// other clips, and is removed 1.1 s later.
				enemyObject.GetComponent<Animation>()["Daying_on_back"].layer = 23;
				  enemyObject.gameObject.GetComponent<Animation>().Play("Daying_on_back",PlayMode.StopAll);
				  Destroy(enemyObject.gameObject ,1.1f);
				
}
}

public virtual void playam(){

		enemyArray1 =  GameObject.FindGameObjectsWithTag("rifleenemy");
	
			foreach(GameObject enemyObject in enemyArray1){
			if(enemyArray1 == null) 
				return;
				
				enemyObject.GetComponent<Animation>()["Daying_on_belt"].layer = 19;
				 enemyObject.GetComponent<Animation>()["Daying_on_back"].layer = 20;
				// Enemy1a falls on its belt and stays 2.7 s, Enemy1b falls on its back and goes
				// after 1.1 s, and other rifleenemy objects only get the layer changes.
				if(enemyObject.gameObject.name == "Enemy1a"){
				
					enemyObject.gameObject.GetComponent<Animation>().Play("Daying_on_belt",PlayMode.StopAll);
					Destroy(enemyObject.gameObject, 2.7f);
				}else if(enemyObject.gameObject.name == "Enemy1b"){
				
					 enemyObject.gameObject.GetComponent<Animation>().Play("Daying_on_back",PlayMode.StopAll);
					Destroy(enemyObject.gameObject , 1.1f);
				}
				
}

}
}
