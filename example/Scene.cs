/*
 * Recreates a Unity scene in code and drives it from text commands. Build resets the engine host
 * and makes the prefab templates, the camera rig, the canvas with its loading container and export
 * window, and the FrameGenerator that ties them together. It keeps four of those objects in the
 * fields that the other methods read. Load must come next: it runs frames until the loading
 * container hides. Command then turns a line into a mouse press, a key or a button click, runs
 * three frames through Frames, and returns the text that Screen builds from the camera, the
 * members in frame.objs, the walls, the slabs and the export window.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code the objects, references, prefabs and inspector values that the
/// Unity scene holds, runs the frames, and answers the commands with what the screen shows.
/// </summary>
public class Scene
{
    /// <summary>
    /// Only Build fills these four, and Load, Command and Screen all read them, so a Scene made
    /// with new Scene() alone fails on first use.
    /// </summary>
    public FrameGenerator frame;
    public orbit_camera orbit;
    public GameObject carga;
    public Text porcentaje;

    public static Scene Build()
    {
        // Clears the engine's static object, script and coroutine lists, so objects from an
        // earlier Build get no more frames and are not found by FindObjectsOfType.
        EngineHost.NewScene();
        Scene scene = new Scene();
        // AddComponent on an active, non-prefab object runs Awake at once, while Start waits for
        // the first EngineHost.Frame.
        DataManager data = new GameObject("DataManager").AddComponent<DataManager>();
        Transform centro = new GameObject("Orbit Center").transform;

        // Prefab marks the object before any component is added, so the scripts below are
        // registered but never woken or started; they only serve as templates that Instantiate
        // copies.
        GameObject cube = Prefab("Cube");
        cube.AddComponent<MeshFilter>();
        cube.AddComponent<MeshRenderer>();
        cube.AddComponent<BoxCollider>();
        CreateConcrete concrete = cube.AddComponent<CreateConcrete>();
        // Screen tells a transparent member by comparing material references with these two
        // fields, so each Material call gives a distinct instance even for the same name.
        concrete.materialTransparen = Material("Transparent");
        concrete.materialTransparen_ = Material("Transparent Selected");
        cube.AddComponent<Expor_Data_dxf>();

        GameObject arrow = Prefab("pointsArrow");
        arrow.AddComponent<MeshRenderer>().enabled = false;
        arrow.AddComponent<SphereCollider>().enabled = false;

        GameObject rebar = Prefab("rebar");
        rebar.AddComponent<MeshFilter>();
        rebar.AddComponent<MeshRenderer>();
        CreateRebar createRebar = rebar.AddComponent<CreateRebar>();
        createRebar.material = Material("Rebar");
        createRebar.material_Select = Material("Rebar Selected");

        GameObject rebarSolape = Prefab("rebarSolape");
        rebarSolape.AddComponent<MeshFilter>();
        rebarSolape.AddComponent<MeshRenderer>();
        CreateRebarSolape createSolape = rebarSolape.AddComponent<CreateRebarSolape>();
        // Shares the rebar's Material instances rather than making new ones with the same names.
        createSolape.material = createRebar.material;
        createSolape.material_Select = createRebar.material_Select;

        GameObject tie = Prefab("tie");
        tie.AddComponent<MeshFilter>();
        tie.AddComponent<MeshRenderer>().material = Material("Tie");
        PointTie pointTie = tie.AddComponent<PointTie>();
        pointTie.union = new[] { 0, 1, 5, 4 };
        pointTie.Angle = new[] { 90, 180, 270, 360 };
        pointTie.pointOrientation = new[] { 0, 45, 90 };
        tie.AddComponent<CreateTie>().poinTie = pointTie;

        GameObject muros = Prefab("Muros");
        muros.AddComponent<CreateWall>().material = Material("Wall");
        GameObject losa = Prefab("Losa");
        losa.AddComponent<CreateLosa>().material = Material("Slab");

        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.transform.rotation = Quaternion.Euler(30, 45, 0);
        mainCamera.AddComponent<Camera>();
        scene.orbit = mainCamera.AddComponent<orbit_camera>();
        // orbit_camera's Awake already ran inside AddComponent, before these assignments, so only
        // its Start and later calls see the centre object.
        scene.orbit.centerObj = centro;
        scene.orbit.LookAt = centro;
        ViweCameraImg view = mainCamera.AddComponent<ViweCameraImg>();
        // Camera X stands at x = -100 facing +X, and Camera Y at z = -100 facing +Z.
        view.cameraX = Camera("Camera X", new Vector3(-100, 0, 0), Vector3.right);
        view.cameraY = Camera("Camera Y", new Vector3(0, 0, -100), Vector3.forward);

        Transform canvas = new GameObject("Canvas").transform;
        scene.carga = Child(canvas, "ContenedorCarga");
        Image imagen = Child(scene.carga.transform, "Carga").AddComponent<Image>();
        scene.porcentaje = Child(scene.carga.transform, "Porcentaje").AddComponent<Text>();
        GameObject ventana = Child(canvas, "Ventana");

        // As with the camera, every field below is set after Awake has run, so FrameGenerator sees
        // them from Start on, which the first frame in Load calls.
        FrameGenerator frame = scene.frame = new GameObject("FrameGenerator").AddComponent<FrameGenerator>();
        frame.dataManaer = data;
        frame.Center = new GameObject("Center").transform;
        frame.centerObj = centro;
        frame.camera = scene.orbit;
        frame.imagenCarga = imagen;
        frame.textPorcentaje = scene.porcentaje;
        frame.ContenedorCarga = scene.carga;
        frame.Ventana = ventana;
        frame.Cube = cube.transform;
        frame.pointsArrow = arrow.transform;
        frame.rebar = rebar.transform;
        frame.rebarSolape = rebarSolape.transform;
        frame.tie = tie.transform;
        frame.Muros = muros;
        frame.Losa = losa;
        frame.material1 = Material("Column");
        frame.material2 = Material("Beam");
        frame.material3 = Material("Brace");
        frame.material1_Select = Material("Column Selected");
        frame.material2_Select = Material("Beam Selected");
        frame.material3_Select = Material("Brace Selected");
        view.frame = frame;

        GameObject sectionButton = Prefab("Button Section");
        sectionButton.AddComponent<Button>();
        sectionButton.AddComponent<Buttons_FrameSection>();
        // The Text child hangs under a prefab, so it counts as part of that prefab and is also
        // kept out of the frame loop.
        Child(sectionButton.transform, "Text").AddComponent<Text>();
        SelectionFrame selection = Child(canvas, "SelectionFrame").AddComponent<SelectionFrame>();
        selection.data = frame;
        selection.buttons = sectionButton;
        selection.contenedor = Child(selection.transform, "Contenedor").transform;

        // Each handler gets its own button, named and labelled with the method's name, which is
        // how Command's press finds it: "press ButtonCenter" invokes frame.ButtonCenter.
        foreach (UnityAction handler in new UnityAction[] { frame.ButtonCenter, frame.ButtonDeselection, frame.ActivateConcrete,
            frame.DesactivarConcrete, frame.Colum_Obj_Act, frame.Colum_Obj_Des, frame.Viga_Obj_Act, frame.Viga_Obj_Des,
            frame.Losa_Obj_Act, frame.Losa_Obj_Des })
        {
            HandlerButton(canvas, handler);
        }
        HandlerButton(ventana.transform, frame.Ok);
        HandlerButton(ventana.transform, frame.Cancel);
        // Hidden only after its buttons exist, so Ok and Cancel are inactive and "press Ok"
        // answers "no active button labelled Ok" until the window is shown.
        ventana.SetActive(false);
        return scene;
    }

    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        EngineHost.Prefab(prefab);
        return prefab;
    }

    static Material Material(string name) => new Material { name = name };

    static GameObject Child(Transform parent, string name)
    {
        GameObject child = new GameObject(name);
        // Passing false keeps the child's local position and rotation at their defaults under the
        // parent.
        child.transform.SetParent(parent, false);
        return child;
    }

    static Camera Camera(string name, Vector3 position, Vector3 forward)
    {
        GameObject camera = new GameObject(name);
        camera.transform.position = position;
        // Setting forward turns the camera with LookRotation about world up.
        camera.transform.forward = forward;
        return camera.AddComponent<Camera>();
    }

    static void HandlerButton(Transform parent, UnityAction handler)
    {
        // For a method-group delegate, Method.Name is the bare method name, such as "Ok"; two
        // handlers with the same name would give two buttons with one label, and press takes
        // whichever it finds first.
        GameObject button = Child(parent, handler.Method.Name);
        button.AddComponent<Button>().onClick.AddListener(handler);
        Child(button.transform, "Text").AddComponent<Text>().text = handler.Method.Name;
    }

    /// <summary>
    /// Runs frames until loading ends, handing on the loading text each time it changes; false
    /// when the model could not be read or loading stops short.
    /// </summary>
    public bool Load(Action<string> show)
    {
        // Starting at null means the first frame's text is handed on unless that text is itself
        // null.
        string shown = null;
        for (int n = 0; carga.activeSelf; n++)
        {
            EngineHost.Frame();
            if (porcentaje.text != shown)
            {
                show(shown = porcentaje.text);
            }
            // A missing model after any frame ends loading with false. Otherwise the limit is
            // NumberNames + 10: with 50, the check fails at n = 61, after 62 frames, if carga is
            // still active.
            Data model = frame.dataManaer.newData;
            if (model == null || n > model.frame_Data.NumberNames + 10)
            {
                return false;
            }
        }
        // The extra frames let work begun in the frame that hid carga run, such as Start of new
        // objects and coroutines waiting a frame.
        Frames();
        return true;
    }

    public static void Frames()
    {
        for (int n = 0; n < 3; n++)
        {
            EngineHost.Frame();
        }
    }

    /// <summary>
    /// Carries out one command line and gives back what the screen then shows, or one line saying
    /// what was not found.
    /// </summary>
    public string Command(string line)
    {
        // At most two parts: "press Button Section" gives the command "press" and the argument
        // "Button Section", with inner spaces kept. With no argument, the argument is empty.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                // The mouse is left over this member after the command, so its scripts get
                // OnMouseOver in every later frame, while Mouse0 counts as down only in the first
                // of the three frames, since keys clear at each frame's end.
                GameObject member = frame.objs.FirstOrDefault(o => o.activeInHierarchy && o.name == argument);
                if (member == null) return "no active member named " + argument;
                EngineHost.MouseOver(member);
                EngineHost.PressKey(KeyCode.Mouse0);
                break;
            case "key":
                // The parse is case-sensitive, so "key q" is unknown. A numeric argument parses
                // even when it names no key: "key 27" presses Escape.
                if (!Enum.TryParse(argument, out KeyCode key)) return "unknown key " + argument;
                EngineHost.PressKey(key);
                break;
            case "press":
                // Only active objects outside prefabs are searched, so the section-button template
                // and the hidden window's buttons are never matched. The button is invoked
                // directly, without a frame.
                Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.GetComponentInChildren<Text>()?.text == argument);
                if (button == null) return "no active button labelled " + argument;
                button.onClick.Invoke();
                break;
            default:
                return "unknown command " + line.Trim();
        }
        Frames();
        return Screen();
    }

    public string Screen()
    {
        Transform camera = orbit.transform;
        string screen = $"camera at {camera.position} looking at {orbit.LookAt.position}, distance {orbit.distance:F2}";
        foreach (GameObject member in frame.objs)
        {
            // Every entry of frame.objs must carry CreateConcrete and MeshRenderer, or the next
            // lines throw NullReferenceException.
            CreateConcrete concrete = member.GetComponent<CreateConcrete>();
            Material material = member.GetComponent<MeshRenderer>().material;
            bool transparent = material == concrete.materialTransparen || material == concrete.materialTransparen_;
            // Counts only active children, so an inactive member reports 0 bars and 0 ties.
            int bars = member.transform.GetComponentsInChildren<CreateRebar>().Length + member.transform.GetComponentsInChildren<CreateRebarSolape>().Length;
            screen += $"\nmember {member.name} ({concrete.UniqueName}): {Shown(member)}, {(concrete.Select ? "selected" : "not selected")}, "
                + $"{(transparent ? "transparent" : "opaque")}, {bars} bars, {member.transform.GetComponentsInChildren<CreateTie>().Length} ties";
        }
        // Passing true includes hidden walls, but the Muros and Losa templates stay out because
        // prefabs are never returned.
        foreach (CreateWall wall in UnityEngine.Object.FindObjectsOfType<CreateWall>(true))
        {
            screen += Area("wall", wall.gameObject);
        }
        foreach (CreateLosa slab in UnityEngine.Object.FindObjectsOfType<CreateLosa>(true))
        {
            screen += Area("slab", slab.gameObject);
        }
        return screen + "\nexport window: " + Shown(frame.Ventana);
    }

    static string Shown(GameObject obj) => obj.activeInHierarchy ? "shown" : "hidden";

    static string Area(string kind, GameObject area)
    {
        Mesh mesh = area.GetComponent<MeshFilter>().mesh;
        // The triangle list holds three indices per triangle: 36 indices give 12 triangles.
        return $"\n{kind}: {Shown(area)}, {mesh.vertices.Length} vertices, {mesh.triangles.Length / 3} triangles";
    }
}
