using UnityEngine;

/// <summary>
/// Walks the player to its patrol points one by one. On arrival at a point it takes the point's
/// facing, shows the fire button, crosshair and scope button and lets the enemies attack; once the
/// next wave comes (enemys.enemyactivestatus) it goes on to the next point.
/// </summary>
public class PatrolBehavior : MonoBehaviour {
	public static int patrolPointIndex;
	public static bool showFirebutton;
	public Transform[] patrolPoints;
	public float speed = 5f;
	public PatrolBehaviorState state;

	public virtual void Start () {
		patrolPointIndex = 0;
		state = PatrolBehaviorState.MovingToNextPatrolPoint;
	}

	public virtual void Update () {
		if (state == PatrolBehaviorState.MovingToNextPatrolPoint) {
			Transform point = patrolPoints[patrolPointIndex];
			transform.position = Vector3.MoveTowards(transform.position, point.position, speed * Time.deltaTime);
			if (Vector3.Distance(transform.position, point.position) < 0.01f) {
				transform.rotation = point.rotation;
				state = PatrolBehaviorState.WaitingForNextMove;
				showFirebutton = true;
				GameController.showfirebtn = true;
				GameController.showcrossAir = true;
				GameController.showSniperButton = true;
				StaticEnemyAI.startEnemyAttack = true;
				Rifle_GroundEnemy.startEnemyPlayerAttack = true;
				mechanimenemies.startEnemyPlayerAttack = true;
			}
		}
		else if (enemys.enemyactivestatus && patrolPointIndex + 1 < patrolPoints.Length) {
			enemys.enemyactivestatus = false;
			patrolPointIndex++;
			state = PatrolBehaviorState.MovingToNextPatrolPoint;
		}
	}
}
