/*
 * Lays out ties along a concrete member of length createConcrete.length. Start widens the two end
 * zones, L1 and L2, by a confinement length. Create_Tie then fills zone L1 from one end face and
 * zone L2 from the other, both at TieSpacing1. It fills the middle at TieSpacing2, shifted so the
 * leftover length is split between both ends. Each tie is a TieRebar clone parented here and
 * passed to its PointTie, and the final child count is written to createConcrete.quantityTie.
 */
using System.Collections.Generic; using System; using UnityEngine;
public class CreateTieRebar : MonoBehaviour
{
    public CreateConcrete createConcrete;
    PointTie point_Tie;
    public Transform TieRebar;
    public float REstdiam;
    public float RCdiam;
    Transform newRebarUp, newRebarDown, newRebarCenter_, newRebarCenter;

    public double TieSpacing1 = 0.05f;//Espaciamiento 1
    public double TieSpacing2 = 0.10f;//Espaciamiento 2
    public float distPrimerTie = 0.05f;
    public List<Transform> TieRebarUp = new List<Transform>();
    public List<Transform> TieRebarCenter = new List<Transform>();
    public List<Transform> TieRebarDown = new List<Transform>();
    public float L1;
    public float L2;
    public float L1L2;
    float valorFinal;
    public float minlongitudL0 = 0.46f; //longitud de confinamiento en metros
    void Start()
    {
        // L1L2 keeps the entered sum so both zones grow by the same amount. For example, with
        // length 3, width 0.3 and height 0.4, longitud gives the largest of 0.5, 0.3, 0.4 and
        // 0.46, which is 0.5, so zones entered as 0 each become 0.5.
        L1L2 = L1 + L2;
        L1 = L1 + longitud(createConcrete.length - L1L2);
        L2 = L2 + longitud(createConcrete.length - L1L2);
        // If the zones would overlap, each takes half the length, and the middle keeps only its
        // first tie.
        if (L1 + L2 > createConcrete.length)
        {
            L1 = createConcrete.length / 2;
            L2 = L1;
        }

        Create_Tie();
        // This counts every child of this object, including any it already had.
        createConcrete.quantityTie = transform.childCount;

    }
    public void Create_Tie()
    {
        // Positions run distPrimerTie, then distPrimerTie plus TieSpacing1, and so on while not
        // past L1. They are measured backward along each tie's forward axis from the centre of
        // points 0, 1, 4 and 5, and valorFinal keeps the last one. createConcrete.points needs at
        // least eight entries.
        for (float i = distPrimerTie; i <= L1; i += (float)TieSpacing1)
        {
            newRebarUp = Instantiate(TieRebar);
            point_Tie = newRebarUp.GetComponent<PointTie>();
            point_Tie.manager = transform;
            point_Tie.createConcrete = createConcrete;
            // The PointTie gets half the sum of the tie and bar diameters, while CreateTie gets
            // half the tie diameter alone.
            point_Tie.diametro = (REstdiam + RCdiam) / 2f;
            newRebarUp.GetComponent<CreateTie>().diametro = REstdiam / 2;
            TieRebarUp.Add(newRebarUp);
            newRebarUp.gameObject.AddComponent<Points>();
            newRebarUp.transform.SetParent(transform);
            newRebarUp.transform.localPosition = ((createConcrete.points[0].localPosition + createConcrete.points[1].localPosition + createConcrete.points[4].localPosition + createConcrete.points[5].localPosition) / 4f) - (newRebarUp.transform.forward * i);
            // Tie is called only after the clone has been parented and placed.
            point_Tie.Tie(newRebarUp.transform);
            valorFinal = i;
        }
        // This zone starts from the centre of points 2, 3, 6 and 7 and moves forward. The bound L2
        // minus TieSpacing1 stops one spacing short of L2.
        for (float i = distPrimerTie; i <= L2 - TieSpacing1; i += (float)TieSpacing1)
        {
            newRebarDown = Instantiate(TieRebar);
            point_Tie = newRebarDown.GetComponent<PointTie>();
            point_Tie.manager = transform;
            point_Tie.createConcrete = createConcrete;
            point_Tie.diametro = (REstdiam + RCdiam) / 2f;
            newRebarDown.GetComponent<CreateTie>().diametro = REstdiam / 2;
            TieRebarDown.Add(newRebarDown);
            newRebarDown.gameObject.AddComponent<Points>();
            newRebarDown.transform.SetParent(transform);
            newRebarDown.transform.localPosition = ((createConcrete.points[2].localPosition + createConcrete.points[3].localPosition + createConcrete.points[6].localPosition + createConcrete.points[7].localPosition) / 4f) + (newRebarDown.transform.forward * i);
            point_Tie.Tie(newRebarDown.transform);
        }
        // The middle run begins one TieSpacing1 beyond the last L1 tie.
        valorFinal = valorFinal + (float)TieSpacing1;
        // restan is how many TieSpacing2 steps fit between the zones. The 0.0001 lets a value such
        // as 19.99999 floor to 20.
        float restan = (createConcrete.length - L2 - L1) / (float)TieSpacing2;
        // Half the fractional step is added to the start, so the leftover is shared by both ends.
        // For example, a gap of 2.05 at spacing 0.1 gives 20.5, which moves the first middle tie
        // by 0.025.
        valorFinal = valorFinal + ((restan - (float)Math.Floor(restan + 0.0001)) * (float)TieSpacing2 / 2);
        // This first middle tie is made even when restan is zero.
        newRebarCenter_ = Instantiate(TieRebar);
        point_Tie = newRebarCenter_.GetComponent<PointTie>();
        point_Tie.manager = transform;
        point_Tie.createConcrete = createConcrete;
        point_Tie.diametro = (REstdiam + RCdiam) / 2f;
        newRebarCenter_.GetComponent<CreateTie>().diametro = REstdiam / 2;
        TieRebarCenter.Add(newRebarCenter_);
        newRebarCenter_.gameObject.AddComponent<Points>();
        newRebarCenter_.transform.SetParent(transform);
        newRebarCenter_.transform.localPosition = ((createConcrete.points[0].localPosition + createConcrete.points[1].localPosition + createConcrete.points[4].localPosition + createConcrete.points[5].localPosition) / 4f) - (newRebarCenter_.transform.forward * valorFinal);
        point_Tie.Tie(newRebarCenter_.transform);
        // Then floor(restan) more ties follow at TieSpacing2 apart, measured from the same face as
        // the L1 zone.
        for (float i = 1; i <= Math.Floor(restan + 0.0001); i++)
        {
            valorFinal = valorFinal + (float)TieSpacing2;
            newRebarCenter = Instantiate(TieRebar);
            point_Tie = newRebarCenter.GetComponent<PointTie>();
            point_Tie.manager = transform;
            point_Tie.createConcrete = createConcrete;
            point_Tie.diametro = (REstdiam + RCdiam) / 2f;
            newRebarCenter.GetComponent<CreateTie>().diametro = REstdiam / 2;
            TieRebarCenter.Add(newRebarCenter);
            newRebarCenter.gameObject.AddComponent<Points>();
            newRebarCenter.transform.SetParent(transform);
            newRebarCenter.transform.localPosition = ((createConcrete.points[0].localPosition + createConcrete.points[1].localPosition + createConcrete.points[4].localPosition + createConcrete.points[5].localPosition) / 4f) - (newRebarCenter.transform.forward * valorFinal);
            point_Tie.Tie(newRebarCenter.transform);
        }
    }

    /// <summary>
    /// Confinement length is a sixth of the given span, raised if needed to the width, the height
    /// and minlongitudL0, so the largest of the four wins.
    /// </summary>
    public float longitud(float L0)
    {
        L0 = L0 / 6;
        if (L0 < createConcrete.width)
        {
            L0 = createConcrete.width;
        }
        if (L0 < createConcrete.height)
        {
            L0 = createConcrete.height;
        }
        if (L0 < minlongitudL0)
        {
            L0 = minlongitudL0;
        }
        return L0;
    }
    /// <summary>
    /// Applies the same raise-to-largest rule as longitud, but to a spacing value.
    /// </summary>
    public float espaciamientoS0(float espacio)
    {
        espacio = espacio / 6;
        if (espacio < createConcrete.width)
        {
            espacio = createConcrete.width;
        }
        if (espacio < createConcrete.height)
        {
            espacio = createConcrete.height;
        }
        if (espacio < minlongitudL0)
        {
            espacio = minlongitudL0;
        }
        return espacio;
    }
}
