/*
 * Plays each level from 1 to 15 end to end and checks when its win or loss appears. Each test
 * loads a level with Play.Scene. It then drives the level with stands, clicks, throws and timed
 * runs, and reads Game_controller, Neighbour_controller and shown objects along the way. Searches
 * samples the neighbour's search flag frame by frame. Cleared checks that the cleared panel
 * appears inside a narrow window around a given time. Every Run advances the same clock, so a
 * check's time is the sum of all earlier runs in that test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Landing spot for things thrown out of the house; PlayerTests shows a thing placed at (0, 1,
    /// -45) being counted by Outside_House.
    /// </summary>
    static readonly Vector3 Outside = new Vector3(0, 1, -45);

    /// <summary> Runs the frames and gives the path point at which each search was asked for. </summary>
    static List<int> Searches(float seconds)
    {
        var search = Play.Find<Searching_forPlayer>("Neighbour");
        var points = new List<int>();
        // Runs (int)(seconds / Host.step) frames, so the run can fall short of the requested time
        // by part of a step.
        for (int frame = (int)(seconds / Host.step); frame > 0; frame--)
        {
            Host.Frame();
            // 30 - Count_Length is the index of the path point the neighbour is heading to;
            // NeighbourTests sees it go from 0 to 29 after Count_Length starts at 30. A point is
            // added for every frame the flag is set, so the expected lists only match if each
            // search raises the flag for a single frame.
            if (search.ShouldSearchfor_palyer) points.Add(30 - Play.Neighbour.Count_Length);
        }
        return points;
    }

    /// <summary>
    /// Checks that the cleared panel is still hidden 0.2 s before the given time and shown 0.2 s
    /// after it. For example, Cleared(5) expects it hidden at 4.8 s and shown at 5.2 s after the
    /// call.
    /// </summary>
    static void Cleared(float within)
    {
        Play.Run(within - 0.2f);
        Assert.False(Play.Shown("Cleared_Panel"));
        Play.Run(0.4f);
        Assert.True(Play.Shown("Cleared_Panel"));
    }

    /// <summary>
    /// The spot from which the level 1 and level 2 tests look at the clear object.
    /// </summary>
    static void LookAtTheClearObject() => Play.Stand(-24, -33);

    [Fact]
    public void Level1ClearsWhenThePlayerLooksAtWhatTheNeighbourUncoveredOpeningTheMainDoor()
    {
        Play.Scene(1);
        Play.Use("Peek_Hole", "Peek");
        // Twelve seconds after the peek the clear object is shown; NeighbourTests traces the
        // neighbour opening the main door during that walk.
        Play.Run(12);
        Assert.True(Play.Shown("Clear_object"));
        LookAtTheClearObject();
        Cleared(5);
    }

    [Fact]
    public void Level2SearchesPutsTheNeighbourToSleepAndClearsWithFoodAndTheKey()
    {
        Play.Scene(2);
        // Over about 32 seconds the neighbour searches exactly twice, at path points 4 and 8, and
        // then lies asleep with his patrol stopped.
        Assert.Equal(new[] { 4, 8 }, Searches(32));
        Assert.True(Play.Shown("Asleep_Neighbour") && !Play.Neighbour.Follow_path);
        // door_3 sits on layer 0 until the key is picked, then on layer 10. Neither key is shown
        // yet, and the key is only used after the food is eaten.
        Assert.Equal(0, Play.Find("door_3").layer);
        Assert.False(Play.Shown("Key") || Play.Shown("Key_2"));
        Play.Use("Food", "Eat");
        // One frame passes after each action before the next one is taken.
        Host.Frame();
        Play.Use("Key", "Pick_Key");
        Host.Frame();
        Assert.Equal(10, Play.Find("door_3").layer);
        LookAtTheClearObject();
        Cleared(5);
    }

    [Fact]
    public void Level3SearchesLetsTheNeighbourSleepAWhileAndClearsWhenTheTimeRunsOut()
    {
        Play.Scene(3);
        // Five searches happen in the first 19 seconds. Two seconds later the neighbour's model is
        // hidden, and twenty seconds after that it is back without the sleeping model.
        Assert.Equal(new[] { 3, 6, 11, 13, 17 }, Searches(19));
        Play.Run(2);
        Assert.False(Play.Shown("Neighbour_Model"));
        Play.Run(20);
        Assert.True(Play.Shown("Neighbour_Model") && !Play.Shown("Sleeping_Neighbour"));
        // Counting the roughly 19 s of searches, the mission is still open about 89.3 s after
        // loading and accomplished by 89.5 s. This matches the level 3 timer that PlayerTests
        // checks.
        Play.Run(48.3f);
        Assert.False(Play.Game.MissionAccomplished);
        Play.Run(0.2f);
        Assert.True(Play.Game.MissionAccomplished);
        Cleared(5);
    }

    [Fact]
    public void Level4SearchesAndClearsWhenTheNeighbourIsHitAndAHitNeighbourStaysPut()
    {
        Play.Scene(4);
        Assert.Equal(new[] { 6, 11, 18, 23, 29 }, Searches(30));
        // Waits, for at most 2000 frames, until the next search starts, so the throw lands while
        // the neighbour is searching.
        for (int frame = 0; frame < 2000 && !Play.Find<Searching_forPlayer>("Neighbour").ShouldSearchfor_palyer; frame++) Host.Frame();
        var neighbour = Play.Find("Neighbour").transform;
        // Landing the thrown thing on the neighbour's position accomplishes the mission at once.
        Play.Throw("Object_1", neighbour.position);
        Assert.True(Play.Game.MissionAccomplished);
        Vector3 hitAt = neighbour.position;
        // Stands five units along x from where the neighbour was hit. After the clear, five more
        // seconds pass with no failure and with the neighbour exactly where he was hit.
        Play.Stand(hitAt.x + 5, hitAt.z);
        Cleared(5);
        Play.Run(5);
        Assert.False(Play.Shown("Failed_Panel"));
        Assert.Equal(hitAt, neighbour.position);
    }

    [Fact]
    public void Level5OpensTheDoorWithTheKeyAndClearsWithTheFood()
    {
        Play.Scene(5);
        // Level 5 has no search to wait for. The key alone moves door_3 from layer 0 to layer 10,
        // and eating then clears the level within 8 seconds.
        Assert.Equal(0, Play.Find("door_3").layer);
        Play.Use("Key", "Pick_Key");
        Host.Frame();
        Assert.Equal(10, Play.Find("door_3").layer);
        Play.Use("Food", "Eat");
        Cleared(8);
    }

    [Fact]
    public void Level6SearchesAndClearsWithBothKeysOnly()
    {
        Play.Scene(6);
        Assert.Equal(new[] { 11, 18, 23, 29 }, Searches(30));
        Play.Use("Key", "Pick_Key");
        // One key is not enough: 1.1 s later Key_Picked is still false, and after 4 more seconds
        // the level has not cleared. Only the second key clears it.
        Play.Run(1.1f);
        Assert.False(Play.Game.Key_Picked);
        Play.Run(4);
        Assert.False(Play.Shown("Cleared_Panel"));
        Play.Use("Key_2", "Pick_Key");
        Cleared(8);
    }

    [Fact]
    public void Level7SearchesAndClearsWithFiveThingsThrownOut()
    {
        Play.Scene(7);
        Assert.Equal(new[] { 11, 18, 23, 29 }, Searches(30));
        // Each thing lands outside 6.5 s after the previous one, which is the interval PlayerTests
        // shows between counted throws.
        for (int thing = 1; thing <= 5; thing++)
        {
            Play.Throw("Object_" + thing, Outside);
            Play.Run(6.5f);
        }
        // All five things are counted, and the level clears about 1.5 s after the last wait.
        Assert.Equal(5, Play.Find<OutSideHouse>("Outside_House").Counting_objects);
        Cleared(1.5f);
    }

    [Theory]
    [InlineData(8)]
    [InlineData(13)]
    public void Levels8And13FailWhenTheCountdownAfterTheExplosionRunsOut(int level)
    {
        Play.Scene(level);
        // A 2 by 2 by 0.5 box collider is placed at z 8.5, one unit in front of where the player
        // stands at z 7.5. With it there, the neighbour is expected to be idle after 6.6 s and not
        // to have spotted the player.
        var crate = new GameObject("Crate").AddComponent<BoxCollider>();
        crate.size = new Vector3(2, 2, 0.5f);
        crate.transform.position = new Vector3(-15, 1, 8.5f);
        Play.Stand(-15, 7.5f);
        Play.Run(6.6f);
        Assert.True(Play.Find<Neighbour_animationController>("Neighbour").isidle && !Play.Find<Searching_forPlayer>("Neighbour").Spotted);
        // PlayerTests shows the dynamite going off about 2.5 s after the drop. 5.2 s after this
        // throw the failure countdown shows and the neighbour runs along his path.
        Play.Throw("Dynamite", new Vector3(0, 0.5f, -38), "Pick_Explosive");
        Play.Run(5.2f);
        Assert.True(Play.Shown("Failed_Countdown") && Play.Shown("Character_Idle") && Play.Neighbour.Follow_path);
        Assert.Equal("Run", Play.Find<Animation>("Neighbour").playing);
        // The failed panel appears between 34.3 s after the throw (5.2 + 29.1) and 34.7 s (0.4 s
        // later).
        Play.Run(29.1f);
        Assert.False(Play.Shown("Failed_Panel"));
        Play.Run(0.4f);
        Assert.True(Play.Shown("Failed_Panel"));
    }

    [Fact]
    public void Level8ClearsWhenTheRunningNeighbourSlipsOnTheBanana()
    {
        Play.Scene(8);
        Play.Throw("Dynamite", new Vector3(0, 0.5f, -38), "Pick_Explosive");
        Play.Run(5.2f);
        var neighbour = Play.Find("Neighbour").transform;
        // Lands the banana two units from the neighbour, toward the path point he is heading to,
        // so he reaches it while running.
        Play.Throw("Banana", neighbour.position + (Play.Neighbour.Neighbour_Path[30 - Play.Neighbour.Count_Length].position - neighbour.position).normalized * 2, "Pick_Banana");
        // Waits up to 100 frames for the slip, then one more frame, after which the slipped model
        // is shown.
        for (int frame = 0; frame < 100 && !Play.Neighbour.isSlipped; frame++) Host.Frame();
        Host.Frame();
        Assert.True(Play.Shown("Character_Slipped") && !Play.Neighbour.Follow_path);
        Cleared(10);
    }

    [Fact]
    public void Level9ClearsWithTheCaseOpenAndOneThingThrownOut()
    {
        Play.Scene(9);
        // One thing thrown out does not accomplish the mission by itself; with the case opened as
        // well, the level clears within 8 s.
        Play.Throw("Object_1", Outside);
        Play.Run(4);
        Assert.False(Play.Game.MissionAccomplished);
        Play.Use("Case", "Open_Case");
        Cleared(8);
    }

    [Fact]
    public void Level10ClearsWhenTheNeighbourIsTied()
    {
        Play.Scene(10);
        Play.Use("Rope", "Pick_Rope");
        Play.Use("Chair", "Drop_Rope");
        // Counting from the rope drop at the chair, the cleared panel is hidden at 13.3 s (5.5 +
        // 7.8) and shown by 13.7 s.
        Play.Run(5.5f);
        Cleared(8);
    }

    [Fact]
    public void Level11ClearsAtTheBabysDoorAfterElevenThingsAreThrownOut()
    {
        Play.Scene(11);
        for (int thing = 1; thing <= 11; thing++)
        {
            // There is no wait before the first throw and 6.5 s before each later one, the
            // interval between counted throws.
            Play.Run(thing > 1 ? 6.5f : 0);
            Play.Throw("Object_" + thing, Outside);
        }
        // (5, 2) is where PlayerTests opens door_3. Door_Found is still false there, and within
        // 2.1 s the level manager's sound plays while door_3 stays on layer 0. Door_Found is set
        // one frame later.
        Play.Stand(5, 2);
        Assert.False(Play.Game.Door_Found);
        Play.Run(2.1f);
        Assert.True(Play.Find<Level11_manager>("Level_Manager").Sound_played && Play.Find<AudioSource>("Level_Manager").enabled);
        Assert.Equal(0, Play.Find("door_3").layer);
        Host.Frame();
        Assert.True(Play.Game.Door_Found);
        Cleared(8);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Level12SearchesAndWhenTheTimeRunsOutClearsWithFoodAndKeyOrFails(bool both)
    {
        Play.Scene(12);
        Play.Use("Food", "Eat");
        if (both) Play.Use("Key", "Pick_Key");
        Assert.Equal(new[] { 11, 18, 23, 29 }, Searches(30));
        // By 44 s after the actions neither panel shows, and by 54 s the outcome is set.
        // PlayerTests sees Time_Based turn off between 44.4 and 44.6 s, which falls inside this
        // window.
        Play.Run(14);
        Assert.False(Play.Shown("Failed_Panel") || Play.Shown("Cleared_Panel"));
        Play.Run(10);
        Assert.Equal(both, Play.Shown("Cleared_Panel"));
        Assert.Equal(!both, Play.Shown("Failed_Panel"));
    }

    [Fact]
    public void Level13ClearsWhenTheRunningNeighbourSlipsOnTheOil()
    {
        Play.Scene(13);
        Play.Throw("Dynamite", new Vector3(0, 0.5f, -38), "Pick_Explosive");
        Play.Run(5.2f);
        var neighbour = Play.Neighbour;
        Vector3 ahead = neighbour.Neighbour_Path[(34 - neighbour.Count_Length) % 30].position;
        Play.Throw("Banana", ahead + new Vector3(1.4f, -0.5f, 0), "Pick_Banana");
        Assert.False(neighbour.isSlipped);
        Play.Run(4);
        Assert.True(Play.Shown("Oil"));
        for (int frame = 0; frame < 500 && !neighbour.isSlipped; frame++) Host.Frame();
        Assert.True(neighbour.isSlipped && Play.Shown("Character_Slipped"));
        Cleared(10);
    }

    [Fact]
    public void Level14LetsTheBabyLaughAtTheKeyAndClearsWithTheMainDoor()
    {
        Play.Scene(14);
        // The level manager's audio sources are fetched in order; after the key is picked, only
        // the second of them plays.
        var baby = Play.Find("Level_Manager").GetComponents<AudioSource>();
        Play.Use("Peek_Hole", "Peek");
        Play.Use("Key", "Pick_Key");
        Play.Run(0.1f);
        Assert.True(baby[1].isPlaying && !baby[0].isPlaying);
        Play.Use("Main_Door_Leaf", "Open_Gate");
        Cleared(10);
    }

    [Fact]
    public void Level15ClearsOnlyWithTheSecondKeyAndTheMainDoor()
    {
        Play.Scene(15);
        Play.Use("Main_Door_Leaf", "Open_Gate");
        Host.Frame();
        // Before any key the gate does not open, and one key is still not enough; Door_Closed
        // shows, not Door_Open.
        Assert.False(Play.Game.Main_doorOpened);
        Play.Use("Key", "Pick_Key");
        Host.Frame();
        Assert.False(Play.Game.Key_Picked);
        Assert.True(Play.Shown("Door_Closed") && !Play.Shown("Door_Open"));
        Play.Run(2);
        // With the second key the gate opens and the level clears, followed by Door_Closed_Again
        // and the level manager's sound.
        Play.Use("Key_2", "Pick_Key");
        Play.Use("Main_Door_Leaf", "Open_Gate");
        Cleared(10);
        Assert.True(Play.Shown("Door_Closed_Again") && Play.Find<AudioSource>("Level_Manager").isPlaying);
    }
}
