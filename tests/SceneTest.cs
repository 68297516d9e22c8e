using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts' static state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with the state that it reads set, and the game locked.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        LoadCrack.koblihaEntered = false;
        LoadCrack.stenbergEntered = false;
        FakeGameManager.score = 0;
        ChrissyMonologue.notFirstScene = false;
        SceneManager.loadedScene = null;
        Application.quitRequested = false;
        Application.streamingAssetsPath = Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets");
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Jump", 0);
        Assert.False(LoadCrack.gameIsUnlocked || LoadCrack.crackedGeneral);
    }

    protected static GameObject Make(string name, string tag = "Untagged", bool active = true)
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.SetActive(active);
        return o;
    }

    protected static GameObject Player()
    {
        GameObject player = Make("player", "Player");
        player.AddComponent<Collider>();
        return player;
    }

    protected static void Enter(GameObject trigger, GameObject other)
    {
        trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
    }

    /// <summary>
    /// What the scripts log while the action runs.
    /// </summary>
    protected static string Log(System.Action action)
    {
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static void Frames(float seconds, float step = 0.1f)
    {
        for (int i = 0; i < System.Math.Round(seconds / step); i++)
        {
            Engine.RunFrame(step);
        }
    }
}
