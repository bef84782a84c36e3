/*
 * Builds a box mesh for one concrete element on this object and handles selecting it by mouse.
 * Start creates a child "Cube" holding eight corner transforms and places them from width, height,
 * length and the cardinal shift. It then calls Create, which turns the corners by angles, adds the
 * end offsets faceI and faceJ, and writes a 24-vertex mesh from them. The collider, ObjUp,
 * points3D and any Expor_Data_dxf are then filled from that result. Update picks one of four
 * materials each frame from Select and desactiveConcrete, which OnMouseOver and
 * ActivateConcrete/DesactivarConcrete change.
 */
using System.Collections.Generic;
using UnityEngine;
public class CreateConcrete : MonoBehaviour
{
    public string UniqueName = "null";
    public Points3D points3D;
    public int quantityTie;
    /// <summary>
    /// The box is centred on the origin before any shift: width runs along x, height along y and
    /// length along z. angles is in degrees, and Create turns the corners about local z by its
    /// negative.
    /// </summary>
    public float width = 1f, height = 1f, length = 1f, angles;
    /// <summary>
    /// cardinal indexes Cp, so only 0 to 10 work; any other value makes Start throw when it reads
    /// Cp[cardinal].
    /// </summary>
    public int cardinal;
    /// <summary>
    /// Only the exact string "Local" makes Create add faceI and faceJ in the Cube's local frame;
    /// any other value, null included, adds them as world-space vectors.
    /// </summary>
    public string LocalOrientacion;
    public Material material, materialSelect, materialTransparen, materialTransparen_;
    public bool desactiveConcrete = true;
    /// <summary>
    /// faceI moves the four corners at the -z end (p2, p3, p6, p7) and faceJ the four at the +z end
    /// (p0, p1, p4, p5), so each end of the box can be shifted on its own.
    /// </summary>
    [HideInInspector]
    public Vector3 faceI, faceJ;
    
    private float sinTetha, cosTetha, x, y, z;
    public Transform Obj, ObjUp, ObjDown;
    /// <summary>
    /// Start moves these containers under this object, sets them to its origin and hides them;
    /// ActivateConcrete and DesactivarConcrete show and hide them.
    /// </summary>
    public Transform[] Contenedores_Colimna, Contenedores_Viga;
    private MeshRenderer meshRenderer_;
    public Vector3 pA, pB;
    /// <summary>
    /// These first hold the half-size corners, with p0 to p3 at -y and p4 to p7 at +y. After Create
    /// they hold the final Cube-local corners that became the mesh vertices.
    /// </summary>
    public Vector3 p0, p1, p2, p3, p4, p5, p6, p7;

