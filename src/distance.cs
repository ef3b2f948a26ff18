/*
 * On contact with the terrain, the model plays its standing reload clip unless a dying clip is
 * running, and its body is frozen in place. A second later the parachute gets a Rigidbody. For the
 * two hill tags the parachute is also detached, its collider enabled, and it is removed 0.69 s
 * later.
 */
using UnityEngine;
 
[System.Serializable]
public class distance : MonoBehaviour {
	public GameObject parachute;
	private GameObject[] parachuteEnemies;
	public Transform model;
	public static bool entered;
	public virtual void Start () {
	
	 entered = false;
	 
	}
	
 	public virtual void Update () {
 	
 	
 	}
	 
	public virtual void OnCollisionEnter (Collision collision){
	
	
	
	if(collision.gameObject.tag == "Terrain"){
	
	// Set on any terrain hit, even when the dying check below skips the rest of the block.
	entered = true;
	model.GetComponent<Animation>()["Reload_standing"].layer = 30;

	if(!model.GetComponent<Animation>().IsPlaying("Daying_on_belt")&&!model.GetComponent<Animation>().IsPlaying("Daying_on_back")){
	
		
	 model.GetComponent<Animation>().Play("Reload_standing");
	 // Freezing every position and rotation axis stops the landed model from sliding or tipping.
	 model.transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY |
    	RigidbodyConstraints.FreezeRotationZ  | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
	 Invoke("throwParachute", 1);
	 }
	}
	
	
	}
	
	public virtual void throwParachute(){
	
	if(parachute.GetComponent(typeof(Rigidbody)) == null)
   parachute.AddComponent(typeof(Rigidbody));
  
  
  
  if(model.gameObject.tag == "Hillrifleenemy" || model.gameObject.tag == "Hillrifleenemy2")
   Invoke("AddBoxCollider", 0);
      
	
	}
	
	public virtual void AddBoxCollider () {
	
	if(model.gameObject.activeInHierarchy)
             {
             parachute.transform.parent =  null;
             parachute.GetComponent<Collider>().enabled = true;
             Physics.IgnoreCollision (parachute.GetComponent<Collider>(), GetComponent<Collider>());
     	Destroy(parachute,.69f);
             }
	
	}
 }
