/// <summary>
/// Declares two rig animation types, two control modes, and movement axes where Both is 3, the sum
/// of Horizontal and Vertical.
/// </summary>
public enum AnimationType { Humanoid = 0, Generic = 1 }

public enum ControlMode { simple = 1, touch = 2 }

public enum ControlMovementDirection { Horizontal = 1, Vertical = 2, Both = 3 }
