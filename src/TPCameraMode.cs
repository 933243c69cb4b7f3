/// <summary>
/// Three third-person camera modes: free directional, fixed angle and fixed point.
/// </summary>
public enum TPCameraMode { FreeDirectional, FixedAngle, FixedPoint }
