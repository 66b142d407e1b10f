// Stand-in for the Standard Assets' ThirdPersonCharacter (UnitySampleAssets.Characters.ThirdPerson):
// Move walks its object by move × deltaTime, turns it toward lookPos and jumps when asked.
using UnityEngine;

namespace UnitySampleAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public float jumpPower = 6f;

        public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
        {
            transform.position += move * Time.deltaTime;
            Vector3 look = lookPos - transform.position;
            look.y = 0;
            if (look.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(look);
            if (jump && rigidbody != null && transform.position.y <= 0.01f)
                rigidbody.velocity = new Vector3(rigidbody.velocity.x, jumpPower, rigidbody.velocity.z);
        }
    }
}
