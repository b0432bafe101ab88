/*
 * Checks, in this process, the rules the scene's scripts keep for scoring, level tiers, spawn
 * slots, blasts, extras, the stage, audio and the how-to cards. Every script keeps its state in
 * statics that are shared with the other class of the "scene" collection, so each test first sets
 * every static it reads. Time passes only through Frames, which calls a component's Update with a
 * fixed deltaTime, and Printed catches what the audio writes to the console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static LevelConfigurator;
using static Scene;

// The rules the jobs rest on, through the scripts of the scene loaded in this process.
[Collection("scene")]
public class RulesTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test and clears the
    /// pause flag, the game-over flag and the time scale that an earlier test may have left set.
    /// </summary>
    public RulesTests()
    {
        LoopHandler.gameInPause = LoopHandler.needGameOverState = false;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Sets deltaTime once, then calls update count times. With the default of 0.0625 s, 16 frames
    /// make one second, so 80 frames are exactly 5 s.
    /// </summary>
    static void Frames(Action update, int count, float deltaTime = 0.0625f)
    {
        Time.deltaTime = deltaTime;
        for (int i = 0; i < count; i++) update();
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter while the action runs and restores it in finally, so a
    /// throwing action doesn't leave the console redirected.
    /// </summary>
    static string Printed(Action action)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); } finally { Console.SetOut(console); }
        return printed.ToString();
    }

    [Fact]
    public void ComboHitsMultiplyTheBaseAndTheScoreNeverGoesBelowZero()
    {
        var score = Find<ScoreHandler>("Stage");
        score.Init();
        // Three combo hits of base 10 give 10×1 + 10×2 + 10×3 = 60. The last earned label, the
        // newest TextMesh under the stage, shows the third hit's +$30.
        for (int i = 0; i < 3; i++) ScoreHandler.ComputeScore(10, true, Vector3.zero);
        Assert.Equal((60f, 3), (ScoreHandler.currentScore, ScoreHandler.currentHitsCombo));
        var earned = Stage.GetComponentsInChildren(typeof(TextMesh)).Last();
        Assert.Equal("+$30", ((TextMesh)earned).text);
        // 60 − 100 would be −40, but the score stops at 0.
        ScoreHandler.ComputeScore(-100, false, Vector3.zero);
        Assert.Equal(0, ScoreHandler.currentScore);
    }

    [Fact]
    public void AComboClosesAfterFiveSecondsAndCountsOnlyChainsOfTwoOrMore()
    {
        var score = Find<ScoreHandler>("Stage");
        score.Init();
        ScoreHandler.ComputeScore(1, true, Vector3.zero);
        // After 80 frames, exactly 5 s, the single hit is still an open chain. The 81st frame, at
        // 5.0625 s, closes it.
        Frames(score.Update, 80);
        Assert.Equal(1, ScoreHandler.currentHitsCombo);
        Frames(score.Update, 1);
        // A closed chain of one raises the best chain to 1 but isn't counted as a combo.
        Assert.Equal((0, 0, 1), (ScoreHandler.currentHitsCombo, ScoreHandler.comboCount, ScoreHandler.maxHitsCount));
        ScoreHandler.ComputeScore(1, true, Vector3.zero);
        ScoreHandler.ComputeScore(1, true, Vector3.zero);
        // Two hits closed after 81 frames make one combo, with a best chain of 2.
        Frames(score.Update, 81);
        Assert.Equal((0, 1, 2), (ScoreHandler.currentHitsCombo, ScoreHandler.comboCount, ScoreHandler.maxHitsCount));
    }

    /// <summary>
    /// Reads back which tier LevelUp picked from values that set each tier apart. The checks run
    /// from tier 10 downward and the first match wins: a GENERATION_TTL of 1 means 10, otherwise a
    /// PARALLEL_MAX_ELEMENTS of 5 means 9, and so on down to 1 when nothing matches.
    /// </summary>
    static int Tier() =>
        GENERATION_TTL == 1f ? 10 : PARALLEL_MAX_ELEMENTS == 5 ? 9 : PARALLEL_MIN_ELEMENTS == 3 ? 8 : GENERATION_TTL == 1.5f ? 7
        : RANDOM_GEN_PREF == 0 ? 6 : WAVE_GEN_PREF == 0 ? 5 : PARALLEL_GEN_PREF == 40 ? 4 : POS_DOWN_PREF == 80 ? 3 : HORI_PREF == 100 ? 2 : 1;

    /// <summary>
    /// Each row pairs a level with the only tiers it may draw. For example, levels 1 and 3 draw
    /// from 1–2, and levels 14 and 15 share tier 9.
    /// </summary>
    [Theory]
    [InlineData(1, new[] { 1, 2 })]
    [InlineData(3, new[] { 1, 2 })]
    [InlineData(4, new[] { 4, 5, 6 })]
    [InlineData(8, new[] { 4, 5, 6 })]
    [InlineData(14, new[] { 8, 9 })]
    [InlineData(15, new[] { 9, 10 })]
    public void EachLevelDrawsATierOfItsBandWhoseWeightsAddUpTo100(int level, int[] tiers)
    {
        var config = Find<LevelConfigurator>("Stage");
        var drawn = new System.Collections.Generic.SortedSet<int>();
        // Forty seeds give forty draws. Reseeding UnityEngine.Random before each one makes every
        // draw repeatable, and the SortedSet keeps the distinct tiers in ascending order.
        for (int seed = 0; seed < 40; seed++)
        {
            UnityEngine.Random.source = new System.Random(seed);
            StageHandler.currentLevel = level;
            config.LevelUp();
            drawn.Add(Tier());
            // Whatever tier came up, each group of weights must share out exactly 100.
            Assert.Equal(100, MIN_HEIGHT_PREF + MID_HEIGHT_PREF + MAX_HEIGHT_PREF);
            Assert.Equal(100, PARALLEL_GEN_PREF + WAVE_GEN_PREF + RANDOM_GEN_PREF);
            Assert.Equal(100, POS_DOWN_PREF + POS_UP_PREF);
            Assert.Equal(100, JEWEL_TYPE_A_PREF + JEWEL_TYPE_B_PREF + JEWEL_TYPE_C_PREF + JEWEL_TYPE_D_PREF + JEWEL_TYPE_E_PREF + HOURGLASS_BONUS_PREF + HOURGLASS_MALUS_PREF + POWERUP1_PREF + POWERUP2_PREF);
            Assert.Equal(100, MONO_RED_PREF + MONO_BLUE_PREF + MONO_GREEN_PREF + MONO_YELLOW_PREF + MONO_PURPLE_PREF + RED_BLUE_PREF + RED_GREEN_PREF + RED_YELLOW_PREF + RED_PURPLE_PREF
                + BLUE_GREEN_PREF + BLUE_YELLOW_PREF + BLUE_PURPLE_PREF + GREEN_YELLOW_PREF + GREEN_PURPLE_PREF + YELLOW_PURPLE_PREF);
            Assert.Equal(100, VERT_PREF + HORI_PREF + DIALX_PREF + DIARX_PREF);
        }
        // The set and the array are compared in order, so the band must be drawn in full and
        // nothing outside it may appear.
        Assert.Equal(tiers, drawn);
    }

    /// <summary>
    /// Tuple assignment sets the five free flags in slot order, A to E.
    /// </summary>
    static void Slots(bool a, bool b, bool c, bool d, bool e) =>
        (ElementsGenerator.isPosSlotAFree, ElementsGenerator.isPosSlotBFree, ElementsGenerator.isPosSlotCFree, ElementsGenerator.isPosSlotDFree, ElementsGenerator.isPosSlotEFree) = (a, b, c, d, e);

    // The slot tags of the elements the action spawned, in order.
    static string[] Spawned(Action action)
    {
        // Snapshots the stage's transforms first. Except then leaves only what the action added,
        // and the SLOT_ tag filter keeps just the spawned elements.
        var before = Stage.GetComponentsInChildren(typeof(Transform));
        action();
        return Stage.GetComponentsInChildren(typeof(Transform)).Except(before).Select(t => t.tag).Where(t => t.StartsWith("SLOT_")).ToArray();
    }

    static ElementsGenerator PlainJewels()
    {
        // Seed 3 makes the generator's draws the same from test to test.
        UnityEngine.Random.source = new System.Random(3);
        Find<LevelConfigurator>("Stage").Clear();
        return Generator;
    }

    [Fact]
    public void RandomSpawnsGoOnlyIntoFreeSlotsAndParallelOnesIntoTheLeftmost()
    {
        var generator = PlainJewels();
        // Only B and D are free, yet twenty random spawns yield just one element in each, so a
        // filled slot isn't chosen again.
        Slots(false, true, false, true, false);
        var random = Spawned(() => { for (int i = 0; i < 20; i++) generator.generateElement(ElementsGenerator.GENERATION_RANDOM); });
        Assert.Equal(new[] { "SLOT_B", "SLOT_D" }, random.OrderBy(t => t));
        // With B to E free, two parallel spawns land in B and then C, the leftmost free slots, in
        // that order.
        Slots(false, true, true, true, true);
        Assert.Equal(new[] { "SLOT_B", "SLOT_C" }, Spawned(() => { for (int i = 0; i < 2; i++) generator.generateElement(ElementsGenerator.GENERATION_PARALLEL); }));
    }

    [Fact]
    public void AWaveStepsAcrossTheSlotsAndSkipsABusyOne()
    {
        var generator = PlainJewels();
        (WAVE_GEN_PREF, RANDOM_GEN_PREF, PARALLEL_GEN_PREF, WAVE_MIN_ELEMENTS, WAVE_MAX_ELEMENTS, GENERATION_TTL) = (100, 0, 0, 5, 5, 0.1f);
        // The weights leave only waves, each of exactly five elements, with a GENERATION_TTL of
        // 0.1. Init comes after these are set.
        generator.Init();
        ElementsGenerator.isPosSlotCFree = false;
        // 60 frames are 3.75 s. With C busy, the wave must fill the other four slots, either left
        // to right or right to left.
        var wave = Spawned(() => Frames(generator.Update, 60));
        generator.Clear();
        Assert.Contains(string.Join(" ", wave), new[] { "SLOT_A SLOT_B SLOT_D SLOT_E", "SLOT_E SLOT_D SLOT_B SLOT_A" });
    }

    [Fact]
    public void ASlotFreedByASliceOrAMissIsUsedAgain()
    {
        var generator = PlainJewels();
        // Only B is free, so each spawn must land there, and the next one can come only after B is
        // freed again.
        Slots(false, true, false, false, false);
        StageHandler.playerLifePoints = 3;
        JewelHandler Next()
        {
            var before = Stage.GetComponentsInChildren(typeof(JewelHandler));
            // Makes up to three tries and stops once B is taken. If B never came free, nothing
            // would spawn and the check would fail rather than loop.
            Assert.Equal(new[] { "SLOT_B" }, Spawned(() => { for (int i = 0; i < 3 && ElementsGenerator.isPosSlotBFree; i++) generator.generateElement(ElementsGenerator.GENERATION_RANDOM); }));
            return (JewelHandler)Stage.GetComponentsInChildren(typeof(JewelHandler)).Except(before).Single();
        }
        var sliced = Next();
        Ready(sliced.sliceScript);
        sliced.sliceScript.SliceObject(new Vector3(0, 1, 0));
        var missed = Next();
        // Becoming visible and then invisible without a slice is a miss. It costs one life, 3 to
        // 2, and still frees B for the third spawn.
        missed.OnBecameVisible();
        missed.OnBecameInvisible();
        Assert.Equal(2, StageHandler.playerLifePoints);
        Next();
    }

    [Fact]
    public void ABlastScoresAJewelOnceAndItFadesOutThenFreesItsSlot()
    {
        Find<ScoreHandler>("Stage").Init();
        StageHandler.playerState = StageHandler.LIVE;
        var jewel = Spawn<JewelHandler>(Generator.jewelTypeB);
        // The jewel is tagged as if it sat in slot E, and E is marked busy to match.
        jewel.tag = StageHandler.SLOT_E;
        ElementsGenerator.isPosSlotEFree = false;
        jewel.OnBecameVisible();
        Frames(jewel.Update, 1, 0.01f);
        var slicer = new GameObject("Finger") { layer = StageHandler.SLICER_FINGER }.AddComponent<SphereCollider>();
        var blast = new GameObject("Blast") { layer = StageHandler.SPECIAL_EFFECTS }.AddComponent<SphereCollider>();
        // A touch on the slicer finger's layer scores nothing. Only the blast layer scores, and a
        // second blast on the same jewel adds nothing: one jewel, one point.
        jewel.OnTriggerEnter(slicer);
        Assert.Equal(0, ScoreHandler.jewelsCount);
        jewel.OnTriggerEnter(blast);
        jewel.OnTriggerEnter(blast);
        Assert.Equal((1, 1f), (ScoreHandler.jewelsCount, ScoreHandler.currentScore));
        // Eight frames are 0.5 s, when the jewel is about half faded and its slot is still busy.
        // After eight more frames, one engine frame lets the destroy take effect: the Unity null
        // check sees the jewel gone, and E is free.
        Frames(jewel.Update, 8);
        Assert.InRange(jewel.renderer.material.color.a, 0.4f, 0.6f);
        Assert.False(ElementsGenerator.isPosSlotEFree);
        Frames(jewel.Update, 8);
        Engine.Frame(0);
        Assert.True(jewel == null);
        Assert.True(ElementsGenerator.isPosSlotEFree);
    }

    [Fact]
    public void HourglassesMoveTheChargeWithinItsBoundsAndPowerUpsScoreAHundred()
    {
        Find<ScoreHandler>("Stage").Init();
        ExtraElementHandler Extra(Transform prefab, int type)
        {
            var extra = Spawn<ExtraElementHandler>(prefab);
            extra.type = type;
            return extra;
        }
        StageHandler.playerTimeCharge = 0.95f;
        // 0.95 plus the bonus is held at the top bound of 1, and the bonus scores 50.
        Extra(Generator.hourglassBonus, ExtraElementHandler.HOURGLASS_BONUS).ApplyEffect();
        Assert.Equal((1f, 50f), (StageHandler.playerTimeCharge, ScoreHandler.currentScore));
        StageHandler.playerTimeCharge = 0.3f;
        Extra(Generator.hourglassMalus, ExtraElementHandler.HOURGLASS_MALUS).ApplyEffect();
        // From 0.3, the malus leaves the charge at its floor of 0.01, not below.
        Assert.Equal(0.01f, StageHandler.playerTimeCharge);
        var bomb = Extra(Generator.powerUpBomb, ExtraElementHandler.BOMB);
        // The bomb adds 100 to the 50 already scored and leaves a BombFXHandler beside it under
        // its holder.
        bomb.ApplyEffect();
        Assert.Equal(150, ScoreHandler.currentScore);
        Assert.Contains(bomb.transform.parent.GetComponentsInChildren(typeof(BombFXHandler)), c => c != null);
    }

    [Fact]
    public void LivesHideTheirIconsTheLevelTimerKeepsItsOvershootAndClearingResetsTheStage()
    {
        var stage = Stage;
        // Runs Clear and one frame first, so Init starts from a cleared stage with the how-to
        // cards off.
        stage.Clear();
        Frames(stage.Update, 1);
        LoopHandler.enableHowToPlay = 0;
        stage.Init();
        var duration = StageHandler.LEVEL_DURATION;
        // A 0.15 s level with nine frames (0.5625 s) must reach level 4. The duration is restored
        // before the check, so a failure doesn't leave it short for later tests.
        StageHandler.LEVEL_DURATION = 0.15f;
        Frames(stage.Update, 9);
        StageHandler.LEVEL_DURATION = duration;
        Assert.Equal((StageHandler.LIVE, 4), (StageHandler.playerState, StageHandler.currentLevel));

        // With two lives left, the first icon is hidden and the other two are shown, and a life
        // explosion is added under the stage.
        StageHandler.playerLifePoints = 2;
        Frames(stage.Update, 1);
        Assert.Equal((false, true, true), (stage.lifePoint01Renderer.enabled, stage.lifePoint02Renderer.enabled, stage.lifePoint03Renderer.enabled));
        Assert.Contains(stage.GetComponentsInChildren(typeof(Transform)), t => t.name == "ExplodeLife(Clone)");

        StageHandler.playerTimeSlowEnable = true;
        // Slow time drains 0.0125 per 0.0625 s frame, 0.2 per second, taking 0.05 to 0.0375. Three
        // more frames would reach 0, so the charge stops at 0.01 and slowing turns off.
        StageHandler.playerTimeCharge = 0.05f;
        Frames(stage.Update, 1);
        Assert.Equal(0.0375f, StageHandler.playerTimeCharge, 4);
        Frames(stage.Update, 3);
        Assert.Equal((0.01f, false), (StageHandler.playerTimeCharge, StageHandler.playerTimeSlowEnable));
        // A full charge sets the bar's y scale to 8.8.
        StageHandler.playerTimeCharge = 1f;
        Frames(stage.Update, 1);
        Assert.Equal(8.8f, stage.timeBarChargeTransform.localScale.y, 3);

        // With no lives, the player is DEAD and the last icon is hidden too.
        StageHandler.playerLifePoints = 0;
        Frames(stage.Update, 1);
        Assert.Equal(StageHandler.DEAD, StageHandler.playerState);
        Assert.False(stage.lifePoint03Renderer.enabled);

        // ClearFinal, Clear and one frame bring every stage static back to NONE and the charge to
        // 1, and disable the component.
        stage.ClearFinal();
        stage.Clear();
        Frames(stage.Update, 1);
        Assert.Equal((StageHandler.NONE, StageHandler.NONE, StageHandler.NONE, StageHandler.NONE, 1f), (StageHandler.stageState, StageHandler.currentLevel, StageHandler.lastLevel, StageHandler.playerLifePoints, StageHandler.playerTimeCharge));
        Assert.False(stage.enabled);
    }

    [Fact]
    public void ThrottledSoundsPlayOncePerGapAndTheMusicFadesOutAndIn()
    {
        var audio = Find<AudioManager>("AudioManager");
        LoopHandler.enableSound = LoopHandler.enableMusic = 1;
        // Unloads and reloads the in-game assets with sound and music on before any plays are
        // counted.
        AudioManager.UnloadInGameAssets();
        AudioManager.LoadInGameAssets();
        // Two plays at once and a third 5 frames (0.3125 s) later print the clip only once.
        // Splitting on its name and subtracting one counts its occurrences.
        Assert.Equal(1, Printed(() =>
        {
            AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_FAILURE);
            AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_FAILURE);
            Frames(audio.Update, 5);
            AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_FAILURE);
        }).Split("echo_snare").Length - 1);
        // One more frame, 0.375 s after the first play, lets it through again, so the gap lies
        // between those two times.
        Assert.Contains("echo_snare", Printed(() => { Frames(audio.Update, 1); AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_FAILURE); }));

        audio.ASMusic.volume = 1;
        // The fade-out loses 0.375 per frame, 1 to 0.25 in two frames. The third frame would pass
        // 0, so it pauses the music and ends the fade.
        AudioManager.PauseMusic();
        Frames(audio.Update, 2);
        Assert.Equal(0.25f, audio.ASMusic.volume, 3);
        Assert.Contains("[music] pause", Printed(() => Frames(audio.Update, 1)));
        Assert.Equal(AudioManager.NONE, AudioManager.fadeState);
        // Playing again fades in more slowly: 0.5 four frames after the play, then full volume
        // with no fade after four more.
        AudioManager.PlayMusic(AudioManager.MENU_MUSIC);
        Assert.Contains("[music] play", Printed(() => Frames(audio.Update, 1)));
        Frames(audio.Update, 4);
        Assert.Equal(0.5f, audio.ASMusic.volume, 3);
        Frames(audio.Update, 4);
        Assert.Equal((1f, AudioManager.NONE), (audio.ASMusic.volume, AudioManager.fadeState));
    }

    [Fact]
    public void HowToCardsShowOneAtATimeAndTheTutorialEndsWhenAllAreSeen()
    {
        var howTo = Find<HowToPlayManager>("HowToPlay");
        LoopHandler.enableHowToPlay = 1;
        // Card 0 is marked 1 and the rest 0. After Init and Clear, the game neither pauses nor
        // turns the tutorial off.
        LoopHandler.howToTextsNeededList = new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0 };
        LoopHandler.needHowToPlayPause = false;
        howTo.Init();
        howTo.Clear();
        Assert.Equal((false, 1), (LoopHandler.needHowToPlayPause, LoopHandler.enableHowToPlay));
        // Card 0 is at 2 and the rest at 1. Each pass shows only card i, and Clear hides it and
        // sets it to 2 both in the list and in prefs, so card 0, already at 2, is never shown.
        LoopHandler.howToTextsNeededList = new[] { 2, 1, 1, 1, 1, 1, 1, 1, 1 };
        for (int i = 1; i < 9; i++)
        {
            LoopHandler.needHowToPlayPause = false;
            howTo.Init();
            Assert.Equal(Enumerable.Range(0, 9).Select(c => c == i), howTo.howToTransformList.Select(t => t.gameObject.active));
            howTo.Clear();
            Assert.False(howTo.howToTransformList[i].gameObject.active);
            Assert.Equal((2, 2), (LoopHandler.howToTextsNeededList[i], PlayerPrefs.GetInt($"howTo{i}-show", 0)));
            // The pause and the tutorial stay on until card 8, the last one, has been seen. After
            // that, howToOn is saved as 0.
            Assert.Equal(i < 8, LoopHandler.needHowToPlayPause);
            Assert.Equal(i < 8 ? 1 : 0, LoopHandler.enableHowToPlay);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("howToOn", 1));
    }
}
