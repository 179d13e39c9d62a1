// Stand-in for the Unity engine (not Unity): values, rendering placeholders, camera, input, randomness, time and levels.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 up { get { return new Vector2(0f, 1f); } }
        public static Vector2 left { get { return new Vector2(-1f, 0f); } }
        public static Vector2 right { get { return new Vector2(1f, 0f); } }

        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    /// <summary>A blank placeholder for missing art: it has only a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>Nothing is drawn: the start prints the sprite's name and the colour.</summary>
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize;

        /// <summary>The Camera on the object tagged "MainCamera" in the running level.</summary>
        public static Camera main
        {
            get
            {
                GameObject found = Engine.objects.Find(o => o.tag == "MainCamera");
                return found == null ? null : found.GetComponent<Camera>();
            }
        }
    }

    public enum KeyCode { Return, Escape, Space, C, Q, X, UpArrow, LeftArrow, RightArrow }

    public static class Input
    {
        /// <summary>True in the frame in which the key was pressed.</summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>min..max-1.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }

        /// <summary>min..max, both included.</summary>
        public static float Range(float min, float max) { return min + (max - min) * (generator.Next(0x1000001) / (float)0x1000000); }
    }

    public static class Time
    {
        /// <summary>One frame is 1/60 s.</summary>
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.level; } }

        /// <summary>At the end of the frame the running level's objects go and level n is laid out anew.</summary>
        public static void LoadLevel(int index) { Engine.levelToLoad = index; }

        public static void Quit() { Engine.quit = true; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
