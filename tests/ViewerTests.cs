/*
 * These xUnit tests build a fresh GearboxScene for each test and drive it with the scene's mouse
 * helpers. They check the scripts' visible effects: which objects are active, the orbit target and
 * camera pose, part colours, animator state, panel texts and the quit event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewerTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own scene, and the
    /// constructor's Engine.Clear drops the previous one.
    /// </summary>
    readonly GearboxScene scene = new GearboxScene();

    /// <summary>
    /// Find only returns objects active in the hierarchy, so Shown is false for anything under a
    /// hidden parent.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// index is zero-based. For example, Part(1, 6) is "g1_part7", which sits at x = 2·6 − 8 + 1 =
    /// 5.
    /// </summary>
    static Transform Part(int model, int index) => GameObject.Find($"g{model}_part{index + 1}").transform;

    static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(Vector3.Dot(a - b, a - b));

    [Fact]
    public void StartScreenOffersTheSelectionAndThePromptUntilTheFirstRelease()
    {
        Assert.True(Shown("selectionPanel") && Shown("obj1") && Shown("obj4"));
        foreach (string hidden in new[] { "g1", "g2", "g3", "g4", "as1_1", "as2_2", "as3_3", "as4_1", "playAndStopButton", "infoPanel", "helpPanel" })
            Assert.False(Shown(hidden), hidden);
        Text prompt = GameObject.Find("startText").GetComponent<Text>();
        Assert.True(prompt.enabled);
        Assert.Equal("Bitte wählen Sie im Menü ein Getriebe aus", prompt.text);
        // The first click lands on empty space, since no name is given.
        scene.Click();
        Assert.False(prompt.enabled);
    }

    [Theory]
    [InlineData(1, 7)]
    [InlineData(2, 2)]
    [InlineData(3, 1)]
    [InlineData(4, 3)]
    public void ChoosingAModelShowsItAloneWithItsSquaresAndFacesItsDefaultPart(int model, int defaultPart)
    {
        scene.Click("obj" + model);
        for (int m = 1; m <= 4; m++)
        {
            Assert.Equal(m == model, Shown("g" + m));
            for (int s = 1; s <= 3; s++)
                Assert.Equal(m == model, Shown($"as{m}_{s}"));
        }
        Assert.True(Shown("playAndStopButton"));
        Assert.Same(Part(model, defaultPart), scene.orbit.target);
        // The centre of the 800×600 screen casts the ray straight along the camera's view, so
        // hitting the default part shows that the camera faces it.
        Assert.True(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(400, 300, 0)), out RaycastHit hit));
        Assert.Same(Part(model, defaultPart), hit.collider.transform);
    }

    [Fact]
    public void SelectionButtonHidesAndShowsThePanelTurningItsImageEachTime()
    {
        Transform image = GameObject.Find("selectionButton").GetComponent<RectTransform>();
        // The last argument is the precision in decimal places.
        Assert.Equal(180, image.eulerAngles.z, 2);
        scene.Click("selectionButton");
        Assert.False(Shown("selectionPanel") || Shown("obj1") || Shown("obj4"));
        Assert.Equal(0, image.eulerAngles.z, 2);
        scene.Click("selectionButton");
        Assert.True(Shown("selectionPanel") && Shown("obj1") && Shown("obj4"));
        Assert.Equal(180, image.eulerAngles.z, 2);
    }

    [Fact]
    public void MiddleDragOrbitsTheCameraRoundItsTargetAndTheWheelZooms()
    {
        Transform camera = Camera.main.transform;
        scene.Drag(1, 5);
        // Mouse X: 10 * 15 * 0.02 = 3 degrees of yaw; Mouse Y: 100 * 0.02 = 2 degrees of pitch a unit.
        Assert.Equal(3, camera.eulerAngles.y, 3);
        Assert.Equal(10, camera.eulerAngles.x, 3);
        // The drag leaves the distance at its starting 15, and Scroll(1) brings the camera 2 units
        // closer.
        Assert.Equal(15, Distance(camera.position, scene.orbit.target.position), 3);
        scene.Scroll(1);
        Assert.Equal(13, Distance(camera.position, scene.orbit.target.position), 3);
    }

    [Fact]
    public void OrbitKeepsPitchAndDistanceWithinTheirLimits()
    {
        // The asserted values fix the rule: 370 wraps to 10 and −370 to −10, both inside −20..90,
        // while 100 is clamped to 90.
        Assert.Equal(10, CameraOrbit.ClampAngle(370, -20, 90), 3);
        Assert.Equal(-10, CameraOrbit.ClampAngle(-370, -20, 90), 3);
        Assert.Equal(90, CameraOrbit.ClampAngle(100, -20, 90), 3);
        Transform camera = Camera.main.transform;
        // −100 Mouse Y units would raise the pitch by 200°, so it stops at the 90° limit, and the
        // camera sits straight above the target at distance 15.
        scene.Drag(0, -100);
        Assert.Equal(15, camera.position.y - scene.orbit.target.position.y, 3);
        scene.Drag(0, 100);
        // +100 units would take the pitch from 90° down to −110°, so it stops at −20°, which puts
        // the camera 15·sin 20° below the target.
        Assert.Equal(-15 * MathF.Sin(20 * MathF.PI / 180), camera.position.y - scene.orbit.target.position.y, 3);
        // From 15, twenty wheel units out would reach 55, so the distance stops at the maximum of
        // 30. Then twenty units in would reach −10, so it stops at the minimum of 8.
        scene.Scroll(-20);
        Assert.Equal(30, Distance(camera.position, scene.orbit.target.position), 3);
        scene.Scroll(20);
        Assert.Equal(8, Distance(camera.position, scene.orbit.target.position), 3);
    }

    [Fact]
    public void RightClickOnAPartMakesItTheOrbitTargetAndOnEmptySpaceKeepsIt()
    {
        scene.Click("obj1");
        // 331 is 69 pixels left of centre. With a 60° field of view on 800×600, that is a slope of
        // about 0.133, or roughly 2 units across at distance 15. That is one part spacing, so the
        // ray meets g1_part7 beside the default g1_part8.
        scene.Move(331, 300);
        scene.RightClick();
        Assert.Same(Part(1, 6), scene.orbit.target);
        // Near the bottom-left corner the ray misses every sphere, so the right click changes
        // nothing.
        scene.Move(10, 10);
        scene.RightClick();
        Assert.Same(Part(1, 6), scene.orbit.target);
    }

    [Fact]
    public void PartUnderThePointerTakesItsHoverColourUntilThePointerLeaves()
    {
        scene.Click("obj1");
        Highlighting part = Part(1, 7).GetComponent<Highlighting>();
        Material material = part.GetComponent<Renderer>().material;
        Assert.Equal(part.startColor, material.color);
        // The screen centre lies over the default part g1_part8, so the pointer's single frame
        // brings the hover colour.
        scene.Move(400, 300);
        Assert.Equal(part.hoverColor, material.color);
        scene.Move(10, 10);
        Assert.Equal(part.startColor, material.color);
    }

    [Fact]
    public void SquarePlaysItsStateAndThePlayButtonPausesAndResumes()
    {
        scene.Click("obj1");
        scene.Click("as1_2");
        Animator animator = scene.animation.GetComponent<Animator>();
        Image image = GameObject.Find("playAndStopButton").GetComponent<Image>();
        // The square's listener, wired in GearboxScene, plays the state named after the square.
        Assert.Equal("animation1_2", animator.state);
        scene.Click("playAndStopButton");
        // Pausing disables the Animator and switches the button to the play sprite.
        Assert.False(animator.enabled);
        Assert.Same(scene.animation.playImage, image.sprite);
        scene.Click("playAndStopButton");
        Assert.True(animator.enabled);
        Assert.Same(scene.animation.stopImage, image.sprite);
    }

    [Fact]
    public void InfoPanelTogglesAndClosesOnEmptySpaceHelpPanelClosesOnTheNextButton()
    {
        scene.Click("infoButton");
        Assert.True(Shown("infoPanel"));
        scene.Click("infoButton");
        Assert.False(Shown("infoPanel"));
        scene.Click("infoButton");
        // An empty-space click has pointerOverUI false, which is when the open info panel closes.
        scene.Click();
        Assert.False(Shown("infoPanel"));
        scene.Click("infoButton");
        Assert.True(Shown("infoPanel"));
        scene.Click("helpButton");
        Assert.True(Shown("helpPanel"));
        // The help panel closes on a click of any following button, here one of the info panel's
        // own buttons.
        scene.Click("b1");
        Assert.False(Shown("helpPanel"));
    }

    [Fact]
    public void InfoTextShowsTheShownModelFirstThenEachButtonsGearbox()
    {
        scene.Click("obj2");
        scene.Click("infoButton");
        Text text = GameObject.Find("displayText").GetComponent<Text>();
        // With the second model shown, the panel opens on that model's gearbox.
        Assert.StartsWith("<b>Spindelgetriebe</b>", text.text);
        string[] gearboxes = { "Planetengetriebe", "Spindelgetriebe", "Customized", "Stirnradgetriebe" };
        for (int b = 1; b <= 4; b++)
        {
            scene.Click("b" + b);
            Assert.StartsWith($"<b>{gearboxes[b - 1]}</b>", text.text);
        }
        // Open for several frames, each button still holds its one listener.
        var onClick = GameObject.Find("b1").GetComponent<Button>().onClick;
        var calls = (System.Collections.ICollection)onClick.GetType().GetField("calls", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(onClick);
        Assert.Equal(1, calls.Count);
    }

    [Fact]
    public void QuitButtonQuitsTheApplication()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        scene.Click("quitButton");
        // Application.quitting is static and outlives the test, so the handler is removed to keep
        // later tests from carrying it.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
