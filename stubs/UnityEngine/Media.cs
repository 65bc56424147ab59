// Stand-in for the Unity engine's sound, animation, drawing and application (AudioSource, Animation, Animator,
// Renderer, Shader, Application, Debug, Time), not Unity's code: each keeps its state, nothing is drawn or heard,
// and what starts is a line on the text screen.
using UnityEngine.Experimental.Director;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float minDistance = 1, maxDistance = 500;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            EngineLoop.Line("[sound] " + (clip == null ? name : clip.name) + (loop ? " (loop)" : ""));
        }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            EngineLoop.Line("[anim] " + name + ": " + animation);
            return true;
        }
    }

    public class Animator : DirectorPlayer
    {
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController;

        public void Play(int stateNameHash) { EngineLoop.Line("[anim] " + name + ": play " + stateNameHash); }
        public void SetTrigger(string name) { EngineLoop.Line("[anim] " + this.name + ": trigger " + name); }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; name = source.name; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material(Shader.Find("Standard"));
        bool ownMaterial;

        // As in Unity, the first read gives this renderer its own copy of the material.
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { EngineLoop.nextScene = name; }
        public static void Quit() { EngineLoop.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineLoop.Line("[log] " + message); }
    }

    public static class Time
    {
        public static float deltaTime { get { return EngineLoop.frameTime; } }
    }
}

namespace UnityEngine.Experimental.Director
{
    public class DirectorPlayer : Behaviour
    {
        public void Stop() { EngineLoop.Line("[anim] " + name + ": stop"); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly System.Collections.Generic.Dictionary<string, System.Action> scenes = new System.Collections.Generic.Dictionary<string, System.Action>();

        /// <summary>The host: a scene that builds its objects as the engine would load them.</summary>
        public static void AddScene(string name, System.Action build) { scenes[name] = build; }

        public static void LoadScene(string sceneName) { EngineLoop.Load(scenes[sceneName]); }
    }
}
