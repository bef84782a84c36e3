/*
 * Places the longitudinal corner bars inside a concrete section. Each concrete outline point gets
 * a marker arrow, pushed inward by M. A bar is then spawned midway between each pair of markers
 * listed in pointUnion. The markers are kept in points_Rebar and added to
 * createConcrete.point_Rebar, where the edge-bar scripts read and rotate them. If a parent has an
 * Expor_Data_dxf, each bar's position and diameter are copied to it.
 */
using System.Collections.Generic; using UnityEngine;
public class CreateCornerRebar : MonoBehaviour
{
    public CreateConcrete createConcrete;
    public GameObject Arrow;
    public Transform rebar;
    public double Cover;
    public float M;
    public float REdiam;//Diametro de la barra longitudinal
    public float RCdiam;
    public float REstdiam;
    public Vector2[] pointUnion;
    public int[] pointOrientation;
    public List<Transform> points_Rebar = new List<Transform>();
    public List<Transform> rebar_ = new List<Transform>();
    void Start()
    {
        // Inward offset from the concrete face to the bar centre: cover, then tie diameter, then
        // half the corner bar. For example, 0.04 + 0.01 + 0.02/2 = 0.06.
        M = (float)Cover + REstdiam + (RCdiam / 2);
        Create_Corner();
        // This must follow Create_Corner, because rebar_ is filled only there.
        if (GetComponentInParent<Expor_Data_dxf>() != null)
        {
            for (int i = 0; i < rebar_.Count; i++)
            {
                Rebar_dxf rebar__ = new Rebar_dxf();
                rebar__.rebar_Point = rebar_[i].position;
                rebar__.diametro = rebar_[i].GetComponent<CreateRebar>().diametro;
                GetComponentInParent<Expor_Data_dxf>().rebar_.Add(rebar__);
            }
        }
    }
    public void Create_Corner()
    {
        for (int i = 0; i < createConcrete.points.Count; i++)
        {
            Transform PointsRebar = Instantiate(Arrow, transform).transform;
            PointsRebar.name = "P_Rebar_" + i;
            PointsRebar.position = createConcrete.points[i].position;
            // pointOrientation needs at least one entry per concrete point. The z rotation decides
            // which way the arrow's up axis points, and so where the offset below moves it.
            PointsRebar.localEulerAngles = Vector3.forward * (pointOrientation[i] - 90 + -1 * createConcrete.angles);
            PointsRebar.position = PointsRebar.position + PointsRebar.up * M;
            points_Rebar.Add(PointsRebar);
            createConcrete.point_Rebar.Add(PointsRebar);
        }
        for (int i = 0; i < pointUnion.Length; i++)
        {
            // Each pointUnion vector holds two indices into points_Rebar, stored as floats. The
            // bar spans from marker x to marker y.
            Transform CornerRebar = Instantiate(rebar, points_Rebar[(int)pointUnion[i].x].position, Quaternion.identity, transform);
            rebar_.Add(CornerRebar);
            CreateRebar CornerSettings = CornerRebar.GetComponent<CreateRebar>();
            CornerRebar.name = "Corner_Rebar_" + i;
            float distance = Vector3.Distance(points_Rebar[(int)pointUnion[i].x].position, points_Rebar[(int)pointUnion[i].y].position);
            CornerRebar.LookAt(points_Rebar[(int)pointUnion[i].y]);
            // The bar starts on marker x and moves half the span toward y, so it sits centred. For
            // example, markers 0.4 apart give a shift of 0.2.
            CornerRebar.position = CornerRebar.position + (CornerRebar.forward * distance / 2);
            CornerSettings.point_A = points_Rebar[(int)pointUnion[i].x];
            CornerSettings.point_B = points_Rebar[(int)pointUnion[i].y];
            CornerSettings.diametro = RCdiam / 2;
        }
    }
}
