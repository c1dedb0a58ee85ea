// Stand-in for UnityEngine (Unity engine): rendering types — Texture/Texture2D/RenderTexture/WebCamTexture, Sprite, Font, Material, Shader, Camera, Renderers, Mesh, Canvas, Light. Nothing is drawn; each frame the renderers in view of the main camera get the calls drawing makes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14,
        RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, YUY2 = 21, ETC_RGB4 = 34, ETC2_RGBA8 = 47, ASTC_RGB_4x4 = 48
    }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    // ---------------- textures ----------------
    public partial class Texture : Object
    {
        internal int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    /// <summary>A texture with real pixel storage (Color32[], row 0 at the bottom as in Unity).</summary>
    public sealed partial class Texture2D : Texture
    {
        internal Color32[] m_Pixels;
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            format = textureFormat;
            // The mipChain and linear arguments are ignored, and pixels are always kept as Color32
            // whatever the format. Unity builds mip levels when mipChain is true and stores the
            // data in the given format.
            Allocate(width, height);
        }

        internal void Allocate(int w, int h)
        {
            m_Width = Math.Max(0, w); m_Height = Math.Max(0, h);
            m_Pixels = new Color32[m_Width * m_Height];
        }


        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0) return Color.clear;
            x = Mathf.Clamp(x, 0, m_Width - 1); y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Pixels[y * m_Width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            m_Pixels[y * m_Width + x] = color;
        }
        public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
        /// <summary>
        /// Apply does nothing in this stub. Unity uses it to upload the CPU pixel copy to the GPU.
        /// Pixels set with SetPixel are read back by GetPixel at once in both.
        /// </summary>
        public void Apply() { }
        /// <summary>There is no screen to read: the pixels are left as they are.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public bool LoadImage(byte[] data) { return ImageConversion.LoadImage(this, data, false); }
        public byte[] EncodeToPNG() { return ImageConversion.EncodeToPNG(this); }
        public byte[] EncodeToJPG() { return ImageConversion.EncodeToJPG(this); }

        internal override Object CloneAsset()
        {
            var t = (Texture2D)base.CloneAsset();
            t.m_Pixels = (Color32[])m_Pixels.Clone();
            return t;
        }
    }

    public partial class RenderTexture : Texture
    {
    }

    public partial struct WebCamDevice
    {
        internal string m_Name; internal bool m_Front;
        public string name { get { return m_Name; } }
    }

    /// <summary>A camera feed that never delivers frames: blank pixels of the requested size.</summary>
    public sealed partial class WebCamTexture : Texture
    {
        /// <summary>
        /// This stub always reports exactly one back-facing device named "Camera", whatever
        /// hardware is present. Unity lists the cameras actually attached, which may be none.
        /// </summary>
        public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { m_Name = "Camera", m_Front = false } }; } }
        public string deviceName { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public float requestedFPS { get; set; }
        public bool isPlaying { get; private set; }

        public WebCamTexture() : this("", 640, 480, 30) { }
        public WebCamTexture(string deviceName) : this(deviceName, 640, 480, 30) { }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = string.IsNullOrEmpty(deviceName) ? "Camera" : deviceName;
            this.requestedWidth = requestedWidth; this.requestedHeight = requestedHeight; this.requestedFPS = requestedFPS;
            m_Width = 16; m_Height = 16;
        }
        public void Play() { isPlaying = true; m_Width = requestedWidth > 0 ? requestedWidth : 640; m_Height = requestedHeight > 0 ? requestedHeight : 480; }
        public void Stop() { isPlaying = false; }
    }

    public sealed partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, Vector4.zero); }
        static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, Vector4 border)
        {
            if (texture == null) return null;
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = texture.name };
        }
        /// <summary>A blank 4x4 sprite (placeholder art).</summary>
        internal static Sprite Blank(string name)
        {
            var s = Create(new Texture2D(4, 4) { name = name }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }
    }

    public sealed partial class Font : Object
    {
        public Font() { name = "Arial"; fontNames = new[] { "Arial" }; }
        public Font(string name) { this.name = name; fontNames = new[] { name }; }
        public string[] fontNames { get; set; }
    }

    public partial class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        public Shader() { }
        /// <summary>A blank shader with that name (every name is "found").</summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name)
        {
            lock (s_Ids)
            {
                if (!s_Ids.TryGetValue(name, out int id)) { id = s_Ids.Count + 1; s_Ids[name] = id; }
                return id;
            }
        }
        internal static string IdToName(int id)
        {
            lock (s_Ids) { foreach (var kv in s_Ids) if (kv.Value == id) return kv.Key; }
            return "#" + id;
        }
    }

    /// <summary>Material properties kept in dictionaries by name; nothing is rendered.</summary>
    public partial class Material : Object
    {
        Dictionary<string, object> m_Props = new Dictionary<string, object>();
        HashSet<string> m_Keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            m_Props = new Dictionary<string, object>(source.m_Props);
            m_Keywords = new HashSet<string>(source.m_Keywords);
        }

        internal override Object CloneAsset()
        {
            var m = (Material)base.CloneAsset();
            m.m_Props = new Dictionary<string, object>(m_Props);
            m.m_Keywords = new HashSet<string>(m_Keywords);
            return m;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        T Get<T>(string name, T def) { return m_Props.TryGetValue(name, out object v) && v is T t ? t : def; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.IdToName(nameID), value); }
        public void SetTexture(string name, Texture value) { m_Props[name] = value; }
        public Texture GetTexture(string name) { return m_Props.TryGetValue(name, out object v) ? v as Texture : null; }
        public void SetTextureOffset(string name, Vector2 value) { m_Props[name + "_ST.offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get(name + "_ST.offset", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 value) { m_Props[name + "_ST.scale"] = value; }
    }

    // ---------------- meshes and renderers ----------------
    public sealed partial class Mesh : Object
    {
        public Mesh() { name = ""; }
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public int subMeshCount { get; set; } = 1;

        internal override Object CloneAsset()
        {
            var m = (Mesh)base.CloneAsset();
            m.vertices = (Vector3[])vertices.Clone(); m.triangles = (int[])triangles.Clone(); m.uv = (Vector2[])uv.Clone(); m.normals = (Vector3[])normals.Clone();
            return m;
        }
    }

    public sealed partial class MeshFilter : Component
    {
        Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        /// <summary>
        /// When a mesh is already assigned, this getter returns that same shared Mesh, so editing
        /// it changes every user. Unity's MeshFilter.mesh duplicates the shared mesh on first
        /// access. In this stub a new blank Mesh is made only when none is set.
        /// </summary>
        public Mesh mesh { get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; } set { m_Mesh = value; } }
    }

    public partial class Renderer : Component
    {
        internal Material[] m_Materials = new Material[0];
        bool m_MaterialsInstanced;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_MaterialsInstanced = false; } }

        /// <summary>This renderer's own copies of its materials (a blank one when it has none).</summary>
        public Material material
        {
            get { InstanceMaterials(); return m_Materials[0]; }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { InstanceMaterials(); return (Material[])m_Materials.Clone(); }
            set { sharedMaterials = value; m_MaterialsInstanced = true; }
        }
        void InstanceMaterials()
        {
            if (m_Materials.Length == 0) m_Materials = new[] { new Material(Shader.Find("Standard")) { name = "Default-Material" } };
            if (m_MaterialsInstanced) return;
            for (int i = 0; i < m_Materials.Length; i++)
                m_Materials[i] = m_Materials[i] == null ? new Material(Shader.Find("Standard")) : new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
            m_MaterialsInstanced = true;
        }

        static List<Renderer> s_Seen = new List<Renderer>();

        /// <summary>What drawing a frame calls on the scripts of the renderers (nothing is drawn): an active,
        /// enabled renderer whose place is in front of the main camera within its field of view is seen; one seen
        /// now and not the frame before gets OnBecameVisible, one seen before and not now OnBecameInvisible, and
        /// each one seen OnWillRenderObject.</summary>
        internal static void RenderFrame()
        {
            Camera camera = Camera.main;
            var seen = new List<Renderer>();
            if (camera != null)
                foreach (var go in GameObject.AllLiveObjects())
                    foreach (var r in go.GetComponents<Renderer>())
                    {
                        // Only the transform's position is tested, as one point against the main
                        // camera's viewport. Unity decides visibility from the renderer's bounds,
                        // as seen by any camera, including the scene view.
                        Vector3 v = camera.WorldToViewportPoint(r.transform.position);
                        if (r.enabled && v.z > camera.nearClipPlane && v.z < camera.farClipPlane && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f) seen.Add(r);
                    }
            foreach (var r in s_Seen)
                if (!r.m_Destroyed && !seen.Contains(r)) Messages.Send(r.gameObject, "OnBecameInvisible", null);
            foreach (var r in seen)
            {
                if (!s_Seen.Contains(r)) Messages.Send(r.gameObject, "OnBecameVisible", null);
                Messages.Send(r.gameObject, "OnWillRenderObject", null);
            }
            s_Seen = seen;
        }
    }

    public partial class MeshRenderer : Renderer { }

    public partial class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public void BakeMesh(Mesh mesh)
        {
            if (mesh == null || sharedMesh == null) return;
            // This copies the shared mesh's arrays unchanged, with no bone or blend-shape
            // deformation. Unity's BakeMesh writes the mesh in its current skinned pose.
            mesh.vertices = (Vector3[])sharedMesh.vertices.Clone(); mesh.triangles = (int[])sharedMesh.triangles.Clone();
            mesh.uv = (Vector2[])sharedMesh.uv.Clone(); mesh.normals = (Vector3[])sharedMesh.normals.Clone();
        }
    }

    // ---------------- camera, light ----------------
    public sealed partial class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : (int)(Screen.height * rect.height); } }
        public float aspect { get { return m_Aspect ?? (pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight); } set { m_Aspect = value; } }
        float? m_Aspect;
        Matrix4x4? m_Projection;
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_Projection.HasValue) return m_Projection.Value;
                if (orthographic) return Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
                return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
            set { m_Projection = value; }
        }

        /// <summary>The first enabled camera tagged "MainCamera" in a loaded scene.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.AllLiveObjects())
                {
                    if (go.tag != "MainCamera") continue;
                    var c = go.GetComponentNoPlaceholder(typeof(Camera)) as Camera;
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        void FrustumSize(float z, out float w, out float h)
        {
            h = orthographic ? 2f * orthographicSize : 2f * z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            w = h * aspect;
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            FrustumSize(local.z, out float w, out float h);
            if (w == 0f || h == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / w + 0.5f, local.y / h + 0.5f, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            FrustumSize(position.z, out float w, out float h);
            var t = transform;
            return t.position + t.rotation * new Vector3((position.x - 0.5f) * w, (position.y - 0.5f) * h, position.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(pixelWidth == 0 ? 0f : p.x / pixelWidth, pixelHeight == 0 ? 0f : p.y / pixelHeight, p.z); }
        public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z); }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Ray ViewportPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(o, transform.forward);
            }
            Vector3 p = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, p - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }

    public sealed partial class Light : Behaviour
    {
    }

    public sealed partial class RenderSettings : Object
    {
    }

    // ---------------- canvas ----------------
    [RequireComponent(typeof(RectTransform))]
    public sealed partial class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera { get; set; }
    }

    public sealed partial class CanvasRenderer : Component
    {
    }

    public sealed partial class CanvasGroup : Behaviour
    {
        public bool interactable { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
}
