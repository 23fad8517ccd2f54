// Stand-in for Unity's built-in components: camera, 2D physics parts, sprites and audio (no physics, rendering or sound).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }

    /// <summary>
    /// No physics runs: forces only add to the velocity, and contacts come from the host.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;

        public void AddForce(Vector2 force)
        {
            velocity = velocity + force;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Joint2D : Behaviour
    {
    }

    /// <summary>
    /// The motor is only stored.
    /// </summary>
    public class WheelJoint2D : Joint2D
    {
        public JointMotor2D motor;
    }

    public class HingeJoint2D : Joint2D
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Nothing is heard: playing a clip logs its name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// Starts the clip from its beginning, even when it is already playing.
        /// </summary>
        public void Play()
        {
            Debug.Log("Sound " + (clip != null ? clip.name : gameObject.name));
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Sound " + clip.name);
        }
    }
}
