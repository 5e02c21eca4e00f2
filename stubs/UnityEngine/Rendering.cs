// Stand-in for Unity's rendering classes (Renderer, Material, Shader, Texture2D, Mesh, MeshFilter, Camera, Light, TextMesh): nothing is drawn; state and camera projection are real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        internal Material m_shared;
        internal Material[] m_sharedArr;
        bool m_instanced;
        public bool enabled { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public int sortingOrder { get; set; }
        public int lightmapIndex { get; set; } = -1;
        /// <summary>
        /// isVisible here is true whenever the renderer is enabled and its object is active in the
        /// hierarchy, unlike Unity, where it is true only while some camera actually renders the
        /// renderer.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
        public Material sharedMaterial
        {
            get { return m_sharedArr != null && m_sharedArr.Length > 0 ? m_sharedArr[0] : m_shared; }
            set { m_shared = value; m_instanced = false; if (m_sharedArr != null && m_sharedArr.Length > 0) m_sharedArr[0] = value; }
        }
        public Material material
        {
            get
            {
                var s = sharedMaterial;
                if (!m_instanced && Object.Alive(s)) { sharedMaterial = new Material(s) { name = s.name + " (Instance)" }; m_instanced = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; m_instanced = true; }
        }
        public Material[] sharedMaterials
        {
            get { return m_sharedArr != null ? (Material[])m_sharedArr.Clone() : (m_shared is null ? new Material[0] : new[] { m_shared }); }
            set { m_sharedArr = value == null ? null : (Material[])value.Clone(); m_shared = m_sharedArr != null && m_sharedArr.Length > 0 ? m_sharedArr[0] : null; }
        }
        /// <summary>
        /// materials hands back the shared materials themselves, unlike Unity, which gives
        /// per-renderer copies of all of them the first time it is read.
        /// </summary>
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
        public Bounds bounds
        {
            get
            {
                var mf = gameObject.FindComponent(typeof(MeshFilter)) as MeshFilter;
                Mesh mesh = mf != null ? mf.sharedMesh : (this as SkinnedMeshRenderer)?.sharedMesh;
                if (mesh == null) return new Bounds(transform.position, Vector3.zero);
                return Physics.WorldBounds(transform, mesh.bounds.center, mesh.bounds.size);
            }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        public static int globalMaximumLOD { get; set; } = int.MaxValue;
        public int maximumLOD { get; set; } = int.MaxValue;
        /// <summary>
        /// isSupported is always true in this stub, unlike Unity, which answers whether the shader
        /// can run on the current graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }
        public static Shader Find(string name)
        {
            if (name == null) return null;
            lock (s_shaders)
            {
                if (!s_shaders.TryGetValue(name, out var s) || !Alive(s)) s_shaders[name] = s = new Shader { m_name = name };
                return s;
            }
        }
        public static int PropertyToID(string name) { return Animator.StringToHash(name); }
    }

    public class Material : Object
    {
        Dictionary<string, object> m_props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; m_name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            if (!(source is null)) { shader = source.shader; renderQueue = source.renderQueue; m_props = new Dictionary<string, object>(source.m_props); m_name = source.name; }
        }
        /// <summary>
        /// The shader source text is ignored and the material takes the shader named Custom, unlike
        /// Unity, which builds the material's shader from the given source.
        /// </summary>
        public Material(string contents) { shader = Shader.Find("Custom"); }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex_ST_o", Vector2.zero); } set { m_props["_MainTex_ST_o"] = value; } }
        public Vector2 mainTextureScale { get { return Get("_MainTex_ST_s", Vector2.one); } set { m_props["_MainTex_ST_s"] = value; } }
        /// <summary>
        /// passCount is fixed at 1, unlike Unity, which gives the number of passes in the
        /// material's shader.
        /// </summary>
        public int passCount { get { return 1; } }

        T Get<T>(string k, T def) { return m_props.TryGetValue(k, out var v) && v is T t ? t : def; }
        public bool HasProperty(string propertyName) { return m_props.ContainsKey(propertyName); }
        public void SetColor(string propertyName, Color color) { m_props[propertyName] = color; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetFloat(string propertyName, float value) { m_props[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetInt(string propertyName, int value) { m_props[propertyName] = (float)value; }
        public int GetInt(string propertyName) { return (int)GetFloat(propertyName); }
        public void SetVector(string propertyName, Vector4 vector) { m_props[propertyName] = vector; }
        public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
        public void SetTexture(string propertyName, Texture texture) { m_props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { var t = Get<Texture>(propertyName, null); return Alive(t) ? t : null; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_props[propertyName + "_ST_o"] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_props[propertyName + "_ST_s"] = scale; }
        public void CopyPropertiesFromMaterial(Material mat) { if (!(mat is null)) m_props = new Dictionary<string, object>(mat.m_props); }
        internal override Object CloneAsset() { var m = new Material(this); m.name = name + "(Clone)"; return m; }
    }

    public class Texture : Object
    {
        internal int m_width, m_height;
        public int width { get { return m_width; } set { m_width = value; } }
        public int height { get { return m_height; } set { m_height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_pixels;
        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; } = 1;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_width = Math.Max(1, width); m_height = Math.Max(1, height);
            this.format = format;
            m_pixels = new Color[m_width * m_height];
        }
        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Clamp) { x = Math.Max(0, Math.Min(m_width - 1, x)); y = Math.Max(0, Math.Min(m_height - 1, y)); }
            else { x = ((x % m_width) + m_width) % m_width; y = ((y % m_height) + m_height) % m_height; }
            return y * m_width + x;
        }
        public Color GetPixel(int x, int y) { return m_pixels[Index(x, y)]; }
        /// <summary>
        /// GetPixelBilinear reads the single pixel under the truncated coordinate with no blending,
        /// unlike Unity, which interpolates between the neighbouring pixels.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_width), (int)(v * m_height)); }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) m_pixels[y * m_width + x] = color; }
        public Color[] GetPixels() { return (Color[])m_pixels.Clone(); }
        public void SetPixels(Color[] colors) { if (colors != null) Array.Copy(colors, m_pixels, Math.Min(colors.Length, m_pixels.Length)); }
        /// <summary>
        /// Apply does nothing in this stub, unlike Unity, where it uploads pixel changes to the
        /// GPU; pixels set here can be read back at once.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height)
        {
            m_width = Math.Max(1, width); m_height = Math.Max(1, height); m_pixels = new Color[m_width * m_height]; return true;
        }
        internal override Object CloneAsset() { var t = (Texture2D)base.CloneAsset(); t.m_pixels = (Color[])m_pixels.Clone(); return t; }

        // Reads the size from a PNG or JPEG header; the pixels stay blank.
        internal static bool ImageSize(byte[] b, ref int w, ref int h)
        {
            if (b == null || b.Length < 24) return false;
            if (b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
                if (w > 0 && h > 0 && w < 16384 && h < 16384) return true;
                w = h = 8;
                return false;
            }
            if (b[0] == 0xFF && b[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < b.Length)
                {
                    if (b[i] != 0xFF) { i++; continue; }
                    int marker = b[i + 1];
                    int len = (b[i + 2] << 8) | b[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = (b[i + 5] << 8) | b[i + 6]; w = (b[i + 7] << 8) | b[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public class Mesh : Object
    {
        Vector3[] m_vertices = new Vector3[0], m_normals = new Vector3[0];
        Vector2[] m_uv = new Vector2[0], m_uv2 = new Vector2[0];
        Color[] m_colors = new Color[0];
        Vector4[] m_tangents = new Vector4[0];
        int[] m_triangles = new int[0];
        public Mesh() { }

        static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }
        public Vector3[] vertices { get { return Copy(m_vertices); } set { m_vertices = Copy(value); RecalculateBounds(); } }
        public Vector3[] normals { get { return Copy(m_normals); } set { m_normals = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_uv); } set { m_uv = Copy(value); } }
        public Vector2[] uv2 { get { return Copy(m_uv2); } set { m_uv2 = Copy(value); } }
        public Color[] colors { get { return Copy(m_colors); } set { m_colors = Copy(value); } }
        public Vector4[] tangents { get { return Copy(m_tangents); } set { m_tangents = Copy(value); } }
        public int[] triangles { get { return Copy(m_triangles); } set { m_triangles = Copy(value); } }
        public int vertexCount { get { return m_vertices.Length; } }
        /// <summary>
        /// A mesh here always has exactly one submesh and setting the count is ignored, unlike
        /// Unity, where the count can be changed.
        /// </summary>
        public int subMeshCount { get { return 1; } set { } }
        public Bounds bounds { get; set; }
        /// <summary>
        /// The submesh argument is ignored and the whole triangle list is returned or replaced,
        /// unlike Unity, which reads or writes only the chosen submesh.
        /// </summary>
        public int[] GetTriangles(int submesh) { return triangles; }
        public void SetTriangles(int[] tris, int submesh) { triangles = tris; }

        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout)
        {
            m_vertices = new Vector3[0]; m_normals = new Vector3[0]; m_uv = new Vector2[0]; m_uv2 = new Vector2[0];
            m_colors = new Color[0]; m_tangents = new Vector4[0]; m_triangles = new int[0]; bounds = new Bounds(Vector3.zero, Vector3.zero);
        }
        public void Optimize() { }
        public void MarkDynamic() { }
        public void RecalculateBounds()
        {
            if (m_vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
            Vector3 mn = m_vertices[0], mx = m_vertices[0];
            foreach (var v in m_vertices) { mn = Vector3.Min(mn, v); mx = Vector3.Max(mx, v); }
            bounds = new Bounds((mn + mx) * 0.5f, mx - mn);
        }
        public void RecalculateNormals()
        {
            var n = new Vector3[m_vertices.Length];
            for (int i = 0; i + 2 < m_triangles.Length; i += 3)
            {
                int a = m_triangles[i], b = m_triangles[i + 1], c = m_triangles[i + 2];
                if (a >= n.Length || b >= n.Length || c >= n.Length) continue;
                var f = Vector3.Cross(m_vertices[b] - m_vertices[a], m_vertices[c] - m_vertices[a]);
                n[a] += f; n[b] += f; n[c] += f;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_normals = n;
        }
        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }
        /// <summary>
        /// mergeSubMeshes and each instance's subMeshIndex are ignored, so all triangles land in
        /// one list, and uv2 and tangents come out empty, unlike Unity, which keeps submeshes apart
        /// when asked and combines every vertex channel.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var vs = new List<Vector3>(); var ns = new List<Vector3>(); var uvs = new List<Vector2>(); var cs = new List<Color>(); var ts = new List<int>();
            foreach (var ci in combine ?? new CombineInstance[0])
            {
                var m = ci.mesh;
                if (m == null) continue;
                int baseIdx = vs.Count;
                var mat = ci.transform;
                foreach (var v in m.m_vertices) vs.Add(useMatrices ? mat.MultiplyPoint3x4(v) : v);
                for (int i = 0; i < m.m_vertices.Length; i++)
                {
                    ns.Add(i < m.m_normals.Length ? (useMatrices ? mat.MultiplyVector(m.m_normals[i]).normalized : m.m_normals[i]) : Vector3.up);
                    uvs.Add(i < m.m_uv.Length ? m.m_uv[i] : Vector2.zero);
                    cs.Add(i < m.m_colors.Length ? m.m_colors[i] : Color.white);
                }
                foreach (var t in m.m_triangles) ts.Add(t + baseIdx);
            }
            m_vertices = vs.ToArray(); m_normals = ns.ToArray(); m_uv = uvs.ToArray(); m_colors = cs.ToArray(); m_triangles = ts.ToArray(); m_tangents = new Vector4[0];
            RecalculateBounds();
        }
        internal override Object CloneAsset()
        {
            var m = (Mesh)base.CloneAsset();
            m.m_vertices = Copy(m_vertices); m.m_normals = Copy(m_normals); m.m_uv = Copy(m_uv); m.m_uv2 = Copy(m_uv2);
            m.m_colors = Copy(m_colors); m.m_tangents = Copy(m_tangents); m.m_triangles = Copy(m_triangles);
            return m;
        }

        /// <summary>
        /// Each primitive here is an eight-vertex box of the primitive's size, so a sphere or
        /// capsule gets only box corners and the plane's box is flat, unlike Unity, which builds
        /// the real shape.
        /// </summary>
        internal static Mesh Primitive(PrimitiveType type)
        {
            Vector3 size = type == PrimitiveType.Plane ? new Vector3(10f, 0f, 10f) : type == PrimitiveType.Quad ? new Vector3(1f, 1f, 0f)
                : type == PrimitiveType.Capsule || type == PrimitiveType.Cylinder ? new Vector3(1f, 2f, 1f) : Vector3.one;
            var h = size * 0.5f;
            var m = new Mesh { name = type.ToString() };
            var v = new Vector3[8];
            for (int i = 0; i < 8; i++) v[i] = new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
            m.vertices = v;
            m.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
            m.uv = new Vector2[8];
            m.RecalculateNormals();
            return m;
        }
    }

    public class MeshFilter : Component
    {
        Mesh m_mesh;
        bool m_instanced;
        public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; m_instanced = false; } }
        public Mesh mesh
        {
            get
            {
                if (!m_instanced) { m_mesh = Object.Alive(m_mesh) ? (Mesh)m_mesh.CloneAsset() : new Mesh(); m_instanced = true; }
                return m_mesh;
            }
            set { m_mesh = value; m_instanced = true; }
        }
    }

    public class Camera : Behaviour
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
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        float m_aspect = -1f;
        Matrix4x4? m_projection;
        public float aspect { get { return m_aspect > 0f ? m_aspect : (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); } set { m_aspect = value; } }
        public void ResetAspect() { m_aspect = -1f; }
        public Rect pixelRect
        {
            get { var r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
            set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }
        public float pixelWidth { get { return pixelRect.width; } }
        public float pixelHeight { get { return pixelRect.height; } }

        public static Camera main
        {
            get
            {
                foreach (var c in EngineLoop.s_cameras) if (Alive(c) && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.m_tag == "MainCamera") return c;
                return null;
            }
        }
        public static Camera current { get { return null; } }
        public static Camera[] allCameras
        {
            get
            {
                var l = new List<Camera>();
                foreach (var c in EngineLoop.s_cameras) if (Alive(c) && c.enabled && c.gameObject.activeInHierarchy) l.Add(c);
                return l.ToArray();
            }
        }
        public static int allCamerasCount { get { return allCameras.Length; } }
        /// <summary>
        /// Render draws nothing in this stub, unlike Unity, where it renders the camera at once.
        /// </summary>
        public void Render() { }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_projection.HasValue) return m_projection.Value;
                var m = new Matrix4x4();
                float n = nearClipPlane, f = farClipPlane;
                if (orthographic)
                {
                    m.m00 = 1f / (orthographicSize * aspect); m.m11 = 1f / orthographicSize;
                    m.m22 = -2f / (f - n); m.m23 = -(f + n) / (f - n); m.m33 = 1f;
                }
                else
                {
                    float t = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
                    m.m00 = 1f / (aspect * t); m.m11 = 1f / t;
                    m.m22 = -(f + n) / (f - n); m.m23 = -2f * f * n / (f - n); m.m32 = -1f;
                }
                return m;
            }
            set { m_projection = value; }
        }
        public void ResetProjectionMatrix() { m_projection = null; }
        public Matrix4x4 worldToCameraMatrix
        {
            get { var t = transform; return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(t.position, t.rotation, Vector3.one).inverse; }
        }
        public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }

        // Camera space here: x right, y up, z forward (distance in front of the camera).
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var t = transform;
            var c = Quaternion.Inverse(t.rotation) * (position - t.position);
            var m = projectionMatrix;
            float cz = -c.z;
            float x = m.m00 * c.x + m.m01 * c.y + m.m02 * cz + m.m03;
            float y = m.m10 * c.x + m.m11 * c.y + m.m12 * cz + m.m13;
            float w = m.m30 * c.x + m.m31 * c.y + m.m32 * cz + m.m33;
            if (Math.Abs(w) < 1e-8f) w = 1e-8f;
            return new Vector3(x / w * 0.5f + 0.5f, y / w * 0.5f + 0.5f, c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var m = projectionMatrix;
            float cz = -position.z;
            float w = m.m32 * cz + m.m33;
            float nx = position.x * 2f - 1f, ny = position.y * 2f - 1f;
            float cx = m.m00 != 0f ? (nx * w - m.m02 * cz - m.m03) / m.m00 : 0f;
            float cy = m.m11 != 0f ? (ny * w - m.m12 * cz - m.m13) / m.m11 : 0f;
            var t = transform;
            return t.position + t.rotation * new Vector3(cx, cy, position.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Ray ViewportPointToRay(Vector3 position)
        {
            var a = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            var b = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(a, (b - a).normalized);
        }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }

    public class Light : Behaviour
    {
        public LightShadows shadows { get; set; }
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
        public float range { get; set; } = 10f;
        public float shadowStrength { get; set; } = 1f;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1f;
    }
}
