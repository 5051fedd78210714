// Stand-in for the engine's built-in components and assets: GUI elements, placeholder art, the animator, sound
// without output, the camera and the 2D collision report.
using System.Collections.Generic;

namespace UnityEngine
{
    // A blank placeholder with a name.
    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    // A blank placeholder with a name.
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Texture texture;

        // The element's rect on the screen: its position times the screen's size, moved by the inset.
        public Rect GetScreenRect()
        {
            return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }

        public bool HitTest(Vector3 screenPosition)
        {
            Rect rect = GetScreenRect();
            return screenPosition.x >= rect.x && screenPosition.x <= rect.x + rect.width && screenPosition.y >= rect.y && screenPosition.y <= rect.y + rect.height;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return name == state;
        }
    }

    public class Animator : Behaviour
    {
        // The parameters that the scripts set, kept so that the host can show them.
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly List<KeyValuePair<string, float>> states = new List<KeyValuePair<string, float>>();
        readonly float born = Time.time;

        // The scene gives the states in the order they run, each for its length in seconds; the last one stays.
        public void AddState(string state, float length)
        {
            states.Add(new KeyValuePair<string, float>(state, length));
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float elapsed = Time.time - born;
            foreach (KeyValuePair<string, float> state in states)
            {
                if (elapsed < state.Value)
                {
                    return new AnimatorStateInfo(state.Key);
                }
                elapsed -= state.Value;
            }
            return new AnimatorStateInfo(states.Count > 0 ? states[states.Count - 1].Key : null);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }
}
