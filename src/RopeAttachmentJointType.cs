/// <summary>
/// Two attachment joint kinds; Fixed is value 0 and so the default.
/// </summary>
public enum RopeAttachmentJointType { Fixed, Hinge };
