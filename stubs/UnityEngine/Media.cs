// Stand-in for Unity's drawing and sound types (SpriteRenderer, ParticleSystem, Texture, RenderTexture,
// AudioClip, AudioSource): they hold their settings; nothing is drawn or heard.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        Color m_StartColor = Color.white;

        public MainModule main { get { return new MainModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public Color startColor
            {
                get { return system.m_StartColor; }
                set { system.m_StartColor = value; }
            }
        }
    }

    public class Texture
    {
        public int width;
        public int height;
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Default = 7,
        RGB111110Float = 22
    }

    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTextureFormat format;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }
    }

    public class AudioClip
    {
        public string name;

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying turns true even without a clip and never back to false, where in Unity it
            // ends with the clip.
            isPlaying = true;
        }

        /// <summary>
        /// Does nothing here; Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
        }
    }
}
