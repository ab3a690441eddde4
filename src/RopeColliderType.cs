/// <summary>
/// Rope collider choices; DEFAULT is first, so an unset field holds it.
/// </summary>
public enum RopeColliderType { DEFAULT, Sphere, Capsule };
