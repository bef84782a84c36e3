/*
 * Builds a closed slab mesh from three or four positions. Each position becomes a helper point,
 * and two vertices are made at plus and minus grosor along a shared up axis, giving an upper and a
 * lower copy of the outline. Fixed index tables join those vertices into a triangular prism or a
 * box. The mesh and material then go on this object. Any other point count leaves the triangle
 * list empty.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class CreateLosa : MonoBehaviour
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
        // Every point copies the rotation of the first point looking at the second, so all offsets
        // use one direction. post needs at least two entries.
        points[0].LookAt(points[1]);
        for (int i = 1; i < points.Count; i++) { points[i].rotation = points[0].rotation; }
        for (int i = 0; i < points.Count; i++)
        {
            GameObject BorderA = new GameObject("PointA" + i); GameObject BorderB = new GameObject("PointB" + i);
            // Vertex 2i is point i moved by +grosor and vertex 2i+1 is moved by −grosor. The
            // triangle tables depend on this order.
            BorderA.transform.localPosition = points[i].position + points[i].up * grosor; BorderB.transform.localPosition = points[i].position + points[i].up * -grosor;
            // The border objects are placed while they have no parent, so their local position is
            // a world position. SetParent keeps that world spot, which turns localPosition into
            // this object's space, the space mesh vertices use.
            BorderA.transform.SetParent(transform); BorderB.transform.SetParent(transform);
            Vertex.Add(BorderA.transform.localPosition); Vertex.Add(BorderB.transform.localPosition);
        }
        #region Triangles
        // Three points give 8 triangles, two per side and one per cap. For example, (0,1,2) and
        // (1,3,2) close the side between points 0 and 1.
        if (points.Count == 3)
        {
            Triangles.Add(0); Triangles.Add(1); Triangles.Add(2); Triangles.Add(1); Triangles.Add(3); Triangles.Add(2);
            Triangles.Add(1); Triangles.Add(0); Triangles.Add(4); Triangles.Add(5); Triangles.Add(1); Triangles.Add(4);
            Triangles.Add(1); Triangles.Add(5); Triangles.Add(3); Triangles.Add(4); Triangles.Add(0); Triangles.Add(2);
            Triangles.Add(2); Triangles.Add(3); Triangles.Add(4); Triangles.Add(3); Triangles.Add(5); Triangles.Add(4);
        }
        // Four points give 12 triangles, two per box face. The points must go round the outline in
        // order for the faces to join.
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
        // Adds both components when either one is missing.
        if (transform.GetComponent<MeshFilter>() == false || transform.GetComponent<MeshRenderer>() == false)
        {
            transform.gameObject.AddComponent<MeshFilter>();
            transform.gameObject.AddComponent<MeshRenderer>();
        }
        transform.GetComponent<MeshFilter>().mesh = msh;
        // Vertices are set before triangles because Unity checks the indices against the current
        // vertex count. Normals are computed last, from the finished faces.
        msh.vertices = Vertex.ToArray(); msh.triangles = Triangles.ToArray(); msh.RecalculateNormals();
        transform.GetComponent<MeshRenderer>().material = material;
    }
}
