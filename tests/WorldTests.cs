/*
 * Scene-level checks for the world scripts. Each test builds a few game objects by hand and
 * attaches the script under test. It then drives the script with single frames, timed frame runs
 * or sent trigger and collision messages. Finally it asserts on transforms, activity, audio,
 * physics or render settings. The base constructor resets shared static state, so flags such as
 * koblihaEntered only take effect when set after construction and before the first frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void UIObjectsAreHiddenAtStart()
    {
        // Name and tag are both set to the same string, and the assertion covers all five objects.
        GameObject[] ui = new[] { "Canvas_Image", "ImageUI", "Canvas", "Panel", "TextObject" }.Select(t => Make(t, t)).ToArray();
        Make("ui").AddComponent<ManageUI>();
        // One frame is enough for the UI script to have hidden everything.
        Engine.RunFrame(0.1f);
        Assert.All(ui, o => Assert.False(o.activeSelf));
    }

    [Fact]
    public void CamerasFaceTheirTargetAndRideTheRail()
    {
        GameObject player = Player();
        player.transform.position = new Vector3(10, 0, 0);
        GameObject follower = Make("camera");
        follower.AddComponent<CameraFollow>().target = player;
        GameObject sprite = Make("sprite");
        sprite.transform.position = new Vector3(10, 0, 10);
        sprite.AddComponent<BillboardSprite>();
        GameObject rail = Make("rail camera");
        rail.transform.position = new Vector3(1, 2, 3);
        CameraRail cameraRail = rail.AddComponent<CameraRail>();
        cameraRail.target = player.transform;
        cameraRail.x = true;
        cameraRail.modifier = 2;
        Engine.RunFrame(0.1f);

        // A camera at the origin looking at the player at (10,0,0) faces +x, which is yaw 90,
        // compared to three decimal places.
        Assert.Equal(90f, follower.transform.eulerAngles.y, 3);
        Assert.Equal(180f, sprite.transform.eulerAngles.y, 3);
        // Only x tracks the target: player x 10 plus modifier 2 gives 12, while y 2 and z 3 keep
        // the rail's start.
        Assert.Equal(new Vector3(12, 2, 3), rail.transform.position);
    }

    [Fact]
    public void EndingCameraSinksWalksToThePlayerAndStopsOnTouch()
    {
        GameObject player = Player();
        player.transform.position = new Vector3(0, 0, 10);
        GameObject camera = Make("camera");
        camera.transform.position = new Vector3(0, 5, 0);
        CameraDescent descent = camera.AddComponent<CameraDescent>();
        descent.player = player.transform;
        descent.speed = 1;
        descent.targetAltitude = 1;
        descent.audioSource = camera.AddComponent<AudioSource>();
        // Frames(3) runs 30 frames of 0.1 s. A drop from y 5 to altitude 1 at speed 1 takes about
        // 4 s, so the audio is expected to be silent at 3 s and playing by 5 s.
        Frames(3);
        Assert.False(descent.audioSource.isPlaying);
        Frames(2);
        Assert.True(descent.audioSource.isPlaying);
        // Once the audio is playing, the camera heads for the player at z 10, so z must grow over
        // the next second.
        float z = camera.transform.position.z;
        Frames(1);
        Assert.True(camera.transform.position.z > z);

        // Touching the player must freeze the camera in place for all later frames.
        camera.SendMessage("OnCollisionEnter", new Collision(player));
        Vector3 stopped = camera.transform.position;
        Frames(1);
        Assert.Equal(stopped, camera.transform.position);
    }

    /// <summary>
    /// The tree camera starts inactive and the trigger camera active, so the tests can see which
    /// one Start keeps or flips.
    /// </summary>
    private static MotelCameraTrigger MotelTrigger()
    {
        GameObject trigger = Make("motel trigger");
        trigger.AddComponent<MeshRenderer>();
        MotelCameraTrigger cameras = trigger.AddComponent<MotelCameraTrigger>();
        cameras.treeCam = Make("treeCam", active: false);
        cameras.triggerCam = Make("triggerCam");
        return cameras;
    }

    [Fact]
    public void MotelCameraFollowsThePlayerInAndOut()
    {
        MotelCameraTrigger cameras = MotelTrigger();
        Engine.RunFrame(0.1f);
        Assert.False(cameras.GetComponent<Renderer>().enabled);
        Assert.True(cameras.triggerCam.activeSelf);
        GameObject player = Player();
        // Leaving swaps to the tree camera and re-entering swaps back, so each transition is
        // checked starting from the other state.
        cameras.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
        Assert.True(cameras.treeCam.activeSelf && !cameras.triggerCam.activeSelf);
        Enter(cameras.gameObject, player);
        Assert.True(cameras.triggerCam.activeSelf && !cameras.treeCam.activeSelf);
    }

    [Fact]
    public void MotelCameraStartsOnTheTreeAfterAVisit()
    {
        // This is set after the base constructor has reset it and before the first frame, so Start
        // sees the earlier visit.
        LoadCrack.koblihaEntered = true;
        MotelCameraTrigger cameras = MotelTrigger();
        Engine.RunFrame(0.1f);
        Assert.True(cameras.treeCam.activeSelf && !cameras.triggerCam.activeSelf);
    }

    [Fact]
    public void FlickerPicksFromTheListAtItsInterval()
    {
        GameObject lamp = Make("lamp");
        Light light = lamp.AddComponent<Light>();
        FlickerLight flicker = lamp.AddComponent<FlickerLight>();
        flicker.colors = new[] { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1) };
        flicker.frequency = 0.5f;
        GameObject splat = Make("splat");
        Renderer rend = splat.AddComponent<MeshRenderer>();
        FlickerMaterial materials = splat.AddComponent<FlickerMaterial>();
        materials.splattered = true;
        materials.materials = new[] { new Material { name = "red" }, new Material { name = "blood" } };
        materials.frequency = 0.5f;

        // Each cycle resets the material. Two 0.2 s frames (0.4 s) stay under the 0.5 s interval,
        // and a third (0.6 s) crosses it. Three rounds show that the switch repeats rather than
        // happening once.
        for (int i = 0; i < 3; i++)
        {
            rend.material = new Material { name = "plain" };
            Frames(0.4f, 0.2f);
            Assert.Equal("plain", rend.material.name);
            Frames(0.2f, 0.2f);
            Assert.Contains(rend.material.name, new[] { "red", "blood" });
        }
        // The light is only checked for membership, because which colour gets picked is not fixed.
        Assert.Contains(light.color, flicker.colors);
    }

    [Fact]
    public void FogThickensUnderWaterAndThinsAbove()
    {
        RenderSettings.fogDensity = 0.005f;
        IncreaseFogOverTime fog = Make("fog").AddComponent<IncreaseFogOverTime>();
        fog.camera = Make("camera").transform;
        fog.waterUnderside = Make("water").transform;
        // A camera below the water object at y 0 counts as underwater. Exact equality means the
        // density is set outright to 0.02 in one frame and set back to the starting 0.005 above
        // water.
        fog.camera.position = new Vector3(0, -1, 0);
        Engine.RunFrame(0.1f);
        Assert.Equal(0.02f, RenderSettings.fogDensity);
        fog.camera.position = new Vector3(0, 1, 0);
        Engine.RunFrame(0.1f);
        Assert.Equal(0.005f, RenderSettings.fogDensity);
    }

    [Fact]
    public void SoundBoxPlaysWhileThePlayerIsInside()
    {
        GameObject box = Make("sound box");
        MeshRenderer mesh = box.AddComponent<MeshRenderer>();
        AudioSource audio = box.AddComponent<AudioSource>();
        box.AddComponent<SoundTriggerBox>();
        Engine.RunFrame(0.1f);
        // The box's mesh is hidden at start, so only its trigger volume matters.
        Assert.False(mesh.enabled);
        GameObject player = Player();
        Enter(box, player);
        Assert.True(audio.isPlaying);
        box.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
        Assert.False(audio.isPlaying);
    }

    [Fact]
    public void TargetsFallOnceAfterTheDelay()
    {
        GameObject rock = Make("rock");
        Rigidbody body = rock.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.isKinematic = true;
        AudioSource crash = rock.AddComponent<AudioSource>();
        GameObject trigger = Make("trigger");
        TriggerGravity gravity = trigger.AddComponent<TriggerGravity>();
        gravity.targetsToFall = new[] { rock };
        gravity.delay = 1;
        GameObject player = Player();
        Enter(trigger, player);
        // Frames(0.9f) is 9 frames, still under the 1 s delay, and Frames(0.3f) brings the total
        // to 1.2 s, past it.
        Frames(0.9f);
        Assert.True(body.isKinematic);
        Frames(0.3f);
        Assert.True(body.useGravity && !body.isKinematic && crash.isPlaying);
        // With gravity on, the rock has dropped below its start at y 0.
        Assert.True(rock.transform.position.y < 0);

        // Re-locking the body and entering again must not start a second fall, even after 2 s.
        body.isKinematic = true;
        Enter(trigger, player);
        Frames(2);
        Assert.True(body.isKinematic);
    }

    [Fact]
    public void TargetsStartMovingAlongTheirOwnAxesAfterTheDelay()
    {
        GameObject boat = Make("boat");
        // Yawed 180 degrees, the boat's local forward is world -z, so moving along its own axis
        // lowers z.
        boat.transform.eulerAngles = new Vector3(0, 180, 0);
        SimpleMovement movement = boat.AddComponent<SimpleMovement>();
        movement.isMoving = false;
        movement.direction = Vector3.forward;
        movement.speed = 1;
        TriggerSimpleMovement trigger = Make("trigger").AddComponent<TriggerSimpleMovement>();
        trigger.targetsToMove = new[] { boat };
        trigger.delay = 0.5f;
        Enter(trigger.gameObject, Player());
        // 5 frames reach the 0.5 s delay without moving. The next 10 frames at speed 1 cover about
        // 1 unit, and the range allows 0.1 short, one frame of lag.
        Frames(0.5f);
        Assert.Equal(0f, boat.transform.position.z);
        Frames(1);
        Assert.InRange(boat.transform.position.z, -1.01f, -0.9f);
    }

    [Fact]
    public void RiverPushesAFloweeTowardTheWaypointAtMostMaxSpeed()
    {
        GameObject waypoint = Make("waypoint");
        waypoint.transform.position = new Vector3(10, 0, 0);
        GameObject waypointTrigger = Make("waypoint trigger");
        // The trigger is a child of the waypoint, so the last assertion can expect both objects to
        // be gone.
        waypointTrigger.transform.parent = waypoint.transform;
        waypointTrigger.AddComponent<DestroyWaypoint>();
        GameObject river = Make("river");
        river.AddComponent<MeshRenderer>();
        RiverCurrent current = river.AddComponent<RiverCurrent>();
        current.wayPoint = waypoint;
        current.maxSpeed = 5;
        GameObject log = Make("log", "Flowee");
        log.AddComponent<Collider>();
        Rigidbody body = log.AddComponent<Rigidbody>();
        // With gravity off, the only velocity comes from the current.
        body.useGravity = false;
        Engine.RunFrame(0.1f);
        Assert.False(river.GetComponent<Renderer>().enabled);

        Enter(river, log);
        Engine.RunFrame(0.1f);
        // The waypoint lies straight along +x, so the push is capped at maxSpeed 5 and points in
        // +x.
        Assert.Equal(5f, body.velocity.magnitude, 3);
        Assert.True(body.velocity.x > 0);
        river.SendMessage("OnTriggerExit", log.GetComponent<Collider>());
        // Velocity is zeroed after the exit to show that the current no longer adds to it.
        body.velocity = new Vector3();
        Engine.RunFrame(0.1f);
        Assert.Equal(0f, body.velocity.magnitude);

        Enter(waypointTrigger, log);
        Engine.RunFrame(0.1f);
        // Unity-style equality reports destroyed objects as null, so this checks that both the
        // waypoint and its child trigger were removed.
        Assert.True(waypoint == null && waypointTrigger == null);
    }
}
