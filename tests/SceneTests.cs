/*
 * Builds models through Play.Model and drives them with scene.Command, which clicks, presses
 * buttons and sends keys by name, then checks geometry, selection, visibility, the camera orbit
 * and the export. Most tests start from Play.Portico, with columns C1 and C2 and beams B1 and B2,
 * and add areas through WithAreas. Commands reach only active objects and return a message when
 * nothing matches. Order matters: members must be selected before ActivateConcrete or ButtonCenter
 * act on them, and Escape clears the selection.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// Appends one entry per area to each parallel list of area_data, so index i means the same
    /// area in every list. Names are A plus the count before adding, so a second call on the same
    /// data goes on with A1, A2 rather than repeating names.
    /// </summary>
    static Data WithAreas(Data data, params (int orientation, float[] x, float[] y, float[] z, double thickness)[] areas)
    {
        foreach (var area in areas)
        {
            data.area_data.DesignOrientation.Add(area.orientation);
            data.area_data.unique.Add("A" + data.area_data.unique.Count);
            data.area_data.pointsX.Add(new ListData { listData = area.x.ToList() });
            data.area_data.pointsY.Add(new ListData { listData = area.y.ToList() });
            data.area_data.pointsZ.Add(new ListData { listData = area.z.ToList() });
            data.area_data.thickness.Add(area.thickness);
        }
        return data;
    }

    /// <summary>
    /// One horizontal triangle at height 3 with orientation 2 and thickness 0.3, which the scene
    /// builds as a slab.
    /// </summary>
    static Data Losa(Data data) => WithAreas(data, (2, new float[] { 0, 6, 6 }, new float[] { 0, 0, 5 }, new float[] { 3, 3, 3 }, 0.3));

    /// <summary>
    /// Counts T on the member and its active children only; GetComponentsInChildren without true
    /// skips inactive objects.
    /// </summary>
    static int Shown<T>(GameObject member) => member.transform.GetComponentsInChildren<T>().Length;

    [Fact]
    public void MembersAreBuiltWithTheirCornersAndTheLoadingBarRunsToTheEnd()
    {
        Data data = Play.Frames(new[]
            {
                new Member("C1", "COL", new Vector3(0, 0, 0), new Vector3(0, 0, 3), Angle: 90, Orientation: 1),
                new Member("B1", "VIGA", new Vector3(0, 0, 3), new Vector3(6, 0, 3), Csys: "Global", Cardinal: 8, OffsetI: new Vector3(0.2f, 0, 0)),
            },
            new[] { ("COL", 0.5f, 0.3f), ("VIGA", 0.5f, 0.3f) }, new[] { ("COL", 3, 3) }, new float[] { 0 }, new float[] { 0 });
        var loading = new List<string>();
        // The loading texts shown while the model is built are collected in the list, in order.
        Scene scene = Play.Model(data, loading);

        // The column turned by its angle plus 90 degrees; the beam hung from its top (cardinal 8),
        // its I end moved by the global offset.
        Points3D column = scene.Member("C1").GetComponent<CreateConcrete>().points3D;
        Play.Check(new Vector3(0.15f, -0.25f, 3), column.p0);
        Play.Check(new Vector3(-0.15f, -0.25f, 0), column.p2);
        Points3D beam = scene.Member("B1").GetComponent<CreateConcrete>().points3D;
        Play.Check(new Vector3(6, 0.15f, 2.5f), beam.p0);
        Play.Check(new Vector3(0.2f, 0.15f, 2.5f), beam.p3);
        Play.Check(new Vector3(0.2f, -0.15f, 3), beam.p6);
        // The collider fits the shifted, shortened box, in the beam's own axes.
        BoxCollider box = scene.Member("B1").GetComponent<BoxCollider>();
        // Worked numbers: length 6 - 0.2 = 5.8, the centre moved half the offset (0.1) along the
        // axis, and half the 0.5 depth (0.25) below the top line.
        Play.Check(new Vector3(0, -0.25f, 0.1f), box.center);
        Play.Check(new Vector3(0.3f, 0.5f, 5.8f), box.size);

        // With two members, the texts run 0%, 50% and 100%, one step per member after the start.
        Assert.Equal(new[] { "0%", "50%", "100%" }, loading);
        Assert.False(scene.carga.activeSelf);
        Assert.False(scene.frame.imagenCarga.enabled);
        Play.Check(new Vector3(3, 1.5f, 0), scene.orbit.LookAt.position);
        Assert.Equal(50, scene.orbit.distance);
    }

    [Fact]
    public void AreasMakeAWallASlabOrNothing()
    {
        Data data = WithAreas(Play.Portico(),
            (1, new float[] { 0, 6, 6, 0 }, new float[] { 0, 0, 0, 0 }, new float[] { 0, 0, 3, 3 }, 0.2),
            (3, new float[] { 0, 6, 6, 0 }, new float[] { 5, 5, 5, 5 }, new float[] { 0, 0, 3, 3 }, 0.2));
        Scene scene = Play.Model(Losa(data));

        // Only the orientation-1 area becomes a wall; the orientation-3 area builds nothing, so
        // Single holds. Eight corners and twelve triangles make a closed box, and vertices 0 and 1
        // lie across the 0.2 thickness.
        Mesh wall = Object.FindObjectsOfType<CreateWall>().Single().GetComponent<MeshFilter>().mesh;
        Assert.Equal(8, wall.vertices.Length);
        Assert.Equal(12, wall.triangles.Length / 3);
        Assert.Equal(0.2f, Vector3.Distance(wall.vertices[0], wall.vertices[1]), 4);
        CreateLosa losa = Object.FindObjectsOfType<CreateLosa>().Single();
        Mesh slab = losa.GetComponent<MeshFilter>().mesh;
        // The triangle is extruded: three vertices on each face, two cap triangles plus three
        // sides of two triangles each gives 8.
        Assert.Equal(6, slab.vertices.Length);
        Assert.Equal(8, slab.triangles.Length / 3);
        // Heights 2.85 and 3.15 are 3 minus and plus half the 0.3 thickness.
        Assert.Equal(2.85f, slab.vertices[0].y, 4);
        Assert.Equal(3.15f, slab.vertices[1].y, 4);
        Assert.Equal(new[] { losa.gameObject }, scene.frame.Losa_Obj);
    }

    [Fact]
    public void ClicksSectionButtonsAndEscapeSelect()
    {
        Scene scene = Play.Model(Play.Portico());
        GameObject c1 = scene.Member("C1"), b1 = scene.Member("B1");

        // A click on a section button toggles its member, so the second click deselects it and
        // empties the list.
        scene.Command("click COL");
        Assert.True(c1.GetComponent<CreateConcrete>().Select);
        Assert.Equal(new[] { c1 }, scene.frame.selectObjectos);
        scene.Command("click COL");
        Assert.False(c1.GetComponent<CreateConcrete>().Select);
        Assert.Empty(scene.frame.selectObjectos);

        Assert.Equal(4, scene.frame.objs.Count(o => o.name == "COL" || o.name == "VIGA"));
        Assert.Equal(4, Object.FindObjectsOfType<Buttons_FrameSection>().Length);
        scene.Command("press B1");
        Assert.True(b1.GetComponent<CreateConcrete>().Select);
        // The selection list keeps the order of selection: B1 was pressed first, so it stays ahead
        // of C1.
        scene.Command("click COL");
        Assert.Equal(new[] { b1, c1 }, scene.frame.selectObjectos);

        // Escape both empties the list and clears every member's Select flag.
        scene.Command("key Escape");
        Assert.Empty(scene.frame.selectObjectos);
        Assert.DoesNotContain(scene.frame.objs, o => o.GetComponent<CreateConcrete>().Select);
        // A name with no active match gives a message instead of an exception.
        Assert.Equal("no active member named X", scene.Command("click X"));
    }

    [Fact]
    public void ActivateConcreteShowsTheReinforcementOfTheSelectedMembers()
    {
        Scene scene = Play.Model(Play.Portico());
        GameObject c1 = scene.Member("C1"), c2 = scene.Member("C2"), b1 = scene.Member("B1");
        scene.Command("press C1");
        scene.Command("press B1");
        scene.Command("press ActivateConcrete");

        // Column: four corner bars, one more on each side, ties in and between the confinement
        // zones, each running round the corner bars.
        CreateConcrete column = c1.GetComponent<CreateConcrete>();
        Assert.Equal(8, Shown<CreateRebar>(c1));
        // The DXF exporter keeps one entry per bar shown.
        Assert.Equal(8, c1.GetComponent<Expor_Data_dxf>().rebar_.Count);
        // The first bar's centre lies cover 0.04 + tie 0.0095 + half the 0.025 bar = 0.062 from
        // the concrete corner.
        float m = 0.04f + 0.0095f + 0.025f / 2;
        Assert.Equal(m, Vector3.Distance(column.point_Rebar[0].position, column.points[0].position), 4);
        CreateTie[] ties = c1.transform.GetComponentsInChildren<CreateTie>();
        Assert.Equal(column.quantityTie, ties.Length);
        Assert.True(ties.Length > 20);
        // Every tie mesh has 13 × 9 = 117 vertices.
        Assert.All(ties, t => Assert.Equal(13 * 9, t.GetComponent<MeshFilter>().mesh.vertices.Length));
        Assert.Equal(column.materialTransparen_, c1.GetComponent<MeshRenderer>().material);

        // Beam: the fixed layout, with two lap bars among the top width bars.
        Assert.Equal(38, Shown<CreateRebar>(b1));
        Assert.Equal(2, Shown<CreateRebarSolape>(b1));
        Assert.Equal(0, Shown<CreateTie>(b1));
        // C2 was not selected, so it gets no bars, not even inactive ones, and keeps its plain
        // material.
        Assert.Empty(c2.transform.GetComponentsInChildren<CreateRebar>(true));
        Assert.Equal(c2.GetComponent<CreateConcrete>().material, c2.GetComponent<MeshRenderer>().material);
        Assert.Equal(4, b1.transform.GetComponentInChildren<CreateWidthBotADC>().NumberR3Bars);
        // Every bar of every run sits midway between its own ends, its mesh mapped for the texture;
        // a lap bar's caps close its two outer ends, D (vertex 0) and B (vertex 27).
        foreach (CreateRebar bar in b1.transform.GetComponentsInChildren<CreateRebar>())
        {
            Play.Check((bar.point_A.position + bar.point_B.position) / 2, bar.transform.position);
            Assert.Equal(18, bar.mf.mesh.uv.Length);
        }
        foreach (CreateRebarSolape lap in b1.transform.GetComponentsInChildren<CreateRebarSolape>())
        {
            Play.Check((lap.point_A.position + lap.point_B.position) / 2, lap.transform.position);
            Assert.Equal(36, lap.mf.mesh.uv.Length);
            Assert.Contains(27, lap.mf.mesh.triangles);
            Assert.DoesNotContain(9, lap.mf.mesh.triangles);
        }

        // C1 is still selected, so turning the reinforcement off gives it back the selection
        // material rather than the plain one.
        scene.Command("press DesactivarConcrete");
        Assert.Equal(0, Shown<CreateRebar>(c1) + Shown<CreateTie>(c1) + Shown<CreateRebar>(b1));
        Assert.Equal(column.materialSelect, c1.GetComponent<MeshRenderer>().material);
    }

    [Fact]
    public void ButtonCenterCentresOnTheSelectionOrGoesBack()
    {
        Scene scene = Play.Model(Play.Portico());
        scene.Command("press C1");
        scene.Command("press B2");
        scene.Command("press ButtonCenter");
        // Midpoint of the box round (0, 1.5, 0) and (6, 3, 2.5); 4 * maxY.
        Play.Check(new Vector3(3, 2.25f, 1.25f), scene.orbit.LookAt.position);
        Assert.Equal(20, scene.orbit.distance);
        // The orbit camera is placed exactly at that distance from the look-at point.
        Assert.Equal(20, Vector3.Distance(scene.orbit.transform.position, scene.orbit.LookAt.position), 3);

        scene.Command("key Escape");
        // With nothing selected, the look-at point stays where it was and the distance becomes 10.
        scene.Command("press ButtonCenter");
        Play.Check(new Vector3(3, 2.25f, 1.25f), scene.orbit.LookAt.position);
        Assert.Equal(10, scene.orbit.distance);
    }

    [Fact]
    public void ColumnsBeamsAndSlabsHideAndShow()
    {
        Scene scene = Play.Model(Losa(Play.Portico()));
        GameObject[] columns = { scene.Member("C1"), scene.Member("C2") }, beams = { scene.Member("B1"), scene.Member("B2") };
        GameObject slab = scene.frame.Losa_Obj.Single();

        // The Act buttons hide their group and the Des buttons show it again; each touches only
        // its own kind.
        scene.Command("press Colum_Obj_Act");
        Assert.All(columns, c => Assert.False(c.activeSelf));
        Assert.All(beams, b => Assert.True(b.activeSelf));
        scene.Command("press Viga_Obj_Act");
        scene.Command("press Losa_Obj_Act");
        Assert.All(beams, b => Assert.False(b.activeSelf));
        Assert.False(slab.activeSelf);
        // Hidden members can no longer be clicked through their section buttons.
        Assert.Equal("no active member named COL", scene.Command("click COL"));

        scene.Command("press Colum_Obj_Des");
        scene.Command("press Viga_Obj_Des");
        scene.Command("press Losa_Obj_Des");
        Assert.All(columns.Concat(beams).Append(slab), o => Assert.True(o.activeSelf));
    }

    [Fact]
    public void LoadingEndsWithTheExport()
    {
        // The exporter script creates the file launched in the working folder; the end of loading
        // is expected to run it.
        Scene scene = Play.Model(Play.Portico(), exporter: "#!/bin/sh\ntouch launched\n");
        // A second export writes the same groups again, not twice as many.
        Camera.main.GetComponent<ViweCameraImg>().CameraPointsViwe();

        // The export is read back through JsonUtility from Data_element.dt in the working folder.
        DatosPorticos2D view = JsonUtility.FromJson<DatosPorticos2D>(File.ReadAllText("Data_element.dt"));
        // Grid x = 0 holds C1; x = 6 holds C2 and B2 (along Y); y = 0 holds C1, C2 and B1.
        Assert.Equal(new[] { 1, 2 }, view.gripsX.Select(g => g.gripGrupo.Count));
        Assert.Equal(new[] { "COL", "VIGA" }, view.gripsX[1].gripGrupo.Select(v => v.name));
        // The second Y grid line holds no member.
        Assert.Equal(new[] { 3, 0 }, view.gripsY.Select(g => g.gripGrupo.Count));
        VectorViwe seen = view.gripsX[0].gripGrupo[0];
        // Points are screen pixels, so they fall inside the 1920 × 1080 screen.
        Assert.InRange(seen.p0.x, 0, 1920);
        Assert.InRange(seen.p0.y, 0, 1080);
        Assert.Equal(4, view.vectorViwe.Count);
        Assert.Equal(4, view.points3D.Count);
        // The stored points follow member order, so B2's are the fourth entry.
        Play.Check(scene.Member("B2").GetComponent<CreateConcrete>().points3D.p5, view.points3D[3].p5);
        Assert.True(scene.frame.Ventana.activeSelf);

        Stopwatch wait = Stopwatch.StartNew();
        while (!File.Exists("launched") && wait.ElapsedMilliseconds < 10000) System.Threading.Thread.Sleep(50);
        Assert.True(File.Exists("launched"));
    }

    [Fact]
    public void TheExportWindowCancelsOrQuits()
    {
        Scene scene = Play.Model(Play.Portico());
        // Cancel closes the export window without quitting; the Ok button inside it is then
        // inactive and cannot be pressed.
        scene.Command("press Cancel");
        Assert.False(scene.frame.Ventana.activeSelf);
        Assert.False(EngineHost.quitRequested);
        Assert.Equal("no active button labelled Ok", scene.Command("press Ok"));

        // A fresh model opens the window again, and Ok quits and closes it.
        scene = Play.Model(Play.Portico());
        scene.Command("press Ok");
        Assert.True(EngineHost.quitRequested);
        Assert.False(scene.frame.Ventana.activeSelf);
    }

    [Fact]
    public void EditModeMovesABarEndAndRebuildsItsMesh()
    {
        Scene scene = Play.Model(Play.Portico());
        scene.Command("press C1");
        scene.Command("press B1");
        scene.Command("press ActivateConcrete");

        CreateRebar bar = scene.Member("C1").transform.GetComponentsInChildren<CreateRebar>().First();
        Vector3 a = bar.point[0].position, b = bar.point[1].position;
        // Editing needs edit_Rebar_Logitud set before Longitud_Rebar_A, and the moved end is
        // checked only after one frame has run.
        bar.edit_Rebar_Logitud = true;
        bar.dist_A_ = 0.5f;
        bar.Longitud_Rebar_A();
        EngineHost.Frame();
        // End A moves 0.5 toward B while B stays put, so the bar is 0.5 shorter.
        Assert.Equal(0.5f, Vector3.Distance(a, bar.point[0].position), 4);
        Assert.Equal(Vector3.Distance(a, b) - 0.5f, Vector3.Distance(bar.point[0].position, b), 4);
        Assert.Equal(b, bar.point[1].position);
        Assert.Equal(18, bar.mf.mesh.uv.Length);
        // Vertex 0 of the rebuilt mesh follows the moved end, in the bar's own space.
        Play.Check(bar.transform.worldToLocalMatrix.MultiplyPoint3x4(bar.point[0].position), bar.mf.mesh.vertices[0]);
        // In edit mode, the end marker is shown and the bar takes its selection material.
        Assert.True(bar.point_A.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(bar.material_Select, bar.GetComponent<MeshRenderer>().material);

        CreateRebarSolape lap = scene.Member("B1").transform.GetComponentsInChildren<CreateRebarSolape>().First();
        Vector3 d = lap.point[0].position;
        lap.edit_Rebar_Logitud = true;
        // For a lap bar, dist_AB_ moves its first end, D, by 0.25, and the mesh follows.
        lap.dist_AB_ = 0.25f;
        lap.Longitud_Rebar_AB();
        EngineHost.Frame();
        Assert.Equal(0.25f, Vector3.Distance(d, lap.point[0].position), 4);
        Play.Check(lap.transform.worldToLocalMatrix.MultiplyPoint3x4(lap.point[0].position), lap.mf.mesh.vertices[0]);
    }
}
