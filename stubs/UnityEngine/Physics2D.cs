// Stand-in for the Unity engine (not Unity): 2D bodies and colliders.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public float gravityScale = 1f;
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * (0.02f / mass);
        }
    }

    public class Collider2D : Behaviour
    {
    }
}
