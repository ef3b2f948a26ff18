/*
 * Five seconds after Start, and every five seconds after that, re-enables the wallhiddenenemies
 * component on the same object.
 */
using UnityEngine;
[System.Serializable]
public class enableEnemyScript : MonoBehaviour {
private wallhiddenenemies wallhidden;



public virtual void Start () {
wallhidden = (wallhiddenenemies)GetComponent(typeof(wallhiddenenemies));
InvokeRepeating("enablescript", 5, 5);
}

public virtual void Update () {

}

public virtual void enablescript () {

 wallhidden.enabled = true;
}
}
