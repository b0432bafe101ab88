/*
 * Checks slicing through SliceHandler on elements spawned from the shared scene's prefabs. A
 * two-colour jewel takes only a cut along its orientation, halves stop being jewels and fade out,
 * and an extra's halves get the vertical texture coordinates. Each test unpauses first, since
 * pause is a static shared across the collection.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

[Collection("scene")]
public class SliceRulesTests
{
    /// <summary>
    /// Colour and orientation are set before Start, which builds the jewel with them.
    /// </summary>
    static JewelHandler TwoColourJewel(int orientation)
    {
        var jewel = Spawn<JewelHandler>(Generator.jewelTypeA);
        jewel.color = JewelHandler.RED_BLUE;
        jewel.orientation = orientation;
        jewel.Start();
        Ready(jewel.sliceScript);
        return jewel;
    }

    [Fact]
    public void AVerticalJewelCutAcrossIsAPenaltyAndAlongIsASliceOnlyOnce()
    {
        LoopHandler.gameInPause = false;
        Find<ScoreHandler>("Stage").Init();
        var jewel = TwoColourJewel(JewelHandler.VERTICAL);
        ScoreHandler.currentHitsCombo = 2;

        // A cut across a vertical jewel leaves it live, breaks the combo of 2, scores nothing and
        // only flashes.
        jewel.sliceScript.SliceObject(new Vector3(1, 0, 0));
        Assert.Equal(SliceHandler.LIVE_OBJECT, jewel.sliceScript.sliceState);
        Assert.Equal(0, ScoreHandler.currentHitsCombo);
        Assert.Equal(0, ScoreHandler.currentScore);
        Assert.Empty(Halves(jewel));
        Assert.NotNull(GameObject.Find("JewelFlash(Clone)"));

        // After another cool-down, the cut along the jewel slices it: the jewel hides, scores 2
        // and leaves two halves. A third cut adds no more halves.
        Ready(jewel.sliceScript);
        jewel.sliceScript.SliceObject(new Vector3(0, 1, 0));
        Assert.Equal(SliceHandler.SLICED_OBJECT, jewel.sliceScript.sliceState);
        Assert.False(jewel.gameObject.activeInHierarchy);
        Assert.Equal(2, ScoreHandler.currentScore);
        Assert.Equal(2, Halves(jewel).Length);

        jewel.sliceScript.SliceObject(new Vector3(0, 1, 0));
        Assert.Equal(2, Halves(jewel).Length);
    }

    [Fact]
    public void TheHalvesAreInertAndFadeAway()
    {
        LoopHandler.gameInPause = false;
        var jewel = TwoColourJewel(JewelHandler.HORIZONTAL);
        // On a horizontal jewel, the cut along (1,0,0) is accepted.
        jewel.sliceScript.SliceObject(new Vector3(1, 0, 0));
        var halves = Halves(jewel);
        Assert.All(halves, h => Assert.Equal(StageHandler.SLICED_JEWELS, h.layer));
        // After one frame the halves no longer carry a JewelHandler. At 31 frames, about 0.52 s,
        // they are partly faded, and by 71 frames, about 1.18 s, they are destroyed.
        Engine.Frame(1 / 60f);
        Assert.All(halves, h => Assert.Null(h.GetComponent<JewelHandler>()));
        for (int i = 0; i < 30; i++) Engine.Frame(1 / 60f);
        Assert.All(halves, h => Assert.InRange(h.GetComponent<Renderer>().material.color.a, 0.01f, 0.99f));
        for (int i = 0; i < 40; i++) Engine.Frame(1 / 60f);
        Assert.All(halves, h => Assert.True(h == null));
    }

    [Fact]
    public void AnExtraCutDownTheMiddleGivesEachHalfItsOwnSideOfTheTexture()
    {
        LoopHandler.gameInPause = false;
        var extra = Spawn<SliceHandler>(Generator.hourglassBonus);
        extra.GetComponent<ExtraElementHandler>().type = ExtraElementHandler.HOURGLASS_BONUS;
        Ready(extra);
        extra.SliceObject(new Vector3(0, 1, 0));
        var halves = Halves(extra).Select(h => h.GetComponent<MeshFilter>().mesh.uv).ToArray();
        // The halves come out in order, A and then B of the vertical texture coordinates.
        Assert.Equal(StageHandler.verticalSliceATexCoords, halves[0]);
        Assert.Equal(StageHandler.verticalSliceBTexCoords, halves[1]);
    }
}
