/*
 * A projectile flies straight ahead every frame and, on its first contact, turns into an area
 * blast. OnCollisionEnter spawns an explosion effect, plays a sound and schedules the projectile's
 * own removal. It then scans thirteen enemy tags and kills every enemy closer to the blast point
 * than mindist. Each kill plays a death clip chosen by tag and object name, plays a hit sound and
 * destroys the enemy after a delay. The blast radius is fixed once in Start from the loaded scene
 * name.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class movetowards : MonoBehaviour {
	/// <summary>
	/// Prefab for the blast; its instance, held in explosioneffect, supplies the centre point for
	/// every distance test.
	/// </summary>
	public GameObject prefebexplosion;
	GameObject explosioneffect;
	
	/// <summary>
	/// These arrays are refilled from tag searches at each contact. A GameObject carries one tag,
	/// so no enemy appears in two arrays or is hit twice by the same blast.
	/// </summary>
	private GameObject[] rifleenemies;
	private GameObject[] rifleenemies2;
	private GameObject[] gunenemies, gunenemies2, rifleenemies3, gunenemies3, rifleenemies4, gunenemies4, Hillrifleenemy1, Hillrifleenemy2, Hillrifleenemy3, soldierenemies, soldierenemies2;
	
	/// <summary>
	/// explosionsound plays once per contact; playerhitenemy plays once for each enemy inside the
	/// radius, and both go through this object's AudioSource.
	/// </summary>
	public AudioClip explosionsound;
	public AudioClip playerhitenemy;
	
	public Camera cam;
	/// <summary>
	/// i1 and dist are shared by all the blast loops; each loop restarts i1 at 0, and dist keeps
	/// the last distance measured.
	/// </summary>
	public int i1;
	public float dist;
	/// <summary>
	/// countArray1 gathers every enemy caught by the blast, whatever its group.
	/// </summary>
	ArrayList countArray1;
	ArrayList countArray2;
	ArrayList countArray3;
	ArrayList countArray4;
	ArrayList countArray5;
	ArrayList countArray6;
	ArrayList countArray7;
	ArrayList countArray8;
	ArrayList countArray9;
	ArrayList countArray10;
	ArrayList countArray11;
	ArrayList countArray12;
	ArrayList countArray13;
	public  int j;
	/// <summary>
	/// Blast radius in world units. Start overwrites any value set in the inspector.
	/// </summary>
	public int mindist;
	
    /// <summary>
    /// The lists must exist before OnCollisionEnter adds to countArray1; Start runs before this
    /// object's physics callbacks.
    /// </summary>
    void Start () {
	countArray1 = new ArrayList();
	countArray2 = new ArrayList();
	countArray3 = new ArrayList();
	countArray4 = new ArrayList();
	countArray5 = new ArrayList();
	countArray6 = new ArrayList();
	countArray7 = new ArrayList();
	countArray8 = new ArrayList();
	countArray9 = new ArrayList();
	countArray10 = new ArrayList();
	countArray11 = new ArrayList();
	countArray12 = new ArrayList();
	countArray13 = new ArrayList();
	
	// Example: an enemy 12 units from the blast dies in scene3 (radius 25) but survives in any
	// other scene (radius 10).
	if(Application.loadedLevelName=="scene3")
	mindist=25;
	else
	mindist=10;		
	}
	    /// <summary>
	    /// The projectile moves on its own forward axis, which Translate uses by default, so it
	    /// follows the rotation it was spawned with.
	    /// </summary>
	    void Update () {
		    // Scaling by deltaTime gives 20 units per second at any frame rate; at 60 fps that is
		    // about 0.33 units per frame.
		    float speed = 20f * Time.deltaTime;
		transform.Translate(Vector3.forward * speed);
	}
   
   /// <summary>
   /// Order matters here: trail, collider, enemy lookup, effect, sounds, then the kill loops. The
   /// loops measure distance from explosioneffect, so it must be instantiated first.
   /// </summary>
   void OnCollisionEnter(Collision col){
	// A trail time of 0 makes the trail vanish at once. This line needs a TrailRenderer on this
	// object or one of its children.
	transform.gameObject.GetComponentInChildren<TrailRenderer>().time=0;
	// Only the first contact explodes: the rocket stops touching anything after it.
	GetComponent<Collider>().enabled=false;
	// The enemies are looked up at the contact, so the blast sees those alive at that moment.
		rifleenemies=GameObject.FindGameObjectsWithTag("rifleenemy");
		rifleenemies2=GameObject.FindGameObjectsWithTag("rifleenemy2");
		gunenemies=GameObject.FindGameObjectsWithTag("gunenemy");
		gunenemies2=GameObject.FindGameObjectsWithTag("gunenemy2");
		rifleenemies3=GameObject.FindGameObjectsWithTag("rifleenemy3");
		gunenemies3=GameObject.FindGameObjectsWithTag("gunenemy3");
		rifleenemies4=GameObject.FindGameObjectsWithTag("rifleenemy4");
		gunenemies4=GameObject.FindGameObjectsWithTag("gunenemy4");
		soldierenemies=GameObject.FindGameObjectsWithTag("soldier1");
		soldierenemies2=GameObject.FindGameObjectsWithTag("soldier2");
		Hillrifleenemy1=GameObject.FindGameObjectsWithTag("Hillrifleenemy");
		Hillrifleenemy2=GameObject.FindGameObjectsWithTag("Hillrifleenemy2");
		Hillrifleenemy3=GameObject.FindGameObjectsWithTag("Hillrifleenemy3");

	// In scene3, a hit on the object named "D_Terrain" tells physics to ignore that collider pair
	// from now on.
	if(Application.loadedLevelName=="scene3" && col.gameObject.name=="D_Terrain")
	 {
	 
	 Physics.IgnoreCollision(col.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
	 }
	
 	
	// The effect is placed at the projectile's position and rotation at contact. It is a separate
	// object, so it lasts its 5 seconds even after the projectile is destroyed at 4.
	explosioneffect=(GameObject)Instantiate(prefebexplosion,transform.position,transform.rotation);
	Destroy(explosioneffect,5f);
	
	GetComponent<AudioSource>().PlayOneShot(explosionsound);
	// This rocket is removed after 4 seconds. This gives the one-shot sounds on its AudioSource
	// time to finish.
	Destroy(gameObject, 4);
		// Each group uses the same test. An enemy strictly nearer than mindist is recorded and
		// given a death clip, a hit sound and a delayed Destroy.
		for(i1=0; i1<rifleenemies.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, rifleenemies[i1].transform.position);
			// At or beyond the radius nothing happens; an enemy exactly 10 units away in a scene
			// other than scene3 is spared.
			if(dist >=mindist ){}
			else{
			// The enemy is recorded before the name check. An in-range rifleenemy with a name
			// other than "Enemy1a" or "Enemy1b" is counted but gets no clip, sound or Destroy.
			countArray1.Add(rifleenemies[i1]);
			if(rifleenemies[i1].gameObject.name=="Enemy1a"){
				// The clip's layer is set before Play. Enemy1a objects are removed 2.7 s later, so
				// the belt death clip runs that long; Enemy1b objects are removed after 1.1 s.
				rifleenemies[i1].GetComponent<Animation>()["Daying_on_belt"].layer=14;
				rifleenemies[i1].gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(rifleenemies[i1], 2.7f);		
			}
			
			else if(rifleenemies[i1].name=="Enemy1b"){
			rifleenemies[i1].GetComponent<Animation>()["Daying_on_back"].layer=15;
			rifleenemies[i1].GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
			GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
			Destroy(rifleenemies[i1], 1.1f);
			}
				
		}
		}
			// The rifleenemy2 group is handled the same way as rifleenemy, with the same names,
			// clips, layers and delays.
			for(i1=0; i1<rifleenemies2.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, rifleenemies2[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(rifleenemies2[i1]);
			if(rifleenemies2[i1].gameObject.name=="Enemy1a"){
				rifleenemies2[i1].GetComponent<Animation>()["Daying_on_belt"].layer=14;
				rifleenemies2[i1].gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(rifleenemies2[i1], 2.7f);		
			}
			
			else if(rifleenemies2[i1].name=="Enemy1b"){
			rifleenemies2[i1].GetComponent<Animation>()["Daying_on_back"].layer=15;
			rifleenemies2[i1].GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
			GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
			Destroy(rifleenemies2[i1], 1.1f);
			}
			
			}
		}

		// Gun enemies branch on "gunenemya" (back death, layer 18, removed after 1 s) and
		// "gunenemyb" (belt death, layer 22, removed after 2.7 s); other names are only counted.
		for(i1=0; i1<gunenemies.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, gunenemies[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(gunenemies[i1]);
			if(gunenemies[i1].gameObject.name=="gunenemya"){
			gunenemies[i1].gameObject.GetComponent<Animation>()["MG_Die_on_back"].layer=18;
			gunenemies[i1].gameObject.GetComponent<Animation>().Play("MG_Die_on_back", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(gunenemies[i1].gameObject, 1f);	
			}
			else if(gunenemies[i1].gameObject.name=="gunenemyb"){
				gunenemies[i1].gameObject.GetComponent<Animation>()["MG_Die_on_belt"].layer=22;
				gunenemies[i1].gameObject.GetComponent<Animation>().Play("MG_Die_on_belt", PlayMode.StopAll);
					GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(gunenemies[i1].gameObject, 2.7f);
			}
			}
		}	
		// The gunenemy2 group uses the same rules as gunenemy.
		for(i1=0; i1<gunenemies2.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, gunenemies2[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(gunenemies2[i1]);
			if(gunenemies2[i1].gameObject.name=="gunenemya"){
			gunenemies2[i1].gameObject.GetComponent<Animation>()["MG_Die_on_back"].layer=18;
			gunenemies2[i1].gameObject.GetComponent<Animation>().Play("MG_Die_on_back", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(gunenemies2[i1].gameObject, 1f);	
			}
			else if(gunenemies2[i1].gameObject.name=="gunenemyb"){
				gunenemies2[i1].gameObject.GetComponent<Animation>()["MG_Die_on_belt"].layer=22;
				gunenemies2[i1].gameObject.GetComponent<Animation>().Play("MG_Die_on_belt", PlayMode.StopAll);
					GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(gunenemies2[i1].gameObject, 2.7f);
			}
			
			}
		}	
		
		 // This group has no name check, so every rifleenemy3 in range gets the back death on
		 // layer 16 and is removed after 1.1 s.
		 for(i1=0; i1<rifleenemies3.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, rifleenemies3[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(rifleenemies3[i1]);
				rifleenemies3[i1].gameObject.GetComponent<Animation>()["Daying_on_back"].layer=16;
				rifleenemies3[i1].gameObject.GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(rifleenemies3[i1].gameObject, 1.1f);	
		}}
		
		// Every gunenemy3 in range gets the back death on layer 19 and is removed after 1 s.
		for(i1=0; i1<gunenemies3.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, gunenemies3[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(gunenemies3[i1]);
				gunenemies3[i1].gameObject.GetComponent<Animation>()["MG_Die_on_back"].layer=19;
				gunenemies3[i1].gameObject.GetComponent<Animation>().Play("MG_Die_on_back", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(gunenemies3[i1].gameObject, 1f);	
		}}
		
		// Every rifleenemy4 in range plays "Daying_lying" on layer 17 and is removed after only
		// 0.5 s.
		for(i1=0; i1<rifleenemies4.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, rifleenemies4[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(rifleenemies4[i1]);
			rifleenemies4[i1].gameObject.GetComponent<Animation>()["Daying_lying"].layer=17;
			rifleenemies4[i1].gameObject.GetComponent<Animation>().Play("Daying_lying", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(rifleenemies4[i1].gameObject, .5f);
		
		}}
		
		// Every gunenemy4 in range plays "MG_Die_belly" on layer 20 and is removed after 0.53 s.
		for(i1=0; i1<gunenemies4.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, gunenemies4[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(gunenemies4[i1]);
			gunenemies4[i1].gameObject.GetComponent<Animation>()["MG_Die_belly"].layer=20;
			gunenemies4[i1].gameObject.GetComponent<Animation>().Play("MG_Die_belly", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(gunenemies4[i1].gameObject, .53f);	
		}}
		
		 // The three Hill groups repeat the name rules of the first rifle group: Enemy1a dies
		 // after 2.7 s, Enemy1b after 1.1 s.
		 for(i1=0; i1<Hillrifleenemy1.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, Hillrifleenemy1[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(Hillrifleenemy1[i1]);
			if(Hillrifleenemy1[i1].gameObject.name=="Enemy1a"){
				Hillrifleenemy1[i1].GetComponent<Animation>()["Daying_on_belt"].layer=14;
				Hillrifleenemy1[i1].gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(Hillrifleenemy1[i1], 2.7f);		
			}
			
			else if(Hillrifleenemy1[i1].name=="Enemy1b"){
			Hillrifleenemy1[i1].GetComponent<Animation>()["Daying_on_back"].layer=15;
			Hillrifleenemy1[i1].GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
			GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
			Destroy(Hillrifleenemy1[i1], 1.1f);
			}
			
			}
		}
		for(i1=0; i1<Hillrifleenemy2.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, Hillrifleenemy2[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(Hillrifleenemy2[i1]);
			if(Hillrifleenemy2[i1].gameObject.name=="Enemy1a"){
				Hillrifleenemy2[i1].GetComponent<Animation>()["Daying_on_belt"].layer=14;
				Hillrifleenemy2[i1].gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(Hillrifleenemy2[i1], 2.7f);		
			}
			
			else if(Hillrifleenemy2[i1].name=="Enemy1b"){
			Hillrifleenemy2[i1].GetComponent<Animation>()["Daying_on_back"].layer=15;
			Hillrifleenemy2[i1].GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
			GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
			Destroy(Hillrifleenemy2[i1], 1.1f);
			}
			
			}
		}
		for(i1=0; i1<Hillrifleenemy3.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, Hillrifleenemy3[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(Hillrifleenemy3[i1]);
			if(Hillrifleenemy3[i1].gameObject.name=="Enemy1a"){
				Hillrifleenemy3[i1].GetComponent<Animation>()["Daying_on_belt"].layer=14;
				Hillrifleenemy3[i1].gameObject.GetComponent<Animation>().Play("Daying_on_belt", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(Hillrifleenemy3[i1], 2.7f);		
			}
			
			else if(Hillrifleenemy3[i1].name=="Enemy1b"){
			Hillrifleenemy3[i1].GetComponent<Animation>()["Daying_on_back"].layer=15;
			Hillrifleenemy3[i1].GetComponent<Animation>().Play("Daying_on_back", PlayMode.StopAll);
			GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
			Destroy(Hillrifleenemy3[i1], 1.1f);
			}
			
			}}
		
		// blast solidier
		for(i1=0; i1<soldierenemies.Length; i1++){
			// Both soldier groups play "Die" on layer 60 with StopAll and are removed after 2 s,
			// whatever their name.
			dist= Vector3.Distance(explosioneffect.transform.position, soldierenemies[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(soldierenemies[i1]);
			soldierenemies[i1].GetComponent<Animation>()["Die"].layer=60;
			soldierenemies[i1].gameObject.GetComponent<Animation>().Play("Die", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(soldierenemies[i1], 2f);
		}}
		
		
		for(i1=0; i1<soldierenemies2.Length; i1++){
			dist= Vector3.Distance(explosioneffect.transform.position, soldierenemies2[i1].transform.position);
			if(dist >=mindist){}
			else{
			countArray1.Add(soldierenemies2[i1]);
			soldierenemies2[i1].GetComponent<Animation>()["Die"].layer=60;
			soldierenemies2[i1].gameObject.GetComponent<Animation>().Play("Die", PlayMode.StopAll);
				GetComponent<AudioSource>().PlayOneShot(playerhitenemy);
				Destroy(soldierenemies2[i1], 2f);
		}}
	}
  
	/// <summary>
	/// Cancels any pending Invoke calls that this component scheduled under the method name
	/// "enemycounter".
	/// </summary>
	public void enemyCounter() {
		CancelInvoke("enemycounter");
		
		
	}
}
