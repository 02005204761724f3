/// <summary>
/// Shared enums: ConstraintAxis names the three axes 0 to 2, and the many PatrolBehaviorState types
/// each repeat one two-state patrol cycle. Each copy is a distinct type, so a value from one cannot
/// be assigned to another without a cast, even though the names and numbers match.
/// </summary>
[System.Serializable]
public enum ConstraintAxis {
	/// <summary>
	/// Numbering follows vector component order (x, y, z), so the value can serve as a component
	/// index.
	/// </summary>
	X = 0,
	Y = 1,
	Z = 2,
}

[System.Serializable]
public enum PatrolBehaviorState {
	/// <summary>
	/// Start state: the walker steps toward its current patrol point every frame.
	/// </summary>
	MovingToNextPatrolPoint = 0,
	/// <summary>
	/// Entered on arrival; a countdown runs down before the next point is chosen.
	/// </summary>
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState002 {
	/// <summary>
	/// Same numbering as every other patrol copy, so a cast between them keeps the meaning.
	/// </summary>
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState1 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState10 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState11 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState111 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState12 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState13 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState14 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState15 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState16 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState17 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState2 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState23 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState3 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState32 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState33 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState34 {
	/// <summary>
	/// menuPath_L3 holds its patrol state in this copy.
	/// </summary>
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState4 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState41 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}

[System.Serializable]
public enum PatrolBehaviorState42 {
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}
