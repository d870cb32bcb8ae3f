// The two scenes as their scene files would hold them: the objects, names and child order that the
// scripts look up, and the public fields they read, wired as the inspector would. Art and sound are
// blank placeholders named after their fields. The screen is 1080 by 1920, centred on 0,0.
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu and Level are the builders the host registers as scenes 0 and 1. Each makes its objects
/// from scratch on every load, through the small helpers above them, and wires the results into the
/// controller scripts' public fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Makes a named object under parent, where null gives a root object. x and y are offsets from
    /// the parent, so a child's screen position is its parent's position plus its own.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
    {
        var o = new GameObject(name);
        // Parenting comes before the position is set, so the offsets are taken relative to the
        // parent.
        o.transform.SetParent(parent);
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    /// <summary>
    /// Returns the text component rather than the object, so callers can store it straight into a
    /// script's text field and still reach the object through gameObject.
    /// </summary>
    static TextMeshProUGUI Text(string name, Transform parent, float x, float y) => Make(name, parent, x, y).AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// A text object left empty here, with a SetLocalizedText component beside it that carries the
    /// string id and the case type. The case type defaults to UNFORMATTED when the caller gives
    /// none.
    /// </summary>
    static void Label(string name, Transform parent, float x, float y, string id, CASE_TYPE caseType = CASE_TYPE.UNFORMATTED)
    {
        GameObject o = Text(name, parent, x, y).gameObject;
        var l = o.AddComponent<SetLocalizedText>();
        l.StringID = id;
        l.caseType = caseType;
    }

    /// <summary>A button with an Image; child 0 is its icon where it has one.</summary>
    static GameObject Button(string name, Transform parent, float x, float y, bool icon = false)
    {
        GameObject o = Make(name, parent, x, y);
        o.AddComponent<Image>();
        o.AddComponent<Button>();
        // The icon is made before anything else is parented to the button, so it is child 0. The
        // Sound and Music buttons in both scenes rely on this and reach it through GetChild(0).
        if (icon) Make(name + "Icon", o.transform).AddComponent<Image>();
        return o;
    }

    /// <summary>
    /// In Menu, the IDs given to these buttons are 0 to 14, each used once.
    /// </summary>
    static GameObject MenuButton(string name, Transform parent, float x, float y, int id, bool icon = false)
    {
        GameObject o = Button(name, parent, x, y, icon);
        o.AddComponent<MenuButtonsUI>().ID = id;
        return o;
    }

    /// <summary>
    /// In Level, the IDs given to these buttons are 0 to 10, each used once. The host's Click calls
    /// onClick on the GameButtons component, and onRelease on a release.
    /// </summary>
    static GameObject GameButton(string name, Transform parent, float x, float y, int id, bool icon = false)
    {
        GameObject o = Button(name, parent, x, y, icon);
        o.AddComponent<GameButtons>().ID = id;
        return o;
    }

    /// <summary>Gives each empty Sprite and AudioClip field a blank placeholder named after it.</summary>
    static T Placeholders<T>(T script)
    {
        // GetFields with no flags sees only public fields. Fields that already hold a value are
        // kept. Callers read sprite fields such as levelAvailable, soundOn and rightGate only
        // after this call, so those reads get a placeholder rather than null.
        foreach (FieldInfo f in typeof(T).GetFields())
            if ((f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip)) && f.GetValue(script) == null)
            {
                // Sprite and AudioClip are built through their parameterless constructors. The
                // cast to Object lets the name be set. That name is the field's name, and it is
                // what the host prints for a clip.
                var placeholder = (Object)System.Activator.CreateInstance(f.FieldType);
                placeholder.name = f.Name;
                f.SetValue(script, placeholder);
            }
        return script;
    }

    /// <summary>The audio manager: its own source for one-shots, child 0 the music, child 1 the
    /// move loop (silent in the menu, which has no skier).</summary>
    static AudioManager Audio(bool moveLoop)
    {
        // Built in this order: the manager's own AudioSource, then MusicSource as child 0, then
        // MoveLoopSource as child 1.
        GameObject o = Make("AudioManager", null);
        o.AddComponent<AudioSource>();
        // The music clip is named here and is not a placeholder, so the host's loop lines call it
        // "music".
        Make("MusicSource", o.transform).AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        AudioSource move = Make("MoveLoopSource", o.transform).AddComponent<AudioSource>();
        // Placeholders runs before moveLoop is read, so in Level the move source gets the
        // placeholder clip named after that field. In Menu the move source keeps no clip, and the
        // host's loop listing skips any source whose clip is null.
        AudioManager manager = Placeholders(o.AddComponent<AudioManager>());
        if (moveLoop) move.clip = manager.moveLoop;
        return manager;
    }

    /// <summary>
    /// The host counts an object as on screen only when it lies within 540 across and 960 up or
    /// down and nothing above it is scaled to zero. The positions chosen here therefore decide what
    /// `look` lists at first. The welcome screen is at the origin and visible. The upgrade and
    /// about screens start out of reach.
    /// </summary>
    public static void Menu()
    {
        AudioManager audio = Audio(false);
        GameObject gm = Make("GM", null);
        MenuController control = Placeholders(gm.AddComponent<MenuController>());
        control.anim = gm.AddComponent<Animator>();
        control.audioManager = audio;
        Transform ui = Make("Canvas", null).transform;
        Make("Snow", ui).AddComponent<SnowingEffect>();

        // Ten levels a mountain, one screen width apart; the map starts on the first mountain.
        control.levelMap = Make("LevelMap", ui, 2160, 0);
        // Worked example: level index 13 is on mountain 13 / 10 = 1 and is odd, so its local x is
        // -2160 + 1080 + 150 = -930, and with the map at 2160 it sits at 1230, off screen. Index 0
        // sits at -150, -650. Levels 0 to 9 alternate between x -150 and 150 and climb from y -650
        // to 700.
        for (int i = 0; i < 50; i++)
        {
            GameObject level = Button("Level" + (i + 1), control.levelMap.transform, -2160 + 1080 * (i / 10) + (i % 2 == 0 ? -150 : 150), -650 + 150 * (i % 10));
            // levelAvailable already holds its placeholder, set by the Placeholders call on the
            // controller above.
            level.GetComponent<Image>().sprite = control.levelAvailable;
            // Level buttons carry MenuButtons with the level index 0 to 49, not MenuButtonsUI. The
            // host's Click calls OnClick on whichever of the two an object has.
            level.AddComponent<MenuButtons>().ID = i;
            // The children of a level button are made in this order: the number text, the time
            // mark, then the upgrade icon.
            Text("Number" + (i + 1), level.transform, 0, 0);
            Make("TimeMark" + (i + 1), level.transform, 40, 40).AddComponent<Image>();
            Make("UpgradeIcon" + (i + 1), level.transform).AddComponent<Image>();
        }
        control.marker = Make("Marker", ui);
        control.marker.AddComponent<Image>();
        control.NameOfMountain = Text("NameOfMountain", ui, 0, 880);
        control.NoOfMedals = Text("NoOfMedals", ui, 400, 880);
        control.requierdTime = Text("RequiredTime", ui, -250, -760);
        Label("BestTimeLabel", ui, 250, -700, LString.BESTTIME, CASE_TYPE.LOWER);
        control.yourTime = Text("YourTime", ui, 250, -760);
        // At 480 across, both map arrows fall inside the 540 half-width the host counts as on
        // screen.
        MenuButton("MapLeft", ui, -480, 0, 12);
        MenuButton("MapRight", ui, 480, 0, 13);
        control.upgradeButton = MenuButton("OpenUpgrades", ui, -380, -880, 10);
        Label("UpgradeLabel", control.upgradeButton.transform, 0, 0, LString.UPGRADE, CASE_TYPE.UPPER);
        // MenuButton returns the object, so the label is parented directly to the Play button. The
        // same pattern is used for Settings and Reset.
        Label("PlayLabel", MenuButton("Play", ui, 0, -880, 14).transform, 0, 0, LString.PLAY, CASE_TYPE.UPPER);
        Label("SettingsLabel", MenuButton("OpenWelcome", ui, 380, -880, 4).transform, 0, 0, LString.SETTINGS, CASE_TYPE.UPPER);

        // The upgrade screen waits off screen to the left.
        control.UpgradeScreen = Make("UpgradeScreen", ui, -1300, 0).AddComponent<Image>();
        Transform up = control.UpgradeScreen.transform;
        Label("UpgradeTitle", up, 0, 600, LString.UPGRADEYOURSKILLS, CASE_TYPE.UPPER);
        string[] skills = { LString.CARVING, LString.SPEED, LString.STABILITY };
        var fills = new GameObject[3];
        var values = new TextMeshProUGUI[3];
        for (int s = 0; s < 3; s++)
        {
            // Rows at y 300, 0 and -300. Each skill's label sits 80 above its row.
            float y = 300 - 300 * s;
            Label(skills[s] + "Label", up, -300, y + 80, skills[s], CASE_TYPE.UPPER_FIRST);
            fills[s] = Make(skills[s] + "Fill", up, 0, y);
            // Ten cells 60 apart, from -270 to 270. Each is white with alpha 0, so it is fully
            // transparent.
            for (int i = 0; i < 10; i++)
                Make(skills[s] + "Fill" + (i + 1), fills[s].transform, -270 + 60 * i, 0).AddComponent<Image>().color = new Color(1, 1, 1, 0);
            values[s] = Text(skills[s] + "Value", up, 380, y);
            // The add buttons get IDs 7, 8 and 9, in the order carving, speed, stability.
            MenuButton("Add" + skills[s], up, 470, y, 7 + s);
        }
        (control.carvingFill, control.speedFill, control.stabilityFill) = (fills[0], fills[1], fills[2]);
        (control.carving, control.speed, control.stability) = (values[0], values[1], values[2]);
        control.upgradePoints = Text("UpgradePoints", up, 0, -450);
        Label("ResetLabel", MenuButton("ResetUpgrades", up, 0, -650, 11).transform, 0, 0, LString.RESET, CASE_TYPE.UPPER);
        // Relative to the upgrade screen at -1300, this button sits at x -850, beyond -540, so the
        // host reports it off screen while the screen waits.
        MenuButton("CloseUpgrades", up, 450, 650, 6);

        // The welcome screen covers the map until it is closed.
        control.welcomeScreenParent = Make("WelcomeParent", ui).AddComponent<Image>();
        control.welcomeScreen = Make("WelcomeScreen", control.welcomeScreenParent.transform);
        Transform welcome = control.welcomeScreen.transform;
        Label("DescLabel", welcome, 0, 300, LString.DESC);
        MenuButton("CloseWelcome", welcome, 0, -200, 0);
        // The icon is found as child 0, which Button guarantees. It gets soundOn's placeholder,
        // filled in earlier by the Placeholders call on the controller.
        MenuButton("Sound", welcome, -200, -500, 2, true).transform.GetChild(0).GetComponent<Image>().sprite = control.soundOn;
        MenuButton("Music", welcome, 0, -500, 3, true).transform.GetChild(0).GetComponent<Image>().sprite = control.musicOn;
        MenuButton("OpenAbout", welcome, 200, -500, 1);

        // The about screen is faded out, below the screen, with its back button off to the left.
        control.aboutScreenParent = Make("AboutParent", ui).AddComponent<Image>();
        // A black backdrop with alpha 0, so it starts fully transparent.
        control.aboutScreenParent.color = new Color(0, 0, 0, 0);
        // At y -3000 the about text is below the -960 limit, so `look` does not show it.
        control.aboutScreen = Make("AboutScreen", control.aboutScreenParent.transform, 0, -3000);
        Label("AboutText", control.aboutScreen.transform, 0, 0, LString.ABOUT);
        // This button is a child of the parent, not of the about screen, so it keeps its own place
        // at x -1000, off screen to the left, whatever the screen does.
        control.backButton = MenuButton("CloseAbout", control.aboutScreenParent.transform, -1000, 800, 5);
    }

    /// <summary>A course piece with its Image and a box collider; tagged, and clearing trees when cut.</summary>
    static GameObject Piece(string name, Transform parent, string tag, float width, float height, bool cut = false, float x = 0, float y = 0)
    {
        // The collider is a box of width by height centred on the object. The Engine stub tests it
        // for overlap every frame while the object is active.
        GameObject o = Make(name, parent, x, y);
        o.tag = tag;
        o.AddComponent<Image>();
        o.AddComponent<Collider2D>().size = new Vector2(width, height);
        // The finish gate, the ice and gravel pieces and the bridge are the pieces made with cut
        // set.
        if (cut) o.AddComponent<CutTrees>();
        return o;
    }

    /// <summary>A gate's flag with the right-side trigger between it and the road and the wide
    /// wrong-side trigger beyond it; side is 1 for a gate right of the road.</summary>
    static GameObject Gate(string name, Transform parent, Sprite sprite, int side)
    {
        // Worked example for side 1: the flag spans -120 to 120, the right-side trigger spans -370
        // to -30, and the wrong-side trigger spans 30 to 1230. Side -1 mirrors all three, so the
        // road side is always where the right-side trigger lies.
        GameObject gate = Piece(name, parent, "foldGate", 240, 40);
        gate.GetComponent<Image>().sprite = sprite;
        Piece("RightSide", gate.transform, "rightSide", 340, 20, false, -200 * side);
        Piece("WrongSide", gate.transform, "wrongSide", 1200, 20, false, 630 * side);
        return gate;
    }

    public static void Level()
    {
        AudioManager audio = Audio(true);
        GameObject gm = Make("GM", null);
        GameController control = Placeholders(gm.AddComponent<GameController>());
        control.anim = gm.AddComponent<Animator>();
        control.audioManager = audio;

        // The course: the skier above the road's first point, which maps to 0,0; the road runs
        // down to the bottom bound.
        Transform world = Make("World", null).transform;
        // The player starts 200 above the World origin, which is where the road's first point
        // maps.
        GameObject player = Make("Player", world, 0, 200);
        player.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        player.AddComponent<Image>();
        player.AddComponent<PlayerMovementControl>();
        // Placeholders runs here so that rightGate and leftGate hold sprites before the gates
        // below read them.
        PlayerCollisionControl contacts = Placeholders(player.AddComponent<PlayerCollisionControl>());
        Placeholders(player.AddComponent<PlayerAnimationControl>()).audioManager = audio;
        // The Engine stub sizes boxes from size alone and ignores scale, so this box is 40 by 40
        // despite the half scale set above.
        player.AddComponent<Collider2D>().size = new Vector2(40, 40);
        // The camera is a child of the player, so it moves with the player, and CameraFollow is
        // also given the player as its target.
        GameObject cam = Make("Main Camera", player.transform);
        control.mainCam = cam.AddComponent<Camera>();
        cam.AddComponent<CameraFollow>().target = player.transform;
        Make("RightFootTrail", player.transform);
        Make("LeftFootTrail", player.transform);
        Make("SpeedEffect", player.transform);

        SpawningController spawner = Make("Spawner", world).AddComponent<SpawningController>();
        spawner.parent = world.gameObject;
        spawner.topBound = Make("TopBound", world).transform;
        // Together the bounds span 1100 across, from -550 to 550, and 25000 down from the top at
        // 0.
        spawner.botBound = Make("BotBound", world, 0, -25000).transform;
        spawner.leftBound = Make("LeftBound", world, -550).transform;
        spawner.rightBound = Make("RightBound", world, 550).transform;
        spawner.rockParent = Make("Rocks", world).transform;
        spawner.jumpsParent = Make("Jumps", world).transform;
        spawner.gatesParent = Make("Gates", world).transform;
        spawner.signsParent = Make("Signs", world).transform;
        spawner.icesGravelParent = Make("IcesGravel", world).transform;
        spawner.finalGateParent = Make("FinalGate", world).transform;
        spawner.treesParent = Make("Trees", world);
        spawner.trees = Make("Forest", world);
        // Worked count: x takes 11 values from -1250 to 1250, and y takes 108 values from 750 to
        // -26000, giving 1188 trees. The grid reaches past the side bounds and 1000 below the
        // bottom bound.
        for (int x = -1250; x <= 1250; x += 250)
            for (int y = 750; y >= -26000; y -= 250)
                Piece("Tree", spawner.trees.transform, "Trees", 100, 100, false, x, y);
        // The `as` cast gives null if what is loaded is not a TextAsset.
        spawner.textJson = Resources.Load("levels") as TextAsset;

        // Prefabs lie in an inactive holder, out of the scene's messages and contacts.
        Transform prefabs = Make("Prefabs", null).transform;
        // Deactivating the holder at once leaves every prefab below it inactive in the hierarchy,
        // so the Engine stub does not wake their scripts, such as CutTrees.
        prefabs.gameObject.SetActive(false);
        spawner.stones = new List<GameObject> { Piece("Stone1", prefabs, "Stone", 80, 80), Piece("Stone2", prefabs, "Stone", 100, 100) };
        spawner.RightGate = Gate("RightGate", prefabs, contacts.rightGate, 1);
        spawner.leftGate = Gate("leftGate", prefabs, contacts.leftGate, -1);
        spawner.FinishGate = Piece("FinishGate", prefabs, "Untagged", 1600, 300, true);
        // The Finish trigger spans -250 to 250. The two MissedFinish triggers span 250 to 1050 and
        // -1050 to -250. The Engine stub uses strict comparisons, so the shared edges at 250 and
        // -250 do not count as overlap.
        Piece("Finish", spawner.FinishGate.transform, "Finish", 500, 20);
        Piece("MissedFinish", spawner.FinishGate.transform, "MissedFinish", 800, 20, false, -650);
        Piece("MissedFinish", spawner.FinishGate.transform, "MissedFinish", 800, 20, false, 650);
        spawner.ice = new List<GameObject> { Piece("Ice1", prefabs, "Ice", 200, 600, true), Piece("Ice2", prefabs, "Ice", 260, 900, true) };
        spawner.gravel = new List<GameObject> { Piece("Gravel1", prefabs, "Gravel", 200, 400, true), Piece("Gravel2", prefabs, "Gravel", 240, 600, true) };
        spawner.Bridge = Piece("Bridge", prefabs, "Jump", 200, 100, true);
        spawner.StopSign = Piece("StopSign", prefabs, "Stone", 60, 60);
        spawner.treesPrefabs = new List<GameObject> { Piece("Tree1", prefabs, "Trees", 100, 100), Piece("Tree2", prefabs, "Trees", 140, 140) };

        Transform ui = Make("Canvas", null).transform;
        control.ps = Make("Snow", ui).AddComponent<ParticleSystem>();
        control.yourTime = Text("Time", ui, 0, 880);
        GameButton("Left", ui, -400, -800, 0);
        GameButton("Right", ui, 400, -800, 1);
        GameButton("Pause", ui, 460, 880, 8);

        // The onboarding group sits at the origin, so it is on screen from the first frame.
        control.Onboarding = Make("Onboarding", ui);
        control.onboardingLevel = Text("OnboardingLevel", control.Onboarding.transform, 0, 300);
        Label("OnboardingText", control.Onboarding.transform, 0, 0, LString.ONBOARDING);
        GameButton("CloseTutorial", control.Onboarding.transform, 0, -300, 10);

        // The pause backdrop is faded out and the pause panel scaled to nothing until shown.
        control.pauseBg = Make("PauseBg", ui).AddComponent<Image>();
        // A black backdrop with alpha 0.
        control.pauseBg.color = new Color(0, 0, 0, 0);
        control.pause = Make("PausePanel", ui);
        // The host's visibility check walks up through the parents, so scale zero here hides the
        // Resume, PauseClose, Sound and Music buttons from clicks and from `look` until the scale
        // changes.
        control.pause.transform.localScale = new Vector3(0, 0, 0);
        Label("PauseLabel", control.pause.transform, 0, 400, LString.PAUSE, CASE_TYPE.UPPER);
        GameButton("Resume", control.pause.transform, 0, 100, 2);
        GameButton("PauseClose", control.pause.transform, 400, 400, 3);
        GameButton("Sound", control.pause.transform, -150, -200, 5, true).transform.GetChild(0).GetComponent<Image>().sprite = control.soundOn;
        GameButton("Music", control.pause.transform, 150, -200, 6, true).transform.GetChild(0).GetComponent<Image>().sprite = control.musicon;

        // The finish screen waits above the screen.
        control.finishScreen = Make("FinishScreen", ui, 0, 2500);
        Transform finish = control.finishScreen.transform;
        control.levelCompleted = Text("LevelCompleted", finish, 0, 500);
        Label("YourTimeLabel", finish, 0, 300, LString.YOURTIME, CASE_TYPE.UPPER);
        control.yourTimeFinish = Text("YourTimeFinish", finish, 0, 200);
        control.bestTime = Text("BestTime", finish, 0, 0);
        GameButton("Replay", finish, -300, -500, 4, true);
        control.nextButton = GameButton("Next", finish, 0, -500, 9, true);
        GameButton("Menu", finish, 300, -500, 7, true);

        control.wrongSide = Make("WrongSideBanner", ui);
        // Scaled to zero in the same way as the pause panel, so the banner and its label count as
        // off screen.
        control.wrongSide.transform.localScale = new Vector3(0, 0, 0);
        Label("WrongSideLabel", control.wrongSide.transform, 0, 0, LString.WRONGSIDE, CASE_TYPE.UPPER);
    }
}