    /// <summary>
    /// When true, Create first turns this object to face pB and then clears the flag, so the turn
    /// happens once.
    /// </summary>
    [HideInInspector]
    public bool yes;
    public bool Select;
    /// <summary>
    /// Create appends the rotated corners here, and index i matches points[i].
    /// </summary>
    [HideInInspector]
    public List<Vector3> p = new List<Vector3>();
    public List<Transform> points = new List<Transform>();
    public List<Transform> point_Rebar = new List<Transform>();
    /// <summary>
    /// These are the shifts for each cardinal value; entries 0, 5 and 10 are zero and leave the box
    /// centred.
    /// </summary>
    [HideInInspector]
    public Vector3[] Cp = new Vector3[11];
    /// <summary>
    /// True while this object is not in the FrameGenerator selection list; OnMouseOver flips it
    /// with each add or remove.
    /// </summary>
    public bool act = true;
    private void Start()
    {
        // A new GameObject starts at the world origin, unrotated, and SetParent keeps its world
        // pose by default. Obj therefore still sits there when the corners are placed below.
        Obj = new GameObject("Cube").transform;
        ObjUp = new GameObject("Point_Cube_Up").transform;
        ObjDown = new GameObject("Point_Cube_Down").transform;
        meshRenderer_ = GetComponent<MeshRenderer>();
        meshRenderer_.material = material;
        foreach (Transform item in Contenedores_Colimna)
        {
            item.transform.SetParent(transform);
            item.transform.localPosition = Vector3.zero;
            item.gameObject.SetActive(false);
        }
        foreach (Transform item in Contenedores_Viga)
        {
            item.transform.SetParent(transform);
            item.transform.localPosition = Vector3.zero;
            item.gameObject.SetActive(false);
        }

        Obj.SetParent(transform);
        ObjUp.SetParent(transform);
        ObjDown.SetParent(transform);
        // Eight empty children named p0 to p7, so points[i] is corner i.
        for (int i = 0; i <= 7; i++)
        {
            GameObject g = new GameObject("p" + i);
            g.transform.SetParent(Obj);
            points.Add(g.transform);
        }
        // Worked example: width 0.3, height 0.5 and length 4 give p0 = (-0.15, -0.25, 2) and p6 =
        // (0.15, 0.25, -2).
        p0 = new Vector3(-width * 0.5f, -height * 0.5f, length * 0.5f);
        p1 = new Vector3(width * 0.5f, -height * 0.5f, length * 0.5f);
        p2 = new Vector3(width * 0.5f, -height * 0.5f, -length * 0.5f);
        p3 = new Vector3(-width * 0.5f, -height * 0.5f, -length * 0.5f);
        p4 = new Vector3(-width * 0.5f, height * 0.5f, length * 0.5f);
        p5 = new Vector3(width * 0.5f, height * 0.5f, length * 0.5f);
        p6 = new Vector3(width * 0.5f, height * 0.5f, -length * 0.5f);
        p7 = new Vector3(-width * 0.5f, height * 0.5f, -length * 0.5f);

        // The two-argument constructors leave z at 0. Example: with cardinal 1, width 0.3 and
        // height 0.5, Cp[1] = (0.15, 0.25, 0). p0 becomes (0, 0, 2), and the box spans x 0 to 0.3
        // and y 0 to 0.5.
        Cp[0] = new Vector3(0, 0, 0);
        Cp[1] = new Vector3(0.5f * width, 0.5f * height);
        Cp[2] = new Vector3(0, 0.5f * height, 0);
        Cp[3] = new Vector3(-0.5f * width, 0.5f * height);
        
        Cp[4] = new Vector3(0.5f * width, 0);
        Cp[5] = new Vector3(0, 0, 0);
        Cp[6] = new Vector3(-0.5f * width, 0);

        Cp[7] = new Vector3(0.5f * width, -0.5f * height);
        Cp[8] = new Vector3(0, -0.5f * height, 0);
        Cp[9] = new Vector3(-0.5f * width, -0.5f * height);

        Cp[10] = new Vector3(0, 0, 0);
        // These world positions are set while Obj is at the world origin, so the same values
        // become the corners' offsets from Obj. The localPosition reset below then moves Obj, with
        // its children, onto this object.
        points[1].position= p1 + Cp[cardinal];
        points[2].position = p2 + Cp[cardinal];
        points[5].position = p5 + Cp[cardinal];
        points[6].position = p6 + Cp[cardinal];

        points[0].position = p0 + Cp[cardinal];
        points[4].position = p4 + Cp[cardinal];
        points[7].position = p7 + Cp[cardinal];
        points[3].position = p3 + Cp[cardinal];
        Obj.transform.localPosition = Vector3.zero;
        // Create has to run after the corners are placed, since it reads their local positions.
        Create();
        // Gets the name and corners 1 and 4, which are diagonally opposite on the +z end face,
        // read as Cube-local values after Create.
        if (GetComponent<Expor_Data_dxf>() != null)
        {
            
            GetComponent<Expor_Data_dxf>().uniqueName = UniqueName;
            GetComponent<Expor_Data_dxf>().concrete_Point.Add(points[1].localPosition);
            GetComponent<Expor_Data_dxf>().concrete_Point.Add(points[4].localPosition);
        }
        // The collider takes the built mesh's box, so it follows the cardinal shift, the angle and
        // the face offsets.
        Bounds bounds = GetComponent<MeshFilter>().mesh.bounds;
        GetComponent<BoxCollider>().center = bounds.center;
        GetComponent<BoxCollider>().size = bounds.size;
        // This is the mean of the four +z end corners, which is the centre of that end face.
        ObjUp.position= (points[0].position + points[1].position + points[4].position + points[5].position) / 4;

        // Copies the corners' world positions with y and z swapped, so height becomes the third
        // coordinate; world (1, 3, 2) is stored as (1, 2, 3).
        points3D = new Points3D();

        points3D.p0 = new Vector3(points[0].position.x, points[0].position.z, points[0].position.y);

        points3D.p1 = new Vector3(points[1].position.x, points[1].position.z, points[1].position.y);

        points3D.p2 = new Vector3(points[2].position.x, points[2].position.z, points[2].position.y);

        points3D.p3 = new Vector3(points[3].position.x, points[3].position.z, points[3].position.y);

        points3D.p4 = new Vector3(points[4].position.x, points[4].position.z, points[4].position.y);

        points3D.p5 = new Vector3(points[5].position.x, points[5].position.z, points[5].position.y);

        points3D.p6 = new Vector3(points[6].position.x, points[6].position.z, points[6].position.y);

        points3D.p7 = new Vector3(points[7].position.x, points[7].position.z, points[7].position.y);
    }
    /// <summary>
    /// Solid materials are used while desactiveConcrete is true and transparent ones otherwise;
    /// Select picks which of each pair.
    /// </summary>
    void Update()
    {
        if (desactiveConcrete)
        {
            if (!Select)
            {
                meshRenderer_.material = material;
            }
            else
            {
                meshRenderer_.material = materialSelect;

            }
        }
        else
        {
            if (!Select)
            {
                meshRenderer_.material = materialTransparen;
            }
            else
            {
                meshRenderer_.material = materialTransparen_;

            }
        }
    }
    void Create()
    {
        // LookRotation points local +z at pB, and the corners, being children, turn with this
        // object.
        if (yes)
        {
            transform.rotation = Quaternion.LookRotation(pB - transform.position);
            yes = false;
        }
        // Example with angles 90: sin is -1 and cos is 0, so a corner at (x, y) moves to (y, -x);
        // (0.15, 0.25) becomes (0.25, -0.15) and z is unchanged.
        sinTetha = Mathf.Sin(-angles * Mathf.PI / 180);
        cosTetha = Mathf.Cos(-angles * Mathf.PI / 180);
        MeshFilter filter = GetComponent<MeshFilter>();
        // filter.mesh gives this object's own mesh instance, and Clear empties it so the new
        // arrays can be assigned below.
        Mesh mesh = filter.mesh;
        mesh.Clear();
        foreach (Transform item in points)
        {
            x = item.localPosition.x * cosTetha - item.localPosition.y * sinTetha;
            y = item.localPosition.y * cosTetha + item.localPosition.x * sinTetha;
            z = item.localPosition.z;
            p.Add(new Vector3(x, y, z));

        }
        p0 = p[0];
        p1 = p[1];
        p2 = p[2];
        p3 = p[3];

        p4 = p[4];
        p5 = p[5];
        p6 = p[6];
        p7 = p[7];
        // In this branch the offsets are added to the Cube-local values, and the results are
        // written back to the corner transforms.
        if (LocalOrientacion == "Local")
        {
            p2 = p2 + faceI;
            p3 = p3 + faceI;          
            p6 = p6 + faceI;
            p7 = p7 + faceI;

            p0 = p0 + faceJ;
            p1 = p1 + faceJ;
            p4 = p4 + faceJ;
            p5 = p5 + faceJ;

            points[0].localPosition = p0;
            points[1].localPosition = p1;
            points[2].localPosition = p2;
            points[3].localPosition = p3;
            points[4].localPosition = p4;
            points[5].localPosition = p5;
            points[6].localPosition = p6;
            points[7].localPosition = p7;
        }
        else
        {
            // In this branch the rotated corners are written first, then the offsets are added to
            // world positions, and the corners are read back as local values for the mesh.
            points[0].localPosition = p0;
            points[1].localPosition = p1;
            points[2].localPosition = p2;
            points[3].localPosition = p3;

            points[4].localPosition = p4;
            points[5].localPosition = p5;
            points[6].localPosition = p6;
            points[7].localPosition = p7;

            points[2].position = points[2].position  + faceI;
            points[3].position = points[3].position  + faceI;            
            points[6].position = points[6].position + faceI;
            points[7].position = points[7].position + faceI;

            points[0].position = points[0].position + faceJ;
            points[1].position = points[1].position + faceJ;
            points[4].position = points[4].position + faceJ;
            points[5].position = points[5].position + faceJ;
            p0 = points[0].localPosition;
            p1 = points[1].localPosition;
            p2 = points[2].localPosition;
            p3 = points[3].localPosition;
            p4 = points[4].localPosition;
            p5 = points[5].localPosition;
            p6 = points[6].localPosition;
            p7 = points[7].localPosition;
        }



        // Each face gets four vertices of its own rather than shared corners, so every face keeps
        // separate normals and UVs.
        Vector3[] vertices = {


                p0, p1, p2, p3, // Bottom
                p7, p4, p0, p3, // Left
                p4, p5, p1, p0, // Front
                p6, p7, p3, p2, // Back
                p5, p6, p2, p1, // Right
                p7, p6, p5, p4  // Top
                };

        Vector3 up = Vector3.up;
        Vector3 down = Vector3.down;
        Vector3 front = Vector3.forward;
        Vector3 back = Vector3.back;
        Vector3 left = Vector3.left;
        Vector3 right = Vector3.right;


        Vector3[] normales = {
            down, down, down, down,             // Bottom
            left, left, left, left,             // Left
            front, front, front, front,         // Front
            back, back, back, back,             // Back
            right, right, right, right,         // Right
            up, up, up, up                      // Top
            };

        Vector2 _00 = new Vector2(0f, 0f);
        Vector2 _10 = new Vector2(1f, 0f);
        Vector2 _01 = new Vector2(0f, 1f);
        Vector2 _11 = new Vector2(1f, 1f);

        // Each face maps its four vertices to the UV square corners in the same order.
        Vector2[] uvs = {
        _11, _01, _00, _10,
        _11, _01, _00, _10,
        _11, _01, _00, _10,
        _11, _01, _00, _10,
        _11, _01, _00, _10,
        _11, _01, _00, _10
    };

        // indices
        int[] triangulos =
        {
            3, 1, 0,
            3 ,2 ,1,

            7 ,5,4,
            7 ,6 , 5,

            11, 9 , 8,
            11, 10 , 9,

            15 ,13 ,12,
            15 ,14 , 13,

            19 ,17 , 16,
            19 , 18 , 17,

            23 , 21 , 20 ,
            23 , 22 , 21,
                   };

        // Vertices are set before triangles because the mesh was just cleared and Unity rejects
        // triangle indices past the vertex count. For the face starting at index k, triangles
        // (k+3, k+1, k) and (k+3, k+2, k+1) split it along the diagonal from its fourth to its
        // second vertex.
        mesh.vertices = vertices;
        mesh.normals = normales;
        mesh.uv = uvs;
        mesh.triangles = triangulos;

        // This replaces the axis-aligned normals assigned above with ones computed from the
        // triangles, so the normals follow the rotation and the offsets.
        mesh.RecalculateNormals();

    }

