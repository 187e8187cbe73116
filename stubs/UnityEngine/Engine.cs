// Stand-in for the rest of the Unity engine that the game's scripts call (UnityEngine,
// UnityEngine.SceneManagement, UnityEngine.SocialPlatforms): time, input, screen, application,
// PlayerPrefs kept in a file, logging, scenes, resources, assets and the engine's components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseUp;
        internal static KeyCode? key;
        /// <summary>
        /// A key counts only in the one frame the host presses it, so GetKey and GetKeyDown agree;
        /// Unity keeps GetKey true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode k) => key == k;
        public static bool GetKeyDown(KeyCode k) => key == k;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here; Unity gives the real screen's size.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Application
    {
        /// <summary>The machine's language, as a phone gives it; one that SystemLanguage doesn't name is Unknown.</summary>
        public static SystemLanguage systemLanguage = Enum.TryParse(new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-persistent");
        /// <summary>What OpenURL opened last, and whether Quit was called.</summary>
        public static string lastURL;
        public static bool quit;

        /// <summary>
        /// Nothing is opened here; the address is only kept and logged.
        /// </summary>
        public static void OpenURL(string url)
        {
            lastURL = url;
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            // The game goes on running after Quit here; only the flag is set.
            quit = true;
            Debug.Log("Application.Quit");
        }
    }

    /// <summary>Read from playerprefs.txt in persistentDataPath when the game starts, written by Save as key=value lines.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = System.IO.Path.Combine(Application.persistentDataPath, "playerprefs.txt");
        static readonly SortedDictionary<string, int> ints = Read();
        /// <summary>Every key that the game keeps, for the host to show.</summary>
        public static IEnumerable<KeyValuePair<string, int>> all => ints;
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();

        /// <summary>
        /// Only this call writes the file here; Unity also saves PlayerPrefs when the game quits
        /// normally.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(file, System.Linq.Enumerable.Select(ints, p => p.Key + "=" + p.Value));
        }

        static SortedDictionary<string, int> Read()
        {
            var read = new SortedDictionary<string, int>();
            if (File.Exists(file))
                foreach (var pair in File.ReadAllLines(file))
                {
                    var keyValue = pair.Split('=');
                    read[keyValue[0]] = int.Parse(keyValue[1]);
                }
            return read;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.resources.TryGetValue(path, out var o) ? o : null;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class ScreenCapture
    {
        /// <summary>Writes a blank placeholder file: there is no screen to capture here.</summary>
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            // The file is written at once; Unity writes a screenshot at the end of the frame.
            File.WriteAllBytes(System.IO.Path.Combine(Application.persistentDataPath, filename), Array.Empty<byte>());
        }

        /// <summary>
        /// The texture holds no pixels here.
        /// </summary>
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D { name = "Screenshot" };
    }

    public static class GUILayout
    {
        public static bool Button(string text) => Host.click == text;
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active = new SocialPlatforms.Local();
        public static SocialPlatforms.LocalUser localUser => new SocialPlatforms.LocalUser();
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetColor(string property, Color c) => colors[property] = c;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : default;
        public void SetTexture(string property, Texture t) => textures[property] = t;
        public Texture GetTexture(string property) => textures.TryGetValue(property, out var t) ? t : null;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class TrailRenderer : Renderer
    {
        public Gradient colorGradient;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set, since nothing here plays the effect to its end.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v;
        /// <summary>A trigger stays set: no state machine runs here to use it up.</summary>
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// Likewise isPlaying stays true, as no clip ever finishes here.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    /// <summary>A trigger collider: it touches another when their distance is under the sum of their radii.</summary>
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider { }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>A curve through its keys, straight between them and flat past the ends.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha, time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys;
        public GradientAlphaKey[] alphaKeys;

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : Attribute { }

    public enum KeyCode { Escape }
    public enum SystemLanguage { English, Spanish, French, German, Portuguese, Italian, Unknown }
    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }
    public enum PrimitiveType { Sphere }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.sceneName };

        /// <summary>Loads the scene at the end of the frame; an unknown name logs an error.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Host.scenes.ContainsKey(sceneName)) Host.pendingScene = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            if (!Host.scenes.ContainsKey(sceneName)) return null;
            // The load ends and isDone turns true at the end of this same frame; Unity loads in
            // the background over later frames.
            return Host.pendingOp = new AsyncOperation();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        void Authenticate(Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    /// <summary>The platform before any other is activated: it answers false to everything.</summary>
    public class Local : ISocialPlatform
    {
        public void Authenticate(Action<bool> callback) => callback(false);
        public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
        public void ShowLeaderboardUI() => Debug.Log("No leaderboard: no social platform is active");
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback) => Social.Active.Authenticate(callback);
    }
}
