// Stand-in for the Unity engine's built-in components that the game's scripts use: not the Unity
// engine. There is no rendering, physics or sound; the console shows what a player would see and
// hear.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        Material ownMaterial;

        /// <summary>This renderer's own material.</summary>
        public Material material
        {
            get { return ownMaterial ??= new Material(); }
        }
    }

    public class Animator : Component
    {
        public void SetTrigger(string trigger)
        {
            Console.WriteLine(gameObject.name + ": " + trigger);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("Sound: " + clip.name);
        }
    }

    public class TextMesh : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                shown = value;
                Console.WriteLine(value);
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }
}
