// A stand-in for the Unity engine, not Unity itself: plain physics with gravity and axis-aligned boxes, no friction, no spin.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        VelocityChange
    }

    public class Rigidbody : Component
    {
        readonly HashSet<Collider> contacts = new HashSet<Collider>();
        readonly HashSet<Collider> triggers = new HashSet<Collider>();
        public Vector3 velocity;
        public Quaternion rotation => transform.rotation;

        // Adds to the velocity
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }

        // Adds to the velocity
        public void AddForce(float x, float y, float z, ForceMode mode)
        {
            AddForce(new Vector3(x, y, z), mode);
        }

        // Turns the body to that rotation
        public void MoveRotation(Quaternion rot)
        {
            transform.rotation = rot;
        }

        // Falls and moves for one step, then meets the boxes that its own box overlaps
        internal void Step()
        {
            velocity.y -= 9.81f * Time.fixedDeltaTime;
            transform.position += velocity * Time.fixedDeltaTime;
            var box = GetComponent<Collider>();
            if (box == null)
            {
                return;
            }
            foreach (var other in FindObjectsOfType<Collider>())
            {
                if (other.gameObject == gameObject)
                {
                    continue;
                }
                Vector3 overlap = box.size / 2 + other.size / 2 - Abs(transform.position - other.transform.position);
                bool touching = overlap.x > 0 && overlap.y > 0 && overlap.z > 0;
                if (other.isTrigger)
                {
                    if (touching && triggers.Add(other))
                    {
                        Meet(box, other, "OnTriggerEnter", other, box);
                    }
                    else if (!touching)
                    {
                        // Leaving a trigger only forgets it here, unlike Unity, which also sends
                        // OnTriggerExit.
                        triggers.Remove(other);
                    }
                }
                else if (touching)
                {
                    PushOut(overlap, other.transform.position);
                    Meet(box, other, contacts.Add(other) ? "OnCollisionEnter" : "OnCollisionStay", new Collision(other), new Collision(box));
                }
                else if (contacts.Remove(other))
                {
                    Meet(box, other, "OnCollisionExit", new Collision(other), new Collision(box));
                }
            }
        }

        // Moves the body out of a solid box along the axis of least overlap, and stops it on that axis
        void PushOut(Vector3 overlap, Vector3 from)
        {
            Vector3 p = transform.position;
            if (overlap.x <= overlap.y && overlap.x <= overlap.z)
            {
                p.x += p.x < from.x ? -overlap.x : overlap.x;
                velocity.x = 0;
            }
            else if (overlap.y <= overlap.z)
            {
                p.y += p.y < from.y ? -overlap.y : overlap.y;
                velocity.y = 0;
            }
            else
            {
                p.z += p.z < from.z ? -overlap.z : overlap.z;
                velocity.z = 0;
            }
            transform.position = p;
        }

        // Sends the message to both objects, each with what it met
        static void Meet(Collider box, Collider other, string message, object toBox, object toOther)
        {
            PlayerLoop.Send(box.gameObject, message, toBox);
            PlayerLoop.Send(other.gameObject, message, toOther);
        }

        static Vector3 Abs(Vector3 v)
        {
            return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
        }
    }

    // A box collider: an axis-aligned box of that size centred on its transform
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size;
    }

    public class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;

        internal Collision(Collider collider)
        {
            this.collider = collider;
        }
    }
}
