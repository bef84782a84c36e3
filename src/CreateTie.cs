/*
 * Builds a closed tube mesh along the tie path that PointTie collects. Create_Tie, called from
 * Start, hangs an eight-point ring of child transforms on each path point. It lists each path
 * point followed by its ring, so every point owns a block of nine vertices, and joins each block
 * to the next with side quads. PointTie.point must already be filled when this Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateTie : MonoBehaviour {
    public PointTie poinTie;
    public List<int> angulo = new List<int>();
    public List<Vector3> vertices = new List<Vector3>();
    public List<Transform> points = new List<Transform>();
    public List<int> trianglesFace = new List<int>();
    public float diametro;

    // Start is called before the first frame update
    void Start() {
        Create_Tie();
    }

    public void Create_Tie() {
        for (int i = 0; i < 360; i += 45) {
            angulo.Add(i);
        }

        for (int j = 0; j < poinTie.point.Count; j++) {
            points.Add(poinTie.point[j]);
            foreach (int k in angulo) {
                var p = new GameObject("point").transform;
                p.gameObject.AddComponent<Points>();
                p.SetParent(poinTie.point[j]);
                // The new point is unrotated, so p.up is world y and this turns it -k degrees
                // about the path point's local y; the ring then lies in that point's local xz
                // plane at radius diametro.
                p.localEulerAngles = -p.up * k;
                p.position = poinTie.point[j].position + p.forward * diametro;

                points.Add(p.transform);
            }
        }

        foreach (Transform v in points) {
            vertices.Add(v.position);
        }

        MeshFilter mf = GetComponent<MeshFilter>();
        // There are no caps: PointTie ends its list with its first point again, so the last
        // segment runs back to a ring at the start and the tube closes on itself.
        for (int c = 1; c < points.Count / 9; c++) {
            trianglesFace.Add((c - 1) * 9 + 1);
            trianglesFace.Add((c - 1) * 9 + 2);
            trianglesFace.Add(c * 9 + 1);

            for (int b = 2; b < 8; b++) {
                trianglesFace.Add(c * 9 + b);
                trianglesFace.Add(c * 9 + b - 1);
                trianglesFace.Add((c - 1) * 9 + b);

                trianglesFace.Add((c - 1) * 9 + b);
                trianglesFace.Add((c - 1) * 9 + b + 1);
                trianglesFace.Add(c * 9 + b);
            }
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

        Matrix4x4 worldToLocal = transform.worldToLocalMatrix;
        for (int i = 0; i < vertices.Count; i++) {
            vertices[i] = worldToLocal.MultiplyPoint3x4(vertices[i]);
        }
        mf.mesh.Clear();
        mf.mesh.vertices = vertices.ToArray();
        mf.mesh.triangles = trianglesFace.ToArray();
        mf.mesh.RecalculateNormals();
    }
}
