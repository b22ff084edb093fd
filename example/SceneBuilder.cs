// The host's part of the scene: what the Unity scene and its prefabs held, built in code with
// the game's own scripts and the inspector numbers that make it play as its code describes.
using System;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
    /// <summary>
    /// The screen size goes to Engine.Reset and is reused by Blank, so imgStyleTransRect covers
    /// exactly the whole screen.
    /// </summary>
    public const int ScreenWidth = 1024;
    public const int ScreenHeight = 768;
    /// <summary>
    /// This one lane width is shared by the drum major, footballers, marcher rows, music notes and
    /// the marcher positions below, so all of them line up only while they use this same value.
    /// </summary>
    public const float LaneOffsetX = 3.5f;

    /// <summary>
    /// AudioManager reads its 44 sources in this order; the last 28 follow piccNames.
    /// </summary>
    public static readonly string[] SoundSlots = {
        "drums", "fanfare", "nfos", "whistle", "gameover", "noteD", "noteC", "noteBflat", "noteF",
        "piccNoteBflat", "piccNoteB", "piccNoteC", "nittanyLion", "almaMater", "snareDrum", "trombone",
        "picc As3", "picc As7", "picc As8", "picc B3", "picc C3", "picc C7", "picc C11", "picc C14", "picc C16",
        "picc C27", "picc Cs3", "picc Cs7", "picc D3", "picc D7", "picc D14", "picc D28", "picc Ds3", "picc Ds6",
        "picc Ds7", "picc Ds14", "picc F3", "picc F7", "picc F15", "picc Fs3", "picc G3", "picc G7", "picc G34", "picc Gs10" };

    public static void Build(RuntimePlatform platform, string prefsFile, int seed)
    {
        // Reset must come first. It replaces the object list, input, screen and reports, reseeds
        // Random and loads the prefs, so objects listed before it are forgotten. Its 1/30 s step
        // also sets how Program turns "wait" seconds into frames.
        Engine.Reset(platform, ScreenWidth, ScreenHeight, prefsFile, seed, 1f / 30f);

        // Every inspector value here is set before the first Engine.Frame, which is when each
        // script's Start runs, so Start already sees them.
        GameObject dm = new GameObject("Drum Major");
        DrumMajorRun run = dm.AddComponent<DrumMajorRun>();
        run.laneOffsetX = LaneOffsetX;
        run.startingLane = 6;
        run.accel = new Vector3(0, 20, 20);
        run.jumpSpeedY = 12;
        run.flipRunSpeedZ = 3;
        run.maxFlipWaitTime = 2;
        run.minGameOverZ = 2;
        run.gameOverVel = new Vector3(0, 0, -4);
        run.gameOverRotateX = 90;
        run.runJumpSpeedY = 4.6f;
        run.runJumpGravityLow = 3;
        run.runJumpGravityHigh = 4;
        run.jumpMeterDecrease = 60;
        Clips(dm, "Run", 0.8f, "Whistle2", 1.6f, "WhistleToRun", 0.5f, "Flip1", 1, "Flip2", 1, "Flip3", 1, "Flip4New", 1);
        dm.AddComponent<ParticleSystem>();
        // The box is centred 0.2 above the origin, 0.4 tall and 0.4 across in x and z. The engine
        // sends OnTriggerEnter when it starts to overlap another enabled box.
        Box(dm, 0.2f, 0.4f, 0.4f);
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        // The camera is parented to the drum major, so it follows the drum major's transform.
        camera.transform.parent = dm.transform;

        GameObject master = new GameObject("MasterManager");
        master.AddComponent<MasterManager>();

        GameObject gui = new GameObject("GUIManager");
        GUIManager guiManager = gui.AddComponent<GUIManager>();
        // Each public GUIStyle field of GUIManager gets a style named after the field, with a
        // blank texture from Blank; gsMenuBtn, for example, becomes a 250 by 80 image. That name
        // is what Show prints for a textless button and what the click command matches. Fields of
        // other types are left as they are.
        foreach (FieldInfo f in typeof(GUIManager).GetFields())
        {
            if (f.FieldType == typeof(GUIStyle))
            {
                GUIStyle style = new GUIStyle { name = f.Name };
                style.normal.background = Blank(f.Name);
                f.SetValue(guiManager, style);
            }
        }

        GameObject audio = new GameObject("AudioManager");
        audio.AddComponent<AudioManager>();
        // Each slot gets one AudioSource, added in SoundSlots order with a clip named after the
        // slot. A slot inserted into or removed from that array therefore shifts every later sound
        // by one.
        foreach (string slot in SoundSlots)
        {
            audio.AddComponent<AudioSource>().clip = new AudioClip { name = slot };
        }

        FieldManager field = new GameObject("FieldManager").AddComponent<FieldManager>();
        field.numRows = 6;
        field.zLimit = 8;
        field.farthestZLimit = 1;
        field.zLimitFlip = 8;
        field.farthestZLimitFlip = 1;
        field.maxTimeBeforeColoredRows = 0.25f;
        field.prefabNormal = FieldRow("normal");
        field.prefabPrestart = FieldRow("prestart");
        field.prefabStart = FieldRow("start");
        field.prefabYellow = FieldRow("yellow");
        field.prefabRed = FieldRow("red");
        field.prefabBlue = FieldRow("blue");
        field.prefabNorth = Prefab(new GameObject("End North"));
        field.prefabSouth = Prefab(new GameObject("End South"));

        FootballerManager footballers = new GameObject("FootballerManager").AddComponent<FootballerManager>();
        footballers.zStart = 10;
        footballers.zLimit = 4;
        footballers.laneOffsetX = LaneOffsetX;
        footballers.spawnFreq = 1;
        // The three footballer prefabs differ only in matType, which is 0, 1 and 2; the snowman
        // uses matType 0.
        footballers.prefabs = new[] { Footballer("footballer", 0), Footballer("footballer", 1), Footballer("footballer", 2) };
        footballers.snowmanPrefab = Footballer("snowman", 0);

        MarcherManager marchers = new GameObject("MarcherManager").AddComponent<MarcherManager>();
        marchers.numRows = 4;
        marchers.numObjectsPerRow = 2;
        marchers.zLimit = 6;
        marchers.zLimitFlip = 6;
        marchers.rowSpacing = 2;
        marchers.rowOffsetX = LaneOffsetX;
        marchers.marcherSpacing = 1;
        marchers.rowsInFirstRound = 10;
        marchers.rowsAddedPerRound = 2;
        marchers.farthestZLimit = 14;
        // The same three materials are handed to every marcher in every row.
        Material[] materials = { new Material { name = "blue" }, new Material { name = "white" }, new Material { name = "flag" } };
        string[] rowTypes = { "trombone", "sax", "baritone", "mello", "sousa", "bass drum", "snare drum", "cymbals", "trumpet", "clarinet", "piccolo", "flag", "jette" };
        // There is one row prefab per row type, thirteen in all, made in this order.
        marchers.prefabs = Array.ConvertAll(rowTypes, t => MarcherRow(t, materials));

        MusicNoteManager notes = new GameObject("MusicNoteManager").AddComponent<MusicNoteManager>();
        notes.nextSpawnTimeLow = 1;
        notes.nextSpawnTimeHigh = 3;
        notes.spawnDist = 6;
        notes.marcherRowSpacing = 2;
        notes.laneOffsetX = LaneOffsetX;
        notes.noteOffsetY = 0.5f;
        GameObject note = new GameObject("Music Note");
        note.AddComponent<MusicNote>();
        Box(note, 0, 0.4f, 0.4f);
        notes.prefab = Prefab(note);

        // A single stadium prefab is shared by both bonus managers and the main menu.
        Transform stadium = Prefab(new GameObject("Stadium"));
        BonusFTManager ft = new GameObject("BonusFTManager").AddComponent<BonusFTManager>();
        ft.stadiumPrefab = stadium;
        GameObject twirler = new GameObject("Feature Twirler");
        twirler.AddComponent<FeatureTwirler>();
        Clips(twirler, "FT_Throw1", 1, "FT_Throw2", 1);
        ft.ftPrefab = Prefab(twirler);
        GameObject baton = new GameObject("Baton");
        baton.AddComponent<Baton>();
        GameObject fire = new GameObject("Fire");
        fire.AddComponent<ParticleSystem>();
        // The fire is a child of the baton, so MakePrefab below takes it out of the scene along
        // with it.
        fire.transform.parent = baton.transform;
        ft.batonPrefab = Prefab(baton);

        BonusPiccManager picc = new GameObject("BonusPiccManager").AddComponent<BonusPiccManager>();
        picc.stadiumPrefab = stadium;
        GameObject michelle = new GameObject("Michelle");
        michelle.AddComponent<Michelle>();
        Clips(michelle, "pose1", 1, "pose2", 1, "pose3", 1, "pose4", 1);
        picc.michPrefab = Prefab(michelle);

        new GameObject("MainMenu").AddComponent<MainMenu>().stadiumPrefab = stadium;

        GameObject light = new GameObject("Directional Light");
        light.AddComponent<Light>();
        light.AddComponent<LightScript>();
        new GameObject("Skybox").AddComponent<SkyboxScript>();
        GameObject snow = new GameObject("Snow");
        snow.AddComponent<ParticleSystem>();
        snow.AddComponent<Snow>();
    }

    /// <summary>
    /// A blank placeholder image; its size places the GUI so that no two buttons overlap.
    /// </summary>
    private static Texture2D Blank(string style)
    {
        // Sizes are in pixels. Any style not listed here gets 60 by 50.
        switch (style)
        {
            case "imgStyleBtn1": return new Texture2D(180, 50);
            case "imgStyleCenter": return new Texture2D(586, 400);
            case "imgStyleLeft": return new Texture2D(180, 60);
            case "imgStyleRight": return new Texture2D(230, 60);
            case "imgStyleMeterFill": return new Texture2D(36, 200);
            case "imgStyleMeterBack": case "imgStyleMeterFront": return new Texture2D(60, 220);
            case "imgStyleTitle": return new Texture2D(288, 100);
            case "gsMenuBtn": return new Texture2D(250, 80);
            case "gsGuiLeft": case "gsGuiRight": return new Texture2D(240, 70);
            case "imgStyleTransRect": return new Texture2D(ScreenWidth, ScreenHeight);
            default: return new Texture2D(60, 50);
        }
    }

    /// <summary>
    /// Prefab marks g and all its children as prefabs and removes them from the scene list. After
    /// that Engine.Frame gives them no Start, Update or trigger calls. The Transform is returned
    /// because that is what the managers' prefab fields take.
    /// </summary>
    private static Transform Prefab(GameObject g)
    {
        Engine.MakePrefab(g);
        return g.transform;
    }

    /// <summary>
    /// The arguments alternate a clip name and its length: "Run", 0.8f, "Whistle2", 1.6f adds two
    /// clips. object[] lets whole numbers such as 1 pass, and Convert.ToSingle turns them into 1f.
    /// An odd count or a name that is not a string throws.
    /// </summary>
    private static void Clips(GameObject g, params object[] namesAndLengths)
    {
        Animation a = g.AddComponent<Animation>();
        for (int i = 0; i < namesAndLengths.Length; i += 2)
        {
            a.AddClip((string)namesAndLengths[i], Convert.ToSingle(namesAndLengths[i + 1]));
        }
    }

    /// <summary>
    /// width serves for both x and z, so the box always has a square base; centerY shifts it up
    /// from the object's origin.
    /// </summary>
    private static void Box(GameObject g, float centerY, float height, float width)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.center = new Vector3(0, centerY, 0);
        box.size = new Vector3(width, height, width);
    }

    private static Transform FieldRow(string rowType)
    {
        GameObject g = new GameObject("Field " + rowType);
        Row row = g.AddComponent<Row>();
        row.rowType = rowType;
        row.isAlive = true;
        return Prefab(g);
    }

    private static Transform Footballer(string type, int matType)
    {
        GameObject g = new GameObject(type == "snowman" ? "Snowman" : "Footballer " + matType);
        Footballer f = g.AddComponent<Footballer>();
        f.footballerType = type;
        f.matType = matType;
        f.speedZRange = new Vector2(1, 2);
        Animation a = g.AddComponent<Animation>();
        // Only the footballer type gets a run clip; the snowman keeps an Animation with no clips.
        if (type == "footballer")
        {
            a.AddClip("FootballerRun", 0.6f);
        }
        g.AddComponent<ParticleSystem>();
        // The snowman's box is 0.32 tall and centred on its origin. A footballer's box is 0.55
        // tall and centred 0.1 below its origin.
        Box(g, type == "snowman" ? 0 : -0.1f, type == "snowman" ? 0.32f : 0.55f, 0.4f);
        return Prefab(g);
    }

    private static Transform MarcherRow(string rowType, Material[] materials)
    {
        GameObject row = new GameObject("Row " + rowType);
        MarcherRow script = row.AddComponent<MarcherRow>();
        script.rowType = rowType;
        script.isAlive = true;
        // Each row gets two marchers, matching numObjectsPerRow = 2 above. They sit at local x =
        // 3.5 + 1 = 4.5 and 4.5 + 11 = 15.5, both 0.4 up.
        for (int i = 0; i < 2; i++)
        {
            GameObject m = new GameObject("Marcher");
            m.AddComponent<Marcher>().materials = materials;
            Clips(m, "March", 1);
            m.AddComponent<Renderer>();
            m.transform.parent = row.transform;
            m.transform.localPosition = new Vector3(LaneOffsetX + 1 + i * 11, 0.4f, 0);
        }
        return Prefab(row);
    }
}
