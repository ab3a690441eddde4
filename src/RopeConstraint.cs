/// <summary>
/// Constraint choices named by axis pairs; NONE is value 0 and the default.
/// </summary>
public enum RopeConstraint { NONE, X_Y, Y_Z, Z_X }
