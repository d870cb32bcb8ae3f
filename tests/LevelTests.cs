/*
 * Checks levels of the skiing game end to end: each test calls Level to start a run with the
 * marker on a level index, then feeds Run commands such as clicks, key presses and waits, and
 * reads the scene back by name through GameObject.Find. Expected counts and positions come from
 * the Spawner's levelList, the same level entry the game built the course from. Run returns text
 * that carries sound names, scene loads and shown texts, which the tests search with Contains.
 * Some tests set PlayerPrefs and then call Level again, which starts the game anew with them.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Children keep the order in which they were parented, so index 0 is the first piece placed
    /// under that container.
    /// </summary>
    static Transform Piece(string parent, int index) => GameObject.Find(parent).transform.GetChild(index);
    /// <summary>
    /// Sprite names encode the picture shown, such as basicDegree0, so tests compare names rather
    /// than images.
    /// </summary>
    static string Sprite(string name) => Find<Image>(name).sprite.name;

    [Fact]
    public void CourseIsBuiltFromTheLevelsFile()
    {
        Level(0);
        SpawningController.Levels level = Find<SpawningController>("Spawner").levelList.Levels[0];
        // Each container must hold one clone per entry of the level's matching position list;
        // IcesGravel holds both the ice and the gravel pieces.
        Assert.Equal(level.rocksPosition.Length, GameObject.Find("Rocks").transform.childCount);
        Assert.Equal(level.stopSignsPosition.Length, GameObject.Find("Signs").transform.childCount);
        Assert.Equal(level.treesPosition.Length, GameObject.Find("Trees").transform.childCount);
        Assert.Equal(level.bridgesPosition.Length, GameObject.Find("Jumps").transform.childCount);
        Assert.Equal(level.icesPosition.Length + level.gravelPosition.Length, GameObject.Find("IcesGravel").transform.childCount);
        // Tree clones are named by the entry's number plus one, so number 0 gives Tree1(Clone).
        Assert.Equal("Tree" + (level.treesPosition[0].number + 1) + "(Clone)", Piece("Trees", 0).gameObject.name);
        // The finish gate sits at the slope's bottom, y -25000, which is where a level y equal to
        // height maps (see the next test).
        Assert.Equal(new Vector3(0, -25000), Piece("FinalGate", 0).localPosition);
        Transform gates = GameObject.Find("Gates").transform;
        Assert.Equal(level.gatesPosition.Length, gates.childCount);
        Assert.False(gates.GetChild(gates.childCount - 1).gameObject.activeSelf);
        // Every forest tree must be off, outside the band of 450 either side of the course, or
        // below the finish.
        foreach (Transform tree in GameObject.Find("Forest").transform)
            Assert.True(!tree.gameObject.activeSelf || System.Math.Abs(tree.localPosition.x) > 450 || tree.localPosition.y < -25000);
    }

    [Fact]
    public void LevelCoordinatesMapOntoTheSlopeAndGatesAlternateFromARightOne()
    {
        Level(3);
        SpawningController.Levels level = Find<SpawningController>("Spawner").levelList.Levels[3];
        Transform gates = GameObject.Find("Gates").transform;
        for (int i = 0; i < gates.childCount; i++)
        {
            // Gates alternate, starting with a right gate at index 0.
            Assert.Equal(i % 2 == 0 ? "RightGate(Clone)" : "leftGate(Clone)", gates.GetChild(i).gameObject.name);
            // Level x is mapped from a 600-wide range onto 1100 local units starting at -550: x
            // 300 gives 0, and x 600 gives 550.
            Assert.Equal(-550 + level.gatesPosition[i].x * 1100f / 600, gates.GetChild(i).localPosition.x, 2);
            // Level y is scaled by the level's height onto 0 to -25000; a y of half the height
            // gives -12500.
            Assert.Equal(-25000f * level.gatesPosition[i].y / level.height, gates.GetChild(i).localPosition.y, 1);
        }
        // Since the first gate is a right gate, it must lie right of the road's first point.
        Assert.True(level.gatesPosition[0].x > level.roadPosition[0].x);
    }

    [Fact]
    public void LevelWaitsForTheCloseButton()
    {
        // The skier stays still until CloseTutorial is clicked; afterwards Onboarding is no longer
        // found active and the skier has moved down.
        Assert.Contains("OnboardingLevel: LEVEL 1", Level(0));
        Vector3 start = Skier.transform.position;
        Run("wait 1");
        Assert.Equal(start, Skier.transform.position);
        Run("click CloseTutorial", "wait 1");
        Assert.Null(GameObject.Find("Onboarding"));
        Assert.True(Skier.transform.position.y < start.y);
    }

    [Fact]
    public void SteeringButtonsAndKeysTurnTheSkierAndTheFirstSteerStartsTheLevel()
    {
        Level(0);
        // Steering right also dismisses onboarding; 0.2 s of Right gives 32.5 degrees and a drift
        // toward positive x.
        Run("press Right", "wait 0.2");
        Assert.Null(GameObject.Find("Onboarding"));
        Assert.Equal(32.5f, Skier.currentAngle, 1);
        Assert.True(Skier.transform.position.x > 0);
        // Releasing the button keeps the angle rather than returning it to 0.
        Run("release Right", "wait 0.2");
        Assert.Equal(32.5f, Skier.currentAngle, 1);
        // Holding the A key for 0.5 s steers the other way, past 0 to a negative angle.
        Run("hold A 0.5");
        Assert.True(Skier.currentAngle < 0);
    }

    [Fact]
    public void SteeringStopsAt70DegreesAndTurnsFasterWithCarving()
    {
        Level(0);
        Run("press Right", "wait 2");
        // After 2 s of Right the angle is held near 70; the range allows up to 72.5.
        Assert.InRange(Skier.currentAngle, 70, 72.5f);
        PlayerPrefs.SetInt("Carving", 10);
        Level(0);
        Run("press Left", "wait 0.2");
        // With Carving at 10 the same 0.2 s gives 39 degrees instead of 32.5, which is 1.2 times
        // as far.
        Assert.Equal(-39f, Skier.currentAngle, 1);
    }

    [Fact]
    public void TopSpeedGrowsWithTheSpeedUpgrade()
    {
        Level(0);
        Run("click CloseTutorial", "wait 4");
        // Top speed is about 5.5 after 4 s; with the Speed upgrade at 10 it is about 6.0, half a
        // unit more.
        Assert.InRange(Skier.speed, 5.45f, 5.55f);
        PlayerPrefs.SetInt("Speed", 10);
        Level(0);
        Run("click CloseTutorial", "wait 4");
        Assert.InRange(Skier.speed, 5.95f, 6.05f);
    }

    [Fact]
    public void IceSendsTheSkierStraightDownAndFaster()
    {
        Level(0);
        Run("click CloseTutorial", "wait 4");
        // The first IcesGravel child tagged Ice is chosen; placing the skier 330 above it brings
        // the ice sound within 0.05 s.
        Transform ice = GameObject.Find("IcesGravel").transform.Cast<Transform>().First(p => p.gameObject.tag == "Ice");
        Above(ice, 330);
        Assert.Contains("sound Ice", Run("wait 0.05"));
        Run("press Right", "wait 0.2");
        // On ice, steering still changes currentAngle, but x stays pinned to the ice's x and speed
        // exceeds maxSpeed.
        Assert.Equal(State.uneasy, Skier.currentState);
        Assert.True(Skier.currentAngle > 20);
        Assert.Equal(ice.position.x, Skier.transform.position.x);
        Assert.True(Skier.speed > Skier.maxSpeed);
    }

    [Fact]
    public void GravelSlowsTheSkierAndShakesTheCamera()
    {
        Level(0);
        Run("click CloseTutorial", "wait 4");
        Transform gravel = GameObject.Find("IcesGravel").transform.Cast<Transform>().First(p => p.gameObject.tag == "Gravel");
        Above(gravel, 250);
        Run("wait 0.15");
        // Gravel contact within 0.15 s turns the shake flag on, drops speed under 5 and moves the
        // camera off its origin; one second later the shake is over.
        Assert.True(Control.CameraShake);
        Assert.True(Skier.speed < 5);
        Assert.NotEqual(new Vector3(0, 0), GameObject.Find("Main Camera").transform.localPosition);
        Run("wait 1");
        Assert.False(Control.CameraShake);
    }

    [Fact]
    public void ARampMakesAJumpOverTheGroundAndALandingShake()
    {
        Level(0);
        Run("click CloseTutorial", "wait 4");
        // A negative distance puts the skier 60 below the ramp piece.
        Above(Piece("Jumps", 0), -60);
        Run("wait 0.1");
        Assert.True(Skier.jumping);
        Assert.Equal(State.jump, Skier.currentState);
        // While airborne the skier is put over a rock; the jump raises localScale above 0.5, and
        // no crash is logged.
        Above(Piece("Rocks", 0), 30);
        string shown = Run("wait 0.5");
        Assert.True(Skier.transform.localScale.x > 0.5f);
        Assert.False(Control.CameraShake);
        // By 1.05 s into the jump the skier has landed and the camera shakes.
        shown += Run("wait 0.55");
        Assert.False(Skier.jumping);
        Assert.True(Control.CameraShake);
        Assert.DoesNotContain("crash", shown);
    }

    [Fact]
    public void SkierPictureFollowsStateAndAngle()
    {
        Level(0);
        Assert.Equal("basicDegree0", Sprite("Player"));
        Run("press Right", "wait 0.1");
        // At rest the standing picture shows 0 degrees; 0.1 s of Right shows the CarvingLeft
        // picture for 15 degrees.
        Assert.Equal("CarvingLeftDegree15", Sprite("Player"));
    }

    [Fact]
    public void SpriteBandsSwitchJustPastTheirEdges()
    {
        // Each pair straddles a band edge: 70 still shows 65 while 70.5 shows 70, and -5 shows 0
        // while -5.5 shows minus 5, so a band is entered only past its edge.
        Level(0);
        (State state, float angle, string sprite)[] cases =
        {
            (State.standing, 70, "basicDegree65"), (State.standing, 70.5f, "basicDegree70"),
            (State.standing, -5, "basicDegree0"), (State.standing, -5.5f, "basicMinusDegree5"),
            (State.carvingRight, -45.5f, "CarvingRightMinusDegree45"), (State.dead, 12.5f, "failDegree10"),
            (State.jump, 0, "jumpDegree0"), (State.uneasy, -71, "uneasyMinusDegree70"),
        };
        foreach (var c in cases)
        {
            // State and angle are set directly, and a 0.02 s wait lets the game pick the picture.
            Skier.currentState = c.state;
            Skier.currentAngle = c.angle;
            Run("wait 0.02");
            Assert.Equal(c.sprite, Sprite("Player"));
        }
    }

    [Fact]
    public void ATreeFromTheLevelDataCrashesAndRestarts()
    {
        Level(0);
        Run("click CloseTutorial");
        // Placed 60 above the first tree, the skier crashes within 1 s: a crash sound, a reload of
        // scene 1 and a standing skier.
        Above(Piece("Trees", 0), 60);
        string shown = Run("wait 1");
        Assert.Contains("sound crash", shown);
        Assert.Contains("scene 1", shown);
        Assert.Equal(State.standing, Skier.currentState);
    }

    [Fact]
    public void GateContactsFoldCheckCatchTheWrongSideAndStonesAndMissedFinishRestart()
    {
        Level(0);
        Run("click CloseTutorial", "wait 3");
        Transform gate = Piece("Gates", 0);
        // At x 0, 60 above the first gate, the skier passes it on the proper side: a checkpoint
        // sound and a fold picture that returns to rightGate by 0.5 s.
        Skier.transform.position = new Vector3(0, gate.position.y + 60);
        Assert.Contains("sound checkPoint", Run("wait 0.1"));
        Assert.Equal("rightGateFoldLeft", gate.GetComponent<Image>().sprite.name);
        Run("wait 0.5");
        Assert.Equal("rightGate", gate.GetComponent<Image>().sprite.name);

        Above(Piece("Gates", 1), 60);
        // Shifting 250 left of gate 1 passes it on the wrong side: a sound, the banner scaled to
        // 1, and a reload within the next second.
        Skier.transform.localPosition -= new Vector3(250, 0);
        string shown = Run("wait 0.5");
        Assert.Contains("sound Wrong_side", shown);
        Assert.Equal(1, GameObject.Find("WrongSideBanner").transform.localScale.x);
        Assert.Contains("scene 1", Run("wait 1"));

        // Onboarding shows again after each reload, so CloseTutorial starts the next run.
        Run("click CloseTutorial", "wait 3");
        // A stop sign crashes like a tree.
        Above(Piece("Signs", 0), 50);
        Assert.Contains("sound crash", Run("wait 0.2"));
        Assert.Contains("scene 1", Run("wait 1"));

        Run("click CloseTutorial", "wait 3");
        // A skier 50 above the finish at y -25000 but at x 600, beyond the 550 that the widest
        // level x reaches, misses the finish: the scene reloads and the marker stays at 0.
        Skier.transform.position = new Vector3(600, -24950);
        Assert.Contains("scene 1", Run("wait 1"));
        Assert.Equal(0, PlayerPrefs.GetInt("currentMarkerPos"));
    }

    [Fact]
    public void SharpTurnSoundComesBackWhenSoundIsSwitchedOnAgain()
    {
        Level(0);
        // Sound is off as the sharp turn begins; switching it on mid-turn must bring the slowDown
        // sound within 2.1 s.
        PlayerPrefs.SetInt("Sound", 0);
        Run("press Right", "wait 0.5");
        PlayerPrefs.SetInt("Sound", 1);
        Assert.Contains("sound slowDown", Run("wait 2.1"));
    }

    [Fact]
    public void TimerRunsOnlyWhileSkiingAndPausesFromButtonKeyAndApp()
    {
        Level(0);
        // The clock reads minutes:seconds:milliseconds and starts only once the tutorial closes.
        Assert.Contains("Time: 00:01:016", Run("click CloseTutorial", "wait 1"));
        Run("click Pause", "wait 1");
        // Pausing scales PausePanel to 1 and freezes the clock; after Resume it goes on from
        // 00:01:016 to 00:02:033.
        Assert.Equal(1, GameObject.Find("PausePanel").transform.localScale.x);
        Assert.Equal("00:01:016", Text("Time"));
        Run("click Resume", "wait 1");
        Assert.Equal("00:02:033", Text("Time"));
        // Escape toggles pause, an app pause sets it, and PauseClose clears it.
        Run("key Escape");
        Assert.True(Control.gamePaused);
        Run("key Escape");
        Assert.False(Control.gamePaused);
        Run("pause");
        Assert.True(Control.gamePaused);
        Run("click PauseClose");
        Assert.False(Control.gamePaused);
        // 61217.8333 ms plus the 0.017 s wait is about 61234 ms, which is 1 minute, 1 second and
        // 234 ms.
        Control.milis = 61217.8333;
        Assert.Contains("Time: 01:01:234", Run("wait 0.017"));
    }

    [Fact]
    public void FinishingInTimeShowsTheResultMovesTheMarkerAndGivesAPointOnAnOddLevel()
    {
        Level(1);
        // Marker 1 is shown as LEVEL 2; finishing within 33 s logs the win sound, the best time
        // and the run's time.
        string shown = Run("click CloseTutorial", "wait 33");
        Assert.Contains("sound Win_Result", shown);
        Assert.Contains("LevelCompleted: LEVEL 2", shown);
        Assert.Contains("BestTime: 00:34:673", shown);
        Assert.Contains("YourTimeFinish: " + Text("Time"), shown);
        Assert.Equal(new Vector3(0, 0), GameObject.Find("FinishScreen").transform.localPosition);
        // The marker advances to 2, one upgrade point is given, and the run's milis is stored
        // under 1time, keyed by the level index.
        Assert.Equal(2, PlayerPrefs.GetInt("currentMarkerPos"));
        Assert.Equal(1, PlayerPrefs.GetInt("UpgradePoints"));
        Assert.Equal((float)Control.milis, PlayerPrefs.GetFloat("1time"));
        Assert.True(Find<Button>("Next").enabled);
    }

    [Fact]
    public void ASlowFinishIsRedDisablesNextAndKeepsTheBetterTime()
    {
        // A best of 20000 ms and a clock starting at 20000 make this run slower than the best.
        PlayerPrefs.SetFloat("1time", 20000);
        Level(1);
        Run("click CloseTutorial");
        Control.milis = 20000;
        Run("wait 33");
        // The slow time shows red, Next is disabled and faded to alpha 0.4, the marker, points and
        // best stay as they were, and clicking Next loads no scene.
        Assert.Equal(Color.red, Find<TextMeshProUGUI>("YourTimeFinish").color);
        Assert.False(Find<Button>("Next").enabled);
        Assert.Equal(0.4f, Find<Image>("Next").color.a);
        Assert.Equal(1, PlayerPrefs.GetInt("currentMarkerPos"));
        Assert.Equal(0, PlayerPrefs.GetInt("UpgradePoints"));
        Assert.Equal(20000, PlayerPrefs.GetFloat("1time"));
        Assert.DoesNotContain("scene", Run("click Next", "wait 1"));
    }

    [Fact]
    public void TheUpgradePointComesOnceAndTheLastLevelHasNoNext()
    {
        // Index 49 has no Next and the marker stays put; replaying and finishing again leaves the
        // points at 1.
        Level(49);
        Run("click CloseTutorial", "wait 33");
        Assert.False(Find<Button>("Next").enabled);
        Assert.Equal(49, PlayerPrefs.GetInt("currentMarkerPos"));
        Run("click Replay", "wait 1", "click CloseTutorial", "wait 33");
        Assert.Equal(1, PlayerPrefs.GetInt("UpgradePoints"));
    }

    [Fact]
    public void AfterALevelReplayNextLevelAndBackToTheMenu()
    {
        Level(0);
        Run("click CloseTutorial", "wait 33");
        // Replay reloads the same level; Next loads LEVEL 2 and stores levelToLoad as 1; Menu
        // loads scene 0 without the WelcomeParent screen active.
        Assert.Contains("OnboardingLevel: LEVEL 1", Run("click Replay", "wait 1"));
        Run("click CloseTutorial", "wait 33");
        Assert.Contains("OnboardingLevel: LEVEL 2", Run("click Next", "wait 1"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelToLoad"));
        Assert.Contains("scene 0", Run("click CloseTutorial", "wait 33", "click Menu", "wait 1.5"));
        Assert.Null(GameObject.Find("WelcomeParent"));
    }

    [Fact]
    public void SnowFallsTheCameraStaysUprightTreesAreCutAndTheCameraShakes()
    {
        // Game.Start alone shows the menu, where the Snow layer's offsetMin.y drops by 400 in 1 s.
        Game.Start();
        float snow = Find<RectTransform>("Snow").offsetMin.y;
        Run("wait 1");
        Assert.Equal(snow - 400, Find<RectTransform>("Snow").offsetMin.y, 1);

        Level(0);
        Transform cam = GameObject.Find("Main Camera").transform;
        // A 30 degree camera tilt is back to 0 within 0.1 s.
        cam.rotation = Quaternion.Euler(0, 0, 30);
        Run("wait 0.1");
        Assert.Equal(0, cam.localEulerAngles.z, 3);
        Transform[] forest = GameObject.Find("Forest").transform.Cast<Transform>().ToArray();
        // At x 750 a tree at y -25000 is off, while one at -24000 is on.
        Assert.False(forest.First(t => t.localPosition.Equals(new Vector3(750, -25000))).gameObject.activeSelf);
        Assert.True(forest.First(t => t.localPosition.Equals(new Vector3(750, -24000))).gameObject.activeSelf);
        // With the shake flag set, the camera sits at (20, -20) after 0.02 s.
        Control.CameraShake = true;
        Run("wait 0.02");
        Assert.Equal(new Vector3(20, -20), cam.localPosition);
    }
}
