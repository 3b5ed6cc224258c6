// Stand-in for Unity's camera, sprite, animator, audio, IMGUI, social and Android bridge components: only
// what the scripts call. There is no renderer, no sound device and no Android device here.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.objects)
                {
                    Camera c = g.GetComponent<Camera>();
                    if (c && c.enabled && g.tag == "MainCamera" && g.activeInHierarchy) return c;
                }
                return null;
            }
        }

        // Pixels (origin bottom-left) map linearly to world units around the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / unit + Screen.width / 2f, (w.y - c.y) / unit + Screen.height / 2f, w.z - c.z);
        }
    }

    /// <summary>Missing art: a sprite is a blank placeholder of 1 x 1 unit.</summary>
    public class Sprite : Object { }
    public class Font : Object { }
    public class Texture2D : Object { }
    public class RuntimeAnimatorController : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0));
            }
        }
    }

    /// <summary>No clips, so a parameter drives nothing and no animation event runs.</summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetInteger(string name, int value) { }
    }

    /// <summary>Missing sound: every clip is a blank placeholder of one second, in unscaled time.</summary>
    public class AudioSource : Behaviour
    {
        const double ClipLength = 1;
        bool playing;
        double startedAt;
        public void Play() { playing = true; startedAt = Engine.unscaledTime; }
        public void Stop() { playing = false; }
        public bool isPlaying { get { return playing && Engine.unscaledTime < startedAt + ClipLength; } }
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static void Label(Rect position, string text, GUIStyle style) { Engine.Labels.Add(text); }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            normal.textColor = other.normal.textColor;
        }

        public Vector2 CalcSize(GUIContent content)
        {
            int size = fontSize > 0 ? fontSize : 13;
            return new Vector2(content.text.Length * size * 0.6f, size * 1.2f);
        }
    }

    public class LocalUser
    {
        public bool authenticated;
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
    }

    /// <summary>Android's Java bridge with no Android device: calls answer stand-in objects, and the
    /// package manager knows no installed app.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getLaunchIntentForPackage") return default(T);
            return (T)(object)new AndroidJavaObject(methodName);
        }
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(fieldName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
