/*
 * Tests that ChrissyMonologue plays its first and second clips on a first visit and, once a visit
 * is recorded in LoadCrack, plays only one of its catcalls.
 */
using UnityEngine;
using Xunit;

public class ChrissyTests : SceneTest
{
    private ChrissyMonologue Chrissy()
    {
        GameObject chrissy = Make("Chrissy");
        chrissy.AddComponent<AudioSource>();
        ChrissyMonologue monologue = chrissy.AddComponent<ChrissyMonologue>();
        monologue.first = new AudioClip();
        monologue.second = new AudioClip();
        monologue.catCalls = new[] { new AudioClip(), new AudioClip() };
        monologue.delay = 1;
        return monologue;
    }

    [Fact]
    public void FirstVisitPlaysFirstThenSecond()
    {
        ChrissyMonologue monologue = Chrissy();
        AudioSource audio = monologue.GetComponent<AudioSource>();
        // With delay 1, nothing should play after this call, and the first clip should play after
        // the next one.
        Frames(0.9f);
        Assert.False(audio.isPlaying);
        Frames(0.3f);
        Assert.Same(monologue.first, audio.clip);
        Assert.False(ChrissyMonologue.notFirstScene);
        Frames(1);
        Assert.Same(monologue.second, audio.clip);
        Assert.True(ChrissyMonologue.notFirstScene);
    }

    [Fact]
    public void AfterAVisitSheOnlyCatcalls()
    {
        // A SceneCounter with kobliha set marks the kobliha visit in LoadCrack's static flags
        // during its first frame.
        Make("counter").AddComponent<SceneCounter>().kobliha = true;
        Engine.RunFrame(0.1f);
        Assert.True(LoadCrack.koblihaEntered);
        Assert.False(LoadCrack.stenbergEntered);

        ChrissyMonologue monologue = Chrissy();
        AudioSource audio = monologue.GetComponent<AudioSource>();
        Frames(5.5f);
        Assert.False(audio.isPlaying);
        Frames(15);
        Assert.Contains(audio.clip, monologue.catCalls);
    }
}
