/*
 * Builds one tube mesh through four end transforms in the order D, C, A, B, and can rebuild it
 * while edit_Rebar_Logitud is set. Start aims the ends. Create_Rebar hangs an eight-point ring of
 * child transforms on each end, joins neighbouring rings into three tube segments, caps the two
 * outer ends and assigns doubled two-ring UVs. In edit mode, Update copies the ring transforms'
 * world positions back into the mesh each frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CreateRebarSolape : MonoBehaviour
{
    public Transform point_A;
    public Transform point_B;
    public Transform point_C;
    public Transform point_D;
    public Material material;
    public Material material_Select;


    public List<Transform> point = new List<Transform>();
    public List<int> angulo = new List<int>();
    public List<Vector3> vertices = new List<Vector3>();
    public List<Transform> points = new List<Transform>();
    public List<int> trianglesFace = new List<int>();


    public float diametro;
    public bool edit_Rebar_Logitud;

    public Matrix4x4 worldToLocal;

    public MeshFilter mf;

    public float distA;
    public float distAB;
    public float distB;

    public float dist_A_;
    public float dist_AB_;
    public float dist_B_;

    public float distRay = -0.2f;


    public Vector2[] uvs;

    private void Start()
    {
        // After the flips below, A and B both face from A toward B, C faces away from B and D
        // faces away from C; each ring is built across its own end's forward.
        point_A.LookAt(point_B);
        point_B.LookAt(point_A);

        point_C.LookAt(point_B);
        point_D.LookAt(point_C);

        point_B.forward = -point_B.forward;
        point_C.forward = -point_C.forward;
        point_D.forward = -point_D.forward;

        // This order fixes the vertex blocks: D is 0 to 8, C 9 to 17, A 18 to 26 and B 27 to 35.
        point.Add(point_D);
        point.Add(point_C);
        point.Add(point_A);
        point.Add(point_B);

        Create_Rebar();

        // Tiling follows the D to C distance, e.g. 1 unit gives a V scale of 4.5; the material
        // field is scaled in place rather than copied.
        distA = Vector3.Distance(point[0].position, point[1].position);
        material.SetTextureScale("_MainTex", new Vector2(1, distA * 4.5f));
    }
    public void Create_Rebar()
    {
        for (int i = 0; i < 360; i += 45)
        {
            angulo.Add(i);
        }

        for (int j = 0; j < point.Count; j++)
        {
            points.Add(point[j]);
            foreach (int k in angulo)
            {
                var p = new GameObject("point").transform;
                p.SetParent(point[j]);
                // p.forward is world z for the fresh unrotated object, so this rolls the point k
                // degrees about its end's forward axis, at radius diametro.
                p.localEulerAngles = p.forward * k;
                p.position = point[j].position + p.up * diametro;
                points.Add(p.transform);
            }
        }

        foreach (Transform v in points)
        {
            vertices.Add(v.position);
        }

        mf = GetComponent<MeshFilter>();

        // With 36 points this runs for c = 1 to 3, giving the D to C, C to A and A to B segments
        // of 16 triangles each.
        for (int c = 1; c < points.Count / 9; c++)
        {
            trianglesFace.Add((c - 1) * 9 + 1);
            trianglesFace.Add((c - 1) * 9 + 2);
            trianglesFace.Add(c * 9 + 1);

            for (int b = 2; b < 8; b++)
            {
                trianglesFace.Add(c * 9 + b);
                trianglesFace.Add(c * 9 + b - 1);
                trianglesFace.Add((c - 1) * 9 + b);

                trianglesFace.Add((c - 1) * 9 + b);
                trianglesFace.Add((c - 1) * 9 + b + 1);
                trianglesFace.Add(c * 9 + b);
            }
            // These finish the 7 to 8 quad, then two triangles close the seam between ring points
            // 8 and 1.
            trianglesFace.Add(c * 9 + 8);
            trianglesFace.Add(c * 9 + 7);
            trianglesFace.Add(c * 9 - 1);

            trianglesFace.Add(c * 9 - 1);
            trianglesFace.Add((c - 1) * 9 + 1);
            trianglesFace.Add(c * 9 + 8);

            trianglesFace.Add(c * 9 + 1);
            trianglesFace.Add(c * 9 + 8);
            trianglesFace.Add((c - 1) * 9 + 1);
        }


        // The caps close the two outer ends, D (block 0) and B (block 3); C and A are inner
        // joints.
        for (int k = 1; k < 8; k++)
        {
            trianglesFace.Add(0);
            trianglesFace.Add(k + 1);
            trianglesFace.Add(k);
        }
        for (int i = 28; i < 35; i++)
        {
            trianglesFace.Add(27);
            trianglesFace.Add(i);
            trianglesFace.Add(i + 1);
        }

        // These close each cap's fan between ring points 8 and 1.
        trianglesFace.Add(0);
        trianglesFace.Add(1);
        trianglesFace.Add(8);

        trianglesFace.Add(27);
        trianglesFace.Add(35);
        trianglesFace.Add(28);

        // Vertices move from world space into this object's local space before going to the mesh.
        worldToLocal = transform.worldToLocalMatrix;
        for (int i = 0; i < vertices.Count; i++)
        {
            vertices[i] = worldToLocal.MultiplyPoint3x4(vertices[i]);
        }
        mf.mesh.Clear();
        mf.mesh.vertices = vertices.ToArray();
        // The two-ring UVs serve D and C, then A and B.
        uvs = calluvs().Concat(calluvs()).ToArray();
        mf.mesh.uv = uvs;
        mf.mesh.triangles = trianglesFace.ToArray();

        mf.mesh.RecalculateNormals();
    }
    /// <summary>
    /// point[0] is point_D here, so this moves D along its forward, away from C for a positive
    /// dist_A_.
    /// </summary>
    public void Longitud_Rebar_A()
    {
        point[0].transform.position = point[0].transform.position + point[0].forward * dist_A_;
    }

    public void Longitud_Rebar_B()
    {
        // point[1] is point_C, which faces away from B; a positive dist_B_ moves it back toward B.
        point[1].transform.position = point[1].transform.position + point[1].forward * -dist_B_;
    }

    public void Longitud_Rebar_AB()
    {
        // Moves D and C by dist_AB_, each along its own forward.
        point[0].transform.position = point[0].transform.position + point[0].forward * dist_AB_;
        point[1].transform.position = point[1].transform.position + point[1].forward * dist_AB_;
    }
    /// <summary>
    /// The 18 entries cover two rings; Create_Rebar uses them twice for the four ends.
    /// </summary>
    Vector2[] calluvs()
    {
        return new Vector2[]
        {
                new Vector2(0.50f, 0),
                new Vector2(0.50f, 0.006637f),
                new Vector2(0.874904f, 0.006637f),
                new Vector2(0.749983f, 0.006637f),
                new Vector2(0.625062f, 0.006637f),
                new Vector2(0.499825f,0.006637f),
                new Vector2(0.374904f, 0.006637f),
                new Vector2(0.249983f,0.006637f),
                new Vector2(0.125062f, 0.006637f),
                new Vector2(0.50f, 1),
                new Vector2(0.50f, 0.999858f),
                new Vector2(0.874929f, 0.999858f),
                new Vector2(0.75f, 0.999858f),
                new Vector2(0.62507f, 0.999858f),
                new Vector2(0.499859f,0.999858f),
                new Vector2(0.374929f, 0.999858f),
                new Vector2(0.25f, 0.999858f),
                new Vector2(0.12507f, 0.999858f),
        };
    }


    void Update()
    {
        distA = Vector3.Distance(point[0].position, point[1].position);

        if (edit_Rebar_Logitud == true)
        {
            // vertices must still have one entry per point, as set up in Create_Rebar.
            for (int i = 0; i < points.Count; i++)
            {
                // The rings are children of their ends, so these positions already include any end
                // shift.
                vertices[i] = points[i].position;
            }

            worldToLocal = transform.worldToLocalMatrix;
            for (int i = 0; i < vertices.Count; i++)
            {
                vertices[i] = worldToLocal.MultiplyPoint3x4(vertices[i]);
            }

            mf.mesh.Clear();
            mf.mesh.vertices = vertices.ToArray();
            mf.mesh.uv = uvs;
            mf.mesh.triangles = trianglesFace.ToArray();

            mf.mesh.RecalculateNormals();
        }
    }
}
