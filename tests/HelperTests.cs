/*
 * Tests the game's static helpers and small components. UtilsTests covers array, text, vector and
 * rect helpers without booting. HelperTests boots the game first, through GameTest, and then
 * checks UI-click detection, the density-scaled drag threshold, unscaled particle time, the
 * non-drawing graphic and the target shadow. Components are exercised by creating GameObjects and
 * stepping the host one frame at a time.
 */
using System;
using CyneVik.Tir3D;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UtilsTests
{
    [Fact]
    public void ArrayHelpersSplitSliceExceptReplaceAndCountDown()
    {
        int[] a = { 0, 1, 2, 3, 4, 5, 6 };
        // Split(3) cuts the array into chunks of three with a shorter last one, so seven items
        // give 3, 3 and 1.
        Assert.Equal(new[] { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6 } }, a.Split(3));
        Assert.Equal(new[] { 2, 3, 4 }, Utils.Slice(a, 2, 5));
        Assert.Throws<ArgumentOutOfRangeException>(() => Utils.Slice(a, 3, 2));
        Assert.Equal(new[] { 0, 1, 3, 4, 5, 6 }, a.ExceptElement(2));
        Assert.Equal(new[] { 0, 9, 2, 3, 4, 5, 6 }, a.ReplaceElement(1, 9));
        // ReplaceElement returns a new array, so the source still holds 1 at index 1.
        Assert.Equal(1, a[1]);
        Assert.Equal(new[] { 5, 4, 3 }, Utils.ReverseRange(5, 3));
    }

    [Fact]
    public void TextHelpersFormatMinutesAndSecondsAndExtractDigits()
    {
        // 75.5 seconds is 1 minute 15; the half second is dropped rather than rounded up.
        Assert.Equal("01:15", Utils.FormatTime(75.5f));
        Assert.Equal(12, Utils.ExtractNumber("level12.png"));
        Assert.Equal(0, Utils.ExtractNumber("none"));
    }

    /// <summary>
    /// With a 10-degree band, an angle within 10 degrees of an axis is pushed to the band's edge:
    /// (1, 0.05) is about 3 degrees and becomes 10, (0.05, 1) is about 87 and becomes 80, and 45
    /// stays as it is.
    /// </summary>
    [Theory]
    [InlineData(1f, 1f, 45f)]
    [InlineData(1f, 0.05f, 10f)]
    [InlineData(1f, -0.05f, -10f)]
    [InlineData(0.05f, 1f, 80f)]
    [InlineData(-0.05f, 1f, 100f)]
    [InlineData(0.05f, -1f, -80f)]
    [InlineData(-0.05f, -1f, -100f)]
    [InlineData(-1f, 0.05f, 170f)]
    [InlineData(-1f, -0.05f, -170f)]
    public void ReflectVectorOffsetPushesAnAngleInsideABandToItsEdge(float x, float y, float angle)
    {
        var v = Utils.GetReflectVectorOffset(new Vector3(x, y, 0f), 10f);
        Assert.Equal(Mathf.Cos(angle * Mathf.Deg2Rad), v.x, 4);
        Assert.Equal(Mathf.Sin(angle * Mathf.Deg2Rad), v.y, 4);
    }

    [Fact]
    public void WorldRectStartsAtTheFirstWorldCornerWithTheScaledSize()
    {
        var rt = (RectTransform)new GameObject("R", typeof(RectTransform)).transform;
        rt.position = new Vector3(10f, 20f, 0f);
        rt.sizeDelta = new Vector2(100f, 50f);
        var r = Utils.GetWorldRect(rt, new Vector2(2f, 3f));
        // Scale (2, 3) makes the 100 by 50 rect 200 by 150, and its first corner lies half that
        // size below and left of (10, 20): 10 - 100 = -40 and 20 - 75 = -5.
        Assert.Equal(new[] { -40f, -5f, 200f, 150f }, new[] { r.x, r.y, r.width, r.height });
    }

    [Fact]
    public void ClearTransformRemovesEveryChild()
    {
        var parent = new GameObject("P").transform;
        for (int i = 0; i < 3; i++) new GameObject("C").transform.SetParent(parent);
        parent.ClearTransform();
        Assert.Equal(0, parent.childCount);
    }
}

public class HelperTests : GameTest
{
    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void IsNotUIClickIsFalseOnlyForATouchOverUI(bool overUI, bool expected)
    {
        new GameObject("ES", typeof(EventSystem));
        Host.Touch(TouchPhase.Began, Vector2.zero, Vector2.zero, overUI);
        Assert.Equal(expected, Utils.IsNotUIClick());
    }

    /// <summary>
    /// 320 dpi doubles the threshold of 10 to 20, but 80 dpi keeps 10 rather than halving it.
    /// </summary>
    [Theory]
    [InlineData(320f, 20)]
    [InlineData(80f, 10)]
    public void DragThresholdGrowsWithScreenDensityButNeverShrinks(float dpi, int threshold)
    {
        Host.Dpi = dpi;
        try
        {
            Do("press Play", "press 1");
            Assert.Equal(threshold, EventSystem.current.pixelDragThreshold);
        }
        finally
        {
            // Dpi is static host state, so it is put back to 160 even when the assert fails.
            Host.Dpi = 160f;
        }
    }

    [Theory]
    [InlineData(0f, 0.15f)]
    [InlineData(1f, 0f)]
    public void ParticlesRunOnUnscaledTimeOnlyWhilePaused(float timeScale, float time)
    {
        var particles = new GameObject("P", typeof(ParticleSystem), typeof(UnscaledTimeParticle)).GetComponent<ParticleSystem>();
        Time.timeScale = timeScale;
        Host.Step(0.1f);
        Host.Step(0.05f);
        Time.timeScale = 1f;
        // With timeScale at 0 the particles advance by both unscaled steps, 0.1 + 0.05; at scale 1
        // they are left alone and stay at 0.
        Assert.Equal(time, particles.time, 4);
    }

    [Fact]
    public void NonDrawingGraphicQueuesNoRebuildAndBuildsNoVertices()
    {
        var blocker = new GameObject("B", typeof(RectTransform), typeof(NonDrawingGraphic)).GetComponent<NonDrawingGraphic>();
        var text = new GameObject("T", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        blocker.vertexCount = text.vertexCount = -1;
        blocker.color = text.color = Color.red;
        Host.Step(Shell.Frame);
        // The blocker was never queued, so the frame's rebuild left its -1, while the Text got
        // four corner vertices; a direct Rebuild gives the blocker zero.
        Assert.Equal(-1, blocker.vertexCount);
        Assert.Equal(4, text.vertexCount);
        blocker.Rebuild();
        Assert.Equal(0, blocker.vertexCount);
    }

    [Fact]
    public void TargetShadowIsPinnedToHeightMinusFiveEachFrame()
    {
        var shadow = new GameObject("S", typeof(TargetShadow)).transform;
        foreach (float y in new[] { 3f, -9f })
        {
            shadow.position = new Vector3(1f, y, 2f);
            Host.Step(Shell.Frame);
            Assert.Equal(new Vector3(1f, -5f, 2f), shadow.position);
        }
    }
}
