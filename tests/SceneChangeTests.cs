/*
 * Tests the scene-changing scripts against a SceneManager that records loadedScene and destroys
 * every object at the end of the frame. The cases are a door that fades a curtain before loading,
 * the motel name switching to motel_end once both visits are marked, and an empty scene name that
 * only plays a sample. The rest cover a fade-out that loads nothing, and a load or a quit
 * triggered by falling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneChangeTests : SceneTest
{
    /// <summary>
    /// An opaque black curtain; with speed 1 and both delays at 0.5, the test expects an estimated
    /// time of 2.
    /// </summary>
    private static SceneTransition Curtain(bool fadeIn, bool active)
    {
        GameObject curtain = Make("curtain", active: active);
        curtain.AddComponent<MeshRenderer>().material = new Material { color = new Color(0, 0, 0, 1) };
        SceneTransition transition = curtain.AddComponent<SceneTransition>();
        transition.curtain = curtain;
        transition.fadeInOrOut = fadeIn;
        transition.speed = 1;
        transition.preDelay = 0.5f;
        transition.postDelay = 0.5f;
        return transition;
    }

    private static GoToSpecificScene Door(string sceneToLoad, SceneTransition transition)
    {
        GoToSpecificScene door = Make("door").AddComponent<GoToSpecificScene>();
        door.sceneToLoad = sceneToLoad;
        door.sceneTransition = transition;
        return door;
    }

    [Fact]
    public void PlayerAtTheDoorFadesTheCurtainThenLoadsTheScene()
    {
        SceneTransition transition = Curtain(true, false);
        GoToSpecificScene door = Door("kobliha", transition);
        Engine.RunFrame(0.1f);
        Enter(door.gameObject, Player());
        Assert.True(transition.gameObject.activeSelf);
        Engine.RunFrame(0.1f);
        Assert.Equal(2f, transition.GetEstimatedTime());
        // After its first read the renderer keeps returning the same material copy, so this
        // reference sees the alpha the transition sets later.
        Material material = transition.gameObject.GetComponent<Renderer>().material;
        Assert.Equal(0f, material.color.a);

        Frames(1.0f);
        Assert.InRange(material.color.a, 0.1f, 0.9f);
        // Midway through the fade, nothing has loaded yet.
        Assert.Null(SceneManager.loadedScene);
        Frames(2);
        // The load request takes effect at the end of its frame, when every object is destroyed
        // and the engine's == reports each one as null.
        Assert.Equal("kobliha", SceneManager.loadedScene);
        Assert.True(door == null, "a scene load destroys every object");
    }

    [Fact]
    public void MotelBecomesMotelEndOnlyWhenBothVisitsAreMarked()
    {
        LoadCrack.koblihaEntered = true;
        GoToSpecificScene door = Door("motel", Curtain(true, true));
        // The timer loads the scene without the player entering; with only the kobliha visit
        // marked, the name stays motel.
        door.timerBasedOption = 0.3f;
        Frames(3);
        Assert.Equal("motel", SceneManager.loadedScene);

        LoadCrack.stenbergEntered = true;
        door = Door("motel", Curtain(true, true));
        Enter(door.gameObject, Player());
        Frames(3);
        Assert.Equal("motel_end", SceneManager.loadedScene);
    }

    [Fact]
    public void EmptySceneNameOnlyPlaysTheSampleAndTheTimerFiresOnce()
    {
        SceneTransition transition = Curtain(true, false);
        GoToSpecificScene door = Door("", transition);
        door.audioSample = new AudioClip();
        door.timerBasedOption = 0.3f;
        string log = Log(() => Frames(3));
        // Splitting on the marker gives one more piece than it has occurrences, so exactly one
        // piece past the first means the timer logged once.
        Assert.Single(log.Split("SceneToLoad is")[1..]);
        AudioSource audio = door.GetComponent<AudioSource>();
        Assert.True(audio.isPlaying);
        Assert.Same(door.audioSample, audio.clip);
        Assert.False(transition.gameObject.activeSelf);
        Assert.Null(SceneManager.loadedScene);
    }

    [Fact]
    public void FadeOutStartsOpaqueAndLoadsNothing()
    {
        SceneTransition transition = Curtain(false, true);
        transition.SetSceneToLoad("kobliha");
        Engine.RunFrame(0.1f);
        Material material = transition.gameObject.GetComponent<Renderer>().material;
        Assert.Equal(1f, material.color.a);
        Frames(3);
        Assert.True(material.color.a <= 0);
        Assert.Null(SceneManager.loadedScene);
        Assert.False(transition == null);
    }

    [Fact]
    public void FallingBelowTheTargetLoadsTheSceneWithTheMotelRedirect()
    {
        LoadCrack.koblihaEntered = LoadCrack.stenbergEntered = true;
        GameObject faller = Make("faller");
        LoadLevelWhenLowAltitude low = faller.AddComponent<LoadLevelWhenLowAltitude>();
        low.sceneToLoad = "motel";
        low.altitudeTarget = -10;
        Engine.RunFrame(0.1f);
        Assert.Null(SceneManager.loadedScene);
        // y = -11 is below the target of -10, and with both visits marked the motel request
        // becomes motel_end.
        faller.transform.position = new Vector3(0, -11, 0);
        Engine.RunFrame(0.1f);
        Assert.Equal("motel_end", SceneManager.loadedScene);
    }

    [Fact]
    public void FallingBelowMinus300Quits()
    {
        GameObject faller = Make("faller");
        faller.AddComponent<ExitGame>();
        // -299 and -301 fall on either side of the -300 limit named in the test.
        faller.transform.position = new Vector3(0, -299, 0);
        Engine.RunFrame(0.1f);
        Assert.False(Application.quitRequested);
        faller.transform.position = new Vector3(0, -301, 0);
        Engine.RunFrame(0.1f);
        Assert.True(Application.quitRequested);
    }
}
