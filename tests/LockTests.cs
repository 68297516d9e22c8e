/*
 * Tests that a wrong registration code, or play without a saved visit, keeps the game locked. A
 * stenberg visit should instead free the third-person control at Start and place the player.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class LockTests : SceneTest
{
    [Fact]
    public void WrongCodeInTheFieldChangesNothing()
    {
        GameObject chrissy = Make("Chrissy", active: false);
        GameObject field = Make("code field");
        InputField input = field.AddComponent<InputField>();
        field.AddComponent<RegistrationCode>().chrissyMonologue = chrissy;
        Engine.RunFrame(0.1f);

        // Setting text fires the field's onValueChanged listeners at once, so the log line is
        // expected inside this call, before any frame runs.
        Assert.Contains("Value changed to not-the-code", Log(() => input.text = "not-the-code"));
        Engine.RunFrame(0.1f);
        Assert.False(LoadCrack.gameIsUnlocked);
        Assert.False(chrissy.activeSelf);
        Assert.False(field == null);
    }

    /// <summary>
    /// The player's control starts disabled, and the crack intro and first-person controller start
    /// inactive; the assertions check which of them the unlocker turns on.
    /// </summary>
    private static ThirdPersonUserControl PlayerWithLock(out GameObject crackTro)
    {
        GameObject player = Player();
        ThirdPersonUserControl control = player.AddComponent<ThirdPersonUserControl>();
        control.enabled = false;
        AttemptToAffectThirPersonController unlocker = Make("unlocker").AddComponent<AttemptToAffectThirPersonController>();
        unlocker.player = player;
        unlocker.crackTro = crackTro = Make("crackTro", active: false);
        unlocker.firstPersonController = Make("firstPersonController", active: false);
        return control;
    }

    [Fact]
    public void MovementStaysLockedWithoutRegistration()
    {
        ThirdPersonUserControl control = PlayerWithLock(out GameObject crackTro);
        Frames(10, 0.5f);
        Assert.False(control.enabled);
        Assert.False(crackTro.activeSelf);
    }

    [Fact]
    public void AVisitPlacesThePlayerAndFreesMovementAtStart()
    {
        // Set before the objects exist, so the unlocker sees the visit on its first frame.
        LoadCrack.stenbergEntered = true;
        ThirdPersonUserControl control = PlayerWithLock(out _);
        Engine.RunFrame(0.1f);
        Assert.True(control.enabled);
        Assert.Equal(new Vector3(-7.68f, .25f, 1.5f), control.transform.position);
        Assert.Equal(180f, control.transform.eulerAngles.y);
    }
}
