/*
 * Mirrors the height bars for a second set of edges. Marker pairs in pointRebarW are turned toward
 * each other and split into NumberR3Bars positions, and only the inner ones get arrows. Arrows
 * from the first two pairs are matched by index with later ones, and a bar is centred between each
 * match. The markers come from createCornerRebar and must already exist. Results go to a parent
 * Expor_Data_dxf if present.
 */
using System.Collections.Generic; using UnityEngine;
public class CreateWidthRebar : MonoBehaviour
{
    public CreateCornerRebar createCornerRebar;
    public GameObject Arrow;
    public Transform rebar;
    public int NumberR3Bars;
    public float REdiam;//Diametro de la barra longitudinal
    public Vector2[] pointRebarW;
    public List<Transform> RW_Up = new List<Transform>();
    public List<Transform> RW_Down = new List<Transform>();
    public List<Transform> RW = new List<Transform>();
    public List<Transform> rebar_ = new List<Transform>();
    void Start()
    {
        Create_Edge_Rebar_W();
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


    public void Create_Edge_Rebar_W()
    {

        foreach (Vector2 Collocacion in pointRebarW)
        {
            createCornerRebar.points_Rebar[(int)Collocacion.x].rotation = Quaternion.LookRotation(createCornerRebar.points_Rebar[(int)Collocacion.y].position - createCornerRebar.points_Rebar[(int)Collocacion.x].position);
            float distanceRebarW = Vector3.Distance(createCornerRebar.points_Rebar[(int)Collocacion.x].position, createCornerRebar.points_Rebar[(int)Collocacion.y].position);
            // For example, 5 bars over 0.4 give arrows at 0.1, 0.2 and 0.3, leaving the two end
            // markers to the corner bars.
            for (int i = 1; i < NumberR3Bars - 1; i++)
            {
                GameObject arrowClone = Instantiate(Arrow, transform);
                arrowClone.name = "RW" + i;
                arrowClone.transform.position = createCornerRebar.points_Rebar[(int)Collocacion.x].position + createCornerRebar.points_Rebar[(int)Collocacion.x].forward * i * distanceRebarW / (NumberR3Bars - 1);
                RW.Add(arrowClone.transform);
                // Filling RW_Up first means RW_Down[i] pairs with RW_Up[i] by order. At least four
                // pairs keep RW_Down from running short.
                if (RW_Up.Count < (NumberR3Bars - 2) * 2) { RW_Up.Add(arrowClone.transform); }
                else { RW_Down.Add(arrowClone.transform); }

            }
        }

        // No bar is made when NumberR3Bars is 2 or less, because the count is then zero or
        // negative.
        for (int i = 0; i < (NumberR3Bars - 2) * 2; i++)
        {
            Transform EdgeRebarW = Instantiate(rebar, RW_Up[i].position, Quaternion.identity, transform);
            rebar_.Add(EdgeRebarW);
            CreateRebar CreateRebarW = EdgeRebarW.GetComponent<CreateRebar>();
            EdgeRebarW.name = "Edge_Rebar_W_" + i;
            float distancePoints = Vector3.Distance(RW_Up[i].position, RW_Down[i].position);
            EdgeRebarW.LookAt(RW_Down[i]);
            // The bar is shifted half the span toward RW_Down[i] so it sits centred, and its
            // diametro takes half of REdiam.
            EdgeRebarW.position = EdgeRebarW.position + (EdgeRebarW.forward * distancePoints / 2);
            CreateRebarW.point_A = RW_Up[i];
            CreateRebarW.point_B = RW_Down[i];
            CreateRebarW.diametro = REdiam / 2;
        }

    }
}
