/// <summary>
/// The patrol of scene2; move_car enables it once the player is out of the car.
/// </summary>
public class patrolBehavior_player2 : PatrolBehavior {
}
