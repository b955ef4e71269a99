/*
 * Checks the player's actions one at a time across several levels and times their effects. Each
 * test loads a level, acts through Play's Stand, Use, Click and Throw, and reads Game_controller,
 * shown objects, audio sources and the forces recorded on rigidbodies. Several timings here are
 * ones LevelTests relies on, such as 6.5 s between counted throws and 3 s before the oil appears.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void PickedThingsRideWithTheCameraAndThoseThrownOutAreCountedOnceEverySixAndAHalfSeconds()
    {
        Play.Scene(7);
        Play.Use("Object_1", "Pick");
        var thing = Play.Find("Object_1").transform;
        var camera = Camera.main.transform;
        // A picked thing is parented to the camera, so it follows the player's turn; after a 90
        // degree turn its x matches the camera's.
        Assert.Same(camera, thing.parent);
        Host.Frame();
        Assert.True(Play.Shown("Drop") && !Play.Shown("Pick"));
        Play.Stand(0, -38, 90);
        Assert.Equal(camera.position.x, thing.position.x, 3);
        Play.Click("Drop");
        Assert.Null(thing.parent);
        // Dropping unparents the thing, turns gravity on and pushes it with 500 along x, the
        // facing after the 90 degree turn.
        Assert.Equal(500, thing.GetComponent<Rigidbody>().forces.Single().x, 1);
        Assert.True(thing.GetComponent<Rigidbody>().useGravity);
        thing.position = new Vector3(0, 1, -45);
        Host.Frame();
        var outside = Play.Find<OutSideHouse>("Outside_House");
        Assert.Equal(1, outside.Counting_objects);
        // Once one thing is counted, Objects_Text reads 4.
        Assert.Equal("4", Play.Find<Text>("Objects_Text").text);
        Play.Run(1);
        Play.Throw("Object_2", new Vector3(5, 1, -45));
        // A thing landing one second after a counted one is not counted then; one landing about
        // seven seconds after it is.
        Assert.Equal(1, outside.Counting_objects);
        Play.Run(6);
        Play.Throw("Object_3", new Vector3(-5, 1, -45));
        Assert.Equal(2, outside.Counting_objects);
    }

    [Fact]
    public void EatingCountsDownAndFeedsThePlayer()
    {
        Play.Scene(5);
        Play.Use("Object_1", "Pick");
        Play.Use("Food", "Eat");
        // Eating destroys the food, so Unity's null check makes Find false. It counts one eaten
        // object and sets Food_Text to 0, and the held thing can still be dropped 1.1 s later.
        Assert.False(Play.Find("Food"));
        Assert.Equal(1, Play.Game.Eated_objectsCounter);
        Assert.Equal("0", Play.Find<Text>("Food_Text").text);
        Assert.True(Play.Game.Eated_Food);
        Play.Run(1.1f);
        Assert.True(Play.Click("Drop"));
        Assert.Null(Play.Find("Object_1").transform.parent);
    }

    [Fact]
    public void KeysAreCountedAndTheirMarkersRemoved()
    {
        Play.Scene(6);
        Play.Use("Key", "Pick_Key");
        // Each key removes its own marker, and Key_Picked becomes true only once both keys are
        // picked.
        Assert.Equal(1, Play.Game.Numberof_KeysPicked);
        Assert.False(Play.Find("Marker_1"));
        Assert.True(Play.Find("Marker_2"));
        Play.Run(1.1f);
        Play.Use("Key_2", "Pick_Key");
        Assert.Equal(2, Play.Game.Numberof_KeysPicked);
        Assert.False(Play.Find("Marker_2"));
        Assert.True(Play.Game.Key_Picked);
    }

    [Theory]
    [InlineData("door_0", -15, 22, "Door_open_0", 28, "Door_close_0")]
    [InlineData("door_3", 5, 2, "Door_open_3", 8, "Door_close_3")]
    public void DoorsOpenWithTheirControllerAndCloseBehindThePlayer(string name, float x, float z, string opened, float behind, string closed)
    {
        Play.Scene(8);
        var door = Play.Find<Animator>(name);
        // The Open button sets the door's opening controller and shows Close_colliders. Stepping
        // to the row's far z swaps in the closing controller, and the animator is off 1.1 s later.
        Play.Stand(x, z);
        Assert.True(Play.Click("Open"));
        Assert.Equal(opened, door.runtimeAnimatorController.name);
        Assert.True(door.enabled && Play.Shown("Close_colliders") && !Play.Shown("Open"));
        Play.Run(0.6f);
        // The door sound plays on the player's third audio source.
        Assert.Equal("Door_open", Play.Find("Player").GetComponents<AudioSource>()[2].played.Last().name);
        Play.Stand(x, behind);
        Assert.Equal(closed, door.runtimeAnimatorController.name);
        Assert.False(Play.Shown("Close_colliders"));
        Play.Run(1.1f);
        Assert.False(door.enabled);
    }

    [Fact]
    public void PeekingEndsThePhoneCallAndOnlyThenOpensTheMainGate()
    {
        Play.Scene(14);
        Play.Stand(16, -33);
        // In level 14 the gate at (16, -33) needs a peek first. Peeking unmutes the neighbour, who
        // stays put for 2.5 s and has moved by 3.5 s.
        Assert.False(Play.Shown("Open_Gate"));
        Play.Use("Peek_Hole", "Peek");
        Assert.False(Play.Game.NeedtoPeek_first || Play.Shown("Peek_Marker") || Play.Find<AudioSource>("Neighbour").mute);
        Assert.True(Play.Find<Animator>("Peek_Hole").enabled);
        Vector3 waiting = Play.Find("Neighbour").transform.position;
        Play.Run(2.5f);
        Assert.Equal(waiting, Play.Find("Neighbour").transform.position);
        Play.Run(1);
        Assert.NotEqual(waiting, Play.Find("Neighbour").transform.position);
        Play.Use("Main_Door_Leaf", "Open_Gate");
        Assert.True(Play.Game.Main_doorOpened && Play.Find<Animator>("Main_Door").enabled);

        Play.Scene(15);
        Play.Stand(16, -33);
        // Level 15 shows the gate without a peek, and at the door_0 spot only Open shows; level 5
        // has no Peek button at (12, -33).
        Assert.True(Play.Shown("Open_Gate"));
        Play.Stand(-15, 22);
        Assert.False(Play.Shown("Open_Gate"));
        Assert.True(Play.Click("Open"));

        Play.Scene(5);
        Play.Stand(12, -33);
        Assert.False(Play.Shown("Peek"));
    }

    [Fact]
    public void TheCaseOpens()
    {
        Play.Scene(9);
        Play.Use("Case", "Open_Case");
        Assert.True(Play.Game.Case_Opened && Play.Find<Animator>("Case").enabled && Play.Find<AudioSource>("Case").enabled);
    }

    [Fact]
    public void ADroppedBananaLeavesOilThatTheNeighbourSlipsOn()
    {
        Play.Scene(13);
        Play.Use("Banana", "Pick_Banana");
        // Picking the banana hides Marker_2.
        Assert.False(Play.Shown("Marker_2"));
        Host.Frame();
        Assert.True(Play.Click("Drop"));
        var banana = Play.Find("Banana").transform;
        banana.position = new Vector3(-10, 0.5f, 10);
        Play.Run(2.9f);
        // Oil appears at the banana's position between 2.9 and 3.1 s after it lands. A neighbour
        // placed 1.4 units along x slips on it at once, the same offset the level 13 test uses.
        Assert.False(Play.Shown("Oil"));
        Play.Run(0.2f);
        Assert.True(Play.Shown("Oil"));
        Assert.Equal(banana.position, Play.Find("Oil").transform.position);
        Play.Find("Neighbour").transform.position = new Vector3(-8.6f, 1, 10);
        Host.Frame();
        Assert.True(Play.Neighbour.isSlipped);
    }

    [Fact]
    public void ADroppedExplosiveGoesOffAfterTwoAndAHalfSecondsAndLeavesWhatWasLookedAtSince()
    {
        Play.Scene(8);
        Play.Use("Dynamite", "Pick_Explosive");
        // Picking the dynamite hides Marker_1.
        Assert.False(Play.Shown("Marker_1"));
        Host.Frame();
        Assert.True(Play.Click("Drop"));
        Play.Stand(-4, -33);
        Play.Run(2.4f);
        // Reads the private Object_toPick by reflection: standing at (-4, -33) leaves the banana
        // as the thing to pick.
        Assert.Equal(Play.Find("Banana"), Play.Get<GameObject>(Play.Game, "Object_toPick"));
        Assert.False(Play.Shown("Explosion"));
        Play.Run(0.2f);
        // The explosion shows between 2.4 and 2.6 s after the drop and hides the dynamite.
        // Explsion_Occured is set 2.5 s later, by which time the dynamite is gone and the banana
        // remains.
        Assert.True(Play.Shown("Explosion") && Play.Find<AudioSource>("Explosion").enabled && !Play.Shown("Dynamite"));
        Assert.False(Play.Game.Explsion_Occured);
        Play.Run(2.5f);
        Assert.True(Play.Game.Explsion_Occured);
        Assert.False(Play.Find("Dynamite"));
        Assert.True(Play.Shown("Banana"));
    }

    [Fact]
    public void TheRopeTiesTheNeighbourUp()
    {
        Play.Scene(10);
        Play.Use("Object_1", "Pick");
        Play.Stand(4, -33);
        // While a thing is held, Pick_Rope stays hidden at (4, -33).
        Assert.False(Play.Shown("Pick_Rope"));
        Play.Click("Drop");
        Play.Run(1.1f);
        Play.Use("Rope", "Pick_Rope");
        Assert.False(Play.Find("Rope"));
        Play.Use("Object_2", "Pick");
        // Drop at the chair lets go of the held thing before Drop_Rope is clicked.
        Play.Use("Chair", "Drop");
        Assert.Null(Play.Find("Object_2").transform.parent);
        Assert.True(Play.Click("Drop_Rope"));
        Assert.True(Play.Shown("Rope_Tied"));
        Play.Run(2.6f);
        Assert.True(Play.Find<Animator>("Chair").enabled);
        // After the rope is dropped, the chair animates by 2.6 s, the neighbour is tied between
        // 2.6 and 5.6 s, and the chair's sound is on by 6.6 s.
        Assert.False(Play.Game.Neighbour_Tied);
        Play.Run(3);
        Assert.True(Play.Game.Neighbour_Tied);
        Play.Run(1);
        Assert.True(Play.Find<AudioSource>("Chair").enabled);
    }

    [Fact]
    public void ABusKnocksThePlayerBackAndTheLevelFails()
    {
        Play.Scene(5);
        Play.Click("Close_Objective");
        Play.Stand(-40, Play.Find("Bus").transform.position.z);
        var body = Play.Find<Rigidbody>("Player");
        // Standing in the bus's row pushes the player with 8000 along z and leaves only rotation
        // about x and y frozen.
        Assert.Equal(8000, body.forces.Single().z, 1);
        Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, body.constraints);
        Assert.True(Play.Shown("Blood"));
        Assert.Equal("Scream", Play.Find("Player").GetComponents<AudioSource>()[2].played.Last().name);
        Assert.False(Play.Find<ETCJoystick>("Joystick").activated);
        // The failed panel follows between 3.4 and 3.6 s after the hit.
        Play.Run(3.4f);
        Assert.False(Play.Shown("Failed_Panel"));
        Play.Run(0.2f);
        Assert.True(Play.Shown("Failed_Panel"));
    }

    [Fact]
    public void TimersCountDown()
    {
        Play.Scene(3);
        Play.Run(10);
        // Level 3's timer reads 79 after 10 s, and the mission is accomplished by 89.6 s. Level
        // 12's Time_Based turns off between 44.4 and 44.6 s, with the timer at 0.
        Assert.Equal("79", Play.Find<Text>("Time_Text").text);
        Play.Run(79.6f);
        Assert.True(Play.Game.MissionAccomplished);

        Play.Scene(12);
        Play.Run(44.4f);
        Assert.True(Play.Game.Time_Based);
        Play.Run(0.2f);
        Assert.False(Play.Game.Time_Based);
        Assert.Equal("0", Play.Find<Text>("Time_Text").text);
    }

    [Fact]
    public void TheJoystickPlaysFootstepsQuieterOnGrassAndFloorsAreTracked()
    {
        Play.Scene(5);
        Play.Click("Close_Objective");
        var steps = Play.Find("Footsteps").GetComponents<AudioSource>()[1];
        var stick = Play.Find<ETCJoystick>("Joystick");
        stick.axisY = 1;
        Play.Run(0.1f);
        Assert.True(steps.isPlaying);
        // Step volume is 0.0123 at the start spot and 0.03 at (0, 5). Heights y 1 and y 5 give
        // floors 1 and 2, and the steps stop once the stick is released.
        Assert.Equal(0.0123f, steps.volume);
        Play.Stand(0, 5);
        Assert.Equal(0.03f, steps.volume);
        Assert.Equal(1, Play.Game.Player_On_Floor);
        Play.Stand(0, 5, y: 5);
        Assert.Equal(2, Play.Game.Player_On_Floor);
        stick.axisY = 0;
        Host.Frame();
        Assert.False(steps.isPlaying);
        // The neighbour's floor is tracked separately and stays at 1.
        Assert.Equal(1, Play.Neighbour.Neighbour_On_Floor);
    }
}