    /// <summary>
    /// Acts only on a selected element: it shows every container and clears desactiveConcrete, so
    /// Update switches to the transparent materials. With both arrays empty, nothing changes.
    /// </summary>
    public void ActivateConcrete()
    {
        if (Select)
        {
            if (Contenedores_Colimna.Length != 0)
            {
                foreach (var item in Contenedores_Colimna)
                {
                    item.gameObject.SetActive(true);
                }
                desactiveConcrete = false;
            }
            if (Contenedores_Viga.Length != 0)
            {
                foreach (var item in Contenedores_Viga)
                {
                    item.gameObject.SetActive(true);
                }
                desactiveConcrete = false;

            }

        }
    }
    /// <summary>
    /// Undoes ActivateConcrete, but only while the element is selected and its containers are
    /// currently shown.
    /// </summary>
    public void DesactivarConcrete()
    {
        if (Select && !desactiveConcrete)
        {
            if (Contenedores_Colimna.Length != 0)
            {
                foreach (var item in Contenedores_Colimna)
                {
                    item.gameObject.SetActive(false);
                }
                desactiveConcrete = true;
            }
            if (Contenedores_Viga.Length != 0)
            {
                foreach (var item in Contenedores_Viga)
                {
                    item.gameObject.SetActive(false);
                }
                desactiveConcrete = true;

            }
        }
    }
    /// <summary>
    /// Needs the collider sized in Start. Each left-button press while the pointer is over it
    /// toggles Select and adds or removes the object in FrameGenerator.instacia.selectObjectos. act
    /// makes adds and removes alternate, and the first click adds.
    /// </summary>
    void OnMouseOver()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            if (!Select)
            {
                Select = true;
            }
            else
            {
                Select = false;
            }
            if (act)
            {
                FrameGenerator.instacia.selectObjectos.Add(gameObject);
                act = false;

            }
            else
            {
                FrameGenerator.instacia.selectObjectos.Remove(gameObject);

                act = true;

            }
        }
    }
}
