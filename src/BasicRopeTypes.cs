/// <summary>
/// Enumerates basic rope types; NONE is value 0 and so the default.
/// </summary>
public enum BasicRopeTypes { NONE, Line, Prefab, Mesh, Cloth };
