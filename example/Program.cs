/*
 * Creates every object before the first frame, since each one registers in Engine's static object
 * list and RunFrame drives only what is listed. It then advances the game in 1/60-second frames.
 * The block-breaker loop holds the Horizontal axis at 1 and, because Rigidbody detects no
 * collisions here, sends the ball one block collision every tenth frame until the shareware screen
 * object turns active. The typing loop then sets the code field's text once per input line, runs a
 * frame and logs whether the third-person control has been enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// Does the engine's part for the motel's shareware game: builds the scene as the motel scene
/// would, plays the block-breaker until the shareware screen shows, then types each line of
/// standard input into the code field. Art and sound are blank placeholders.
/// </summary>
public static class Program
{
    /// <summary>
    /// Deactivated right after creation, so behaviours added to it later are not awoken until
    /// SetActive(true) wakes them.
    /// </summary>
    private static GameObject Inactive(string name)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    private static AudioClip[] Clips(params string[] names)
    {
        return Array.ConvertAll(names, n => new AudioClip { name = n });
    }

    /// <summary>
    /// Gravity is off, so the engine's physics step does not move the ball between frames.
    /// </summary>
    private static GameObject Ball(GameObject ball, GameObject ballPrefab)
    {
        ball.AddComponent<Rigidbody>().useGravity = false;
        ball.AddComponent<AudioSource>();
        BallDestroying destroying = ball.AddComponent<BallDestroying>();
        destroying.clips = Clips("hit1", "hit2");
        destroying.ballPrefab = ballPrefab;
        return ball;
    }

    public static void Main()
    {
        GameObject chrissy = Inactive("Chrissy");
        chrissy.AddComponent<AudioSource>();
        ChrissyMonologue monologue = chrissy.AddComponent<ChrissyMonologue>();
        AudioClip[] lines = Clips("first", "second", "catcall1", "catcall2");
        monologue.first = lines[0];
        monologue.second = lines[1];
        monologue.catCalls = new[] { lines[2], lines[3] };
        monologue.delay = 1;
        new GameObject("LoadCrack").AddComponent<LoadCrack>().chrissyMono = chrissy;

        GameObject player = new GameObject("player");
        player.tag = "Player";
        ThirdPersonUserControl control = player.AddComponent<ThirdPersonUserControl>();
        control.enabled = false;
        AttemptToAffectThirPersonController unlocker = new GameObject("unlocker").AddComponent<AttemptToAffectThirPersonController>();
        unlocker.player = player;
        unlocker.crackTro = Inactive("crackTro");
        unlocker.firstPersonController = Inactive("firstPersonController");

        GameObject ballPrefab = Inactive("ball");
        // The prefab stays inactive, so RunFrame skips its behaviours and rigidbody. It refers to
        // itself, so copies made from it carry the same prefab reference.
        Ball(ballPrefab, ballPrefab);
        GameObject ball = Ball(new GameObject("ball"), ballPrefab);
        GameObject paddle = new GameObject("paddle");
        paddle.tag = "Paddle";
        paddle.transform.position = new Vector3(0, -1, 0);
        paddle.AddComponent<Rigidbody>().isKinematic = true;
        paddle.AddComponent<AudioSource>();
        paddle.AddComponent<PaddleMovement>();
        GameObject[] blocks = new GameObject[8];
        // Eight blocks in a row at height 3, centred on x = 0: block0 at -3.5 through block7 at
        // 3.5.
        for (int i = 0; i < blocks.Length; i++)
        {
            blocks[i] = new GameObject("block" + i);
            blocks[i].tag = "Block";
            blocks[i].transform.position = new Vector3(i - 3.5f, 3, 0);
        }

        GameObject codeField = Inactive("code field");
        codeField.AddComponent<InputField>();
        RegistrationCode registration = codeField.AddComponent<RegistrationCode>();
        registration.chrissyMonologue = chrissy;
        registration.player = player;
        GameObject sharewareScreen = Inactive("shareware screen");
        GameObject fakeGame = new GameObject("fake game");
        fakeGame.AddComponent<AudioSource>();
        FakeGameManager manager = fakeGame.AddComponent<FakeGameManager>();
        manager.blocksTilScreen = 5;
        manager.originalBall = ball;
        manager.ballPrefab = ballPrefab;
        manager.inputField = codeField;
        manager.sharewareScreen = sharewareScreen;

        // The physics' part: every few frames the ball hits the next block.
        Input.SetAxis("Horizontal", 1);
        int frame = 0;
        // Hits land at frames 10, 20, 30 and so on, on block0, block1, block2 and onward. If the
        // screen has not shown by frame 90, blocks[8] is out of range and the loop throws.
        while (!sharewareScreen.activeSelf)
        {
            Engine.RunFrame(1 / 60f);
            frame++;
            if (frame % 10 == 0)
            {
                // SendMessage reaches OnCollisionEnter on every behaviour of the ball that has it,
                // private methods included, through Engine.Call.
                ball.SendMessage("OnCollisionEnter", new Collision(blocks[frame / 10 - 1]));
            }
        }
        Input.SetAxis("Horizontal", 0);
        // RunFrame gathers its behaviours when it starts, so objects activated during the last
        // loop frame first run here.
        Engine.RunFrame(1 / 60f);
        Debug.Log("shareware screen shows after " + frame + " frames; paddle at " + paddle.transform.position);

        Debug.Log("type the registration code, a line at a time");
        string line;
        // The engine's == makes a destroyed field equal null, so the loop stops once the field is
        // destroyed or standard input ends.
        while (codeField != null && (line = Console.ReadLine()) != null)
        {
            // The listeners fire only when the text differs, so a line repeated twice in a row
            // triggers nothing the second time.
            codeField.GetComponent<InputField>().text = line;
            Engine.RunFrame(1 / 60f);
            Debug.Log("player may move: " + control.enabled);
        }
    }
}
