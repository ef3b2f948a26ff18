/*
 * Declares serializable enums that name three axes, two patrol states (moving to the next patrol
 * point, or waiting for the next move) and three mouse-rotation modes. Several types repeat the
 * same members under different names, and none of these enums is referenced by the other code
 * shown here.
 */
using System;
using UnityEngine;

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z
}

[Serializable]
public enum PatrolBehaviorState
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

[Serializable]
public enum PatrolBehaviorState2
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

[Serializable]
public enum PatrolBehaviorState3
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

[Serializable]
internal enum PatrolBehaviorState4
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

[Serializable]
public enum PatrolBehaviorState5
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

[Serializable]
internal enum PatrolBehaviorStateEnemy
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

[Serializable]
internal enum PatrolBehaviorStateEnemy2
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

[Serializable]
public enum RotationAxes
{
	MouseXAndY,
	MouseX,
	MouseY
}

[Serializable]
public enum RotationAxes1
{
	MouseXAndY,
	MouseX,
	MouseY
}

[Serializable]
public enum RotationAxes2
{
	MouseXAndY,
	MouseX,
	MouseY
}
