/*
 * Adds three extra bar sets over the CreateCornerBot markers. Each Create_Corner call copies every
 * CreateCornerBot marker position, raised by Dist. It slides the copies named by pointUnion along
 * their forward axes by longA and longB, then spans a rebar across each pair. num records where
 * the current set begins in points_Rebar, and each call ends by advancing it by 4.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateCornerBotADC : MonoBehaviour
{
    public CreateCornerBot createConcrete;
    public GameObject Arrow;
    public Transform rebar;
    public double Cover;
    public float M;
    public float RCdiam;
    public float REstdiam;
    public float length;
    public float Dist = 0.03f;
    public Vector2[] pointUnion;
    private int num = 0;

    [Range(0, 20)]
    public float longA1 = 1;

    [Range(0, 20)]
    public float longB2 = 2;

    [Range(0, 20)]
    public float longA3 = 1.5f;

    [Range(0, 20)]
    public float longB3 = 2.5f;



    public List<Transform> points_Rebar = new List<Transform>();
    public int Cantidad = 2;


    void Start()
    {
        // With length 6, the default fields give the three sets (longA, longB) of (0, -5), (4, 0)
        // and (1.5, -2.5).
        Create_Corner(0f, longA1 - length, RCdiam);
        Create_Corner(length - longB2, 0, RCdiam);
        Create_Corner(longA3, -longB3, RCdiam);
    }

    public void Create_Corner(float longA, float longB, float diametro)
    {
        foreach (Transform p in createConcrete.points_Rebar)
        {
            var arrow = Instantiate(Arrow, transform);
            arrow.name = "P_Rebar_Bot_ADC";
            // Only the position is copied, so the copy's up and forward axes come from the prefab
            // and this object, not from the source marker.
            arrow.transform.position = p.position;
            arrow.transform.position = arrow.transform.position + arrow.transform.up * Dist;

            points_Rebar.Add(arrow.transform);
        }

        // A point named in two pairs is moved once per pair, so its shifts add up.
        foreach (Vector2 index in pointUnion)
        {
            points_Rebar[(int)index.y + num].position =
                points_Rebar[(int)index.y + num].position + points_Rebar[(int)index.y + num].forward * longA;

            points_Rebar[(int)index.x + num].position =
                points_Rebar[(int)index.x + num].position + points_Rebar[(int)index.x + num].forward * longB;

        }

        foreach (Vector2 index in pointUnion)
        {
            // Placement and ends both use this set's copies, from num on.
            var Rebar_Instance_Cor = Instantiate(rebar, points_Rebar[(int)index.x + num].position, Quaternion.identity, transform);
            var Create_Rebar = Rebar_Instance_Cor.GetComponent<CreateRebar>();
            Rebar_Instance_Cor.name = "Corner_Rebar_";
            float dist = Vector3.Distance(points_Rebar[(int)index.x + num].position, points_Rebar[(int)index.y + num].position);

            Rebar_Instance_Cor.LookAt(points_Rebar[(int)index.y + num]);
            Rebar_Instance_Cor.position = Rebar_Instance_Cor.position + Rebar_Instance_Cor.forward * dist / 2;
            Create_Rebar.point_A = points_Rebar[(int)index.y + num];
            Create_Rebar.point_B = points_Rebar[(int)index.x + num];
            Create_Rebar.diametro = diametro / 2;
        }

        // Sets start at 0, 4 and 8, which fits a source list of four markers.
        num += 4;
    }
}
