/*
 * Tests LoadCrack's start-up from data.json under Application.streamingAssetsPath in three cases:
 * the shipped file, a file with a saved visit and a wrong registration, and no file at all. Each
 * should leave the game locked and Chrissy inactive, and a second LoadCrack should destroy itself.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LoadCrackTests : SceneTest
{
    private GameObject chrissy;

    private GameObject Loader()
    {
        chrissy = Make("Chrissy", active: false);
        GameObject loader = Make("LoadCrack");
        loader.AddComponent<LoadCrack>().chrissyMono = chrissy;
        return loader;
    }

    private void AssertLocked()
    {
        // The locked state is the three unlock flags all false together with Chrissy's object
        // staying inactive.
        Assert.False(LoadCrack.gameIsUnlocked || LoadCrack.crackedGeneral || LoadCrack.firstPersonModeMotel_active);
        Assert.False(chrissy.activeSelf);
    }

    [Fact]
    public void ShippedDataLeavesEveryFlagFalseAndLaterCopiesDestroyThemselves()
    {
        Assert.True(File.Exists(Path.Combine(Application.streamingAssetsPath, "data.json")));
        GameObject first = Loader();
        Engine.RunFrame(0.1f);
        Assert.False(LoadCrack.koblihaEntered || LoadCrack.stenbergEntered);
        AssertLocked();

        GameObject second = Loader();
        Engine.RunFrame(0.1f);
        // The engine's == treats the destroyed second loader as null, while the first survives.
        Assert.True(second == null);
        Assert.False(first == null);
    }

    [Fact]
    public void SavedVisitIsAppliedAndAWrongRegistrationStaysLocked()
    {
        // A fresh temporary folder, so the test controls the file's contents.
        Application.streamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "data.json"),
            "{\"allRoundData\":[{\"kobliha\":true,\"registration\":\"not-the-code\",\"crack\":\"\"}]}");
        Loader();
        Engine.RunFrame(0.1f);
        Assert.True(LoadCrack.koblihaEntered);
        Assert.False(LoadCrack.stenbergEntered);
        AssertLocked();
    }

    [Fact]
    public void MissingFileChangesNothing()
    {
        // An empty temporary folder, so data.json is absent.
        Application.streamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
        Loader();
        Assert.Contains("cannot load gamedata", Log(() => Engine.RunFrame(0.1f)));
        Assert.False(LoadCrack.koblihaEntered || LoadCrack.stenbergEntered);
        AssertLocked();
    }
}
