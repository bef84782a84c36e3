/*
 * Adds three extra bar sets under the CreateCornerTop markers. Each Create_Corner call copies
 * every top marker position, lowered by Dist along the copy's up axis. It slides the pair points
 * from pointUnion by longA and longB along their forward axes, then spans a rebar across each
 * pair. num holds the start of the current set in points_Rebar and grows by 4 per call, so the
 * three sets begin at 0, 4 and 8.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateCornerTopADC : MonoBehaviour
{
    public CreateCornerTop createConcrete;
    public GameObject Arrow;
    public Transform rebar;
    public double Cover;
    public float M;
    public float RCdiam;
    public float REstdiam;
    public float length;
    public float Dist = 0.03f;

    public Vector2[] pointUnion;
    public int[] pointOrientation;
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
        Create_Corner(0f, longA1 - length, RCdiam);
        // E.g. with length 6, this call gives longA = 6 - 2 = 4 and longB = 0, so only the y end
        // of each pair moves, by 4 along its forward axis.
        Create_Corner(length - longB2, 0, RCdiam);
        Create_Corner(longA3, -longB3, RCdiam);
    }

    public void Create_Corner(float longA, float longB, float diametro)
    {
        for (int i = 0; i < createConcrete.points_Rebar.Count; i++)
        {
            var arrow = Instantiate(Arrow, transform);
            arrow.name = "P_Rebar_Top_ADC_" + i;
            arrow.transform.position = createConcrete.points_Rebar[i].position;
            // The minus sign moves these copies the opposite way along up from
            // CreateCornerBotADC's copies.
            arrow.transform.position = arrow.transform.position + arrow.transform.up * -Dist;

            points_Rebar.Add(arrow.transform);
        }

        foreach (Vector2 index in pointUnion)
        {
            // longA moves the y end and longB the x end; a point in two pairs moves twice.
            points_Rebar[(int)index.y + num].position =
                points_Rebar[(int)index.y + num].position + points_Rebar[(int)index.y + num].forward * longA;

            points_Rebar[(int)index.x + num].position =
                points_Rebar[(int)index.x + num].position + points_Rebar[(int)index.x + num].forward * longB;
        }

        foreach (Vector2 index in pointUnion)
        {
            // The bar body and its ends both use the copy at num.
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

        num += 4;
    }
}
