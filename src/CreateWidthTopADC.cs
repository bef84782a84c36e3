/*
 * Adds a set of top width bars lowered by Dist below the CreateWidthTop points. Each of the three
 * Create_Edge_Rebar_W calls copies every point in create_Width_Top.points_Rebar into a new marker.
 * It then spaces markers along each pointRebarW pair, shifts this run's upper and lower markers,
 * and spans a CreateRebar between matching ones. Unlike CreateWidthTop, it uses an R3 of 4, giving
 * two bars per run, and makes no C or D points.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateWidthTopADC : MonoBehaviour
{
    public List<Transform> points_Rebar = new List<Transform>();
    public CreateWidthTop create_Width_Top;
    public GameObject Arrow;
    public Transform rebar;
    public float Dist = 0.03f;
    public List<Transform> RW = new List<Transform>();
    public List<Transform> RW_Up = new List<Transform>();
    public List<Transform> RW_Down = new List<Transform>();

    public int NumberR3Bars;
    public float REdiam;
    public float length;
    public Vector2[] pointRebarW;
    public int num;
    public float longA1 = 1, longB2 = 2;
    public float longA3 = 1.5f, longB3 = 2.5f;

    void Start()
    {
        // These calls depend on CreateWidthTop's Start having already filled
        // create_Width_Top.points_Rebar from the top corner points.
        Create_Edge_Rebar_W(0, longA1 - length, REdiam, 4);
        Create_Edge_Rebar_W(length - longB2, 0, REdiam, 4);
        Create_Edge_Rebar_W(longA3, -longB3, REdiam, 4);
    }

    public void Create_Edge_Rebar_W(float longA, float longB, float diametro, int R3)
    {
        // Every call appends another full batch of copies. Because pointRebarW indices count from
        // the front, indices below the source count reach the first call's copies.
        foreach (var t in create_Width_Top.points_Rebar)
        {
            Transform NewTr = Instantiate(Arrow, transform).transform;
            NewTr.name = "P_";
            NewTr.position = t.position;
            // Using -Dist moves the copy against its own up axis, so the default 0.03 lowers it by
            // 0.03 units when that axis points up.
            NewTr.position = NewTr.position + NewTr.up * -Dist;
            points_Rebar.Add(NewTr);
        }

        for (int j = 0; j < pointRebarW.Length; j++)
        {
            points_Rebar[(int)pointRebarW[j].x].rotation = Quaternion.LookRotation(points_Rebar[(int)pointRebarW[j].y].position - points_Rebar[(int)pointRebarW[j].x].position);
            float dist = Vector3.Distance(points_Rebar[(int)pointRebarW[j].x].position, points_Rebar[(int)pointRebarW[j].y].position);
            for (int i = 1; i < R3 - 1; i++)
            {
                GameObject arrowClone = Instantiate(Arrow, transform);
                arrowClone.name = "RW_" + i;
                arrowClone.transform.position = points_Rebar[(int)pointRebarW[j].x].position + points_Rebar[(int)pointRebarW[j].x].forward * i * dist / (R3 - 1);
                RW.Add(arrowClone.transform);

                // The first pair of each run fills RW_Up up to num + 2, and later pairs go to
                // RW_Down.
                if (RW_Up.Count < R3 - 2 + num)
                { RW_Up.Add(arrowClone.transform); }
                else
                { RW_Down.Add(arrowClone.transform); }
            }
        }

        for (int i = num; i < RW_Up.Count; i++)
        {
            RW_Up[i].position = RW_Up[i].position + RW_Up[i].forward * longB;
        }

        for (int i = num; i < RW_Down.Count; i++)
        {
            RW_Down[i].position = RW_Down[i].position + RW_Down[i].forward * longA;
        }

        for (int i = 0; i < R3 - 2; i++)
        {
            Transform rebar_lateralW = Instantiate(rebar, RW_Up[i + num].position, Quaternion.identity, transform);
            CreateRebar create_Rebar = rebar_lateralW.GetComponent<CreateRebar>();
            rebar_lateralW.name = "Edge_Rebar_W_" + i;
            // distr, the bar's direction and its ends all use entries i + num.
            float distr = Vector3.Distance(RW_Up[i + num].position, RW_Down[i + num].position);
            rebar_lateralW.LookAt(RW_Down[i + num]);
            rebar_lateralW.position = rebar_lateralW.position + rebar_lateralW.forward * distr / 2;

            create_Rebar.point_A = RW_Up[i + num];
            create_Rebar.point_B = RW_Down[i + num];
            create_Rebar.diametro = diametro / 2;
        }

        // Advancing num makes the next run start at fresh entries instead of shifting these
        // markers again.
        num += R3 - 2;
    }
}
