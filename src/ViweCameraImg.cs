/*
 * Projects the eight reference points of each frame element into screen space and saves them as
 * JSON. CameraPointsViwe groups elements whose world x equals an OrdinateX value (seen through
 * cameraX) and whose world z equals an OrdinateY value (seen through cameraY). It then projects
 * every element through the main camera. Start must run first, since it creates the data container
 * and sets the camera that the method uses.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds a name and eight screen points, p0 from points index 0 through p7 from index 7; the
/// Vector3 results of WorldToScreenPoint are narrowed to x and y, dropping depth.
/// </summary>
[System.Serializable]
 public  class VectorViwe
{
    public string name;
    public Vector2 p0;
    public Vector2 p1;
    public Vector2 p2;
    public Vector2 p3;
    public Vector2 p4;
    public Vector2 p5;
    public Vector2 p6;
    public Vector2 p7;
}
/// <summary>
/// Serializable root passed to JsonUtility; the lists start empty, so they can be cleared and
/// refilled without null checks.
/// </summary>
[System.Serializable]
public class DatosPorticos2D
{
 public   List<VectorViwe> vectorViwe = new List<VectorViwe>();
  public  List<GripGrupo> gripsX = new List<GripGrupo>();
    public List<GripGrupo> gripsY= new List<GripGrupo>();
 public   List<Points3D> points3D = new List<Points3D>();
    
}
/// <summary>
/// Wraps the list in a class because JsonUtility does not serialize a list of lists directly.
/// </summary>
[System.Serializable]
public class GripGrupo
{
    public List<VectorViwe> gripGrupo = new List<VectorViwe>();


}
public class ViweCameraImg : MonoBehaviour
{
    public FrameGenerator frame;
    public Camera camera;
    public Camera cameraX;
    public Camera cameraY;
    public DatosPorticos2D data;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any camera assigned in the Inspector with the main camera, which is used for
        // the whole-frame view.
        camera = Camera.main;
        // Replaces any serialized data, so each play session starts with empty lists.
        data = new DatosPorticos2D();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
        }
    }

    public void CameraPointsViwe()
    {
        // The main-view list and the grid groups are rebuilt on each call.
        data.vectorViwe.Clear();
        data.gripsX.Clear();
        data.gripsY.Clear();
       

      // A group is added for each OrdinateX value even when no element matches, which keeps gripsX
      // index-aligned with OrdinateX. For example, ordinates 0, 5, 10 with elements at x 0 and 10
      // give three groups, the middle one empty.
      foreach ( float x in frame.dataManaer.newData.planosdata.OrdinateX)
        {
            GripGrupo  v = new GripGrupo();
            data.gripsX.Add(v);
            foreach (GameObject obj1 in frame.objs)
            {

                // Exact float equality is used, so an element at x 4.9999 does not join the group
                // for 5.
                if (x == obj1.transform.position.x)
                {

                    VectorViwe h = new VectorViwe();
                    CreateConcrete colum = obj1.GetComponent<CreateConcrete>();
                    h.name = colum.name;
                   
                    // Each element's points must hold at least eight transforms, or the indexing
                    // throws.
                    h.p0 = cameraX.WorldToScreenPoint(colum.points[0].position);
                    h.p1 = cameraX.WorldToScreenPoint(colum.points[1].position);
                    h.p2 = cameraX.WorldToScreenPoint(colum.points[2].position);
                    h.p3 = cameraX.WorldToScreenPoint(colum.points[3].position);
                    h.p4 = cameraX.WorldToScreenPoint(colum.points[4].position);
                    h.p5 = cameraX.WorldToScreenPoint(colum.points[5].position);
                    h.p6 = cameraX.WorldToScreenPoint(colum.points[6].position);
                    h.p7 = cameraX.WorldToScreenPoint(colum.points[7].position);
                    v.gripGrupo.Add(h);

                }
            }
            
        }


        foreach (float x in frame.dataManaer.newData.planosdata.OrdinateY)
        {
            GripGrupo v = new GripGrupo();
            data.gripsY.Add(v);
            foreach (GameObject obj1 in frame.objs)
            {

                // Y ordinates are compared with world z, not y.
                if (x == obj1.transform.position.z)
                {

                    VectorViwe h = new VectorViwe();
                    CreateConcrete colum = obj1.GetComponent<CreateConcrete>();
                    h.name = colum.name;

                    h.p0 = cameraY.WorldToScreenPoint(colum.points[0].position);
                    h.p1 = cameraY.WorldToScreenPoint(colum.points[1].position);
                    h.p2 = cameraY.WorldToScreenPoint(colum.points[2].position);
                    h.p3 = cameraY.WorldToScreenPoint(colum.points[3].position);
                    h.p4 = cameraY.WorldToScreenPoint(colum.points[4].position);
                    h.p5 = cameraY.WorldToScreenPoint(colum.points[5].position);
                    h.p6 = cameraY.WorldToScreenPoint(colum.points[6].position);
                    h.p7 = cameraY.WorldToScreenPoint(colum.points[7].position);
                    v.gripGrupo.Add(h);

                }
            }

        }


        // Every element is added here once, whether or not it matched any ordinate.
        foreach (GameObject obj in frame.objs)
        {

            VectorViwe v = new VectorViwe();
            CreateConcrete colum = obj.GetComponent<CreateConcrete>();
            v.name = colum.name;
            v.p0 = camera.WorldToScreenPoint(colum.points[0].position);
            v.p1 = camera.WorldToScreenPoint(colum.points[1].position);
            v.p2 = camera.WorldToScreenPoint(colum.points[2].position);
            v.p3 = camera.WorldToScreenPoint(colum.points[3].position);
            v.p4 = camera.WorldToScreenPoint(colum.points[4].position);
            v.p5 = camera.WorldToScreenPoint(colum.points[5].position);
            v.p6 = camera.WorldToScreenPoint(colum.points[6].position);
            v.p7 = camera.WorldToScreenPoint(colum.points[7].position);
            data.vectorViwe.Add(v);
        }


        // The relative path puts the file in the process working directory, and each call
        // overwrites it.
        System.IO.File.WriteAllText("Data_element.dt", JsonUtility.ToJson(data));

    }

   

}
