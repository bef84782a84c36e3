/*
 * Builds the top corner bars in the same way as CreateCornerBot builds the bottom ones, but from
 * CreateConcrete points at index 4 onward. Start sets the inset M. Create_Corner places an inset,
 * oriented marker per corner and adds it to points_Rebar and CreateConcrete.point_Rebar, then
 * spans a rebar across each pointUnion pair.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateCornerTop : MonoBehaviour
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
        // Starting at 4 leaves indices 0 to 3 to CreateCornerBot; with 8 points this takes 4 to 7.
        for (int i = 4; i < createConcrete.points.Count; i++)
        {
            point_Concreto.Add(createConcrete.points[i]);
        }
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
            // E.g. orientation 135 with angles 0 gives a 45 degree turn about z, and the inset on
            // the next line runs along that turned up axis.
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
            Rebar_Instance_Cor.position = Rebar_Instance_Cor.position + Rebar_Instance_Cor.forward * dist / 2;
            // point_A and point_B are set before the bar's Start runs, which then aims them at
            // each other.
            Create_Rebar.point_A = points_Rebar[(int)index.x];
            Create_Rebar.point_B = points_Rebar[(int)index.y];
            Create_Rebar.diametro = RCdiam / 2;
        }
    }
}
