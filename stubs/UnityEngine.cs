// Stand-in for the UnityEngine types that the presenters' collaborators touch: plain classes that
// hold what the engine would show or play, with no engine behind them.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public class Transform
    {
        public Transform parent;
        public Vector3 eulerAngles;
    }

    public class Light
    {
        public Transform transform = new Transform();
        public float intensity;
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;
    }

    public class AudioSource
    {
        public Transform transform = new Transform();

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class AudioClip
    {
        public string name;
    }

    public static class RenderSettings
    {
        public static float ambientIntensity;
    }
}
