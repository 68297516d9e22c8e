/*
 * Tests that PaddleMovement puts y and z back where they were at its first frame and shifts x by
 * the Horizontal axis, here from 1 to 0.
 */
using UnityEngine;
using Xunit;

public class PaddleTests : SceneTest
{
    [Fact]
    public void HorizontalAxisMovesThePaddleSidewaysOnly()
    {
        GameObject paddle = Make("paddle", "Paddle");
        paddle.transform.position = new Vector3(1, 2, 3);
        paddle.AddComponent<Rigidbody>().isKinematic = true;
        paddle.AddComponent<PaddleMovement>().power = 0.5f;
        Engine.RunFrame(0.1f);
        Assert.Equal(1f, paddle.transform.position.x);

        paddle.transform.position = new Vector3(1, 7, 9);
        Input.SetAxis("Horizontal", -1);
        Frames(0.2f);
        Assert.Equal(new Vector3(0, 2, 3), paddle.transform.position);
    }
}
