/*
 * Makes its object drift up 0.02 units and lose 0.02 alpha on every frame, and destroys it once
 * more than life (2) seconds have passed since Start.
 */
using UnityEngine;

public class Popup : MonoBehaviour {
	private float life;
	private float BirthTime;
	
	
	// Use this for initialization
	public Popup (){
		life=2;
	}
	
	public virtual  void   Start (){
		BirthTime= Time.time;
	}
	
	// Update is called once per frame
	public virtual  void   Update (){
		if(Time.time - BirthTime <= life)
		{
		} else Destroy(gameObject);

      Vector3 position = transform.position;
      position.y=position.y+0.02f; 
      transform.position = position;
	  // The steps are per frame, so speed depends on frame rate: starting from alpha 1, the object
	  // is invisible after 50 frames.
	  Color color = GetComponent<Renderer>().material.color;
	  color.a=color.a- 0.02f;
	  GetComponent<Renderer>().material.color = color;
        
	}
	public virtual  void   Main (){}
}
