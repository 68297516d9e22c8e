/*
 * Tests the block-breaker scripts, sending collisions by hand because Rigidbody detects none here.
 * A block hit should destroy the block and score, and a paddle hit should sound the paddle. A
 * fallen ball should be replaced from the prefab, and the shareware screen should appear once the
 * score passes blocksTilScreen.
 */
using UnityEngine;
using Xunit;

public class BlockBreakerTests : SceneTest
{
    /// <summary>
    /// Shared by every ball, so Assert.Same can tell which clip was chosen.
    /// </summary>
    private AudioClip[] clips = { new AudioClip(), new AudioClip() };

    private GameObject Ball(GameObject ball, GameObject prefab)
    {
        ball.tag = "Ball";
        // The spawn point where the replacement ball is expected to appear.
        ball.transform.position = new Vector3(0, 5, 0);
        ball.AddComponent<Rigidbody>().useGravity = false;
        ball.AddComponent<AudioSource>();
        BallDestroying destroying = ball.AddComponent<BallDestroying>();
        destroying.clips = clips;
        destroying.ballPrefab = prefab;
        return ball;
    }

    [Fact]
    public void BallBreaksBlocksScoresAndSoundsThePaddle()
    {
        GameObject ball = Ball(Make("ball"), null);
        GameObject block = Make("block", "Block");
        GameObject paddle = Make("paddle", "Paddle");
        AudioSource paddleSound = paddle.AddComponent<AudioSource>();
        // Runs Start before any collision arrives.
        Engine.RunFrame(0.1f);

        ball.SendMessage("OnCollisionEnter", new Collision(block));
        ball.SendMessage("OnCollisionEnter", new Collision(paddle));
        Engine.RunFrame(0.1f);
        Assert.True(block == null);
        Assert.Equal(1, FakeGameManager.score);
        Assert.Same(clips[0], ball.GetComponent<AudioSource>().clip);
        Assert.True(paddleSound.isPlaying);

        Input.SetAxis("Jump", 1);
        Engine.RunFrame(0.1f);
        Assert.True(ball.GetComponent<Rigidbody>().velocity.y > 0);
    }

    [Fact]
    public void FallenBallIsReplacedFromThePrefabAtItsSpawnPoint()
    {
        GameObject ball = Ball(Make("ball"), Ball(Make("prefab", active: false), null));
        Engine.RunFrame(0.1f);
        // This is below the start height of 5, so the old ball is expected to be destroyed and the
        // copy placed back at (0, 5, 0).
        ball.transform.position = new Vector3(2, 3.9f, 0);
        Engine.RunFrame(0.1f);

        Assert.True(ball == null);
        GameObject fresh = GameObject.FindGameObjectWithTag("Ball");
        Assert.Equal("prefab", fresh.name);
        Assert.Equal(new Vector3(0, 5, 0), fresh.transform.position);
    }

    [Fact]
    public void SharewareScreenShowsOnlyPastBlocksTilScreen()
    {
        GameObject game = Make("fake game");
        AudioSource sound = game.AddComponent<AudioSource>();
        FakeGameManager manager = game.AddComponent<FakeGameManager>();
        manager.blocksTilScreen = 2;
        manager.originalBall = Make("ball");
        manager.inputField = Make("code field", active: false);
        manager.sharewareScreen = Make("shareware screen", active: false);

        // score is static, so the test sets it directly. A score of 2, equal to blocksTilScreen,
        // keeps the screen hidden, while 3 shows it and resets score to 0.
        FakeGameManager.score = 2;
        Engine.RunFrame(0.1f);
        Assert.False(manager.sharewareScreen.activeSelf);
        FakeGameManager.score = 3;
        Engine.RunFrame(0.1f);
        Assert.True(manager.sharewareScreen.activeSelf && manager.inputField.activeSelf && sound.isPlaying);
        Assert.Equal(0, FakeGameManager.score);
    }
}
