using UnityEngine;

/// <summary>
/// Enemies hidden behind walls. enableEnemyScript switches this back on every 5 s; nothing else
/// in the game tells what more it does.
/// </summary>
public class wallhiddenenemies : MonoBehaviour {
}
