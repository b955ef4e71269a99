/*
 * Checks the neighbour's own behaviour. This covers his patrol path and doors, how he spots and
 * catches the player, how a fruitless search ends, and which animation and sound each state plays.
 * The helpers fetch the neighbour's components on every call, so they still work after a new
 * Play.Scene. Sound picks an AudioSource by its position among the neighbour's sources.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class NeighbourTests
{
    static Neighbour_animationController Animations => Play.Find<Neighbour_animationController>("Neighbour");

    static Searching_forPlayer Search => Play.Find<Searching_forPlayer>("Neighbour");

    static AudioSource Sound(int index) => Play.Find("Neighbour").GetComponents<AudioSource>()[index];

    [Fact]
    public void AfterThePeekTheNeighbourWalksHisPathThroughTheDoorsAndOpensTheMainDoor()
    {
        Play.Scene(1);
        var neighbour = Play.Neighbour;
        Play.Run(5);
        // Before the peek the neighbour does not move on: Count_Length is still 30 after five
        // seconds.
        Assert.Equal(30, neighbour.Count_Length);
        Play.Use("Peek_Hole", "Peek");
        var door = Play.Find<Animator>("door_0");
        var targets = new List<int>();
        bool doorOpened = false, searched = false;
        for (int frame = 0; frame < 2000; frame++)
        {
            Host.Frame();
            int target = 30 - neighbour.Count_Length;
            // Records each new target index only once, so the list shows the order of path points.
            if (targets.Count == 0 || targets.Last() != target) targets.Add(target);
            doorOpened |= door.runtimeAnimatorController?.name == "Door_open_0";
            searched |= Search.Walk_away;
        }
        // The first 35 targets run through points 0 to 29 and then start again at 0, with
        // Loop_Counter at 2 by the end.
        Assert.Equal(Enumerable.Range(0, 30).Concat(Enumerable.Range(0, 5)), targets.Take(35));
        Assert.Equal(2, neighbour.Loop_Counter);
        Assert.True(doorOpened);
        Assert.Equal("Door_close_0", door.runtimeAnimatorController.name);
        Assert.True(Play.Find<Animator>("Main_Door").enabled && Play.Shown("Clear_object"));
        Assert.True(Play.Find<Level_cleared>("Player").Now);
        Assert.Equal(0, Play.Find("Main_Door_Leaf").layer);
        Assert.True(searched);

        Play.Scene(5);
        var ahead = Play.Find<Animator>("door_0");
        // In level 5 he opens a door that has been moved to (0, 1, 40) within 12 s.
        ahead.transform.position = new Vector3(0, 1, 40);
        Play.Run(12);
        Assert.Equal("Door_open_0", ahead.runtimeAnimatorController?.name);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ASpottedPlayerIsCaughtOnHisFloorAndTheLevelFailsSoonerFromAnother(bool sameFloor)
    {
        Play.Scene(5);
        Play.Click("Close_Objective");
        // The first Stand, at y 5, lets the game track the upper floor before the player is set
        // down at y 3; PlayerTests shows y 5 giving Player_On_Floor 2. On the same floor the
        // player stands at (-15, 8).
        if (!sameFloor) Play.Stand(-15, 10, y: 5);
        Play.Stand(-15, sameFloor ? 8 : 10, y: sameFloor ? 1 : 3);
        Play.Run(0.6f);
        Assert.True(Search.Spotted);
        Assert.False(Play.Find<UnityEngine.UI.Button>("Pause").interactable || Play.Find<ETCJoystick>("Joystick").activated);
        Assert.Equal("Point", Play.Find<Animation>("Neighbour").playing);
        Assert.Equal("Hello", Sound(4).played.Single().name);
        // From another floor the level fails within 3.5 s. On the same floor he punches the player
        // from less than one unit away instead, and the level fails within 5 more seconds.
        Play.Run(3.5f);
        Assert.Equal(!sameFloor, Play.Shown("Failed_Panel"));
        if (!sameFloor) return;
        Assert.Equal("Punch", Play.Find<Animation>("Neighbour").playing);
        Assert.Equal("Punch", Sound(3).played.First().name);
        Assert.True(Vector3.Distance(Play.Find("Neighbour").transform.position, Play.Find("Player").transform.position) < 1);
        Play.Run(5);
        Assert.True(Play.Shown("Failed_Panel"));
    }

    [Fact]
    public void ASearchThatSpotsNobodyGivesUpAndThePatrolGoesOn()
    {
        Play.Scene(2);
        Play.Stand(-15, 26.5f);
        var neighbour = Play.Neighbour;
        // Waits, for up to 500 frames, until the search stops the patrol. He must then stay still
        // for 5.5 s and be running on again, with nobody spotted, by 6.5 s.
        for (int frame = 0; frame < 500 && neighbour.Follow_path; frame++) Host.Frame();
        Vector3 stopped = neighbour.transform.position;
        Play.Run(5.5f);
        Assert.Equal(stopped, neighbour.transform.position);
        Play.Run(1);
        Assert.True(neighbour.Follow_path && Animations.isrunning && !Search.Spotted);
        Assert.NotEqual(stopped, neighbour.transform.position);

        Play.Scene(5);
        // Shortens the private interval between searches by reflection. A player kept five units
        // beside the walking neighbour for 150 frames is still not found.
        Scenes.Set(Search, "Duration_inbetweenSearches", 2.5f);
        Search.ShouldSearchfor_palyer = true;
        Play.Run(8);
        var walker = Play.Find("Neighbour").transform;
        for (int frame = 0; frame < 150; frame++) Play.Stand(walker.position.x + 5, walker.position.z);
        Assert.True(Play.Neighbour.Follow_path && !Search.Playerfound);
    }

    [Theory]
    [InlineData(8, false, false, false)]
    [InlineData(8, true, false, true)]
    [InlineData(13, true, false, true)]
    [InlineData(6, false, true, false)]
    [InlineData(6, false, false, true)]
    public void AfterAFruitlessSearchThePatrolResumesOnlyAfterAnExplosionInLevelsEightAndThirteenAndNeverForAHitNeighbour(
        int scene, bool exploded, bool hit, bool resumes)
    {
        Play.Scene(scene);
        // Sets the explosion and hit flags directly and forces a search while the patrol is
        // stopped. After 6.1 s the rows expect the patrol to resume in level 6, and in levels 8
        // and 13 only after an explosion. A hit neighbour never resumes and stays idle.
        Play.Game.Explsion_Occured = exploded;
        Play.Neighbour.Neighbour_Hitted = hit;
        Play.Neighbour.Follow_path = false;
        Search.ShouldSearchfor_palyer = true;
        Play.Run(6.1f);
        Assert.Equal(resumes, Play.Neighbour.Follow_path);
        Assert.Equal(resumes, Animations.isrunning);
        Assert.Equal(hit, Animations.isidle);
    }

    [Fact]
    public void EachStatePlaysItsAnimationAndSound()
    {
        Play.Scene(14);
        // On level 14 the phone animation plays from the start, but its sound plays only after the
        // peek.
        Play.Run(0.1f);
        Assert.Equal("Phone", Play.Find<Animation>("Neighbour").playing);
        Assert.Empty(Sound(0).played);
        Play.Use("Peek_Hole", "Peek");
        Host.Frame();
        Assert.Equal("Phone", Sound(0).played.Single().name);

        Play.Scene(5);
        Play.Run(0.1f);
        Assert.Equal("Walk", Play.Find<Animation>("Neighbour").playing);
        Assert.True(Sound(1).isPlaying);
        var animations = Animations;
        // The state flags are flipped by hand, and each change shows within 1.1 s. The walking
        // sound has started twice by the idle check and stops once punching begins.
        animations.iswalking = false;
        animations.isrunning = true;
        Play.Run(1.1f);
        Assert.Equal("Run", Play.Find<Animation>("Neighbour").playing);
        animations.isidle = true;
        Play.Run(1.1f);
        Assert.Equal("Idle", Play.Find<Animation>("Neighbour").playing);
        Assert.Equal(2, Sound(1).played.Count);
        animations.isidle = animations.isrunning = animations.iswalking = false;
        animations.isPunching = true;
        Play.Run(1.1f);
        Assert.Equal("Punch", Sound(3).played.First().name);
        Assert.False(Sound(1).isPlaying);
    }
}
