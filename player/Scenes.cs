// The player's scenes and prefabs: in code, the objects that the game's scenes 0 and 1 held, with their
// fields set as the inspector would, plain quads for art, colliders and the layers the scripts test.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Layer numbers the game scripts test: the finger slicer on 8, jewels on 9, extra elements on
    /// 10, and the bomb and electricity effects on 14.
    /// </summary>
    const int SLICER = 8, JEWELS = 9, EXTRAS = 10, EFFECTS = 14;
    /// <summary>
    /// Prefab objects kept from BuildPrefabs until Scene1 wires them into scene scripts, so
    /// BuildPrefabs has to run first.
    /// </summary>
    static GameObject sparkle, explodeMono, explodeBi, explodeLife, missUp, missDown, flash, sliceFX, textEarned,
        textBonus, textMalus, bombFX, electricityFX, timeSlowFX, partition;
    static GameObject[] jewels, extras;

    static GameObject Obj(string name, Transform parent, float x, float y, float z = 0, bool active = true)
    {
        // The position is local; with the plain, unscaled parents used here a child's world
        // position is its parent's plus its own, and lower z is nearer the camera at z -1.
        var go = new GameObject(name) { active = active };
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static MeshRenderer Quad(string name, Transform parent, float x, float y, float w, float h, float z = 0, bool active = true)
    {
        var go = Obj(name, parent, x, y, z, active);
        // A w by h rectangle centred on the object in the XY plane, corners listed bottom-left,
        // top-left, top-right, bottom-right with matching texture corners; triangles 0-1-3 and
        // 1-2-3 cover it, and SpriteInfo's coordinate arrays use this same corner order.
        go.AddComponent<MeshFilter>().mesh = new Mesh
        {
            vertices = new[] { new Vector3(-w / 2, -h / 2, 0), new Vector3(-w / 2, h / 2, 0), new Vector3(w / 2, h / 2, 0), new Vector3(w / 2, -h / 2, 0) },
            uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) },
            triangles = new[] { 0, 1, 3, 1, 2, 3 },
        };
        // The renderer is returned because that is what the scene scripts are given.
        return go.AddComponent<MeshRenderer>();
    }

    static MeshRenderer Button(string name, Transform parent, float x, float y, float size = 0.07f, bool active = true)
    {
        // Buttons sit at z -0.5, in front of the stage at 0, with a box collider of the face's
        // size and a thin 0.01 depth.
        var r = Quad(name, parent, x, y, size, size, -0.5f, active);
        r.gameObject.AddComponent<BoxCollider>().size = new Vector3(size, size, 0.01f);
        return r;
    }

    static TextMesh Text(string name, Transform parent, float x, float y, string text, bool active = true)
    {
        // Texts also sit at z -0.5, level with the buttons.
        var go = Obj(name, parent, x, y, -0.5f, active);
        go.AddComponent<MeshRenderer>();
        var t = go.AddComponent<TextMesh>();
        t.text = text;
        return t;
    }

    static BoxCollider Box(GameObject go, float w, float h, bool trigger = true, bool enabled = true)
    {
        var c = go.AddComponent<BoxCollider>();
        // Depth is set to the width, so the box is w by h by w; it is a trigger and enabled unless
        // told otherwise.
        c.size = new Vector3(w, h, w);
        c.isTrigger = trigger;
        c.enabled = enabled;
        return c;
    }

    static GameObject Effect(string name, float seconds)
    {
        // Effects are root objects at the origin whose particle system lasts the given seconds,
        // for example 0.5 s for Sparkle.
        var go = Obj(name, null, 0, 0);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<ParticleSystem>().duration = seconds;
        go.AddComponent<ParticleEffect>();
        return go;
    }

    static GameObject Floating(string name, string text)
    {
        var t = Text(name, null, 0, 0, text);
        t.gameObject.AddComponent<TextSlideUp>();
        return t.gameObject;
    }

    // A thrown element: a jewel-sized quad with a disabled trigger box, a rigidbody and a slice handler.
    static SliceHandler Sliceable(string name, int layer, float scale)
    {
        // The quad and its box are 0.0252 a side in local units; scale 5 makes both 0.126, and
        // scale 0 leaves the object with no size at all.
        var r = Quad(name, null, 0, 0, 0.0252f, 0.0252f);
        var go = r.gameObject;
        go.layer = layer;
        go.transform.localScale = new Vector3(scale, scale, scale);
        Box(go, 0.0252f, 0.0252f, true, false);
        // Kinematic, so physics forces and gravity do not move it; the trigger box above starts
        // disabled.
        go.AddComponent<Rigidbody>().isKinematic = true;
        var slice = go.AddComponent<SliceHandler>();
        slice.autoDestruct = true;
        // This reads sliceFX, so every Sliceable call must come after sliceFX is built in
        // BuildPrefabs.
        slice.sliceEffectPrefab = sliceFX.transform;
        return slice;
    }

    /// <summary>
    /// Builds the effects first, then the five jewels and four extras that reference them, then
    /// JewelStart, and only at the end passes every object to Engine.MakeTemplate, once its
    /// references are set.
    /// </summary>
    public static void BuildPrefabs()
    {
        sparkle = Effect("Sparkle", 0.5f);
        explodeMono = Effect("ExplodeMonoColor", 1);
        explodeBi = Effect("ExplodeBiColor", 1);
        explodeLife = Effect("ExplodeLife", 1);
        // The two missed markers are the same 0.06 quad, each carrying JewelMissedEffect.
        missUp = Quad("MissedUp", null, 0, 0, 0.06f, 0.06f).gameObject;
        missUp.AddComponent<JewelMissedEffect>();
        missDown = Quad("MissedDown", null, 0, 0, 0.06f, 0.06f).gameObject;
        missDown.AddComponent<JewelMissedEffect>();
        flash = Quad("JewelFlash", null, 0, 0, 0.0252f, 0.0252f).gameObject;
        // Scaled by the same 5 as jewels A, B, D and E.
        flash.transform.localScale = new Vector3(5, 5, 5);
        flash.AddComponent<JewelFlashEffect>();
        sliceFX = Quad("SliceEffect", null, 0, 0, 0.004f, 0.01f).gameObject;
        sliceFX.AddComponent<SliceEffect>();
        textEarned = Floating("TextEarned", "+$0");
        textBonus = Floating("TextTimeBonus", "+10% time");
        textMalus = Floating("TextTimeMalus", "-50% time");
        bombFX = Quad("BombFX", null, 0, 0, 0.01f, 0.01f).gameObject;
        bombFX.layer = EFFECTS;
        // Starts at zero scale with a 0.005 trigger sphere on the effects layer; the sphere's
        // reach grows as the object is scaled up.
        bombFX.transform.localScale = Vector3.zero;
        var blast = bombFX.AddComponent<SphereCollider>();
        blast.radius = 0.005f;
        blast.isTrigger = true;
        bombFX.AddComponent<BombFXHandler>();
        // A 1.2 by 0.05 bar with a trigger box of the same size on the effects layer; its handler
        // gets the quad's mesh filter.
        electricityFX = Quad("ElectricityFX", null, 0, 0, 1.2f, 0.05f).gameObject;
        electricityFX.layer = EFFECTS;
        Box(electricityFX, 1.2f, 0.05f);
        electricityFX.AddComponent<ElectricityFXHandler>().objectMeshFilter = electricityFX.GetComponent<MeshFilter>();
        timeSlowFX = Quad("TimeSlowFX", null, 0, 0, 0.01f, 0.01f).gameObject;
        timeSlowFX.AddComponent<SlowTimeFX>();
        // A thin 0.002 strip as tall as a jewel's quad.
        partition = Quad("JewelPartition", null, 0, 0, 0.002f, 0.0252f).gameObject;

        jewels = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Names run JewelTypeA to JewelTypeE from 'A' + i; the third, C, is scaled 5.5 and the
            // rest 5.
            var slice = Sliceable("JewelType" + (char)('A' + i), JEWELS, i == 2 ? 5.5f : 5);
            var go = slice.gameObject;
            go.transform.localEulerAngles = new Vector3(0, 180, 0);
            var jewel = go.AddComponent<JewelHandler>();
            // The slice and jewel scripts point at each other, and the jewel also gets the quad's
            // mesh filter and every jewel effect prefab.
            slice.jewelScript = jewel;
            jewel.sliceScript = slice;
            jewel.objectMeshFilter = go.GetComponent<MeshFilter>();
            jewel.sparkleEffectPrefab = sparkle.transform;
            jewel.explodeMonoColorEffectPrefab = explodeMono.transform;
            jewel.explodeBiColorEffectPrefab = explodeBi.transform;
            jewel.missXUpEffectPrefab = missUp.transform;
            jewel.missXDwEffectPrefab = missDown.transform;
            jewel.jewelFlashEffectPrefab = flash.transform;
            jewel.jewelPartitionPrefab = partition.transform;
            jewels[i] = go;
        }
        // Order matters: Scene1 reads extras[0] to extras[3] as hourglass bonus, hourglass malus,
        // bomb and electricity.
        var names = new[] { "HourglassBonus", "HourglassMalus", "PowerUpBomb", "PowerUpElectricity" };
        extras = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // All four extras share scale 5 and the extras layer.
            var slice = Sliceable(names[i], EXTRAS, 5);
            var extra = slice.gameObject.AddComponent<ExtraElementHandler>();
            slice.extraElementScript = extra;
            extra.sliceScript = slice;
            extra.bombFXPrefab = bombFX.transform;
            extra.electricityFXPrefab = electricityFX.transform;
            extra.textTimeBonus10Prefab = textBonus.transform;
            extra.textTimeMalus50Prefab = textMalus.transform;
            extras[i] = slice.gameObject;
        }

        // A sliceable on the jewel layer, but with scale 0 and no JewelHandler, placed 0.05 below
        // the centre.
        var jewelStart = Sliceable("JewelStart", JEWELS, 0);
        jewelStart.transform.localPosition = new Vector3(0, -0.05f, 0);
        // Registered under the resource path "Prefab/JewelStart", so it is fetched by that name
        // rather than through a field.
        Resources.templates["Prefab/JewelStart"] = jewelStart.gameObject;

        foreach (var go in new[] { sparkle, explodeMono, explodeBi, explodeLife, missUp, missDown, flash, sliceFX, textEarned, textBonus,
                     textMalus, bombFX, electricityFX, timeSlowFX, partition, jewelStart.gameObject })
            Engine.MakeTemplate(go);
        foreach (var go in jewels) Engine.MakeTemplate(go);
        foreach (var go in extras) Engine.MakeTemplate(go);
    }

    /// <summary>
    /// Scene 0 holds just one object, carrying the GameLoader script.
    /// </summary>
    public static void Scene0() => Obj("GameLoader", null, 0, 0).AddComponent<GameLoader>();

    public static void Scene1()
    {
        var camera = Obj("MainCamera", null, 0, 0, -1);
        // The tag is what makes this camera Camera.main, which Show uses for view tests and screen
        // positions.
        camera.tag = "MainCamera";
        // Orthographic, a stage unit high at the stage's depth one unit ahead.
        camera.AddComponent<Camera>().orthographicSize = 0.3f;

        var loopObject = Obj("LoopHandler", null, 0, 0);
        var loop = loopObject.AddComponent<LoopHandler>();

        var audioObject = Obj("AudioManager", null, 0, 0);
        var audio = audioObject.AddComponent<AudioManager>();
        // Two separate audio sources on the same object, one assigned to ASMusic and one to
        // ASSounds.
        audio.ASMusic = audioObject.AddComponent<AudioSource>();
        audio.ASSounds = audioObject.AddComponent<AudioSource>();

        var stageObject = Obj("Stage", null, 0, 0);
        var stage = stageObject.AddComponent<StageHandler>();
        var config = stageObject.AddComponent<LevelConfigurator>();
        var generator = stageObject.AddComponent<ElementsGenerator>();
        var score = stageObject.AddComponent<ScoreHandler>();
        // The stage, generator and score scripts start disabled, so their per-frame code does not
        // run until something enables them.
        stage.enabled = generator.enabled = score.enabled = false;
        stage.lvConfigScript = config;
        stage.generatorScript = generator;
        stage.scoreScript = score;
        // Jewel slots A to E take jewels[0] to jewels[4] in order.
        generator.jewelTypeA = jewels[0].transform;
        generator.jewelTypeB = jewels[1].transform;
        generator.jewelTypeC = jewels[2].transform;
        generator.jewelTypeD = jewels[3].transform;
        generator.jewelTypeE = jewels[4].transform;
        generator.hourglassBonus = extras[0].transform;
        generator.hourglassMalus = extras[1].transform;
        generator.powerUpBomb = extras[2].transform;
        generator.powerUpElectricity = extras[3].transform;
        score.textEarnedPrefab = textEarned.transform;
        score.textCombo = Text("TextCombo", null, 0, 0, "x0", false);

        // Stage backgrounds and the in-game HUD.
        stage.bgStaticRenderer = Quad("StageBackground", null, 0, 0, 20, 12, 0.9f, false);
        // Both stage backgrounds lie behind everything, at z 0.9 and 0.8, and start inactive.
        stage.bgChessboardRenderer = Quad("StageChessboard", null, 0, 0, 10, 6, 0.8f, false);
        var lifeUI = Obj("LifePointsUI", null, 0, 0);
        // Three life icons 0.05 apart at y 0.265, all starting inactive.
        stage.lifePoint01Renderer = Quad("Life1", lifeUI.transform, -0.05f, 0.265f, 0.04f, 0.04f, -0.5f, false);
        stage.lifePoint02Renderer = Quad("Life2", lifeUI.transform, 0, 0.265f, 0.04f, 0.04f, -0.5f, false);
        stage.lifePoint03Renderer = Quad("Life3", lifeUI.transform, 0.05f, 0.265f, 0.04f, 0.04f, -0.5f, false);
        var timeUI = Obj("TimeBarUI", null, 0, 0);
        // The time bar's charge and frame sit at x 0.4; the charge is a 0.01 by 0.025 quad at y
        // -0.1, and the frame is 0.23 tall and centred at 0.
        var charge = Quad("TimeBarCharge", timeUI.transform, 0.4f, -0.1f, 0.01f, 0.025f, -0.5f, false);
        stage.timeBarChargeTransform = charge.transform;
        stage.timeBarChargeRenderer = charge;
        stage.timeBarChargeMeshFilter = charge.GetComponent<MeshFilter>();
        var frame = Quad("TimeBarFrame", timeUI.transform, 0.4f, 0, 0.012f, 0.23f, -0.4f, false);
        stage.timeBarFrameRenderer = frame;
        stage.timeBarFrameMeshFilter = frame.GetComponent<MeshFilter>();
        stage.explodeLifeEffectPrefab = explodeLife.transform;
        loop.lifePointsUITransform = lifeUI.transform;
        loop.timeBarUITransform = timeUI.transform;
        // These backing panels at z -0.3 lie behind the HUD items at -0.5 and -0.4.
        loop.eLifeBgRenderer = Quad("LifeBackground", null, 0, 0.265f, 0.2f, 0.06f, -0.3f, false);
        loop.eTimeBgRenderer = Quad("TimeBackground", null, 0.4f, 0, 0.05f, 0.3f, -0.3f, false);

        // The slicer starts at y 10, far from the stage, so it touches nothing until moved; its
        // kinematic rigidbody and 0.01 trigger sphere on the slicer layer give it a body for
        // trigger contacts with the jewels' boxes.
        var slicer = Obj("Slicer", null, 0, 10);
        slicer.layer = SLICER;
        var sphere = slicer.AddComponent<SphereCollider>();
        sphere.radius = 0.01f;
        sphere.isTrigger = true;
        slicer.AddComponent<Rigidbody>().isKinematic = true;
        var finger = slicer.AddComponent<FingerHandler>();
        // The sword trail also starts at y 10 and keeps its points for 0.2 s; SwordEffect gets the
        // slicer's transform and the trail, and the finger handler gets SwordEffect.
        var trailObject = Obj("SwordTrail", null, 0, 10);
        var trail = trailObject.AddComponent<TrailRenderer>();
        trail.time = 0.2f;
        var sword = trailObject.AddComponent<SwordEffect>();
        sword.slicerTransform = slicer.transform;
        sword.objectRenderer = trail;
        finger.swordEffectScript = sword;

        var howTo = Obj("HowToPlay", null, 0, 0).AddComponent<HowToPlayManager>();
        // Nine cards, named HowToCard1 to HowToCard9 for indices 0 to 8, each 0.5 by 0.3 at z -0.6
        // and inactive.
        howTo.howToTransformList = new Transform[9];
        howTo.bgRendererList = new Renderer[9];
        for (int i = 0; i < 9; i++)
        {
            var card = Quad("HowToCard" + (i + 1), null, 0, 0.05f, 0.5f, 0.3f, -0.6f, false);
            howTo.howToTransformList[i] = card.transform;
            howTo.bgRendererList[i] = card;
        }
        // The four element pictures are children of cards 6 to 9 (indices 5 to 8), placed 0.1
        // nearer the camera than their card.
        howTo.element01Renderer = Quad("HowToBomb", howTo.howToTransformList[5], 0, 0, 0.1f, 0.1f, -0.1f);
        howTo.element02Renderer = Quad("HowToElectricity", howTo.howToTransformList[6], 0, 0, 0.1f, 0.1f, -0.1f);
        howTo.element03Renderer = Quad("HowToHourglassBonus", howTo.howToTransformList[7], 0, 0, 0.1f, 0.1f, -0.1f);
        howTo.element04Renderer = Quad("HowToHourglassMalus", howTo.howToTransformList[8], 0, 0, 0.1f, 0.1f, -0.1f);

        // Splash, menu and the black screen the transitions fade.
        loop.eLANBEVIALogoRenderer = Quad("SplashLogo", null, 0, 0, 0.3f, 0.3f, -0.7f);
        // At z -0.8 the black screen lies in front of the splash logo at -0.7, and at 2 by 1.2 it
        // is far larger than any menu item; it starts opaque black.
        var black = Quad("BlackScreen", null, 0, 0, 2, 1.2f, -0.8f);
        black.material.color = new Color(0, 0, 0, 1);
        loop.bgBlackRenderer = black;
        // A small 0.03 by 0.018 quad at z 0.9 whose mesh SinusCurveModifier works on along Y, with
        // scale 0.0005.
        var menuBackground = Quad("MenuBackground", null, 0, 0, 0.03f, 0.018f, 0.9f, false);
        loop.bgStaticRenderer = menuBackground;
        var ripple = menuBackground.gameObject.AddComponent<SinusCurveModifier>();
        ripple.meshFilter = menuBackground.GetComponent<MeshFilter>();
        ripple.axis = SinusCurveModifier.AXIS_Y;
        ripple.scale = 0.0005f;
        loop.bgChessboardRenderer = Quad("MenuChessboard", null, 0, 0, 10, 6, 0.8f, false);
        var title = Quad("GameTitle", null, 0, 0.15f, 10, 3, -0.2f, false);
        // The title starts at zero scale, and the flare below has its renderer disabled as well as
        // its object inactive.
        title.transform.localScale = Vector3.zero;
        loop.eGameTitleRenderer = title;
        var flare = Quad("JewelFlare", null, 0, -0.05f, 0.2f, 0.2f, 0.1f, false);
        flare.enabled = false;
        loop.eJewelFlareRenderer = flare;
        loop.mainUITransform = Obj("MainUI", null, 0, 0).transform;
        var purchase = Button("ButtonRemoveAds", null, -0.33f, 0.2f, 0.01f, false);
        // The 0.01 button is scaled 8 times, so its face and collider become 0.08 wide.
        purchase.transform.localScale = new Vector3(8, 8, 1);
        loop.buttonPurchaseRenderer = purchase;

        // The menubar children's local y -0.25 adds to the bar's -0.3, placing these buttons at y
        // -0.55.
        var menubar = Obj("MainMenubar", null, 0, -0.3f);
        loop.mainMenubarScript = menubar.AddComponent<UITransitionHandler>();
        var bar = menubar.transform;
        // Main menu buttons are 0.09 apart: four on the left from x -0.42 and four on the right
        // from 0.15.
        loop.buttonQuitRenderer = Button("ButtonQuit", bar, -0.42f, -0.25f, active: false);
        loop.buttonClearRenderer = Button("ButtonClearData", bar, -0.33f, -0.25f, active: false);
        loop.buttonMoreGamesRenderer = Button("ButtonMoreGames", bar, -0.24f, -0.25f, active: false);
        loop.buttonSocialGamingRenderer = Button("ButtonLeaderboards", bar, -0.15f, -0.25f, active: false);
        loop.buttonSoundRenderer = Button("ButtonSound", bar, 0.15f, -0.25f, active: false);
        loop.buttonMusicRenderer = Button("ButtonMusic", bar, 0.24f, -0.25f, active: false);
        loop.buttonHowToRenderer = Button("ButtonHowTo", bar, 0.33f, -0.25f, active: false);
        loop.buttonCreditsRenderer = Button("ButtonCredits", bar, 0.42f, -0.25f, active: false);
        // The off overlays share the spots of the sound, music and how-to buttons but sit at z
        // -0.6, in front of the button faces at -0.5.
        loop.buttonSoundOffRenderer = Quad("SoundOff", bar, 0.15f, -0.25f, 0.07f, 0.07f, -0.6f, false);
        loop.buttonMusicOffRenderer = Quad("MusicOff", bar, 0.24f, -0.25f, 0.07f, 0.07f, -0.6f, false);
        loop.buttonHowToOffRenderer = Quad("HowToOff", bar, 0.33f, -0.25f, 0.07f, 0.07f, -0.6f, false);
        var creditsBar = Obj("CreditsMenubar", null, 0, -0.3f);
        loop.creditsMenubarScript = creditsBar.AddComponent<UITransitionHandler>();
        // The credits bar holds only a back button, on the same spot as the credits button of the
        // main bar.
        loop.buttonBackRenderer = Button("ButtonBack", creditsBar.transform, 0.42f, -0.25f, active: false);
        loop.creditsUIInfoTransform = Text("Credits", null, 0, -0.6f, "Credits", false).transform;
        loop.textGameVersion = Text("TextVersion", null, -0.455f, -0.28f, "v1.0", false);
        var sliceText = Text("TextSlice", null, 0, -0.16f, "Slice the jewel!", false);
        // Starts as fully transparent white.
        sliceText.renderer.material.color = new Color(1, 1, 1, 0);
        loop.textSlice = sliceText;
        var loading = Text("TextLoading", null, 0, 0, "Loading...", false);
        // Its object starts inactive and its renderer disabled as well.
        loading.renderer.enabled = false;
        loop.textLoading = loading;

        // In-game buttons and labels.
        var gameUI = Obj("GameUI", null, 0, 0, -0.5f).transform;
        // Pause and resume share one spot, and the menu button mirrors it on the left.
        loop.buttonPauseRenderer = Button("ButtonPause", gameUI, 0.45f, -0.255f, active: false);
        loop.buttonResumeRenderer = Button("ButtonResume", gameUI, 0.45f, -0.255f, active: false);
        loop.buttonMenuRenderer = Button("ButtonMenu", gameUI, -0.45f, -0.255f, active: false);
        loop.buttonSlowTimeRenderer = Quad("ButtonSlowTime", gameUI, 0.45f, 0.0535f, 0.05f, 0.05f, 0, false);
        // The share buttons have no parent and sit 0.1 apart at y -0.2.
        loop.buttonShareSMSRenderer = Button("ButtonShareSMS", null, 0.1f, -0.2f, active: false);
        loop.buttonShareEmailRenderer = Button("ButtonShareEmail", null, 0, -0.2f, active: false);
        loop.textPause = Text("TextPause", null, 0, 0.1f, "Pause", false);
        loop.textGameOver = Text("TextGameOver", null, 0, 0.2f, "Game Over", false);
        loop.textStatLevel = Text("TextStatLevel", null, 0, 0.12f, "", false);
        loop.textStatEarned = Text("TextStatEarned", null, 0, 0.06f, "", false);
        loop.textStatJewelSmashed = Text("TextStatJewelsSmashed", null, 0, 0, "", false);
        loop.textStatComboCount = Text("TextStatComboCount", null, 0, -0.06f, "", false);
        loop.textStatMaxHits = Text("TextStatMaxHits", null, 0, -0.12f, "", false);
        loop.textShare = Text("TextShare", null, 0, -0.15f, "Share", false);
        // Score, level label and level counter are placed at the top left.
        loop.textScore = Text("TextScore", null, -0.5f, 0.27f, "", false);
        loop.textLevel = Text("TextLevel", null, -0.5f, 0.22f, "Level", false);
        loop.textLevelCounter = Text("TextLevelCounter", null, -0.45f, 0.22f, "", false);
        loop.stageScript = stage;
        loop.howToManagerScript = howTo;
        loop.timeslowFXPrefab = timeSlowFX.transform;

        // One object per platform manager script, each at the origin with nothing else on it.
        Obj("AdMobAndroidManager", null, 0, 0).AddComponent<AdMobAndroidManager>();
        Obj("ChartboostAndroidManager", null, 0, 0).AddComponent<ChartboostAndroidManager>();
        Obj("EtceteraAndroidManager", null, 0, 0).AddComponent<EtceteraAndroidManager>();
        Obj("IABAndroidManager", null, 0, 0).AddComponent<IABAndroidManager>();
    }
}
