/*
 * Adds the bars that lie between the corner bars. For each marker pair in pointRebarH, it turns
 * the first marker toward the second and drops evenly spaced arrows between them. Arrows from the
 * first pairs are then matched by index with arrows from later pairs, and a bar is centred between
 * each match. It reads and re-rotates createCornerRebar.points_Rebar, so those markers must
 * already exist. Finished bars are copied to a parent Expor_Data_dxf when there is one.
 */
using System.Collections.Generic; using UnityEngine;
public class CreateHeightRebar : MonoBehaviour
{
    public CreateCornerRebar createCornerRebar;
    public GameObject Arrow;
    public Transform rebar;
    public int NumberR2Bars;
    public float REdiam;//Diametro de la barra longitudinal
    public Vector2[] pointRebarH;
    public List<Transform> RH_Up = new List<Transform>();
    public List<Transform> RH_Down = new List<Transform>();
    public List<Transform> RH = new List<Transform>();
    public List<Transform> rebar_ = new List<Transform>();
    void Start()
    {
        Create_Edge_Rebar_H();
        if (GetComponentInParent<Expor_Data_dxf>() != null)
        {
            for (int i = 0; i < rebar_.Count; i++)
            {
                Rebar_dxf rebar__ = new Rebar_dxf();
                GetComponentInParent<Expor_Data_dxf>().rebar_.Add(rebar__);
                rebar__.rebar_Point = rebar_[i].position;
                rebar__.diametro = rebar_[i].GetComponent<CreateRebar>().diametro;
            }
        }

    }
    public void Create_Edge_Rebar_H()
    {
        foreach (Vector2 Collocacion in pointRebarH)
        {
            // The first marker is turned so its forward axis runs toward the second, and the
            // arrows below step along that axis.
            createCornerRebar.points_Rebar[(int)Collocacion.x].rotation = Quaternion.LookRotation(createCornerRebar.points_Rebar[(int)Collocacion.y].position - createCornerRebar.points_Rebar[(int)Collocacion.x].position);
            float distanceRebarH = Vector3.Distance(createCornerRebar.points_Rebar[(int)Collocacion.x].position, createCornerRebar.points_Rebar[(int)Collocacion.y].position);
            // NumberR2Bars counts the positions along the edge, including both end markers, so
            // only the inner ones get arrows. With 4 bars over 0.3, arrows sit at 0.1 and 0.2.
            for (int i = 1; i < NumberR2Bars - 1; i++)
            {
                GameObject arrowClone = Instantiate(Arrow, transform);
                arrowClone.name = "RH" + i;
                arrowClone.transform.position = createCornerRebar.points_Rebar[(int)Collocacion.x].position + createCornerRebar.points_Rebar[(int)Collocacion.x].forward * (i) * distanceRebarH / (NumberR2Bars - 1);
                // The first (NumberR2Bars-2)*2 arrows, from the first two pairs, go to RH_Up, and
                // all later arrows go to RH_Down. RH_Down[i] is joined with RH_Up[i], so the order
                // of the pairs decides which arrows link. Fewer than four pairs leave RH_Down too
                // short.
                RH.Add(arrowClone.transform); if (RH_Up.Count < (NumberR2Bars - 2) * 2) { RH_Up.Add(arrowClone.transform); } else { RH_Down.Add(arrowClone.transform); }
            }
        }
        // With NumberR2Bars at 2 or less the count is zero or negative, so no bar is made.
        for (int i = 0; i < (NumberR2Bars - 2) * 2; i++)
        {
            Transform EdgeRebarH = Instantiate(rebar, RH_Up[i].position, Quaternion.identity, transform); rebar_.Add(EdgeRebarH);
            CreateRebar CreateRebarH = EdgeRebarH.GetComponent<CreateRebar>();
            EdgeRebarH.name = "Edge_Rebar_H_" + i;
            float distancePoints = Vector3.Distance(RH_Up[i].position, RH_Down[i].position);
            EdgeRebarH.LookAt(RH_Down[i]);
            EdgeRebarH.position = EdgeRebarH.position + (EdgeRebarH.forward * distancePoints / 2);
            CreateRebarH.point_A = RH_Up[i];
            CreateRebarH.point_B = RH_Down[i];
            // Like the corner bars, the bar is centred between its two arrows, and diametro takes
            // half of REdiam.
            CreateRebarH.diametro = REdiam / 2;
        }

    }
}
