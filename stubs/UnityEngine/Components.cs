// Stand-in for the Unity engine's built-in components that src/ uses: Collider, Renderer, Animator,
// Animation and AudioSource. They keep their state so that the host can read what the game did.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int value; ints.TryGetValue(name, out value); return value; }
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string clip)
        {
            playing = clip;
            return true;
        }

        public bool IsPlaying(string clip)
        {
            return playing == clip;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
