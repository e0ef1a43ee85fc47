using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The viewer's scene, built in code as the editor's scene would hold it (all art blank), and the
// mouse as the host hands it to the engine.
public class GearboxScene
{
    /// <summary>
    /// The script instances are exposed so that the host and the tests can reach them without
    /// searching the scene.
    /// </summary>
    public readonly CameraOrbit orbit;
    public readonly AnimationControl animation;
    public readonly LoadNewObject load;
    public readonly OpenPanel panels;

    public GearboxScene()
    {
        // Engine.objects is static, and GameObject.Find returns the first match. Without this
        // clear, a second scene (each test builds one) would append to the first one, and lookups
        // by name would return the stale objects.
        Engine.Clear();
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        // This is a 20° pitch with no yaw, the angle the tests work from: dragging 5 Mouse Y units
        // brings it to 10°.
        camera.transform.rotation = Quaternion.Euler(20, 0, 0);
        orbit = camera.AddComponent<CameraOrbit>();

        var models = new GameObject("models");
        // AnimationControl's Animator lives on the models root, and Show prints its state on the
        // "models" line.
        models.AddComponent<Animator>();
        animation = models.AddComponent<AnimationControl>();
        orbit.target = models.transform;
        // Parts in a row along x; the default focus parts of CameraOrbit.SetTargetG1..G4 must exist.
        var g = new GameObject[4];
        var parts = new Transform[4][];
        int[] partCounts = { 8, 3, 2, 4 };
        for (int m = 0; m < 4; m++)
        {
            g[m] = Child("g" + (m + 1), models);
            parts[m] = new Transform[partCounts[m]];
            for (int p = 0; p < partCounts[m]; p++)
            {
                GameObject part = Child($"g{m + 1}_part{p + 1}", g[m]);
                // The parts are centred on x = 0 and spaced 2 apart. For example, with 3 parts, p
                // = 0, 1, 2 gives x = -2, 0, 2; with 8 parts the row runs from -7 to 7.
                part.transform.position = new Vector3(2 * p - partCounts[m] + 1, 0, 0);
                // A radius of 0.8 on a spacing of 2 leaves a gap of 0.4 between neighbours, so a
                // ray between two parts can miss both.
                part.AddComponent<SphereCollider>().radius = 0.8f;
                part.AddComponent<Renderer>();
                var highlighting = part.AddComponent<Highlighting>();
                highlighting.startColor = new Color(0.5f, 0.5f, 0.5f);
                highlighting.hoverColor = new Color(1f, 0.6f, 0f);
                parts[m][p] = part.transform;
            }
        }
        // Each model's array holds its parts in order, so index p is the part named part{p+1}.
        orbit.chooseTargetG1 = parts[0];
        orbit.chooseTargetG2 = parts[1];
        orbit.chooseTargetG3 = parts[2];
        orbit.chooseTargetG4 = parts[3];

        var ui = new GameObject("UI");
        load = ui.AddComponent<LoadNewObject>();
        panels = ui.AddComponent<OpenPanel>();
        var quit = ui.AddComponent<QuitApplication>();
        ui.AddComponent<StartText>().startText = Child("startText", ui).AddComponent<Text>();
        load.g1 = g[0];
        load.g2 = g[1];
        load.g3 = g[2];
        load.g4 = g[3];
        // The field name is spelled as LoadNewObject declares it.
        load.laodNewObjectPanel = Child("selectionPanel", ui);
        load.obj1 = Button("obj1", load.laodNewObjectPanel, load.SetG1, orbit.SetTargetG1);
        load.obj2 = Button("obj2", load.laodNewObjectPanel, load.SetG2, orbit.SetTargetG2);
        load.obj3 = Button("obj3", load.laodNewObjectPanel, load.SetG3, orbit.SetTargetG3);
        load.obj4 = Button("obj4", load.laodNewObjectPanel, load.SetG4, orbit.SetTargetG4);
        load.selectionButton = Button("selectionButton", ui, load.ShowHideLoadNewObjectPanel);
        load.selectionButton.AddComponent<RectTransform>();
        // LoadNewObject and AnimationControl share one button object.
        load.playAndStopButton = animation.playAndStopButton = Button("playAndStopButton", ui, animation.changePlayStopButtonImage);
        animation.playImage = new Sprite { name = "playImage" };
        animation.stopImage = new Sprite { name = "stopImage" };
        // The button starts on stopImage; the tests expect playImage once playback is paused.
        load.playAndStopButton.AddComponent<Image>().sprite = animation.stopImage;
        for (int m = 1; m <= 4; m++)
            for (int s = 1; s <= 3; s++)
            {
                // state is declared inside the loop body, so each lambda captures its own copy.
                // For example, m = 2 and s = 3 make button as2_3 play "animation2_3".
                string name = $"as{m}_{s}", state = $"animation{m}_{s}";
                // The field is looked up by name, so a name LoadNewObject doesn't declare makes
                // GetField return null and SetValue throw.
                typeof(LoadNewObject).GetField(name).SetValue(load, Button(name, ui, () => animation.PlayAnimation(state)));
            }
        Button("infoButton", ui, panels.ShowHideInfoPanel);
        Button("helpButton", ui, panels.ShowHideHelpPanel);
        Button("quitButton", ui, quit.ExitGame);

        panels.infoPanel = Child("infoPanel", ui);
        var info = panels.infoPanel.AddComponent<SetInfoPanelText>();
        info.g1 = g[0];
        info.g2 = g[1];
        info.g3 = g[2];
        info.g4 = g[3];
        // These buttons get no listeners here; the tests expect each to end up with exactly one.
        info.b1 = Button("b1", panels.infoPanel);
        info.b2 = Button("b2", panels.infoPanel);
        info.b3 = Button("b3", panels.infoPanel);
        info.b4 = Button("b4", panels.infoPanel);
        info.displayText = Child("displayText", panels.infoPanel).AddComponent<Text>();
        panels.helpPanel = Child("helpPanel", ui);
        // Frame calls Start on every behaviour that is active, enabled and not yet started, so the
        // scene is in its opening state when the constructor returns.
        Engine.Frame();
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// With no calls given, the button is created with an empty onClick.
    /// </summary>
    static GameObject Button(string name, GameObject parent, params Action[] calls)
    {
        GameObject button = Child(name, parent);
        var onClick = button.AddComponent<Button>().onClick;
        foreach (var call in calls)
            onClick.AddListener(call);
        return button;
    }

    // A left click on the named button on screen (false if there is none), or on empty space.
    public bool Click(string name = null)
    {
        // Find only sees objects active in the hierarchy, so a button under a hidden panel counts
        // as not on screen.
        Button button = name == null ? null : GameObject.Find(name)?.GetComponent<Button>();
        if (name != null && button == null)
            return false;
        // The flag stays as set until the next Click or Move; RightClick, Drag and Scroll leave it
        // unchanged.
        EventSystem.current.pointerOverUI = name != null;
        // The listeners run after the held frame and before the release frame. Scripts therefore
        // see GetMouseButtonUp(0) in a frame where the click's effect has already happened.
        Press(0, () => button?.onClick.Invoke());
        return true;
    }

    public void Move(float x, float y)
    {
        // The position is in pixels from the bottom left of the 800×600 screen. The single frame
        // lets the engine send OnMouseEnter and OnMouseExit to the part under the new position.
        Input.mousePosition = new Vector3(x, y, 0);
        EventSystem.current.pointerOverUI = false;
        Engine.Frame();
    }

    public void RightClick() => Press(1, null);

    public void Drag(float dx, float dy)
    {
        // The axes are cleared at the end of the first frame, so only the frame with the middle
        // button held sees the move.
        Input.SetAxis("Mouse X", dx);
        Input.SetAxis("Mouse Y", dy);
        Press(2, null);
    }

    public void Scroll(float d)
    {
        // The wheel value lasts for this one frame only.
        Input.SetAxis("Mouse ScrollWheel", d);
        Engine.Frame();
    }

    // A frame with the button held, then one in which it is released.
    static void Press(int button, Action onRelease)
    {
        // The first frame reads as button-down (held, not held before) and the second as
        // button-up.
        Input.SetMouseButton(button, true);
        Engine.Frame();
        Input.SetMouseButton(button, false);
        onRelease?.Invoke();
        Engine.Frame();
    }

    // One line per active object: what the screen would show of it.
    public IEnumerable<string> Show()
    {
        // Objects come out in creation order; a child of a hidden parent is skipped with it.
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string line = o.name;
            if (o.GetComponent<Camera>() != null)
                line += $" at {o.transform.position}, angles {o.transform.eulerAngles}";
            if (o.GetComponent<Renderer>() is Renderer renderer)
                line += " " + renderer.material.color;
            if (o.GetComponent<Text>() is Text text && text.enabled && text.text != null)
                line += ": " + text.text.Replace("\n", " / ");
            if (o.GetComponent<Image>() is Image image)
                line += ", sprite " + image.sprite.name;
            if (o.GetComponent<RectTransform>() is RectTransform rect)
                line += $", turned {rect.eulerAngles.z:F0}";
            if (o.GetComponent<Animator>() is Animator animator)
                line += $", state {animator.state ?? "none"}{(animator.enabled ? "" : " (paused)")}";
            yield return line;
        }
    }
}
