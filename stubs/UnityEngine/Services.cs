// Stand-in for the Unity engine's services that the scripts call: time, input (set by whoever drives
// the frames), the log, Resources, the speaker, materials, the main camera with a plain ray cast
// against box colliders, PlayerPrefs in a file, URLs and scene loads (printed: there are no scene
// files), screenshots (printed: there is no renderer), the animator's speed and UI text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>The mouse's left button, its position, the touches and the wheel, as the driver
    /// sets them for the next frame.</summary>
    public static class Input
    {
        static bool s_wasHeld;

        public static bool mouseHeld { get; set; }
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static float scrollWheel { get; set; }

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !s_wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && s_wasHeld;
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0;

        internal static void EndFrame() => s_wasHeld = mouseHeld;

        internal static void Reset()
        {
            mouseHeld = s_wasHeld = false;
            touches = new Touch[0];
            scrollWheel = 0;
        }
    }

    /// <summary>The developer's console: standard error, apart from what a player sees.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public static class Resources
    {
        /// <summary>A clip named after the file that the Resources folder holds at path, with any
        /// extension; null where there is none.</summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == name);
            return found ? new AudioClip(name) : null;
        }
    }

    /// <summary>The speaker: prints each clip that plays and keeps its name in played.</summary>
    public class AudioSource : Behaviour
    {
        public readonly List<string> played = new List<string>();

        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (!isActiveAndEnabled || clip == null)
            {
                Debug.Log(clip == null ? "PlayOneShot was called with a null AudioClip." : "Can not play a disabled audio source");
                return;
            }
            played.Add(clip.name);
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>This renderer's own material, made on first use.</summary>
        public Material material => sharedMaterial ??= new Material();
        public Material sharedMaterial { get; private set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 600;
        public static float dpi => 96;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

        /// <summary>Plain orthographic view: 100 screen pixels to a unit, the screen's centre on
        /// the camera.</summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray
        {
            origin = transform.position + transform.rotation * new Vector3((pos.x - Screen.width / 2f) / 100, (pos.y - Screen.height / 2f) / 100),
            direction = transform.rotation * Vector3.forward,
        };
    }

    public static class Physics
    {
        /// <summary>The nearest box collider (unrotated, centred on its object) that the ray meets
        /// within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (BoxCollider box in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null))
            {
                Vector3 c = box.transform.position;
                float enter = 0, exit = maxDistance;
                float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z }, h = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
                for (int i = 0; i < 3; i++)
                {
                    float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    /// <summary>Kept in a file beside the program, so the values last from one start to the
    /// next.</summary>
    public static class PlayerPrefs
    {
        static readonly string s_path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> s_values;

        static Dictionary<string, int> Values => s_values ??= File.Exists(s_path)
            ? File.ReadAllLines(s_path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(s_path, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            File.Delete(s_path);
            s_values = null;
        }

        internal static void Reload() => s_values = null;
    }

    public class AsyncOperation
    {
        readonly int m_frame = Engine.frameCount;

        /// <summary>Done from the frame after the load began.</summary>
        public bool isDone => Engine.frameCount > m_frame;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            Console.WriteLine("load scene " + levelName + " (additive)");
            return new AsyncOperation();
        }
    }

    public static class ScreenCapture
    {
        /// <summary>Prints the file's name: there is no renderer to read pixels from.</summary>
        public static void CaptureScreenshot(string filename) => Console.WriteLine("screenshot " + filename);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => System.Console.WriteLine("load scene " + sceneName);
    }
}
