// Stand-in for the Unity engine (UnityEngine): meshes, renderers, colliders, materials, cameras
// and JsonUtility. Not Unity's code; written from what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

        public Material() { }

        // A copy of source, with its name and texture scales.
        public Material(Material source)
        {
            name = source.name;
            textureScales = new Dictionary<string, Vector2>(source.textureScales);
        }

        public void SetTextureScale(string name, Vector2 scale) => textureScales[name] = scale;
    }

    public class Mesh : Object
    {
        Vector3[] meshVertices = new Vector3[0];
        Vector3[] meshNormals = new Vector3[0];
        Vector2[] meshUv = new Vector2[0];
        int[] meshTriangles = new int[0];

        public Vector3[] vertices { get => (Vector3[])meshVertices.Clone(); set => meshVertices = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])meshNormals.Clone(); set => meshNormals = (Vector3[])value.Clone(); }
        public Vector2[] uv { get => (Vector2[])meshUv.Clone(); set => meshUv = (Vector2[])value.Clone(); }
        /// <summary>
        /// Triangle indices are stored without checking them against the vertex count, unlike
        /// Unity, which rejects indices that point past the vertices.
        /// </summary>
        public int[] triangles { get => (int[])meshTriangles.Clone(); set => meshTriangles = (int[])value.Clone(); }

        // The box round the vertices, in the mesh's own space, as it stands after they were set.
        public Bounds bounds
        {
            get
            {
                if (meshVertices.Length == 0)
                {
                    return new Bounds();
                }
                Vector3 min = meshVertices[0], max = meshVertices[0];
                foreach (Vector3 v in meshVertices)
                {
                    min = new Vector3(MathF.Min(min.x, v.x), MathF.Min(min.y, v.y), MathF.Min(min.z, v.z));
                    max = new Vector3(MathF.Max(max.x, v.x), MathF.Max(max.y, v.y), MathF.Max(max.z, v.z));
                }
                return new Bounds { center = (min + max) / 2, size = max - min };
            }
        }

        public void Clear()
        {
            meshVertices = new Vector3[0];
            meshNormals = new Vector3[0];
            meshUv = new Vector2[0];
            meshTriangles = new int[0];
        }

        // Each vertex gets the normalized sum of the (area weighted) normals of its triangles.
        public void RecalculateNormals()
        {
            var sums = new Vector3[meshVertices.Length];
            for (int i = 0; i + 2 < meshTriangles.Length; i += 3)
            {
                int a = meshTriangles[i], b = meshTriangles[i + 1], c = meshTriangles[i + 2];
                Vector3 n = Vector3.Cross(meshVertices[b] - meshVertices[a], meshVertices[c] - meshVertices[a]);
                sums[a] += n;
                sums[b] += n;
                sums[c] += n;
            }
            meshNormals = sums.Select(s => s.normalized).ToArray();
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;
    }

    public class MeshFilter : Component
    {
        Mesh ownMesh;

        // Each filter has its own mesh, made when first asked for.
        public Mesh mesh { get => ownMesh ??= new Mesh(); set => ownMesh = value; }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_Material;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        /// <summary>
        /// The getter returns the stored material itself, unlike Unity, where reading material
        /// gives the renderer its own copy of the shared material.
        /// </summary>
        public Material material { get => m_Material; set => m_Material = value; }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Size = new Vector3(1, 1, 1), m_Center;

        public Vector3 size { get => m_Size; set => m_Size = value; }
        public Vector3 center { get => m_Center; set => m_Center = value; }
    }

    public class SphereCollider : Collider { }

    public class MeshCollider : Collider
    {
        [SerializeField] bool m_Convex, m_InflateMesh;
        [SerializeField] float m_SkinWidth;

        public bool convex { get => m_Convex; set => m_Convex = value; }
        public bool inflateMesh { get => m_InflateMesh; set => m_InflateMesh = value; }
        public float skinWidth { get => m_SkinWidth; set => m_SkinWidth = value; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The field of view and screen size are fixed here, unlike Unity, which uses the camera's
        /// own field of view and the current screen size.
        /// </summary>
        const float FieldOfView = 60, Width = 1920, Height = 1080;

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main => EngineHost.objects
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy && !g.IsPrefab)
            .Select(g => g.GetComponent<Camera>())
            .FirstOrDefault(c => c != null && c.enabled);

        // Perspective projection: pixels from the bottom left, z the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            float tan = MathF.Tan(FieldOfView * Mathf.Deg2Rad / 2);
            float x = v.x / (v.z * tan * Width / Height), y = v.y / (v.z * tan);
            return new Vector3((x + 1) / 2 * Width, (y + 1) / 2 * Height, v.z);
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Public settable properties are written and read here and private SerializeField fields
        /// are not, unlike Unity's JsonUtility, which handles only serializable fields.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, IgnoreReadOnlyProperties = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }
}
