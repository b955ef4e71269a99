using System;
using System.Collections.Generic;
using System.Linq;
using NorreNex;
using UnityEngine;
using Xunit;

public class AmbientTests
{
    /// <summary>
    /// The object initializer sets position on a transform with no parent, so the point lands at
    /// (x, 0, z).
    /// </summary>
    static Transform Point(string name, float x, float z) => new GameObject(name) { transform = { position = new Vector3(x, 0, z) } }.transform;

    [Theory]
    [InlineData(typeof(Vehicle), false)]
    [InlineData(typeof(Plane_movement), false)]
    [InlineData(typeof(Dino_MovethroughBridge), false)]
    [InlineData(typeof(Cat), false)]
    [InlineData(typeof(Cat), true)]
    public void PathMoversFollowTheirPointsInOrderAndLoop(Type mover, bool isCat)
    {
        Component script = null;
        Animation animation = null;
        var walk = new AnimationClip { name = "Walk" };
        Play.Build(() =>
        {
            var body = new GameObject("Mover");
            animation = body.AddComponent<Animation>();
            animation.AddClip(walk, "Walk");
            script = body.AddComponent(mover);
            Scenes.Set(script, "Dino_Path", new[] { Point("A", 0, 10), Point("B", 10, 10), Point("C", 10, 0) });
            Scenes.Set(script, "Speed", 10f);
            if (mover == typeof(Cat)) Scenes.Set(script, "Walk", walk);
            if (isCat) Scenes.Set(script, "IsCat", true);
        });
        // The list is seeded with 0, the index of A, so a mover that starts out heading for A
        // records nothing until it switches.
        var targets = new List<int> { 0 };
        for (int frame = 0; frame < 500; frame++)
        {
            Host.Frame();
            // Three minus Count_Length turns its values 3, 2, 1 into point indices 0, 1, 2, and
            // only changes are appended.
            int target = 3 - Play.Get<int>(script, "Count_Length");
            if (target != targets.Last()) targets.Add(target);
        }
        // Two laps over legs of 10, 10 and about 14.1 units prove both the order and the wrap from
        // C back to A.
        Assert.Equal(new[] { 0, 1, 2, 0, 1, 2 }, targets.Take(6));
        if (mover == typeof(Cat))
        {
            Assert.Equal(isCat ? 5 : 2, animation["Walk"].speed);
            Assert.Equal("Walk", animation.playing);
        }
    }

    [Fact]
    public void CartoonEffectsDestroyOrDeactivateTheirObjectAndTurn()
    {
        GameObject destroyed = null, deactivated = null;
        Transform spinner = null, orbiter = null;
        Play.Build(() =>
        {
            destroyed = new GameObject("Sparks");
            destroyed.AddComponent<CFX_AutoDestructShuriken>();
            deactivated = new GameObject("Smoke");
            deactivated.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
            spinner = new GameObject("Spinner").transform;
            spinner.gameObject.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 90, 0);
            orbiter = Point("Camera", 0, -10);
            var rotate = orbiter.gameObject.AddComponent<CFX_Demo_RotateCamera>();
            rotate.rotationCenter = Point("Center", 0, 0);
            rotate.speed = 90;
        });
        Assert.NotNull(destroyed.GetComponent<ParticleSystem>());
        // The rotating flag is static and outlives this test, so it is switched off again below.
        CFX_Demo_RotateCamera.rotating = true;
        Play.Run(1);
        Assert.True(destroyed && deactivated.activeSelf);
        Assert.Equal(1, spinner.forward.x, 1);
        // A 90 degree turn about y moves (0, 0, -10) around the origin to (-10, 0, 0).
        Assert.Equal(-10, orbiter.position.x, 0);
        CFX_Demo_RotateCamera.rotating = false;
        Play.Run(1);
        Assert.False(destroyed);
        Assert.True(deactivated && !deactivated.activeSelf);
        Assert.Equal(-10, orbiter.position.x, 0);
    }

    [Fact]
    public void SkyboxRotatesOnlyWhileToggledOn()
    {
        SkyboxRotator rotator = null;
        // The skybox is static too, so a fresh material keeps earlier values out of these reads.
        RenderSettings.skybox = new Material();
        Play.Build(() => rotator = new GameObject("Sky").AddComponent<SkyboxRotator>());
        Play.Run(0.5f);
        // Before the first toggle nothing has written _Rotation, and the stub's GetFloat gives 0
        // for an unset name.
        Assert.Equal(0, RenderSettings.skybox.GetFloat("_Rotation"));
        rotator.ToggleSkyboxRotation();
        Play.Run(0.5f);
        Assert.Equal(Time.time, RenderSettings.skybox.GetFloat("_Rotation"));
        rotator.ToggleSkyboxRotation();
        // The value is captured at the moment of switching off, so any later change would show.
        float stopped = RenderSettings.skybox.GetFloat("_Rotation");
        Play.Run(0.5f);
        Assert.Equal(stopped, RenderSettings.skybox.GetFloat("_Rotation"));
    }

    [Fact]
    public void WaypointChangesItsParentsTargetWhenThePlayerEntersOrComesWithinItsRadius()
    {
        WaypointController route = null;
        Transform player = null, first = null;
        Play.Build(() =>
        {
            route = new GameObject("Route").AddComponent<WaypointController>();
            player = Point("Player", 0, -4);
            player.gameObject.tag = "Player";
            player.gameObject.AddComponent<BoxCollider>();
            player.gameObject.AddComponent<Rigidbody>();
            foreach (var at in new[] { 0f, 20f })
            {
                var point = Point("Waypoint", at, 0);
                point.parent = route.transform;
                var waypoint = point.gameObject.AddComponent<Waypoint>();
                waypoint.player = player;
                waypoint.radius = 2;
                point.gameObject.AddComponent<BoxCollider>().isTrigger = true;
                // ??= keeps the waypoint at x 0 as first.
                first ??= point;
            }
        });
        // The player is 4 units from the first waypoint, beyond its radius of 2, and the two unit
        // boxes leave a gap of 4 against a reach of 1, so nothing fires.
        Play.Run(0.1f);
        Assert.Null(route.target);
        // The size is now 10, so the reach becomes 5 + 0.5 = 5.5, which exceeds the gap of 4, and
        // the next frame sees the overlap begin.
        first.GetComponent<BoxCollider>().size = new Vector3(10, 10, 10);
        Host.Frame();
        Assert.Same(first, route.target);
        // At the origin the player sits inside radius 2 of the first waypoint. The target is
        // expected to leave it for one frame and return the frame after.
        player.position = Vector3.zero;
        Host.Frame();
        Assert.NotSame(first, route.target);
        Host.Frame();
        Assert.Same(first, route.target);
    }
}
