/*
 * Declares the serializable classes that mirror the JSON model file and loads that file once.
 * DataManager.Awake reads Model.EDXF, parses the whole text into a Data object with Unity's
 * JsonUtility, and publishes the component through the static instacia. Other scripts then reach
 * the model as DataManager.instacia.newData. JsonUtility fills public fields whose names match
 * JSON keys, including arrays and List<T> of [Serializable] classes, and each class reachable from
 * Data carries that attribute. The export classes at the end hold per-element drawing data, such
 * as the concrete corners that CreateConcrete adds to Expor_Data_dxf.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
/// <summary>
/// This is the root of the JSON text. Its keys must match these field names exactly, for example
/// "Beam_Rebar" rather than the type name BeamRebar.
/// </summary>
[Serializable]
public class Data
{
    public Frame_Data frame_Data= new Frame_Data();
    public Frame_Section frame_Section = new Frame_Section();
    public Column_Rebar column_Rebar = new Column_Rebar();
    public BeamRebar Beam_Rebar = new BeamRebar();
    public Rebardata rebardata = new Rebardata();
    public Column_resultsJson column_resultsJson = new Column_resultsJson();
    public Planosdata planosdata = new Planosdata();
    public Area_obj_Data area_data = new Area_obj_Data();
    public List<Grupos> grupos = new List<Grupos>();
}
/// <summary>
/// Arrays and lists are both read from JSON arrays by JsonUtility, so either field form takes the
/// same JSON.
/// </summary>
[Serializable]
public class Frame_Data
{
    public int NumberNames ;
    public string[] MyName ;
    public string[] PropName ;
    public string[] StoryName ;
    public string[] PointName1 ;
    public string[] PointName2 ;
    public float[] Point1X ;
    public float[] Point1Y ;
    public float[] Point1Z ;
    public float[] Point2X ;
    public float[] Point2Y ;
    public float[] Point2Z ;
    public float[] Angle ;
    public float[] Offset1X ;
    public float[] Offset2X ;
    public float[] Offset1Y ;
    public float[] Offset2Y ;
    public float[] Offset1Z ;
    public float[] Offset2Z ;
    public int[] CardinalPoint ;
    public string[] csys ;
    public List<int> designorientation = new List<int>();

    public bool[] Mirror2 ;
    public bool[] StiffTransform ;
    public List<float> lenghtoffsetI= new List<float>();
    public List<float> lenghtoffsetJ = new List<float>();

    //para vigas
    public List<int> typerebar = new List<int>();

}

/// <summary>
/// Every member is a flat list of strings or floats, so all of them load directly from JSON arrays.
/// </summary>
[Serializable]
public class Frame_Section
{   public int NumberNames;
    public List<string> MyName = new List<string>();
    public List<float> t3 = new List<float>();
    public List<float> t2 = new List<float>();
    public List<float> tf = new List<float>();
    public List<float> tw = new List<float>();
    public List<float> t2b = new List<float>();
    public List<float> tfb = new List<float>();
    public List<float> Cuantiaminima = new List<float>();
    public List<float> Mcovertop = new List<float>();
    public List<float> Mcoverbot = new List<float>();
    public List<float> Dcaracolumna = new List<float>();
}

[Serializable]
public class Column_Rebar
{
    public List<string> Name = new List<string>();
    public List<float> Cover = new List<float>();
    public List<float> REdiam = new List<float>();
    public List<float> REstdiam = new List<float>();
    public List<float> RCdiam = new List<float>();
    public List<int> NumberR2Bars = new List<int>();
    public List<int> NumberR3Bars = new List<int>();
}

[Serializable]
public class BeamResults
{
    public int NumberItems ;
    public string[] FrameName ;
    public float[] Location ;
    public string[] TopCombo ;
    public float[] TopArea ;
    public string[] BotCombo ;
    public float[] BotArea ;
    public string[] VMajorCombo ;
    public float[] VMajorArea ;
    public string[] TLCombo ;
    public float[] TLArea ;
    public string[] TTCombo ;
    public float[] TTArea ;
    public string[] ErrorSummary ;
    public string[] WarningSummary ;
}

/// <summary>
/// TopArea, BotArea, location and Acerocortante are lists of ListData, so each entry carries its
/// own float list; a bare List&lt;List&lt;float&gt;&gt; would not load.
/// </summary>
[Serializable]
public class BeamRebar
{
    public List<string> FrameName = new List<string>();
    public List<ListData> TopArea = new List<ListData>();
    public List<ListData> BotArea = new List<ListData>();
    public List<ListData> location = new List<ListData>();
    public List<ListData> Acerocortante = new List<ListData>();

    public List<int> Barrasinferior = new List<int>();

    public List<int> Adicionalinferior = new List<int>();

    public List<float> iniciocentroinf = new List<float>();
    public List<float> fincentroinf = new List<float>();
    public List<int> Barrassuperiores = new List<int>();
    public List<int> Adicionalizquierda = new List<int>();
    public List<int> Adicionalderecha = new List<int>();
    public List<float> Longitudizquierdasup = new List<float>();
    public List<float> Longitudderechasup = new List<float>();

}

[Serializable]
public class Column_resultsJson
{
    public List<string> ColumnName = new List<string>();
    public List<ListData> location = new List<ListData>();
    public List<ListData> Acerocortante = new List<ListData>();
}

/// <summary>
/// Wraps one float list so that a list of float lists can pass through JsonUtility; each entry
/// appears in JSON as an object such as {"listData":[0.0,1.5]}.
/// </summary>
[Serializable]
public class ListData
{
    public List<float> listData = new List<float>();
}


[Serializable]
public class Rebardata
{
    public int NumberNames;
    public string[] MyName;
    public List<float> Areas = new List<float>();
    public List<float> Diameters = new List<float>();
}

/// <summary>
/// The field initializers supply these starting values whenever an instance is created with new.
/// </summary>
[Serializable]
public class Interfaz_Usuario
{
    
    public float cuantiaminima= 0.01f;
    public float cuantiamaxima = 0.06f;
    public float AreaBarraMayorvigas = 0.0005f;
}

[Serializable]
public class ResultsColumn
{
    public string Name;
    public int NumberItems;
    public string[] FrameName;
    public int[] MyOption;
    public float[] Location;
    public string[] PMMCombo;
    public float[] PMMArea;
    public float[] PMMRatio;
    public string[] VMajorCombo;
    public float[] AVMajor;
    public string[] VMinorCombo;
    public float[] AVMinor;
    public string[] ErrorSummary;
    public string[] WarningSummary;
}
[Serializable]
public class Liststoryscolumn
{
    public List<string> unique = new List<string>();
    public List<string> label = new List<string>();

}
[Serializable]
public class beamelevation{

    public List<float> C1= new List<float>();
    public List<float> C2 = new List<float>();
    public List<float> V = new List<float>();
    public List<float> P = new List<float>();
    public List<float> wf = new List<float>();
    public List<float> hf = new List<float>();
    public List<string> namef = new List<string>();

    public List<string> unique = new List<string>();
    public List<string> label = new List<string>();
    public List<float> acerocorridotop = new List<float>();
    public List<float> acerocorridobot = new List<float>();
    public List<string> ejex = new List<string>();
    public List<string> ejey = new List<string>();
    public List<int> muro1 = new List<int>();
    public List<int> muro2 = new List<int>();
    public List<float> murof1 = new List<float>();
    public List<float> murof2 = new List<float>();
    public List<string> pier = new List<string>();

}
/// <summary>
/// beam holds beamelevation objects, which contain only flat lists, so this whole nesting loads
/// from JSON.
/// </summary>
[Serializable]
public class Liststorysbeam
{
    public List<beamelevation> beam = new List<beamelevation>();
    public List<string> names = new List<string>();

}

/// <summary>
/// Carries no [Serializable] attribute, so JsonUtility does not write or read it as a nested field.
/// </summary>
public class Wall {
    public string pier;
    public float thickness;
    public List<List<float>> pointsX = new List<List<float>>();
    public List<List<float>> pointsY = new List<List<float>>();
}
[Serializable]
public class Liststoryswall
{
    public List<string> pier = new List<string>();
    public List<float> thickness = new List<float>();
    public List<List<float>> pointsX1 = new List<List<float>>();
    public List<List<float>> pointsY1 = new List<List<float>>();
    public List<List<float>> pointsX2 = new List<List<float>>();
    public List<List<float>> pointsY2 = new List<List<float>>();
}

/// <summary>
/// Holds story names, the XY origin values and rotation, grid line IDs with their ordinates, and
/// per-story element lists.
/// </summary>
[Serializable]
public class Planosdata
{
    public string[] storys;
    public float Xo;
    public float Yo;
    public float RZ;
    /// <summary>
    /// JsonUtility does not read a list of lists, so Liststoryswall's pointsX1 to pointsY2 stay
    /// empty; the rest of these five lists loads from the file.
    /// </summary>
    public List<Liststoryswall> wallselements = new List<Liststoryswall>();
    public List<Liststoryscolumn> columnsconcreteelements = new List<Liststoryscolumn>();
    public List<Liststorysbeam> beamsconcreteelements = new List<Liststorysbeam>();
    public List<Liststoryscolumn> colelement = new List<Liststoryscolumn>();
    public List<Liststoryscolumn> beamelement = new List<Liststoryscolumn>();
    public List<string> GridLineIDX = new List<string>();
    public List<string> GridLineIDY = new List<string>();
    public List<float> OrdinateX = new List<float>();
    public List<float> OrdinateY = new List<float>();
}

[Serializable]
public class Gridsystem
{
    public string[] gridnames;
    public int NumberNames;
    public bool StoryRangeIsDefault;
    public string TopStory;
    public string BottomStory;
    public float BubbleSize;
    public int GridColor;
    public int NumXLines;
    public string[] GridLineIDX;
    public float[] OrdinateX;
    public bool[] VisibleX;
    public string[] BubbleLocX;
    public int NumYLines;
    public string[] GridLineIDY;
    public float[] OrdinateY;
    public bool[] VisibleY;
    public string[] BubbleLocY;
    public int NumGenLines;
    public string[] GridLineIDGen;
    public float[] GenOrdX1;
    public float[] GenOrdY1;
    public float[] GenOrdX2;
    public float[] GenOrdY2;
    public bool[] VisibleGen;
    public string[] BubbleLocGen;
}

/// <summary>
/// pointsX, pointsY and pointsZ go through ListData, so unlike Liststoryswall's nested lists they
/// load from the file; thickness is read as double.
/// </summary>
[Serializable]
public class Area_obj_Data
{
    public List<int> DesignOrientation = new List<int>();
    public List<string> unique = new List<string>();
    public List<ListData> pointsX = new List<ListData>();
    public List<ListData> pointsY = new List<ListData>();
    public List<ListData> pointsZ = new List<ListData>();
    public List<double> thickness = new List<double>();
    public List<string> pier = new List<string>();
}

/// <summary>
/// A named group with a color and the names of the frame and area objects it contains.
/// </summary>
[Serializable]
public class Grupos
{
    public string name;
    public int color;
    public List<string> groupsframe = new List<string>();
    public List<string> groupsarea = new List<string>();
}

/// <summary>
/// Mixes arrays and lists in the same way as Frame_Data; JsonUtility handles both.
/// </summary>
[Serializable]
public class Wallinfo {
    public int[] PointDelimiter;
    public string[] PointNames;
    public float[] PointX;
    public float[] PointY;
    public float[] PointZ;
    public int NumberRebarLayers;
    public List<string> LayerID = new List<string>();
    public string[] BarSizeName;
    public float[] BarArea;
    public float[] BarSpacing;
    public int[] NumberBars;
    public bool[] Confined;
    public float[] EndZoneLength;
    public float[] EndZoneThickness;
    public float[] EndZoneOffset;
    public string MatProp;
    public float Thickness;
    public int color;
    public string notes;
    public string GUID;
    public List<float> ClearCover = new List<float>();
}


/// <summary>
/// Loads the model when the scene starts and exposes it to other components through a static field.
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager instacia;
    public Data newData;
    

    /// <summary>
    /// Unity runs every Awake in a loaded scene before any Start, so other components' Start can
    /// already read newData. Each instance overwrites instacia, so the last Awake wins.
    /// </summary>
    private void Awake()
    {
        instacia = this;
        
        using StreamReader reader = new StreamReader("Model.EDXF");
        // The relative path resolves against the process working directory. If the file is
        // missing, the StreamReader constructor throws and newData is not replaced. The using
        // declaration closes the reader when Awake ends.
        newData = JsonUtility.FromJson<Data>(reader.ReadToEnd());
    }
}

/// <summary>
/// JsonUtility writes the Vector3 point as an object with x, y and z fields.
/// </summary>
[Serializable]
public class Rebar_dxf
{
    public float diametro;
    public Vector3 rebar_Point;
}

/// <summary>
/// Tie_dxf, Percha_dxf and Rombo_dxf share this shape: a name, a diameter and a list of points.
/// </summary>
[Serializable]
public class Tie_dxf
{
    public string name;
    public float diametro;
    public List<Vector3> Point = new List<Vector3>();
}
[Serializable]
public class Percha_dxf
{
    public string name;
    public float diametro;
    
    public List<Vector3> Point = new List<Vector3>();
}
[Serializable]
public class Rombo_dxf
{
    public string name;
    public float diametro;
    public List<Vector3> Point = new List<Vector3>();
}
/// <summary>
/// CreateConcrete's Start sets uniqueName and appends two box corners to concrete_Point on the same
/// object.
/// </summary>
public class Expor_Data_dxf : MonoBehaviour
{

    public string uniqueName;
    public float h;
    public float w;
    public List<Vector3> concrete_Point = new List<Vector3>();

    public List<Rebar_dxf> rebar_ = new List<Rebar_dxf>();

    public List<Tie_dxf> tie_points = new List<Tie_dxf>();
    public List<Percha_dxf> Percha_points = new List<Percha_dxf>();
    public List<Rombo_dxf> rombo_points = new List<Rombo_dxf>();
}
