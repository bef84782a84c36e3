/*
 * Places top width bars in two runs from the top corner points. Each Create_Edge_Rebar_W call
 * spaces markers along every pointRebarW pair, shifts this run's upper and lower markers, and
 * spans a CreateRebarSolape between them. Alongside each marker it makes an empty point, kept in
 * RW_C or RW_D under the same split. That point is moved onto the shifted upper marker and passed
 * as point C or D. num carries how many entries earlier runs filled.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateWidthTop : MonoBehaviour
{
    public List<Transform> points_Rebar = new List<Transform>();   
    public CreateCornerTop create_Width_Top;
    public GameObject Arrow;
    public Transform rebar;

    public List<Transform> RW_Up = new List<Transform>();
    public List<Transform> RW_Down = new List<Transform>();
    public List<Transform> RW_C = new List<Transform>();
    public List<Transform> RW_D = new List<Transform>();
    public int NumberR3Bars;
    public float REdiam;
    public float length;
    public Vector2[] pointRebarW;
    public int num;
    public float longA1 = 1.3f, longB2 = 2;
    public float longA3 = 1.5f, longB3 = 2.5f;

    void Start()
    {
        foreach (var t in create_Width_Top.points_Rebar) { points_Rebar.Add(t); }

        // An R3 of 3 gives one marker per pair, at its midpoint, and one bar per run. With length
        // 3, the runs use (longA, longB) of (0, -1.7) and (1.5, -2.5).
        Create_Edge_Rebar_W(0, longA1 - length, REdiam, 3);
        Create_Edge_Rebar_W(longA3, -longB3, REdiam, 3);
    }

    public void Create_Edge_Rebar_W(float longA, float longB, float diametro, int R3)
    {
        for (int j = 0; j < pointRebarW.Length; j++)
        {
            points_Rebar[(int)pointRebarW[j].x].rotation = Quaternion.LookRotation(points_Rebar[(int)pointRebarW[j].y].position - points_Rebar[(int)pointRebarW[j].x].position);
            float dist = Vector3.Distance(points_Rebar[(int)pointRebarW[j].x].position, points_Rebar[(int)pointRebarW[j].y].position);
            for (int i = 1; i < R3 - 1; i++)
            {
                GameObject arrowClone = Instantiate(Arrow, transform);
                arrowClone.name = "RW_" + i;
                arrowClone.transform.position = points_Rebar[(int)pointRebarW[j].x].position + points_Rebar[(int)pointRebarW[j].x].forward * i * dist / (R3 - 1);
                // The first pair of this run extends RW_Up up to num + 1, and later pairs extend
                // RW_Down.
                if (RW_Up.Count < R3 - 2 + num)
                { RW_Up.Add(arrowClone.transform); }
                else
                { RW_Down.Add(arrowClone.transform); }

                // This is a new GameObject holding only a Transform, not an Arrow clone, and only
                // the loop below positions it.
                Transform P = new GameObject("Point_" + i).transform;
                P.SetParent(transform);
                // This uses the same threshold as the marker split, so RW_C grows in step with
                // RW_Up and RW_D in step with RW_Down.
                if (RW_C.Count < R3 - 2 + num)
                { RW_C.Add(P); }
                else
                { RW_D.Add(P); }
            }
        }
        for (int i = num; i < RW_Up.Count; i++)
        {
            RW_Up[i].position = RW_Up[i].position + RW_Up[i].forward * longB;

            // RW_D is indexed over RW_Up's range, so it needs at least as many entries as RW_Up.
            // Both C and D start at the upper end after its shift.
            RW_D[i].position = RW_Up[i].position;
            RW_C[i].position = RW_Up[i].position;
        }

        for (int i = num; i < RW_Down.Count; i++)
        {
            RW_Down[i].position = RW_Down[i].position + RW_Down[i].forward * longA;
        }
        // Each bar takes A and B from this run's upper and lower markers, and C and D from the
        // matching empty points.
        for (int i = 0; i < R3 - 2; i++)
        {
            Transform rebar_lateralW = Instantiate(rebar, RW_Up[i + num].position, Quaternion.identity, transform);
            CreateRebarSolape create_Rebar = rebar_lateralW.GetComponent<CreateRebarSolape>();
            rebar_lateralW.name = "Edge_Rebar_W_" + i;
            float distr = Vector3.Distance(RW_Up[i + num].position, RW_Down[i + num].position);
            rebar_lateralW.LookAt(RW_Down[i + num]);
            rebar_lateralW.position = rebar_lateralW.position + rebar_lateralW.forward * distr / 2;

            create_Rebar.point_A = RW_Up[i + num];
            create_Rebar.point_B = RW_Down[i + num];
            create_Rebar.point_C = RW_C[i + num];
            create_Rebar.point_D = RW_D[i + num];
            create_Rebar.diametro = diametro / 2;
        }

        num += R3 - 2;

    }
}
