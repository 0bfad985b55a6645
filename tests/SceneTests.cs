/*
 * xUnit checks of the scene through the stub engine: each test gets a fresh instance whose
 * constructor captures console output in log and rebuilds the scene, then drives it by gaze,
 * frames and Player commands. Frame counts are seconds at 0.05 s each.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using VRStandardAssets.Utils;
using Xunit;
using static Player;

public class SceneTests {
    readonly StringWriter log = new StringWriter();

    public SceneTests() {
        Console.SetOut(log);
        Build();
    }

    static T Get<T>(string name) where T : Component => Scene[name].GetComponent<T>();

    static void Frames(int count) {
        for (; count > 0; count--) Engine.Frame();
    }

    [Fact]
    public void StartLeavesWindowFigureAndPoemOffAndTheWindowUngazable() {
        Assert.False(Get<Animator>("Window").enabled);
        Assert.False(Get<Collider>("Window").enabled);
        Assert.False(Get<Animator>("Libai").enabled);
        Assert.False(Get<Text>("PoemText").enabled);
        Assert.False(Get<Image>("PoemBg").enabled);
        // The window collider is off, so a three-second look never fires Over and logs no trigger.
        Do("look Window 3");
        Assert.DoesNotContain("trigger", log.ToString());
    }

    [Fact]
    public void RingFillsFiresOnceWhileTheGazeStaysAndRearmsAfterItLeaves() {
        var ring = Get<Image>("Image_ProgressBar");
        Do("look StartButton 1");
        // A one-second look starts nothing, and the ring reads 0 once the gaze has left.
        Assert.Equal(0, ring.fillAmount);
        Assert.True(Scene["BeginUI"].activeSelf);

        var item = Get<VRInteractiveItem>("Tip");
        var fired = 0;
        Get<VRReticleTriggerItem>("Tip").OnTrigger += () => fired++;
        item.Over();
        Frames(10);
        Assert.Equal(0.25f, ring.fillAmount, 3);
        Frames(100);
        Assert.Equal(1, fired);
        item.Out();
        // Leaving and re-entering rearms it: 41 frames, 2.05 s, fire it again, and a click fires
        // it with no gaze.
        item.Over();
        Frames(41);
        Assert.Equal(2, fired);
        item.Out();
        Do("click Tip");
        Assert.Equal(3, fired);
    }

    [Fact]
    public void StartButtonSwapsItsSpriteAndStartsPlay() {
        var image = Get<Image>("StartButton");
        var item = Get<VRInteractiveItem>("StartButton");
        item.Over();
        Assert.Equal("Over", image.sprite.name);
        item.Out();
        Assert.Equal("Normal", image.sprite.name);
        Do("look StartButton 3");
        Assert.True(Get<Animator>("Window").enabled);
        Assert.True(Get<Collider>("Window").enabled);
        Assert.False(Scene["StartButton"].activeSelf);
        Assert.False(Scene["BeginUI"].activeSelf);
    }

    [Fact]
    public void WindowOpensAndThePoemPlaysLineByLine() {
        Do("look StartButton 3");
        var collider = Get<Collider>("Window");
        Get<VRInteractiveItem>("Window").Over();
        // Stops on the frame the window disables its collider, at most 60; later frame counts
        // start there.
        for (var i = 0; i < 60 && collider.enabled; i++) Engine.Frame();
        Assert.False(collider.enabled);
        Assert.Contains("Window trigger Open", log.ToString());

        var manager = Get<GameManager>("GameManager");
        var text = manager.textPoemText;
        var frames = 0;
        // Each line must first appear on its frame, 80, 160, 300 and 400, that is 4, 8, 15 and 20
        // s, and not on the frame before.
        foreach (var (line, at) in new[] { (0, 80), (1, 160), (2, 300), (3, 400) }) {
            Frames(at - 1 - frames);
            Assert.NotEqual(manager.poems[line], text.text);
            Engine.Frame();
            frames = at;
            Assert.Equal(manager.poems[line], text.text);
            Assert.Same(manager.aduioPoems[line], manager.audioPlayer.clip);
        }
        // The text stays 99 more frames and turns off with the background on the 100th, 5 s after
        // the last line.
        Frames(99);
        Assert.True(text.enabled);
        Engine.Frame();
        Assert.False(text.enabled);
        Assert.False(manager.imagePoemBg.enabled);
    }

    [Fact]
    public void TipShowsForTenSecondsWithItsColliderOff() {
        var collider = Get<Collider>("Tip");
        Do("look Tip 3");
        Assert.True(Scene["TipText"].activeSelf);
        Assert.False(collider.enabled);
        // 178 and then 4 frames bracket the moment the tip hides.
        Do("wait 8.9");
        Assert.True(Scene["TipText"].activeSelf);
        Do("wait 0.2");
        Assert.False(Scene["TipText"].activeSelf);
        Assert.True(collider.enabled);
    }

    [Fact]
    public void AnimationEventsReachTheChildAnimatorAndPrint() {
        Do("call AnimCtl SetTrigger Open");
        Assert.Contains("AnimChild trigger Open", log.ToString());
        Do("call AnimCtl SetPPP 2 3");
        Do("call TestAnim Test1 2 3");
        // Each call is expected to print 2+3 once; the split counts occurrences.
        Assert.Equal(2, log.ToString().Split("2+3").Length - 1);
    }
}
