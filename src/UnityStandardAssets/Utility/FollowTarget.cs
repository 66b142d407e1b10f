using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Places the camera at a fixed world offset above the target every frame; rotation is left
    /// untouched.
    /// </summary>
    public class FollowTarget : MonoBehaviour
	{
        public Transform target;
        public Vector3 offset = new Vector3(0f, 7.5f, 0f);

        private void LateUpdate()
        {
            // Set the position of the camera's transform to be the same as the target's.
            transform.position = target.position + offset;
        }
    }
}
