/*
 * Builds a closed wall mesh from three or four positions. The first point's look direction toward
 * the second sets one shared rotation. Each position then yields two vertices offset by plus and
 * minus grosor along that rotation's right axis, so the thickness runs sideways. Fixed triangle
 * tables close the shape as a triangular prism or a box, and the result is given to this object's
 * MeshFilter and MeshRenderer. Other point counts get no triangles.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class CreateWall : MonoBehaviour
{
    public Material material;
    public float grosor;
    public List<Vector3> post = new List<Vector3>();
    public List<Transform> points = new List<Transform>();
    public List<int> Triangles = new List<int>();
    public List<Vector3> Vertex = new List<Vector3>();
    private void Start()
    {
        for (int i = 0; i < post.Count; i++)
        {
            Transform p = new GameObject("P" + i).transform;
            p.position = post[i];
            points.Add(p);
        }
        points[0].LookAt(points[1]);
        // All points reuse one rotation so every right axis matches, and at least two positions
        // are required.
        for (int i = 1; i < points.Count; i++) { points[i].rotation = points[0].rotation; }
        for (int i = 0; i < points.Count; i++)
        {
            GameObject BorderA = new GameObject("PointA" + i); GameObject BorderB = new GameObject("PointB" + i);
            // Even vertex indices hold the +grosor side and odd ones the −grosor side, which the
            // tables below rely on.
            BorderA.transform.localPosition = points[i].position + points[i].right * grosor; BorderB.transform.localPosition = points[i].position + points[i].right * -grosor;
            // Positions are set before parenting, so they start as world coordinates. After
            // SetParent, localPosition is relative to this object, matching the mesh's local
            // space.
            BorderA.transform.SetParent(transform); BorderB.transform.SetParent(transform);
            Vertex.Add(BorderA.transform.localPosition); Vertex.Add(BorderB.transform.localPosition);
        }
        #region Triangles
        // For three points, 8 triangles make a prism. For example, (1,5,3) is the cap on the
        // −grosor side and (4,0,2) the cap on the +grosor side.
        if (points.Count == 3)
        {
            Triangles.Add(0); Triangles.Add(1); Triangles.Add(2); Triangles.Add(1); Triangles.Add(3); Triangles.Add(2);
            Triangles.Add(1); Triangles.Add(0); Triangles.Add(4); Triangles.Add(5); Triangles.Add(1); Triangles.Add(4);
            Triangles.Add(1); Triangles.Add(5); Triangles.Add(3); Triangles.Add(4); Triangles.Add(0); Triangles.Add(2);
            Triangles.Add(2); Triangles.Add(3); Triangles.Add(4); Triangles.Add(3); Triangles.Add(5); Triangles.Add(4);
        }
        // For four points, 12 triangles, two per face, make a box, so the points must follow the
        // outline in order.
        if (points.Count == 4)
        {
            Triangles.Add(0); Triangles.Add(1); Triangles.Add(2); Triangles.Add(1); Triangles.Add(3); Triangles.Add(2);
            Triangles.Add(3); Triangles.Add(5); Triangles.Add(2); Triangles.Add(5); Triangles.Add(4); Triangles.Add(2);
            Triangles.Add(0); Triangles.Add(2); Triangles.Add(4); Triangles.Add(0); Triangles.Add(4); Triangles.Add(6);
            Triangles.Add(1); Triangles.Add(0); Triangles.Add(7); Triangles.Add(0); Triangles.Add(6); Triangles.Add(7);
            Triangles.Add(7); Triangles.Add(6); Triangles.Add(5); Triangles.Add(6); Triangles.Add(4); Triangles.Add(5);
            Triangles.Add(7); Triangles.Add(5); Triangles.Add(3); Triangles.Add(7); Triangles.Add(3); Triangles.Add(1);
        }
        #endregion
        Mesh msh = new Mesh();
        if (transform.GetComponent<MeshFilter>() == false || transform.GetComponent<MeshRenderer>() == false)
        {
            transform.gameObject.AddComponent<MeshFilter>();
            transform.gameObject.AddComponent<MeshRenderer>();
        }
        transform.GetComponent<MeshFilter>().mesh = msh;
        // Triangles are assigned after vertices because Unity rejects indices beyond the current
        // vertex count.
        msh.vertices = Vertex.ToArray(); msh.triangles = Triangles.ToArray(); msh.RecalculateNormals();
        transform.GetComponent<MeshRenderer>().material = material;
    }
}
