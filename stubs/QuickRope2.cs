// Stand-ins for the rope and crane packages (QuickRope2, CraneControl_QR2): no physics; each holds
// the switch that LevelManager turns off.
using UnityEngine;

public class QuickRope2 : MonoBehaviour
{
	public bool enablePhysics = true;
}

public class CraneControl_QR2 : MonoBehaviour
{
	public bool enable = true;
}
