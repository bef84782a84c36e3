/*
 * Lays width bars along the bottom in staggered runs. Start copies the bottom corner points and
 * calls Create_Edge_Rebar_W three times. Each call places fresh markers along the same point
 * pairs, shifts the new upper and lower markers by its own offsets, and spans a rebar between each
 * matching pair. The field num carries, between calls, how many upper and lower markers earlier
 * calls already used, so each call only shifts and connects its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateWidthBot : MonoBehaviour
{
    public List<Transform> points_Rebar = new List<Transform>();
    public CreateCornerBot create_Width_Bot;
    public GameObject Arrow;
    public Transform rebar;

    public List<Transform> RW_Up = new List<Transform>();
    public List<Transform> RW_Down = new List<Transform>();
    public List<Transform> RW = new List<Transform>();
    public int NumberR3Bars;
    public float REdiam;
    public float length;
    public Vector2[] pointRebarW;
    public int num;
    public float longA1 = 1, longB2 = 2;
    public float longA3 = 1.5f, longB3 = 2.5f;


    void Start()
    {
        foreach (var t in create_Width_Bot.points_Rebar) { points_Rebar.Add(t); }

        // With length 3, the three runs get (longA, longB) of (0, -2), (1, 0) and (1.5, -2.5), and
        // an R3 of 4 gives two bars per run.
        Create_Edge_Rebar_W(0, longA1 - length, REdiam, 4);
        Create_Edge_Rebar_W(length - longB2, 0, REdiam, 4);
        Create_Edge_Rebar_W(longA3, -longB3, REdiam, 4);
    }

    public void Create_Edge_Rebar_W(float longA, float longB, float diametro, int R3)
    {
        for (int j = 0; j < pointRebarW.Length; j++)
        {
            points_Rebar[(int)pointRebarW[j].x].rotation = Quaternion.LookRotation(points_Rebar[(int)pointRebarW[j].y].position - points_Rebar[(int)pointRebarW[j].x].position);
            float dist = Vector3.Distance(points_Rebar[(int)pointRebarW[j].x].position, points_Rebar[(int)pointRebarW[j].y].position);
            // With R3 of 4, the markers sit at one third and two thirds of the pair's distance.
            for (int i = 1; i < R3 - 1; i++)
            {
                GameObject arrowClone = Instantiate(Arrow, transform);
                arrowClone.name = "RW" + i;
                arrowClone.transform.position = points_Rebar[(int)pointRebarW[j].x].position + points_Rebar[(int)pointRebarW[j].x].forward * i * dist / (R3 - 1);
                RW.Add(arrowClone.transform);
                
                // The threshold grows by num, so in each call the first pair's markers extend
                // RW_Up and the markers of later pairs extend RW_Down.
                if (RW_Up.Count < R3 - 2 + num)
                { RW_Up.Add(arrowClone.transform); }                
                else 
                { RW_Down.Add(arrowClone.transform); }
            }
        }

        for (int i = num; i < RW_Up.Count; i++)
        {
            // Each marker moves along its own forward axis, which keeps the rotation it got when
            // instantiated; a negative longB moves it backwards.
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
            float distr = Vector3.Distance(RW_Up[i + num].position, RW_Down[i + num].position);
            // Spawn point, distr, direction and end points all use i + num, this run's points.
            rebar_lateralW.LookAt(RW_Down[i + num]);
            rebar_lateralW.position = rebar_lateralW.position + rebar_lateralW.forward * distr / 2;

            create_Rebar.point_A = RW_Up[i + num];
            create_Rebar.point_B = RW_Down[i + num];
            create_Rebar.diametro = diametro/2;
        }

        // Advancing num here lets the next call index past this run's markers; without it, the
        // next call would shift and connect these again.
        num += R3 - 2;

    }
}
