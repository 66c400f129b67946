/*
 * Flies mission 1 and drives the HUD controls through simulated touches and taps, checking flight,
 * throttle, gear, brakes, the look slider and camera switching. Drags pass through Levels.Drag and
 * Levels.Touch in screen pixels, and Levels.On gives a control's screen point. Results are read
 * from static state, from transforms and from HUD text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The flight and the HUD controls that a touch works.
public class FlyingTests : GameTest
{
    /// <summary>
    /// Reads the number before the first space of the altitude label, for example 500.
    /// </summary>
    static int Altitude() { return int.Parse(Text("TextoAltitude").Split(' ')[0]); }

    [Fact]
    public void ThePlaneFliesAlongItsHeadingADragSteersItAndACrashEndsTheFlight()
    {
        Fly(1);
        Transform boeing = Find("Boeing").transform;
        Vector3 start = boeing.position;
        Frames(30);
        // Heading 180°, the plane covers 35 units along -z in 30 frames. The mission speed of 700
        // reads as "280.00 km/h".
        Assert.Equal(-35, (boeing.position - start).z, 0);
        Assert.Equal("280.00 km/h", Text("TextoVelocidade"));
        Assert.Equal(500, Altitude());

        // Dragging up 60 px over 10 steps raises the altitude from 500 to between 510 and 530
        // within 60 frames.
        Levels.Drag(new Vector2(400, 200), new Vector2(400, 260), 10);
        Frames(60);
        Assert.InRange(Altitude(), 510, 530);

        Plane.destruirAviao();
        Vector3 crashed = boeing.position;
        Frames(10);
        // After destruirAviao the plane no longer moves, and MissionConfig records the explosion.
        Assert.Equal(crashed, boeing.position);
        Assert.True(MissionConfig.playerExplodiu);
    }

    [Fact]
    public void DraggingTheThrottleUpSpeedsUpAndDownSlowsDown()
    {
        Fly(1);
        Tap("Camera1");
        Vector2 at = Levels.On(Find("Acelerador"));
        Levels.Touch(at, TouchPhase.Began);
        // Fifteen 5 px steps, 75 px upward in all, raise the speed from 700 to about 800. The
        // throttle lever in both models reaches a local y of 0.3.
        for (int i = 1; i <= 15; i++) Levels.Touch(at + new Vector2(0, i * 5), TouchPhase.Moved);
        Assert.InRange(moveairplane.speed, 799, 801);
        Assert.Equal(0.3f, Find("Alavanca").transform.localPosition.y, 3);
        Assert.Equal(0.3f, Find("AlavancaCockpit").transform.localPosition.y, 3);

        Levels.Touch(at, TouchPhase.Ended);
        // Releasing the touch returns the lever to 0.1 but keeps the speed.
        Assert.Equal(0.1f, Find("Alavanca").transform.localPosition.y, 3);
        float fast = moveairplane.speed;
        Levels.Drag(at, at - new Vector2(0, 50), 15);
        // A 50 px downward drag cuts at least 50 from the speed, but it stays at 650 or more.
        Assert.InRange(moveairplane.speed, 650, fast - 50);
    }

    [Fact]
    public void TappingTheGearRaisesItMovesTheLeverAndPlaysGear()
    {
        Fly(1);
        Tap("BotaoTrem");
        Assert.True(GearAction.gearUp);
        Assert.True(Plane.gearUp);
        Assert.True(Find<AudioSource>("BotaoTrem").isPlaying);
        Assert.True(Find<AudioSource>("AlavancaTrem").isPlaying);
        Animation gear = Find<Animation>("Modelo");
        Assert.True(gear["Gear"].enabled);
        // The Gear animation runs at speed -1 when raising the gear. Lowering it sets speed 1.
        Assert.Equal(-1, gear["Gear"].speed);
        Frames(30);
        Assert.InRange(Find("AlavancaTrem").transform.localPosition.y, 0.09f, 0.11f);

        Tap("BotaoTrem");
        Assert.False(GearAction.gearUp);
        Assert.Equal(1, gear["Gear"].speed);
    }

    [Theory]
    [InlineData(1, true, 2f)]
    [InlineData(3, false, 5f)]
    [InlineData(4, true, 188f)]
    public void TheFightersLegsTurnWithTheGear(int plane, bool gearUp, float leftLeg)
    {
        PlayerPrefs.SetInt("USER_PLANE", plane);
        GearAction.gearUp = gearUp;
        Load("Midway");
        Frames(9);
        // Picks the left leg whose parent carries the player tag, so the legs of other planes in
        // the scene are ignored.
        GameObject leg = Scene.objects.Find(go => go.name == "PernaEsquerda" && go.transform.parent.gameObject.tag == "PlayerColider");
        Assert.Equal(leftLeg, leg.transform.localEulerAngles.z, 1);
    }

    [Fact]
    public void TappingTheBrakesSetsThemMovesTheLeverPlaysBreakesAndStopsALandedPlane()
    {
        Fly(1);
        Tap("BotaoFreio");
        Assert.True(BreakAction.breakAll);
        Animation brakes = Find<Animation>("Modelo");
        Assert.True(brakes["Breakes"].enabled);
        // The Breakes animation plays at speed 2 when the brakes are set. Turning them off plays
        // it backwards from time 5.
        Assert.Equal(2, brakes["Breakes"].speed);
        Plane.pouso = true;
        Frames(30);
        Assert.InRange(Find("AlavancaFreio").transform.localPosition.y, 0.09f, 0.11f);
        // With the plane marked as landed, the brakes bring the speed from 700 to about 400 in 30
        // frames.
        Assert.InRange(moveairplane.speed, 399, 401);

        Tap("BotaoFreio");
        Assert.False(BreakAction.breakAll);
        Assert.Equal(-2, brakes["Breakes"].speed);
        Assert.Equal(5, brakes["Breakes"].time);
    }

    [Fact]
    public void DraggingTheSliderTurnsTheCameraAndDoesNotSteer()
    {
        Fly(1);
        Quaternion heading = Find("Boeing").transform.rotation;
        Vector2 from = Levels.On(Find("Slide"));
        Levels.Drag(from, from + new Vector2(480, 0), 10);

        // A 480 px drag moves the slider from -3 to -1.5 and turns the plane camera to 90°. The
        // heading does not change, and the steering flag is clear after release.
        Assert.Equal(-1.5f, Find("Slide").transform.localPosition.x, 3);
        Assert.Equal(90, Find("CameraPlane").transform.localEulerAngles.y, 1);
        Assert.Equal(heading, Find("Boeing").transform.rotation);
        Assert.False(Plane.hudChangingSlide);
    }

    [Fact]
    public void TheCameraButtonsLeaveOneViewEnabled()
    {
        string[] views = { "CameraPlane", "CameraCockpit", "CameraWing", "CameraTower" };
        Fly(1);
        Tap("TrocaCamera");
        // The first tap switches to the cockpit view, hiding the outside model and showing the
        // cockpit. The label then reads "Plane", and it reads "Cockpit" after the tap that
        // switches back.
        Assert.Equal(new[] { false, true, false, false }, views.Select(v => Find<Camera>(v).enabled));
        Assert.False(Find("Modelo").activeSelf);
        Assert.True(Find("Cockpit").activeSelf);
        Assert.Equal("Plane", Text("TipoCamera"));

        Frames(10);
        Tap("TrocaCamera");
        Assert.Equal(new[] { true, false, false, false }, views.Select(v => Find<Camera>(v).enabled));
        Assert.Equal("Cockpit", Text("TipoCamera"));

        Tap("Camera2");
        Assert.Equal(new[] { false, false, true, false }, views.Select(v => Find<Camera>(v).enabled));
        // Camera2 selects the wing view and shows the outside model again.
        Assert.True(Find("Modelo").activeSelf);
    }
}
