// Stand-in for the Unity engine (not Unity): plain 2D bodies, box colliders and trigger messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public float gravityScale = 1f;
        public Vector2 velocity;

        /// <summary>A force over one of the engine's fixed steps, 0.02 s.</summary>
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * (0.02f / mass);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    internal static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Moves the bodies, then sends OnTriggerEnter2D to both objects of a pair of boxes that begin to overlap and OnTriggerExit2D to those that stop. A body's box is taken over the whole of its move.</summary>
        internal static void Step(List<GameObject> objects)
        {
            List<(BoxCollider2D box, float minX, float minY, float maxX, float maxY)> boxes = new List<(BoxCollider2D, float, float, float, float)>();
            foreach (GameObject o in objects.ToArray())
            {
                if (o.destroyed) continue;
                Vector3 from = o.transform.position;
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                    o.transform.position = from + (Vector3)(body.velocity * Time.deltaTime);
                }
                Vector3 to = o.transform.position;
                BoxCollider2D box = o.GetComponent<BoxCollider2D>();
                if (box != null)
                    boxes.Add((box, Math.Min(from.x, to.x) - box.size.x / 2f, Math.Min(from.y, to.y) - box.size.y / 2f,
                        Math.Max(from.x, to.x) + box.size.x / 2f, Math.Max(from.y, to.y) + box.size.y / 2f));
            }
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var a = boxes[i];
                    var b = boxes[j];
                    bool overlap = a.minX < b.maxX && b.minX < a.maxX && a.minY < b.maxY && b.minY < a.maxY;
                    bool was = touching.Remove((a.box, b.box)) | touching.Remove((b.box, a.box));
                    if (overlap) touching.Add((a.box, b.box));
                    if (overlap != was) Send(a.box, b.box, overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D");
                }
        }

        static void Send(Collider2D a, Collider2D b, string message)
        {
            if (!a.gameObject.destroyed && !b.gameObject.destroyed) Engine.Send(a.gameObject, message, b);
            if (!a.gameObject.destroyed && !b.gameObject.destroyed) Engine.Send(b.gameObject, message, a);
        }

        /// <summary>Pairs with a destroyed object, or one of a level that has gone, are dropped without a message.</summary>
        internal static void Forget()
        {
            touching.RemoveWhere(p => p.Item1.gameObject.destroyed || p.Item2.gameObject.destroyed);
        }
    }
}
