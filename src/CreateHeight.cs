/*
 * Builds the vertical edge bars between the top and bottom corner points. Start gathers both
 * corner builders' Transforms into one list, with the top points first, so pointRebarH indices
 * count top points before bottom ones. Create_Edge_Rebar_H then spaces arrow markers along each
 * listed point pair and splits them into an upper and a lower set. It then spans one rebar from
 * each upper marker to the lower marker at the same index.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateHeight : MonoBehaviour
{
    public List<Transform> points_Rebar = new List<Transform>(); 
    public CreateCornerTop createCornerRebarTop;
    public CreateCornerBot createCornerRebarBot;
    public GameObject Arrow;
    public Transform rebar;

    public List<Transform> RH_Up = new List<Transform>();
    public List<Transform> RH_Down = new List<Transform>();
    public List<Transform> RH = new List<Transform>();
    public int NumberR2Bars;
    public float REdiam;
    public Vector2[] pointRebarH;

    void Start()
    {
        foreach (var t in createCornerRebarTop.points_Rebar) { points_Rebar.Add(t); }
        foreach (var t in createCornerRebarBot.points_Rebar) { points_Rebar.Add(t); }
        Create_Edge_Rebar_H();
    }    
    public void Create_Edge_Rebar_H()
    {
        for (int j = 0; j < pointRebarH.Length; j++)
        {
            // Turning the start point toward the end point makes its forward axis the pair's
            // direction, which the marker placement below steps along. This rotates the corner
            // Transform that is shared with the corner builder.
            points_Rebar[(int)pointRebarH[j].x].rotation = Quaternion.LookRotation(points_Rebar[(int)pointRebarH[j].y].position - points_Rebar[(int)pointRebarH[j].x].position);
            float dist = Vector3.Distance(points_Rebar[(int)pointRebarH[j].x].position, points_Rebar[(int)pointRebarH[j].y].position);
            for (int i = 1; i < NumberR2Bars - 1; i++)
            {
                GameObject arrowClone = Instantiate(Arrow, transform);
                arrowClone.name = "RH" + i;
                // Only interior points are made. With NumberR2Bars 4 and dist 3, i runs 1 and 2,
                // giving markers at 1 and 2 units from the start; a value of 2 or less gives none.
                arrowClone.transform.position = points_Rebar[(int)pointRebarH[j].x].position + points_Rebar[(int)pointRebarH[j].x].forward * i * dist / (NumberR2Bars - 1);
                RH.Add(arrowClone.transform);

                // The first (NumberR2Bars - 2) * 2 markers, those of the first two pairs, become
                // upper ends, and all later ones go to RH_Down.
                if (RH_Up.Count < (NumberR2Bars - 2) * 2) 
                { RH_Up.Add(arrowClone.transform); }
                else 
                { RH_Down.Add(arrowClone.transform); }
            }
        }
        // RH_Down must hold at least as many markers as RH_Up, so pointRebarH needs at least four
        // pairs.
        for (int i = 0; i < (NumberR2Bars - 2) * 2; i++)
        {
            Transform rebar_lateralH = Instantiate(rebar, RH_Up[i].position, Quaternion.identity, transform);
            CreateRebar create_Rebar = rebar_lateralH.GetComponent<CreateRebar>();
            rebar_lateralH.name = "Edge_Rebar_H_" + i;
            float distr = Vector3.Distance(RH_Up[i].position, RH_Down[i].position);
            rebar_lateralH.LookAt(RH_Down[i]); 
            // Spawned at the upper marker, aimed at the lower one and pushed half the gap forward,
            // the bar ends up centred between its two ends.
            rebar_lateralH.position = rebar_lateralH.position + rebar_lateralH.forward * distr / 2;

            create_Rebar.point_A = RH_Up[i];
            create_Rebar.point_B = RH_Down[i];
            create_Rebar.diametro = REdiam / 2;
        }

    }
}
