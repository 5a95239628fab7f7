// Stand-in for the Unity engine (UnityEngine): rendering, animation and audio components that keep their values and draw/play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }
        public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }

        public static Camera main
        {
            get
            {
                foreach (Object o in Player.SceneObjects(typeof(Camera), false))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }
        public static Camera current { get { return null; } }
        public static Camera[] allCameras
        {
            get { List<Camera> l = new List<Camera>(); foreach (Object o in Player.SceneObjects(typeof(Camera), false)) if (((Camera)o).enabled) l.Add((Camera)o); return l.ToArray(); }
        }
        public static int allCamerasCount { get { return allCameras.Length; } }

        public Matrix4x4 worldToCameraMatrix
        {
            get { return Matrix4x4.Scale(new Vector3(1, 1, -1)) * transform.worldToLocalMatrix; }
        }
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (!orthographic) return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
                float h = orthographicSize, w = h * aspect;
                return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 cam = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector4 clip = projectionMatrix * new Vector4(cam.x, cam.y, cam.z, 1f);
            float w = clip.w == 0f ? 1f : clip.w;
            return new Vector3((clip.x / w + 1f) * 0.5f, (clip.y / w + 1f) * 0.5f, -cam.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Matrix4x4 inv = (projectionMatrix * worldToCameraMatrix).inverse;
            float z = position.z;
            float ndcZ;
            Vector4 clip = projectionMatrix * new Vector4(0, 0, -z, 1f);
            ndcZ = clip.w == 0f ? clip.z : clip.z / clip.w;
            return inv.MultiplyPoint(new Vector3(position.x * 2f - 1f, position.y * 2f - 1f, ndcZ));
        }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Vector3 ViewportToScreenPoint(Vector3 p) { Rect r = pixelRect; return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3(r.width == 0 ? 0 : (p.x - r.x) / r.width, r.height == 0 ? 0 : (p.y - r.y) / r.height, p.z); }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 a = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 b = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(a, b - a);
        }
        public void Render() { }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public float shadowStrength { get; set; } = 1f;
        public int cullingMask { get; set; } = -1;
    }

    public sealed class Projector : Behaviour
    {
        public Material material { get; set; }
        public float aspectRatio { get; set; } = 1f;
        public float orthographicSize { get; set; } = 10f;
        public bool orthographic { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100f;
        public int ignoreLayers { get; set; }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        public bool enabled { get; set; } = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { m_Materials = new[] { value }; } }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); } }
        public Material material
        {
            get { if (m_Materials.Length == 0 || m_Materials[0] == null) return null; MakeInstances(); return m_Materials[0]; }
            set { sharedMaterial = value; }
        }
        public Material[] materials { get { MakeInstances(); return sharedMaterials; } set { sharedMaterials = value; } }
        bool m_Instanced;
        void MakeInstances()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null)
                {
                    string name = m_Materials[i].name;
                    m_Materials[i] = Material.Copy(m_Materials[i]);
                    m_Materials[i].name = name + " (Instance)";
                }
        }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool receiveShadows { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;
    }
    public class MeshRenderer : Renderer { }
    public sealed class LineRenderer : Renderer
    {
        readonly List<Vector3> m_Positions = new List<Vector3>();
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool useWorldSpace { get; set; } = true;
        public int positionCount { get { return m_Positions.Count; } set { while (m_Positions.Count < value) m_Positions.Add(Vector3.zero); if (m_Positions.Count > value) m_Positions.RemoveRange(value, m_Positions.Count - value); } }
        public void SetVertexCount(int count) { positionCount = count; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        public void SetColors(Color start, Color end) { }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public bool isPaused { get; private set; }
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startDelay { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float startRotation { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public float emissionRate { get; set; } = 10f;
        public float time { get; set; }
        public int particleCount { get { return 0; } }
        public bool enableEmission { get; set; } = true;
        public void Play() { Play(true); }
        public void Play(bool withChildren) { isPlaying = true; isPaused = false; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Play(false); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { isPlaying = false; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Stop(false); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { isPaused = true; isPlaying = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Emit(int count) { }
        public bool IsAlive() { return isPlaying; }
        public bool IsAlive(bool withChildren) { return isPlaying; }
    }

    public struct AnimatorStateInfo
    {
        internal int m_Hash, m_Name;
        internal float m_Time;
        public int fullPathHash { get { return m_Hash; } }
        public int nameHash { get { return m_Hash; } }
        public int shortNameHash { get { return m_Name; } }
        public float normalizedTime { get { return m_Time; } }
        public float length { get { return 1f; } }
        public bool loop { get { return false; } }
        public bool IsName(string name) { return Animator.StringToHash(name) == m_Hash || Animator.StringToHash(name) == m_Name; }
    }

    [System.Serializable]
    public sealed class AnimationEvent
    {
        public string functionName = "";
        public float time;
        public int intParameter;
        public string stringParameter = "";
    }

    // A child that the controller's clip shows as it plays (Unity keys its m_IsActive): a path below the animator's object
    // and the clip time it shows at.
    public sealed class AnimatorReveal
    {
        public string path = "";
        public float time;
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        int m_State, m_ShortState;
        float m_Played;

        // The animation events of the controller's clips (Unity keeps them in the clips; a descriptor sets them here:
        // events[0].functionName, events[0].time, events[0].intParameter). Their clock runs at speed while the animator is
        // enabled on an active object and starts over when it is turned on again; each event is sent to the object's scripts
        // as the clock passes its time.
        [SerializeField] List<AnimationEvent> events = new List<AnimationEvent>();
        float m_EventClock = -1f;
        // The children the clip shows in turn (reveals[0].path, reveals[0].time): when the clock starts, each one the code has
        // showing is hidden, and shown again as the clock passes its time.
        [SerializeField] List<AnimatorReveal> reveals = new List<AnimatorReveal>();
        readonly Dictionary<AnimatorReveal, GameObject> m_Hidden = new Dictionary<AnimatorReveal, GameObject>();
        internal static readonly List<Animator> s_All = new List<Animator>();
        public Animator() { s_All.Add(this); }

        internal static void RunEvents(float deltaTime)
        {
            s_All.RemoveAll(a => a.m_Destroyed || a.m_GameObject == null || a.m_GameObject.m_Destroyed);
            foreach (Animator a in s_All.ToArray())
            {
                if (a.events.Count == 0 && a.reveals.Count == 0) continue;
                if (!a.m_Enabled || !a.m_GameObject.Live || !a.m_GameObject.activeInHierarchy) { a.m_EventClock = -1f; continue; }
                float from = a.m_EventClock;
                a.m_EventClock = from < 0f ? 0f : from + deltaTime * a.speed;
                foreach (AnimatorReveal r in a.reveals)
                {
                    Transform t = from < 0f ? a.m_GameObject.transform.Find(r.path) : null;
                    if (t != null && t.gameObject.activeSelf && !a.m_Hidden.ContainsKey(r)) { a.m_Hidden[r] = t.gameObject; t.gameObject.SetActive(false); }
                    GameObject hidden;
                    if (r.time <= a.m_EventClock && a.m_Hidden.TryGetValue(r, out hidden)) { a.m_Hidden.Remove(r); if (hidden) hidden.SetActive(true); }
                }
                foreach (AnimationEvent e in a.events.ToArray())
                    if (e.time > from && e.time <= a.m_EventClock && a.m_GameObject.activeInHierarchy)
                        Messages.Send(a.m_GameObject, e.functionName, string.IsNullOrEmpty(e.stringParameter) ? (object)e.intParameter : e.stringParameter);
            }
        }

        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public bool isInitialized { get { return true; } }

        public static int StringToHash(string name)
        {
            uint h = 0xffffffff;
            foreach (char ch in name)
            {
                h ^= ch;
                for (int k = 0; k < 8; k++) h = (h & 1) != 0 ? 0xedb88320 ^ (h >> 1) : h >> 1;
            }
            return (int)(h ^ 0xffffffff);
        }
        T Get<T>(int id) { object v; return m_Params.TryGetValue(id, out v) && v is T ? (T)v : default(T); }
        public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Params[id] = value; }
        public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
        public bool GetBool(int id) { return Get<bool>(id); }
        public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Params[id] = value; }
        public int GetInteger(string name) { return Get<int>(StringToHash(name)); }
        public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Params[id] = value; }
        public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void ResetTrigger(string name) { m_Params.Remove(StringToHash(name)); }
        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = StringToHash(stateName);
            int dot = stateName.LastIndexOf('.');
            m_ShortState = StringToHash(dot >= 0 ? stateName.Substring(dot + 1) : stateName);
            m_Played = Time.time;
        }
        public void Play(int stateNameHash) { m_State = m_ShortState = stateNameHash; m_Played = Time.time; }
        public void Play(int stateNameHash, int layer, float normalizedTime = float.NegativeInfinity) { Play(stateNameHash); }
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void Stop() { }
        public void Rebind() { }
        public void Update(float deltaTime) { }
        // A played state (no clip: one second long, not looping) runs on game time at speed, then the state is left.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float t = (Time.time - m_Played) * speed;
            if (t >= 1f) m_State = m_ShortState = 0;
            return new AnimatorStateInfo { m_Hash = m_State, m_Name = m_ShortState, m_Time = t };
        }
    }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float time { get; set; }
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float dopplerLevel { get; set; } = 1f;
        public int priority { get; set; } = 128;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool isPlaying { get { return false; } }
        public void Play() { }
        public void Play(ulong delay) { }
        public void PlayDelayed(float delay) { }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { }
        public void Pause() { }
        public void UnPause() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }
}
