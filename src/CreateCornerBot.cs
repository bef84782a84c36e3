/*
 * Builds the bottom corner bars. Start copies the first half of CreateConcrete's points and sets
 * the inset M. Create_Corner then puts a marker at each corner, turns it by that corner's
 * orientation and pushes it inward by M. Each marker goes into both points_Rebar and
 * CreateConcrete.point_Rebar. Each pointUnion pair then gets a rebar instance between its two
 * markers, and its CreateRebar reads the ends set here in its own Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateCornerBot : MonoBehaviour
{
    public CreateConcrete createConcrete;
    public GameObject Arrow;
    public Transform rebar;
    public double Cover;
    public float M;
    public float RCdiam;
    public float REstdiam;
    public Vector2[] pointUnion;
    public int[] pointOrientation;
    public List<Transform> point_Concreto = new List<Transform>();
    public List<Transform> points_Rebar = new List<Transform>();


    void Start()
    {
        for (int i = 0; i < createConcrete.points.Count / 2; i++)
        {
            point_Concreto.Add(createConcrete.points[i]);
        }
        // Cover plus stirrup plus half the bar, e.g. 0.04 + 0.01 + 0.02 / 2 = 0.06.
        M = (float)Cover + REstdiam + RCdiam / 2;
        Create_Corner();
    }

    public void Create_Corner()
    {
        for (int j = 0; j < point_Concreto.Count; j++)
        {
            var arrow = Instantiate(Arrow, transform);
            arrow.name = "P_Rebar_" + j;
            arrow.transform.position = point_Concreto[j].position;
            // pointOrientation needs an entry for every corner taken in Start.
            arrow.transform.localEulerAngles = (Vector3.forward * (pointOrientation[j] - 90 - 1 * createConcrete.angles));
            arrow.transform.position = arrow.transform.position + arrow.transform.up * M;

            points_Rebar.Add(arrow.transform);
            createConcrete.point_Rebar.Add(arrow.transform);
        }

        foreach (Vector2 index in pointUnion)
        {
            var Rebar_Instance_Cor = Instantiate(rebar, points_Rebar[(int)index.x].position, Quaternion.identity, transform);
            var Create_Rebar = Rebar_Instance_Cor.GetComponent<CreateRebar>();
            Rebar_Instance_Cor.name = "Corner_Rebar_";
            float dist = Vector3.Distance(points_Rebar[(int)index.x].position, points_Rebar[(int)index.y].position);

            Rebar_Instance_Cor.LookAt(points_Rebar[(int)index.y]);
            // Moving half the distance along the LookAt direction sets the bar at the midpoint of
            // its two markers.
            Rebar_Instance_Cor.position = Rebar_Instance_Cor.position + Rebar_Instance_Cor.forward * dist / 2;
            Create_Rebar.point_A = points_Rebar[(int)index.x];
            Create_Rebar.point_B = points_Rebar[(int)index.y];
            Create_Rebar.diametro = RCdiam / 2;
        }
    }
}
