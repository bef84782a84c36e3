using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is static, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Writes a Model.EDXF into a new temporary folder, makes it the working folder and plays the
/// scene of example/ on it until loading ends.
/// </summary>
public static class Play
{
    public static string Folder(string model)
    {
        string folder = Path.Combine(Path.GetTempPath(), "viewer-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "Model.EDXF"), model);
        Directory.SetCurrentDirectory(folder);
        return folder;
    }

    /// <summary>
    /// exporter, when given, is written as an executable 3DEDXF.exe beside the model.
    /// </summary>
    public static Scene Model(Data model, List<string> loading = null, string exporter = null)
    {
        string folder = Folder(JsonUtility.ToJson(model));
        if (exporter != null)
        {
            File.WriteAllText(Path.Combine(folder, "3DEDXF.exe"), exporter);
            File.SetUnixFileMode(Path.Combine(folder, "3DEDXF.exe"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        }
        Scene scene = Scene.Build();
        Assert.True(scene.Load(text => loading?.Add(text)));
        return scene;
    }

    public static GameObject Member(this Scene scene, string uniqueName) =>
        scene.frame.objs.Single(o => o.GetComponent<CreateConcrete>().UniqueName == uniqueName);

    public static void Check(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");
    }

    /// <summary>
    /// A model of the given members, sections (name, t3, t2) and column sections (name, bars
    /// along t3, bars along t2), on the grid ordinates given.
    /// </summary>
    public static Data Frames(Member[] members, (string name, float t3, float t2)[] sections, (string name, int r2, int r3)[] columns, float[] gridX, float[] gridY)
    {
        Data data = new Data();
        Frame_Data f = data.frame_Data;
        f.NumberNames = members.Length;
        f.MyName = members.Select(m => m.Name).ToArray();
        f.PropName = members.Select(m => m.Prop).ToArray();
        f.Point1X = members.Select(m => m.A.x).ToArray();
        f.Point1Y = members.Select(m => m.A.y).ToArray();
        f.Point1Z = members.Select(m => m.A.z).ToArray();
        f.Point2X = members.Select(m => m.B.x).ToArray();
        f.Point2Y = members.Select(m => m.B.y).ToArray();
        f.Point2Z = members.Select(m => m.B.z).ToArray();
        f.Angle = members.Select(m => m.Angle).ToArray();
        f.Offset1X = members.Select(m => m.OffsetI.x).ToArray();
        f.Offset1Y = members.Select(m => m.OffsetI.y).ToArray();
        f.Offset1Z = members.Select(m => m.OffsetI.z).ToArray();
        f.Offset2X = f.Offset2Y = f.Offset2Z = new float[members.Length];
        f.CardinalPoint = members.Select(m => m.Cardinal).ToArray();
        f.csys = members.Select(m => m.Csys).ToArray();
        f.designorientation = members.Select(m => m.Orientation).ToList();
        f.lenghtoffsetI = members.Select(m => m.LengthI).ToList();
        f.lenghtoffsetJ = members.Select(m => m.LengthJ).ToList();
        data.frame_Section.MyName = sections.Select(s => s.name).ToList();
        data.frame_Section.t3 = sections.Select(s => s.t3).ToList();
        data.frame_Section.t2 = sections.Select(s => s.t2).ToList();
        Column_Rebar c = data.column_Rebar;
        c.Name = columns.Select(s => s.name).ToList();
        c.NumberR2Bars = columns.Select(s => s.r2).ToList();
        c.NumberR3Bars = columns.Select(s => s.r3).ToList();
        c.Cover = columns.Select(s => 0.04f).ToList();
        c.REdiam = columns.Select(s => 0.019f).ToList();
        c.REstdiam = columns.Select(s => 0.0095f).ToList();
        c.RCdiam = columns.Select(s => 0.025f).ToList();
        data.planosdata.OrdinateX = gridX.ToList();
        data.planosdata.OrdinateY = gridY.ToList();
        return data;
    }

    /// <summary>
    /// The small frame the tests share: columns C1 (0, 0) and C2 (6, 0) of 3 m, beam B1 between
    /// their tops along X and beam B2 along Y from the top of C2.
    /// </summary>
    public static Data Portico() => Frames(new[]
        {
            new Member("C1", "COL", new Vector3(0, 0, 0), new Vector3(0, 0, 3), Orientation: 1),
            new Member("C2", "COL", new Vector3(6, 0, 0), new Vector3(6, 0, 3), Orientation: 1),
            new Member("B1", "VIGA", new Vector3(0, 0, 3), new Vector3(6, 0, 3)),
            new Member("B2", "VIGA", new Vector3(6, 0, 3), new Vector3(6, 5, 3)),
        },
        new[] { ("COL", 0.5f, 0.3f), ("VIGA", 0.5f, 0.3f) }, new[] { ("COL", 3, 3) }, new float[] { 0, 6 }, new float[] { 0, 5 });
}

/// <summary>
/// One frame member of a test model, in the model's axes (Z up).
/// </summary>
public record Member(string Name, string Prop, Vector3 A, Vector3 B, float Angle = 0, int Orientation = 2, string Csys = "Local",
    int Cardinal = 10, Vector3 OffsetI = default, float LengthI = 0, float LengthJ = 0);
