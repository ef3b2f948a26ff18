/// <summary>
/// The patrol of scene3; move_jeep enables it once the player is out of the jeep.
/// </summary>
public class patrolbehavior_player3 : PatrolBehavior {
}
