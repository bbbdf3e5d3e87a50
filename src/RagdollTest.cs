/*
 * Keeps every child rigidbody kinematic so the Animator drives the body, until Kill hands it over
 * to physics. Kill makes the body ignore the Player-tagged collider, turns the Animator off, turns
 * physics on and throws the first child rigidbody.
 */
using UnityEngine;

    public class RagdollTest : MonoBehaviour
    {
        Animator anim;
        Rigidbody rb;

        [SerializeField]
        Transform gun;


        Collider playerCollider;
        void Awake()
        {
            anim = GetComponent<Animator>();
            rb = GetComponentInChildren<Rigidbody>();
            // With toggle true, every rigidbody is kinematic, so physics leaves the animated pose
            // alone.
            ToggleRagdoll(true);
        }

        public void Kill()
        {
            ActivateRagdoll();
        }

        private void ActivateRagdoll()
        {
            // This needs an active Player-tagged object that has a Collider.
            playerCollider = GameObject.FindWithTag("Player").GetComponent<Collider>();
            IgnoreCollisionsWithPlayer(playerCollider);
            anim.enabled = false;
            ToggleRagdoll(false);
			// For example, with a sideways throw of (120, 0, 0), the impulse is (120, 400, 0).
			rb.AddForce(Vector3.up * 400 + RandomizeThrow(), ForceMode.Impulse);
        }

        private Vector3 RandomizeThrow()
        {
            // The integer overload's upper bound is exclusive, so rand is 0 or 1, which picks left
            // or right with equal odds.
            int rand = Random.Range(0, 2);
            Vector3 dirToThrow = Vector3.zero;
            if (rand.Equals(0))
            {
               dirToThrow = Vector3.left;
            }
            else
            {
                dirToThrow = Vector3.right;
            }
            // The sideways force is scaled to between 50 and 400 units.
            dirToThrow *= Random.Range(50.0f, 400.0f);

            return dirToThrow;
        }

        private void ToggleRagdoll(bool toggle)
        {
            Rigidbody[] allRbs = GetComponentsInChildren<Rigidbody>();

            for (int i = 0; i < allRbs.Length; i++)
            {
                allRbs[i].GetComponent<Rigidbody>().isKinematic = toggle;
            }
        }

    private void IgnoreCollisionsWithPlayer(Collider playerCollider)
    {
        Rigidbody[] allRbs = GetComponentsInChildren<Rigidbody>();

        for (int i = 0; i < allRbs.Length; i++)
        {
            Physics.IgnoreCollision(allRbs[i].GetComponent<Collider>(),playerCollider);
        }
    }
}
