/// <summary>
/// The patrol of scene4, through its fourteen waves.
/// </summary>
public class patrolbehavior_player4 : PatrolBehavior {
}
