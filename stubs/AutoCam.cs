// Stand-in for the sample assets' camera rig (UnitySampleAssets.Cameras.AutoCam): it keeps its
// target and moves to it each frame.
using UnityEngine;

namespace UnitySampleAssets.Cameras
{
	public class AutoCam : MonoBehaviour
	{
		Transform target;

		public void SetTarget (Transform newTransform) { target = newTransform; }

		void Update () {
			if (target) transform.position = target.position;
		}
	}
}
