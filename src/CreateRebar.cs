/*
 * Builds a straight bar mesh between two end transforms and can reshape it live. Start aims the
 * ends along the bar. Create_Rebar then hangs an eight-point ring of child transforms on each end,
 * joins the rings into a capped tube and adds a convex MeshCollider. While edit_Rebar_Logitud is
 * set, Update re-reads those transforms each frame, so an end moved by a Longitud_Rebar method
 * drags its ring and reshapes the mesh. The corner scripts set point_A, point_B and diametro right
 * after instantiating, before this Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateRebar : MonoBehaviour
{
    public Transform point_A;
    public Transform point_B;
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


    public Vector2[] uvs;

    private void Start()
    {
        // Flipping B after it looks at A gives both ends the same forward, from A toward B, which
        // the rings and the Longitud methods rely on.
        point_A.LookAt(point_B);
        point_B.LookAt(point_A);
        point_B.forward = -point_B.forward;
        point.Add(point_A);
        point.Add(point_B);
        Create_Rebar();
        // Read only after Create_Rebar so the texture tiling matches the bar length, e.g. 2 units
        // gives a V scale of 9.
        distA = Vector3.Distance(point[0].position, point[1].position);
        // Each bar scales its own copy, so bars of other lengths keep their tiling.
        material = new Material(material);
        material.SetTextureScale("_MainTex", new Vector2(1, distA * 4.5f));
    }
    public void Create_Rebar()
    {
        for (int i = 0; i < 360; i += 45)
        {
            angulo.Add(i);
        }

        // Each end becomes a block of nine vertices: the end itself, then its eight ring points at
        // 0 to 315 degrees, so end e starts at index 9 * e.
        for (int j = 0; j < point.Count; j++)
        {
            points.Add(point[j]);
            foreach (int k in angulo)
            {
                var p = new GameObject("point").transform;
                p.SetParent(point[j]);
                // p.forward is still world z here, because the new object starts unrotated and
                // SetParent keeps its world rotation; this rolls the point k degrees about the
                // end's forward axis.
                p.localEulerAngles = p.forward * k;
                // diametro acts as the ring radius; the corner scripts pass half the bar diameter.
                p.position = point[j].position + p.up * diametro;
                points.Add(p.transform);
            }
        }

        foreach (Transform v in points)
        {
            vertices.Add(v.position);
        }

        mf = GetComponent<MeshFilter>();

        // Joins block c - 1 to block c with eight side quads of two triangles each; with two ends
        // this runs once, with c = 1.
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


        // Fan cap over the first end around vertex 0, wound the other way from the cap at vertex
        // 9; the caps name indices 0 to 17 directly, so they fit exactly two ends.
        for (int k = 1; k < 8; k++)
        {
            trianglesFace.Add(0);
            trianglesFace.Add(k + 1);
            trianglesFace.Add(k);
        }
        // Fan cap at the second end around vertex 9, over its ring 10 to 17.
        for (int i = 10; i < 17; i++)
        {
            trianglesFace.Add(9);
            trianglesFace.Add(i);
            trianglesFace.Add(i + 1);
        }

        // These close the fan gap between ring points 8 and 1 at each end.
        trianglesFace.Add(0);
        trianglesFace.Add(1);
        trianglesFace.Add(8);

        trianglesFace.Add(9);
        trianglesFace.Add(17);
        trianglesFace.Add(10);

        // Mesh vertices are local to this object, while the ring points were read in world space.
        worldToLocal = transform.worldToLocalMatrix;
        for (int i = 0; i < vertices.Count; i++)
        {
            vertices[i] = worldToLocal.MultiplyPoint3x4(vertices[i]);
        }
        mf.mesh.Clear();
        mf.mesh.vertices = vertices.ToArray();
        // uvs is kept so that Update can reassign it after each Clear.
        uvs = calluvs();
        mf.mesh.uv = uvs;
        mf.mesh.triangles = trianglesFace.ToArray();

        mf.mesh.RecalculateNormals();


        gameObject.AddComponent<MeshCollider>();
        gameObject.GetComponent<MeshCollider>().convex = true;
        gameObject.GetComponent<MeshCollider>().inflateMesh = true;
        gameObject.GetComponent<MeshCollider>().skinWidth = 0.01f;

    }
    public void Longitud_Rebar_A()
    {
        // point[0] faces B, so a positive dist_A_ moves A toward B and shortens the bar.
        point[0].transform.position = point[0].transform.position + point[0].forward * dist_A_;
    }

    public void Longitud_Rebar_B()
    {
        // point[1] faces away from A, so the minus sign makes a positive dist_B_ move B toward A,
        // also shortening the bar.
        point[1].transform.position = point[1].transform.position + point[1].forward * -dist_B_;
    }

    public void Longitud_Rebar_AB()
    {
        // Both ends share one forward, so this slides the whole bar by dist_AB_ and leaves its
        // length unchanged.
        point[0].transform.position = point[0].transform.position + point[0].forward * dist_AB_;
        point[1].transform.position = point[1].transform.position + point[1].forward * dist_AB_;
    }
    Vector2[] calluvs()
    {
        // The 18 entries line up with the 18 vertices, nine per end, in the same order.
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
            // Both end transforms must carry a MeshRenderer and a SphereCollider; enabling them
            // shows the ends and makes them collidable while editing.
            GetComponent<MeshRenderer>().material = material_Select;
            foreach (Transform p in point)
            {
                p.GetComponent<MeshRenderer>().enabled = true;
                p.GetComponent<SphereCollider>().enabled = true;
            }

            // Ring points are children of the ends, so their positions already follow any end that
            // moved.
            for (int i = 0; i < points.Count; i++)
            {
                vertices[i] = points[i].position;
            }

            worldToLocal = transform.worldToLocalMatrix;
            for (int i = 0; i < vertices.Count; i++)
            {
                vertices[i] = worldToLocal.MultiplyPoint3x4(vertices[i]);
            }
            gameObject.GetComponent<MeshCollider>().convex = true;
            gameObject.GetComponent<MeshCollider>().inflateMesh = true;
            gameObject.GetComponent<MeshCollider>().skinWidth = 0.01f;

            mf.mesh.Clear();
            mf.mesh.vertices = vertices.ToArray();
            mf.mesh.uv = uvs;
            mf.mesh.triangles = trianglesFace.ToArray();

            mf.mesh.RecalculateNormals();
        }
        else
        {
            GetComponent<MeshRenderer>().material = material;
            foreach (Transform p in point)
            {
            }
        }
    }
}
