/*
 * Each frame, Update picks the branch for the loaded scene and sets the static totalenemies from
 * that scene's patrol point index. It then drives a sequence of enemy waves held in
 * enemyCollection. While the wave index is in range, sub-groups in enemyCollectionsubpart are
 * switched on when a wave's count of active child colliders hits a set number. When the current
 * wave is active but has no capsule colliders left, it is destroyed, Checkpoint and the index
 * advance, and the level-clear flags go up. setEnemyStatus later activates the next wave and
 * lowers the flags.
 */
using UnityEngine;
[System.Serializable]
public class enemys : MonoBehaviour {
/// <summary>
/// Index of the wave now being watched. Update raises it by one per cleared wave, and
/// setEnemyStatus activates the entry it points at.
/// </summary>
public int EnemyCollectionActive;
public GameObject[] enemyCollection;
public static bool enemyactivestatus;
public int EnemyActive;
public GameObject[] enemyCollectionsubpart;
public static bool showLevelClearMessage;
/// <summary>
/// Counts cleared waves and is raised together with EnemyCollectionActive.
/// </summary>
public int Checkpoint;
public GUISkin fireb;
public GameObject enemies4b;
public static int totalenemies;
public static int enemycount;
public Texture enemyscounterTexture;



public virtual void Start () {
showLevelClearMessage = false;
enemyactivestatus = false;
 // Scales the custom style's font with screen width: at 1920 px, 1920 × 0.02 = 38.4, which the
 // cast cuts to 38.
 fireb.customStyles[1].fontSize = (int)(Screen.width *.02f);

}

public virtual void Update () {
 if(Application.loadedLevelName == "scene1") 
 { 	
 		// Only indices 0 to 4 set a value, so any other index leaves totalenemies as it was.
 		if(PatrolBehavior.patrolPointIndex == 0)
 			totalenemies = 10;
 		if(PatrolBehavior.patrolPointIndex == 1)
 			totalenemies = 13;
 		if(PatrolBehavior.patrolPointIndex == 2)
 			totalenemies = 11;
 		if(PatrolBehavior.patrolPointIndex == 3)
 			totalenemies = 12;
 		if(PatrolBehavior.patrolPointIndex == 4)
 			totalenemies = 12;
 	        if(EnemyCollectionActive <= 4){
 	        
 	         // A destroyed or unassigned entry tests false here, so waves already cleared are
 	         // skipped.
 	         if(enemyCollection[0]) {
 	  	
 	  	  		// The non-generic GetComponentsInChildren leaves out inactive objects, so only
 	  	  		// active capsule colliders are counted; at exactly three the matching sub-group is
 	  	  		// activated.
 	  	  		if(enemyCollection[0].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 3)
					enemyCollectionsubpart[0].SetActive(true);
 	  	  	 }
 	  	  	
 	  	  	 if(enemyCollection[1]) {
 	  	  	
 	  	  	  	if(enemyCollection[1].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 3)
					enemyCollectionsubpart[1].SetActive(true);
 	  	  	  }
 	  	  	  
 	  	  	  if(enemyCollection[2]) {
 	  	  	  
 	  	  	  	if(enemyCollection[2].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 3)
					enemyCollectionsubpart[2].SetActive(true); 
 	  	  	  }  
 	  	  	  
 	  	  	  if(enemyCollection[3]) {
 	  	  	  
 	  	  	  	if(enemyCollection[3].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 3)
					enemyCollectionsubpart[3].SetActive(true);
					
				}		
				// The else-if below binds to this if, so the cleared-wave check runs only on
				// frames where entry 4 is missing or its count is not three.
				if(enemyCollection[4] && enemyCollection[4].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 3)
					 enemyCollectionsubpart[4].SetActive(true);
 	  	
 	       else if((enemyCollection[EnemyCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0)&&(enemyCollection[EnemyCollectionActive].activeSelf==true))
				{
																	
				      // An inactive wave also yields zero colliders. The activeSelf test is what
				      // stops the next wave, still hidden during the 4 s delay, from being cleared
				      // at once.
				      Destroy(enemyCollection[EnemyCollectionActive]);								
				      Checkpoint++;
		    		  showLevelClearMessage = true;
		    		  GameController.LevelClearMessage = true;
					  EnemyCollectionActive++;
					  // Worked case: clearing wave 0 sets EnemyCollectionActive to 1 at once; 4 s
					  // later setEnemyStatus activates enemyCollection[1] and hides the message.
					  Invoke("setEnemyStatus",4);
				}
	      }
 		}
 else if(Application.loadedLevelName == "scene2") 
 { 	
 
 		if(patrolBehavior_player2.patrolPointIndex == 0)
 			totalenemies = 16;
 		if(patrolBehavior_player2.patrolPointIndex == 1)
 			totalenemies = 15;
 		if(patrolBehavior_player2.patrolPointIndex == 2)
 			totalenemies = 12;
 		if(patrolBehavior_player2.patrolPointIndex == 3)
 			totalenemies = 12;
 		if(patrolBehavior_player2.patrolPointIndex == 4)
 			totalenemies = 13;
 		
 			
 		
 	        if(EnemyCollectionActive <= 4){
 	        
 	        if(enemyCollection[0]) {
 	  	
 	  	  		// In this scene every watched entry triggers at two active capsule colliders
 	  	  		// instead of three.
 	  	  		if(enemyCollection[0].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 2)
					enemyCollectionsubpart[0].SetActive(true);
 	  	  	  }
 	  	  	  
 	  	  	  if(enemyCollection[1]) {
 	  	  	  
 	  	  	  	if(enemyCollection[1].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 2)
					enemyCollectionsubpart[1].SetActive(true);
 	  	  	  	} 
 	  	  	  
 	  	  	  	if(enemyCollection[2]) {
 	  	  	  
 	  	  	  		if(enemyCollection[2].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 2)
						enemyCollectionsubpart[2].SetActive(true); 
 	  	  	 		 }
 	  	  	  
 	  	  	  	if(enemyCollection[3]) {
 	  	  	  
 	  	  	  		if(enemyCollection[3].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 2)
							enemyCollectionsubpart[3].SetActive(true);
 	  	  	  		}
 	  	  	  			// As in scene1, the else-if below runs only when this condition fails.
 	  	  	  			if(enemyCollection[4] && enemyCollection[4].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 2)
				
					 enemyCollectionsubpart[4].SetActive(true);
 	  	
 	       else if(enemyCollection[EnemyCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0  && enemyCollection[EnemyCollectionActive].activeSelf==true)
				{
			
				      Destroy(enemyCollection[EnemyCollectionActive]);								
				      Checkpoint++;
		    		  showLevelClearMessage = true;
		    		  GameController.LevelClearMessage = true;
					  EnemyCollectionActive++;
					  Invoke("setEnemyStatus",4);
				}
	      }
 }//level 2
 
  else if(Application.loadedLevelName == "scene3") 
 { 	
 	
 		if(patrolbehavior_player3.patrolPointIndex == 0)
 			totalenemies = 16;
 		if(patrolbehavior_player3.patrolPointIndex == 1)
 			totalenemies = 14;
 		if(patrolbehavior_player3.patrolPointIndex == 2)
 			totalenemies = 12;
 		if(patrolbehavior_player3.patrolPointIndex == 3)
 			totalenemies = 12;
 		if(patrolbehavior_player3.patrolPointIndex == 4)
 			totalenemies = 13;
 		
 		
 		 if(EnemyCollectionActive <= 4){
 	        
 	        if(enemyCollection[0]) {
 	  	
 	  	  		// Trigger counts differ per entry here: two for entry 0, three for entries 1 and
 	  	  		// 2, and four for entries 3 and 4.
 	  	  		if(enemyCollection[0].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 2)
					enemyCollectionsubpart[0].SetActive(true);
 	  	  	  }
 	  	  	  
 	  	  	  if(enemyCollection[1]) {
 	  	  	  
 	  	  	  	if(enemyCollection[1].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 3)
					enemyCollectionsubpart[1].SetActive(true);
 	  	  	  	} 
 	  	  	  
 	  	  	  	if(enemyCollection[2]) {
 	  	  	  
 	  	  	  		if(enemyCollection[2].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 3)
						enemyCollectionsubpart[2].SetActive(true); 
 	  	  	 		 }
 	  	  	  
 	  	  	  	if(enemyCollection[3]) {
 	  	  	  
 	  	  	  		if(enemyCollection[3].GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 4)
							enemyCollectionsubpart[3].SetActive(true);
 	  	  	  		}
 	  	  	  			// The else-if below also requires zero active box colliders in the current
 	  	  	  			// wave before it counts as cleared.
 	  	  	  			if(enemyCollection[4] && enemyCollection[4].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 4)
				
					 enemyCollectionsubpart[4].SetActive(true);
 	  	
 	       else if(enemyCollection[EnemyCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0  && enemyCollection[EnemyCollectionActive].GetComponentsInChildren(typeof(BoxCollider)).Length == 0 && enemyCollection[EnemyCollectionActive].activeSelf==true)
				{
			
				      Destroy(enemyCollection[EnemyCollectionActive]);								
				      Checkpoint++;
		    		  showLevelClearMessage = true;
		    		  GameController.LevelClearMessage = true;
					  EnemyCollectionActive++;
					  Invoke("setEnemyStatus",4);
				}
	      }
} 
     else if(Application.loadedLevelName == "scene4")  {
        
                   // This scene has fourteen patrol indices, 0 to 13, with one to five enemies
                   // each; any other index leaves totalenemies unchanged.
                   if(patrolbehavior_player4.patrolPointIndex == 0)
 					totalenemies = 2;
                   if(patrolbehavior_player4.patrolPointIndex == 1)
 					totalenemies = 1;
                   if(patrolbehavior_player4.patrolPointIndex == 2)
 					totalenemies = 5;
                   if(patrolbehavior_player4.patrolPointIndex == 3)
 					totalenemies = 2;
                   if(patrolbehavior_player4.patrolPointIndex == 4)
 					totalenemies = 2;
 		   if(patrolbehavior_player4.patrolPointIndex == 5)
 					totalenemies = 1;
 		   if(patrolbehavior_player4.patrolPointIndex == 6)
 					totalenemies = 2;
 		   if(patrolbehavior_player4.patrolPointIndex == 7)
 					totalenemies = 2;
 		   if(patrolbehavior_player4.patrolPointIndex == 8)
 					totalenemies = 1;
 		   if(patrolbehavior_player4.patrolPointIndex == 9)
 					totalenemies = 1;
 		   if(patrolbehavior_player4.patrolPointIndex == 10)
 					totalenemies = 2;
 		   if(patrolbehavior_player4.patrolPointIndex == 11)
 					totalenemies = 2;
 		   if(patrolbehavior_player4.patrolPointIndex == 12)
 					totalenemies = 2;
 		   if(patrolbehavior_player4.patrolPointIndex == 13)
 					totalenemies = 3;
       
		
 	        // Waves here run up to index 13 rather than 4.
 	        if(EnemyCollectionActive <= 13){
 	        
 	        // enemies4b is considered only when the stored "barrelGained" string is exactly
 	        // "True", and then only once entry 4 has a single active box collider.
 	        if(PlayerPrefs.GetString("barrelGained") == "True")
               {
               
 	        
 	  	  	  	if(enemyCollection[4] && enemyCollection[4].GetComponentsInChildren(typeof(BoxCollider)).Length == 1)
					enemies4b.SetActive(true);
					}
 	  	  	  			
 	       // Unlike the other scenes, this check is a separate if, so it runs every frame no
 	       // matter what the barrel test found.
 	       if(enemyCollection[EnemyCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0  && enemyCollection[EnemyCollectionActive].activeSelf==true)
				{
			
				      Destroy(enemyCollection[EnemyCollectionActive]);								
				      Checkpoint++;
		    		  showLevelClearMessage = true;
		    		  GameController.LevelClearMessage = true;
					  EnemyCollectionActive++;
					  // The next wave follows after 1 s here, not 4 s.
					  Invoke("setEnemyStatus",1);
				}
	      }
    
 }//level 4
}

public virtual void setEnemyStatus(){
// Activates the entry that EnemyCollectionActive already points to, because Update raised the
// index before scheduling this call.
enemyCollection[EnemyCollectionActive].SetActive(true);
enemyactivestatus = true;
 showLevelClearMessage = false;
 GameController.LevelClearMessage = false;

}

public virtual void OnGUI(){


}
}
