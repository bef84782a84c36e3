/*
 * Builds a Unity scene of a structural model from the loaded data. For each frame member it
 * creates a concrete prism and treats it as a column when its property name has column rebar data,
 * or as a beam otherwise. It then adds rebar builder components set up with corner index pairs and
 * bar diameters. Start computes the model's bounding box to place the camera and starts the Cargar
 * coroutine, which creates one member per frame and then every wall and slab. Update drives the
 * loading bar and, once every member exists, hands each member's points to the camera component
 * and opens the closing window a single time. CreateSection sets create_Concrete before the rebar
 * helpers read it, so those calls must stay in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Diagnostics;
using System;
using System.Linq;
/// <summary>
/// Eight Vector3 corner slots, serializable so Unity can store and show them in the Inspector.
/// </summary>
[System.Serializable]
public class Points3D
{
    public Vector3 p0;
    public Vector3 p1;
    public Vector3 p2;
    public Vector3 p3;
    public Vector3 p4;
    public Vector3 p5;
    public Vector3 p6;
    public Vector3 p7;

}
public class FrameGenerator : MonoBehaviour
{
    public static List<string> freame_Section_Select=new List<string>();
    /// <summary>
    /// Set in Awake to the instance that last awoke, giving other scripts static access to it.
    /// </summary>
    public static FrameGenerator instacia;

    public Transform Center;

    public List<string> nameTmp=new List<string>();

    /// <summary>
    /// Start and Cargar read dataManaer.newData directly, so it must already be filled when Start
    /// runs.
    /// </summary>
    public DataManager dataManaer;


   
    public Image imagenCarga;
    public GameObject ContenedorCarga;
    //Generador de los objectos 3d
    public List<Vector3> point_Data_A = new List<Vector3>();
    /// <summary>
    /// Start points (A) and end points (B) of each frame member, with data Y and Z swapped into
    /// Unity's Y-up axes; index n in both lists belongs to member n.
    /// </summary>
    public List<Vector3> point_Data_B = new List<Vector3>();


    public GameObject Muros;
    public GameObject Losa;
    //Script de la generación la data en cada objeto
    private CreateConcrete create_Concrete;
    /// <summary>
    /// The create_* fields hold the builder components of the member being built right now; each
    /// call to CreateSection or a rebar helper overwrites them.
    /// </summary>
    private CreateHeightRebar create_Height_Rebar;
    private CreateCornerRebar create_Corner_Rebar;
    private CreateWidthRebar create_Width_Rebar;
    private CreateTieRebar create_Tie_Rebar;

    private CreateCornerTop create_Corner_Top;
    private CreateCornerBot create_Corner_Bot;
    private CreateHeight create_Height;
    private CreateWidthTop create_Width_Top;
    private CreateWidthBot create_Width_Bot;

    private CreateCornerTopADC create_Corner_Top_ADC;
    private CreateCornerBotADC create_Corner_Bot_ADC;
    private CreateWidthTopADC create_Width_Top_ADC;
    private CreateWidthBotADC create_Width_Bot_ADC;


    /// <summary>
    /// Prefab instantiated once per frame member; it must carry a CreateConcrete component, since
    /// CreateSection and the selection methods fetch it.
    /// </summary>
    public Transform Cube;

    public Transform pointsArrow;
    public Transform rebar;
    public Transform rebarSolape;
    public Transform tie;
    public Material MyMaterial;
    //Listado de los objectos instaciados
    public List<GameObject> objs;
    /// <summary>
    /// Every member goes into objs and into exactly one of Vigas_Obj or Colum_Obj; Losa_Obj holds
    /// only slabs, and walls are kept in no list here.
    /// </summary>
    public List<GameObject> Vigas_Obj;
    public List<GameObject> Colum_Obj;
    public List<GameObject> Losa_Obj;
    public List<Transform> Grafica;
    public float timeCarga=0.0000000001f;
    public Transform centerObj;
    /// <summary>
    /// Member count used as the loading-bar denominator; Start sets it from NumberNames.
    /// </summary>
    public float num  ;
    /// <summary>
    /// Count of members whose loading step has run; Update treats the load as finished when it
    /// reaches NumberNames.
    /// </summary>
    public float porsetaje;
    private float total;
    //material para la selección de las secciones
    public Material material1;
    public Material material2;
    public Material material3;

    public Material material1_Select;
    public Material material2_Select;
    public Material material3_Select;

    public List<Vector3> listPositionMuro=new List<Vector3>();
    public List<GameObject> selectObjectos;




    public Material material_Concrete;
    public Material material_Concrete_;

    /// <summary>
    /// Bounds over both end points of all members, in the data's own axes before the Y/Z swap,
    /// filled in Start.
    /// </summary>
    public float minX;
    public float minY;
    public float maxX;
    public float maxY;
    public float maxZ;
    public float minZ;
    public bool existeTmp;
    /// <summary>
    /// One-shot flags so that the completion work in Update runs only once.
    /// </summary>
    public bool act_=true;
    public bool act_2=true;
    //json
    public DateTime previousCreationTime = new DateTime();
    public List<string> json = new List<string>();


    /// <summary>
    /// Orbit camera whose distance and target are set in Start and ButtonCenter.
    /// </summary>
    public orbit_camera camera;

    public bool activeConcrete;

    public Vector3 vect1;
    public Vector3 vect2;

    /// <summary>
    /// One entry per created member, appended in CreateSection; its count before each call must
    /// equal the member index n passed in.
    /// </summary>
    public List<bool> yes=new List<bool>();
    public Text textPorcentaje;
    public int valor;

    public GameObject Ventana;

    void Awake()
    {
        instacia=this;
    }
    


    
    //create the section and Data
    void Start()
    {
        total=num;
        // NumberNames is the member count; every per-member array in frame_Data is read at indices
        // 0 to NumberNames-1.
        num=dataManaer.newData.frame_Data.NumberNames;
        porsetaje=0;
       
        // The coroutine runs up to its first yield right here, so the first member's end points
        // are already added when the bounds below are computed.
        StartCoroutine (Cargar());

        // Linq Min and Max throw on an empty sequence, so each point list must hold at least one
        // value.
        minX = Mathf.Min(dataManaer.newData.frame_Data.Point1X.Min(), dataManaer.newData.frame_Data.Point2X.Min());
        minY = Mathf.Min(dataManaer.newData.frame_Data.Point1Y.Min(), dataManaer.newData.frame_Data.Point2Y.Min());
        minZ = Mathf.Min(dataManaer.newData.frame_Data.Point1Z.Min(), dataManaer.newData.frame_Data.Point2Z.Min()); 
        
        maxX = Mathf.Max(dataManaer.newData.frame_Data.Point1X.Max(), dataManaer.newData.frame_Data.Point2X.Max());
        maxY = Mathf.Max(dataManaer.newData.frame_Data.Point1Y.Max(), dataManaer.newData.frame_Data.Point2Y.Max());
        maxZ = Mathf.Max(dataManaer.newData.frame_Data.Point1Z.Max(), dataManaer.newData.frame_Data.Point2Z.Max());

        // Data Y and Z are swapped so that data Z becomes Unity's up axis; for example X 0..10, Y
        // 0..20, Z 0..30 gives a center of (5, 15, 10).
        Center.position=new Vector3((minX+maxX)/2,(minZ+maxZ)/2,(minY+maxY)/2);
        //Dependiendo el punto crea la distancia y el centro de la camara
        camera.distance=maxY*4+50;
        // With maxY 20 the orbit distance set above is 20*4+50 = 130, and the orbit target becomes
        // the model center.
        camera.centerObj.position=Center.position;

     }

    void Update()
    {
        // Example: num 200 and porsetaje 50 give a fill of 0.25 and the text "25%"; the int cast
        // truncates, so 99.9 shows as 99%.
        imagenCarga.fillAmount=porsetaje/num;
        valor =(int) (((porsetaje)/num)*100) ;
        textPorcentaje.text=valor+"%";


        // Cargar increments porsetaje and builds that member in the same step, and the area loop
        // finishes in that step too, so once this holds every member, wall and slab exists.
        if(porsetaje>=dataManaer.newData.frame_Data.NumberNames)
        {
         
            // After loading the bar is hidden on every frame; only the two blocks below are
            // one-shot.
            imagenCarga.enabled=false;
            ContenedorCarga.SetActive(false); 
            if(act_)
            {
                // Each member's CreateConcrete.points3D is passed to the main camera's
                // ViweCameraImg, in creation order.
                for (int n=0;n<objs.Count;n++)
                {
                    Camera.main.GetComponent<ViweCameraImg>().data.points3D.Add(objs[n].GetComponent<CreateConcrete>().points3D);
                    
                }

                // The window leads to Ok, which quits, or Cancel, which only hides it.
                Ventana.SetActive(true);
                // The external executable is looked up relative to the current working directory
                // and started through the shell only if it exists there.
                if (File.Exists("3DEDXF.exe"))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        UseShellExecute = true,
                        FileName = "3DEDXF.exe",
                        WorkingDirectory = string.Empty
                    });
                }


                act_=false;
            }
            // Sets up the camera view once, after the points have been handed over above.
            if(act_2)
            {Camera.main.GetComponent<ViweCameraImg>().CameraPointsViwe();
            act_2=false;}
        }


        // Escape clears the whole selection on any frame it is pressed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonDeselection();
        }


    }
    /// <summary>
    /// Resets the selection flags on every member and empties selectObjectos; every entry of objs
    /// must carry a CreateConcrete for this loop to run.
    /// </summary>
    public void ButtonDeselection()
    {
        foreach (GameObject obj in objs)
        {
            obj.GetComponent<CreateConcrete>().Select=false;
            obj.GetComponent<CreateConcrete>().act=true;

        }
        selectObjectos.Clear();

    }
    /// <summary>
    /// Application.Quit is ignored in the Unity Editor, which is where hiding the window on the
    /// next line has a visible effect.
    /// </summary>
    public void Ok()
    {
        UnityEngine.Application.Quit();
        Ventana.SetActive(false);
    }
    public void Cancel()
    {
        Ventana.SetActive(false);
    }
    public void SaveJson()
    {
        
    }
    //Centrados con referencia a los puntos seleccionados
    public void ButtonCenter()
    {

        // Builds the axis-aligned box of the selected objects' pivot positions, not of their
        // geometry, and targets its center; for example pivots (0,0,0) and (4,2,6) give (2,1,3).
        if (selectObjectos.Count!=0)
           {  
           vect1=selectObjectos[0].transform.position;
           vect2=selectObjectos[0].transform.position;



        for(int n=0; n<selectObjectos.Count;n++)
        {
            if(vect1.x>selectObjectos[n].transform.position.x)
            {vect1.x=selectObjectos[n].transform.position.x;}
             if(vect1.y>selectObjectos[n].transform.position.y)
            {vect1.y=selectObjectos[n].transform.position.y;}
             if(vect1.z>selectObjectos[n].transform.position.z)
            {vect1.z=selectObjectos[n].transform.position.z;}
            if(vect2.x<selectObjectos[n].transform.position.x)
            {vect2.x=selectObjectos[n].transform.position.x;}
            if(vect2.y<selectObjectos[n].transform.position.y)
            {vect2.y=selectObjectos[n].transform.position.y;}
            if(vect2.z<selectObjectos[n].transform.position.z)
            {vect2.z=selectObjectos[n].transform.position.z;}
       
        }
        centerObj.position=(vect1+vect2)/2;
        camera.LookAt.position=centerObj.position;

        // The zoom depends only on the model's maxY, not on how large the selection is.
        camera.distance=maxY*4;




            }else
            { camera.LookAt.position=centerObj.position;
            // With nothing selected the target returns to centerObj and the distance ends up at
            // maxY*2, since the next line overwrites this one.
            camera.distance=camera.distaciaCemter;
               camera.distance=maxY*2;}


                
      
    }
    //Se activa el Coreclip o solo el ofset en cada objecto
    public void ActivateConcrete()
    {
         // Delegates to each member's CreateConcrete; walls and slabs are not touched.
         foreach (GameObject obj in objs)
        {
            obj.GetComponent<CreateConcrete>().ActivateConcrete();
        }
    }
    //Dessactivar el solo ofset de concrete
    public void DesactivarConcrete()
    {
         foreach (GameObject obj in objs)
        {
            obj.GetComponent<CreateConcrete>().DesactivarConcrete();
        }
    }



    /// <summary>
    /// Creates the members one per frame, then every wall and slab in a single step without
    /// yielding.
    /// </summary>
    IEnumerator Cargar()
    {

        for (int n=0;n<dataManaer.newData.frame_Data.NumberNames;n++)
        {
            // Data (X, Y, Z) becomes Unity (X, Z, Y), matching the swap used for the camera
            // center.
            point_Data_A.Add(new Vector3(dataManaer.newData.frame_Data.Point1X[n],dataManaer.newData.frame_Data.Point1Z[n],dataManaer.newData.frame_Data.Point1Y[n]));
            point_Data_B.Add(new Vector3(dataManaer.newData.frame_Data.Point2X[n],dataManaer.newData.frame_Data.Point2Z[n],dataManaer.newData.frame_Data.Point2Y[n]));
            // Waiting a tiny real-time span resumes the coroutine on a later frame, so Update can
            // redraw the loading bar between members.
            yield return new WaitForSecondsRealtime (1e-39f);
  
            //Me muestra como fue rendederizado el obieto en la imagen inicial del programa
            if (num>=dataManaer.newData.frame_Data.NumberNames)
            {
 
                porsetaje++;

            }
             // CreateSection reads point_Data_A[n] and point_Data_B[n], so both points must be
             // added before this call.
             CreateSection(point_Data_A[n],
                                    point_Data_B[n] ,
                                    dataManaer.newData.frame_Data.MyName[n],
                                    dataManaer.newData.frame_Data.Angle[n],
                                    dataManaer.newData,
                                    n
                                    );
                                    

        }
        //Muros y Losas
        for (int n=0;n<dataManaer.newData.area_data.unique.Count;n++)
        {
            // The area lists at index n run in parallel: pointsX, pointsY, pointsZ,
            // DesignOrientation and thickness; listy and listz must be at least as long as listx.
            List<float> listx =  dataManaer.newData.area_data.pointsX[n].listData;
            List<float> listy =  dataManaer.newData.area_data.pointsY[n].listData;
            List<float> listz =  dataManaer.newData.area_data.pointsZ[n].listData;
            // DesignOrientation 1 builds a wall and 2 builds a slab; any other value creates
            // nothing.
            if(dataManaer.newData.area_data.DesignOrientation[n]==1)
            {
                
            
            // Area vertices get the same Y/Z swap as the frame points.
            List<Vector3> points= new List<Vector3>();
            for(int b=0;b<listx.Count;b++)
            {points.Add(new Vector3(listx[b], listz[b], listy[b]));}
             GameObject g=Instantiate(Muros);
             g.GetComponent<CreateWall>().post=points;
             // grosor is minus half the thickness, so a thickness of 0.3 gives -0.15.
             g.GetComponent<CreateWall>().grosor=-(float)dataManaer.newData.area_data.thickness[n]/2;
             g.transform.position=Vector3.zero;
             


            }
              else if(dataManaer.newData.area_data.DesignOrientation[n]==2)
              {
                List<Vector3> points= new List<Vector3>();
                  for(int b=0;b<listx.Count;b++)
                  {points.Add(new Vector3(listx[b], listz[b], listy[b]));}
                    GameObject g=Instantiate(Losa);
                    g.GetComponent<CreateLosa>(). post=points;
                    g.GetComponent<CreateLosa>().grosor=-(float)dataManaer.newData.area_data.thickness[n]/2;
                    g.transform.position=Vector3.zero;
                    // Only slabs are recorded, so Losa_Obj_Act and Losa_Obj_Des reach slabs but
                    // never walls.
                    Losa_Obj.Add(g);

              }
        
        }

        

    }
     /// <summary>
     /// Instantiates one member at the midpoint of its end points and fills its CreateConcrete; n
     /// must equal the number of earlier calls, because yes[n] reads the entry added just below.
     /// </summary>
     private void CreateSection(Vector3 position_A, Vector3 position_B, string UniqueName, float angle, Data data, int n)
    {
        // Section sizes come from the frame_Section row whose MyName equals this member's
        // PropName, so every PropName must have a matching row for the t3 and t2 reads below.
        int index = data.frame_Section.MyName.FindIndex((string n1) => { return n1 == data.frame_Data.PropName[n]; });
        
        yes.Add(true);

        Transform o=Instantiate(Cube, (position_A + position_B) / 2, Quaternion.identity);
        o.name=UniqueName;
        create_Concrete=o.GetComponent<CreateConcrete>();
        objs.Add(o.gameObject);
        create_Concrete.pA = position_A;
        create_Concrete.pB = position_B;
        create_Concrete.name= data.frame_Data.PropName[n];
        create_Concrete.yes= yes[n];
        // t3 becomes the height and t2 the width.
        create_Concrete.height=data.frame_Section.t3[index];
        create_Concrete.width=data.frame_Section.t2[index];
        create_Concrete.UniqueName=UniqueName;
        create_Concrete.cardinal=data.frame_Data.CardinalPoint[n];
        create_Concrete.LocalOrientacion=data.frame_Data.csys[n].ToString();
        // Length is the straight distance between the end points; for example (0,0,0) to (0,3,4)
        // gives 5.
        create_Concrete.length=Vector3.Distance(point_Data_A[n], point_Data_B[n]);
        create_Concrete.angles = angle;
        // Local offsets are read in (Z, Y, X) order, and any other csys in (X, Z, Y) order like
        // the end points.
        if(data.frame_Data.csys[n].ToString()=="Local")
        {
        create_Concrete.faceI = new Vector3(data.frame_Data.Offset1Z[n], data.frame_Data.Offset1Y[n], data.frame_Data.Offset1X[n]);
        create_Concrete.faceJ = new Vector3(data.frame_Data.Offset2Z[n], data.frame_Data.Offset2Y[n], data.frame_Data.Offset2X[n]);
        }else
        {
        create_Concrete.faceI = new Vector3(data.frame_Data.Offset1X[n], data.frame_Data.Offset1Z[n], data.frame_Data.Offset1Y[n]);
        create_Concrete.faceJ = new Vector3(data.frame_Data.Offset2X[n], data.frame_Data.Offset2Z[n], data.frame_Data.Offset2Y[n]);
        }
        // A member is a column only if its PropName appears in column_Rebar.Name; -1 marks a beam.
        int indexRebar = data.column_Rebar.Name.FindIndex((string n1) => { return n1 == data.frame_Data.PropName[n]; });

        

        // designorientation picks the material pair. Value 1 also turns the angle by 90 degrees,
        // so 30 becomes 120, while 2 and 3 keep the angle. Any other value keeps the angle passed
        // in and sets no materials here.
        if (data.frame_Data.designorientation[n]==1)
        {
            create_Concrete.materialSelect=material1_Select;
            create_Concrete.material = material1;
            create_Concrete.angles = data.frame_Data.Angle[n]+90;
            
        }
        else if(data.frame_Data.designorientation[n]==2)
        {
            create_Concrete.materialSelect=material2_Select;
            create_Concrete.material = material2;
            create_Concrete.angles = data.frame_Data.Angle[n];
        }
        else if(data.frame_Data.designorientation[n]==3)
        {
            create_Concrete.materialSelect=material3_Select;
            create_Concrete.material = material3;
            create_Concrete.angles = data.frame_Data.Angle[n];
            
        }
        
        //Rebar para Columnas
        if (indexRebar!=-1)
        {
            // The column helper reads its rebar values at row indexRebar and its offset lengths at
            // member index n.
            Rebar_Corner_Columna(data,indexRebar,n);
            Colum_Obj.Add(o.gameObject);
        

        }else{//Rebar para  Viga
            // The beam helper takes its bar sizes from constants rather than from column_Rebar.
            Rebar_Corner_Viga(data,indexRebar);
            Vigas_Obj.Add(o.gameObject);
            
        }




        
    }

    //Ocultar objetos

    public void Colum_Obj_Act()
    {
        // The Act methods hide every object of their list and the Des methods show them again; the
        // objects stay in the lists either way.
        foreach (GameObject objecto in Colum_Obj)
        {
            objecto.SetActive(false);

        }
    }
    public void Viga_Obj_Act()
    {
        foreach (GameObject objecto in Vigas_Obj)
        {
            objecto.SetActive(false);

        }
    }
     public void Losa_Obj_Act()
    {
        foreach (GameObject objecto in Losa_Obj)
        {
            objecto.SetActive(false);

        }
    }
    //Mostrar objetos

     public void Colum_Obj_Des()
    {
        foreach (GameObject objecto in Colum_Obj)
        {
            objecto.SetActive(true);

        }
    }
    
     public void Viga_Obj_Des()
    {
        foreach (GameObject objecto in Vigas_Obj)
        {
            objecto.SetActive(true);

        }
    }
    public void Losa_Obj_Des()
    {
        foreach (GameObject objecto in Losa_Obj)
        {
            objecto.SetActive(true);

        }
    }

  



//Escritura las formas de rebar para columnas
    void Rebar_Corner_Columna(Data data, int i, int n)
    {
        //Contenedores de los Script
        create_Concrete.Contenedores_Colimna=new Transform[4];
        // Four plain GameObjects hold the column builders in the order corner, height, width, tie;
        // no parent is set for them here.
        create_Concrete.Contenedores_Colimna[0] = new GameObject("Container Corner").transform;
        create_Concrete.Contenedores_Colimna[0].gameObject.AddComponent<CreateCornerRebar>();
        // GetComponent right after AddComponent returns the component just added, so the field
        // points at this member's builder.
        create_Corner_Rebar = create_Concrete.Contenedores_Colimna[0].GetComponent<CreateCornerRebar>();
        create_Concrete.Contenedores_Colimna[1] = new GameObject("Container H").transform;
        create_Concrete.Contenedores_Colimna[1].gameObject.AddComponent<CreateHeightRebar>();
        create_Height_Rebar = create_Concrete.Contenedores_Colimna[1].GetComponent<CreateHeightRebar>();
        create_Concrete.Contenedores_Colimna[2] = new GameObject("Container W").transform;
        create_Concrete.Contenedores_Colimna[2].gameObject.AddComponent<CreateWidthRebar>();
        create_Width_Rebar = create_Concrete.Contenedores_Colimna[2].GetComponent<CreateWidthRebar>();
        create_Concrete.Contenedores_Colimna[3] = new GameObject("Container Tie").transform;
        create_Concrete.Contenedores_Colimna[3].gameObject.AddComponent<CreateTieRebar>();
        create_Tie_Rebar = create_Concrete.Contenedores_Colimna[3].GetComponent<CreateTieRebar>();
        //Referencias a los script
        create_Corner_Rebar.Arrow=pointsArrow.gameObject;
        create_Corner_Rebar.rebar=rebar;
        create_Corner_Rebar.createConcrete=create_Concrete;
        // Cover and diameters come from the column_Rebar row i that matches this member's section.
        create_Corner_Rebar.Cover=data.column_Rebar.Cover[i];
        create_Corner_Rebar.REdiam=data.column_Rebar.REdiam[i];
        create_Corner_Rebar.REstdiam=data.column_Rebar.REstdiam[i];
        create_Corner_Rebar.RCdiam=data.column_Rebar.RCdiam[i];
        //Union de 2 pnutos en las esquinas
        create_Corner_Rebar.pointUnion=new Vector2[]
        {
         new Vector2(0f,3f),
         new Vector2(1f,2f),
         new Vector2(4f,7f),
         new Vector2(5f,6f),   
        };
        // Eight angles, one for each corner index 0 to 7 used in pointUnion.
        create_Corner_Rebar.pointOrientation=new int[]
        {45,135,135,45,-45,-135,-135,-45,};


        // The height builder keeps a reference to the corner builder; pointRebarH pairs each
        // corner 0 to 3 with the corner four higher.
        create_Height_Rebar.createCornerRebar=create_Corner_Rebar;
        create_Height_Rebar.Arrow=pointsArrow.gameObject;
        create_Height_Rebar.rebar=rebar;
        create_Height_Rebar.REdiam=data.column_Rebar.REdiam[i];
        create_Height_Rebar.NumberR2Bars=data.column_Rebar.NumberR2Bars[i];
        //Union de 2 pnutos en las esquinas
        create_Height_Rebar.pointRebarH=new Vector2[]
        {
         new Vector2(0f,4f),
         new Vector2(1f,5f),
         new Vector2(3f,7f),
         new Vector2(2f,6f),   
        };

        // The offset lengths are per member, so they are read at the member index n, not i.
        create_Tie_Rebar.L1=data.frame_Data.lenghtoffsetJ[n];
        create_Tie_Rebar.L2=data.frame_Data.lenghtoffsetI[n];
        
        create_Width_Rebar.createCornerRebar=create_Corner_Rebar;
        create_Width_Rebar.Arrow=pointsArrow.gameObject;
        create_Width_Rebar.rebar=rebar;
        // NumberR3Bars comes from the same row i; the pairs below join corners 0-1 and 3-2 of the
        // first four, and their counterparts 4-5 and 7-6.
        create_Width_Rebar.NumberR3Bars=data.column_Rebar.NumberR3Bars[i];
        create_Width_Rebar.REdiam=data.column_Rebar.REdiam[i];
        //Union de 2 pnutos en las esquinas
        create_Width_Rebar.pointRebarW=new Vector2[]
        {
         new Vector2(0f,1f),
         new Vector2(4f,5f),
         new Vector2(3f,2f),
         new Vector2(7f,6f),   
        };

        // The tie builder gets its prefab and diameters here, after L1 (the J-end offset) and L2
        // (the I-end offset) were set above.
        create_Tie_Rebar.TieRebar=tie;
        create_Tie_Rebar.createConcrete=create_Concrete;
        create_Tie_Rebar.RCdiam=data.column_Rebar.RCdiam[i];
        create_Tie_Rebar.REstdiam=data.column_Rebar.REstdiam[i];
    }
    //Escritura las formas de rebar para Vigas
    void Rebar_Corner_Viga(Data data, int i)
    {
        //Contenedores de los Script
        create_Concrete.Contenedores_Viga = new Transform[9];
        // Nine containers: indices 0 to 3 hold the plain corner and width builders, 4 and 5 the
        // ADC corners, 6 the height builder, and 7 and 8 the ADC widths.
        create_Concrete.Contenedores_Viga[0] = new GameObject("Container Corner Top").transform;
        create_Concrete.Contenedores_Viga[0].gameObject.AddComponent<CreateCornerTop>();
        create_Corner_Top = create_Concrete.Contenedores_Viga[0].GetComponent<CreateCornerTop>();
        create_Concrete.Contenedores_Viga[1] = new GameObject("Container Corner Bot").transform;
        create_Concrete.Contenedores_Viga[1].gameObject.AddComponent<CreateCornerBot>();
        create_Corner_Bot = create_Concrete.Contenedores_Viga[1].GetComponent<CreateCornerBot>();
        create_Concrete.Contenedores_Viga[2] = new GameObject("Container Width Top").transform;
        create_Concrete.Contenedores_Viga[2].gameObject.AddComponent<CreateWidthTop>();
        create_Width_Top = create_Concrete.Contenedores_Viga[2].GetComponent<CreateWidthTop>();
        create_Concrete.Contenedores_Viga[3] = new GameObject("Container Width Bot").transform;
        create_Concrete.Contenedores_Viga[3].gameObject.AddComponent<CreateWidthBot>();
        create_Width_Bot = create_Concrete.Contenedores_Viga[3].GetComponent<CreateWidthBot>();
        //Contenedores de los Script de los Rebar Solapados
        create_Concrete.Contenedores_Viga[4] = new GameObject("Container Top ADC").transform;
        create_Concrete.Contenedores_Viga[4].gameObject.AddComponent<CreateCornerTopADC>();
        create_Corner_Top_ADC = create_Concrete.Contenedores_Viga[4].GetComponent<CreateCornerTopADC>();
        create_Concrete.Contenedores_Viga[5] = new GameObject("Container Bot ADC").transform;
        create_Concrete.Contenedores_Viga[5].gameObject.AddComponent<CreateCornerBotADC>();
        create_Corner_Bot_ADC = create_Concrete.Contenedores_Viga[5].GetComponent<CreateCornerBotADC>();

        create_Concrete.Contenedores_Viga[6] = new GameObject("Container Heignt").transform;
        create_Concrete.Contenedores_Viga[6].gameObject.AddComponent<CreateHeight>();
        create_Height = create_Concrete.Contenedores_Viga[6].GetComponent<CreateHeight>();
        create_Concrete.Contenedores_Viga[7] = new GameObject("Container Width Top ADC").transform;
        create_Concrete.Contenedores_Viga[7].gameObject.AddComponent<CreateWidthTopADC>();
        create_Width_Top_ADC = create_Concrete.Contenedores_Viga[7].GetComponent<CreateWidthTopADC>();
        create_Concrete.Contenedores_Viga[8] = new GameObject("Container Width Bot ADC").transform;
        create_Concrete.Contenedores_Viga[8].gameObject.AddComponent<CreateWidthBotADC>();
        create_Width_Bot_ADC = create_Concrete.Contenedores_Viga[8].GetComponent<CreateWidthBotADC>();
        //Referencias a los script
        float REdiam=0.01905f; //Diametro del refuerso H
        float RCdiam=0.0254f;//Diametro del Refuerzo de la Esquina El doble del diametro
        float REstdiam=0.0095f; //Diametro del aro 
        float cover=0.040f; //Espacio del Cubrimineto de la seccion 
        //Rebar Sencillo
        int NumberR3Bars_Top= 5;//Numero de varillas en ancho Top
        int NumberR3Bars_Bot= 5;//Numero de varillas en ancho Bot
        int NumberR2Bars= 4;//Numero de varillas en altura cada lado
        //Rebar de los Trapecios//
        int NumberR3Bars_Top_ADC= 5;//Numero de varillas en ancho Top
        // Bottom ADC count; the width ADC builders below receive the ADC counts.
        int NumberR3Bars_Bot_ADC= 4;//Numero de varillas en ancho Bot
        // The top corner orientations are the negated bottom ones, for example -45 against 45.
        create_Corner_Top.Arrow=pointsArrow.gameObject;
        create_Corner_Top.rebar=rebar;
        create_Corner_Top.createConcrete=create_Concrete;
        create_Corner_Top.Cover=cover;
        create_Corner_Top.REstdiam=REstdiam;
        create_Corner_Top.RCdiam=RCdiam;
        create_Corner_Top.pointUnion=new Vector2[]// Para la union de los puntos 
        {
         new Vector2(0f,3f),
         new Vector2(1f,2f),
        };
        create_Corner_Top.pointOrientation=new int[]//Lado de la seccion de los puntos
        {-45,-135,-135,-45};

        create_Corner_Bot.Arrow=pointsArrow.gameObject;
        create_Corner_Bot.rebar=rebar;
        create_Corner_Bot.createConcrete=create_Concrete;
        create_Corner_Bot.Cover=cover;
        create_Corner_Bot.REstdiam=REstdiam;
        create_Corner_Bot.RCdiam=RCdiam;
        create_Corner_Bot.pointUnion=new Vector2[]
        {
         new Vector2(0f,3f),
         new Vector2(1f,2f),
        };
        create_Corner_Bot.pointOrientation=new int[]
        {45,135,135,45};

        // The height builder links both corner builders and pairs each corner 0 to 3 with the one
        // four higher.
        create_Height.createCornerRebarTop=create_Corner_Top;
        create_Height.createCornerRebarBot=create_Corner_Bot;
        create_Height.Arrow=pointsArrow.gameObject;
        create_Height.rebar=rebar;
        create_Height.REdiam=REdiam;
        create_Height.NumberR2Bars=NumberR2Bars;
        create_Height.pointRebarH=new Vector2[]
        {
         new Vector2(0f,4f),
         new Vector2(1f,5f),
         new Vector2(3f,7f),
         new Vector2(2f,6f),   
        };

        create_Width_Top.create_Width_Top=create_Corner_Top;
        create_Width_Top.Arrow=pointsArrow.gameObject;
        // Only the top width builder uses the rebarSolape prefab; every other beam builder uses
        // rebar.
        create_Width_Top.rebar=rebarSolape;
        // length is a float copied at this moment, so later changes to create_Concrete.length do
        // not reach the builder.
        create_Width_Top.length=create_Concrete.length;
        create_Width_Top.NumberR3Bars=NumberR3Bars_Top;
        create_Width_Top.REdiam=REdiam;
        create_Width_Top.pointRebarW=new Vector2[]
        {
         new Vector2(0f,1f),
         new Vector2(3f,2f),
        };

        create_Width_Bot.create_Width_Bot=create_Corner_Bot;
        create_Width_Bot.Arrow=pointsArrow.gameObject;
        create_Width_Bot.rebar=rebar;
        create_Width_Bot.length=create_Concrete.length;
        create_Width_Bot.NumberR3Bars=NumberR3Bars_Bot;
        create_Width_Bot.REdiam=REdiam;
        create_Width_Bot.pointRebarW=new Vector2[]
        {
         new Vector2(0f,1f),
         new Vector2(3f,2f),
        };

        
        create_Corner_Top_ADC.Arrow=pointsArrow.gameObject;
        create_Corner_Top_ADC.rebar=rebar;
        create_Corner_Top_ADC.length=create_Concrete.length;
        // Each ADC corner builder is chained to its plain corner builder through createConcrete,
        // and each ADC width builder to its plain width builder.
        create_Corner_Top_ADC.createConcrete=create_Corner_Top;
        create_Corner_Top_ADC.REstdiam=REstdiam;
        create_Corner_Top_ADC.RCdiam=RCdiam;
        create_Corner_Top_ADC.pointUnion=new Vector2[]//Union entre puntos
        {
         new Vector2(0f,3f),
         new Vector2(1f,2f),
        };
        create_Corner_Top_ADC.pointOrientation=new int[]//Lado del punto
        {-45,-135,-135,-45};

       create_Corner_Bot_ADC.Arrow=pointsArrow.gameObject;
        create_Corner_Bot_ADC.rebar=rebar;
        create_Corner_Bot_ADC.length=create_Concrete.length;
        create_Corner_Bot_ADC.createConcrete=create_Corner_Bot;
        create_Corner_Bot_ADC.Cover=cover;
        create_Corner_Bot_ADC.REstdiam=REstdiam;
        create_Corner_Bot_ADC.RCdiam=RCdiam;
        create_Corner_Bot_ADC.pointUnion=new Vector2[]
        {
         new Vector2(0f,3f),
         new Vector2(1f,2f),
        };

        

        create_Width_Top_ADC.create_Width_Top=create_Width_Top;
        create_Width_Top_ADC.Arrow=pointsArrow.gameObject;
        create_Width_Top_ADC.rebar=rebar;
        create_Width_Top_ADC.length=create_Concrete.length;
        // Top ADC places 5 bars across and bottom ADC places 4.
        create_Width_Top_ADC.NumberR3Bars=NumberR3Bars_Top_ADC;
        create_Width_Top_ADC.REdiam=REdiam;
        create_Width_Top_ADC.pointRebarW=new Vector2[]
        {
         new Vector2(0f,1f),
         new Vector2(3f,2f),
        };

        create_Width_Bot_ADC.create_Width_Bot=create_Width_Bot;
        create_Width_Bot_ADC.Arrow=pointsArrow.gameObject;
        create_Width_Bot_ADC.rebar=rebar;
        create_Width_Bot_ADC.length=create_Concrete.length;
        create_Width_Bot_ADC.NumberR3Bars=NumberR3Bars_Bot_ADC;
        create_Width_Bot_ADC.REdiam=REdiam;
        create_Width_Bot_ADC.pointRebarW=new Vector2[]
        {
         new Vector2(0f,1f),
         new Vector2(3f,2f),
        };

    }




    public void OpenFormSection()
   {
        
   }

}
