/*
 * Covers scene pieces outside the bosses: a fireball falling on or beside the player, the camera
 * following, zooming and coming back, clouds scrolling and wrapping, and how Building takes hits
 * on invincible floors and destroys itself. Each test runs in the scene the base constructor
 * builds and checks printed lines and object positions.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The fireball, the camera, the clouds and the building's own rules.</summary>
public class SceneTests : GameTest
{
    [Fact]
    public void FireBallHitsThePlayerOrBurstsBelowTheFloorLine()
    {
        var view = CameraFollow.Instance.GetComponentInChildren<Camera>().transform;
        // A fireball at x 0 falls onto the player; the one at x 2.8 below falls past and bursts
        // near y -2 with the hell particle.
        var onPlayer = UnityEngine.Object.Instantiate(DemoScene.FireBall, new Vector3(0, 2), Quaternion.identity);
        onPlayer.GetComponent<Rigidbody2D>().velocity = Vector3.down * 20f;
        // RunUntil's one-second limit fails the test if the fireball still exists.
        RunUntil(() => !onPlayer, 1f);
        string printed = Printed();
        Assert.Contains("[Character] animation Hit", printed);
        Assert.Contains("[BloodScreen] color RGBA(1.0, 0.0, 0.0, 0.5)", printed);
        Assert.Contains("[Camera] view shakes", printed);
        // A hit on the player shakes the view by rotation; 0.6 s later it is back at identity.
        Assert.NotEqual(Quaternion.identity, view.localRotation);
        Engine.Run(0.6f);
        Assert.Equal(Quaternion.identity, view.localRotation);

        var aside = UnityEngine.Object.Instantiate(DemoScene.FireBall, new Vector3(2.8f, 2), Quaternion.identity);
        aside.GetComponent<Rigidbody2D>().velocity = Vector3.down * 20f;
        RunUntil(() => !aside, 1f);
        printed = Printed();
        // The expected text stops after "-2." so any hundredths of the burst height pass.
        Assert.Contains("[StageHellInfo.type01Particle] emits 14 particles at (2.80, -2.", printed);
        Assert.DoesNotContain("animation Hit", printed);
    }

    [Fact]
    public void CameraFollowsZoomsInAndComesBack()
    {
        var follow = CameraFollow.Instance;
        var player = PlayerController.Instance.transform;
        Engine.Run(0.1f);
        player.position = new Vector3(0, 10);
        Engine.Step();
        // With the player at 10 the camera is at 11 after one step. With the player at -8 it stops
        // at 2 instead of following below.
        Assert.Equal(11f, follow.transform.position.y, 3);
        player.position = new Vector3(0, -8);
        Engine.Step();
        Assert.Equal(2f, follow.transform.position.y, 3);

        // Zooming in takes the camera to 0.5 with size 7 within 0.4 s; CameraIdentity brings back
        // 2 and size 8 within 0.2 s.
        follow.CameraZoomIn();
        Engine.Run(0.4f);
        Assert.Equal(0.5f, follow.transform.position.y, 3);
        Assert.Equal(7f, follow.GetComponentInChildren<Camera>().orthographicSize);
        follow.CameraIdentity();
        Engine.Run(0.2f);
        Assert.Equal(2f, follow.transform.position.y, 3);
        Assert.Equal(8f, follow.GetComponentInChildren<Camera>().orthographicSize);

        DemoScene.Build();
        // With isFixedUpdate off, a player at (1, -8) puts the camera at (1, -3.6, -10) instead of
        // stopping at 2.
        CameraFollow.Instance.isFixedUpdate = false;
        Engine.Run(0.1f);
        PlayerController.Instance.transform.position = new Vector3(1, -8);
        Engine.Step();
        // Comparing strings rounds each axis to two decimals, so float error in -3.6 cannot fail
        // the check.
        Assert.Equal(new Vector3(1, -3.6f, -10).ToString(), CameraFollow.Instance.transform.position.ToString());
    }

    [Fact]
    public void CloudsMoveLeftAndWrapPastMinusEight()
    {
        var clouds = Object.FindObjectsOfType<Cloud>()[0].clouds;
        // Cloud 0 starts 0.005 short of -8. One 0.02 s step moves it 0.01, taking it past -8, so
        // it wraps forward by 16.
        clouds[0].myTrans.position = new Vector3(-7.995f, 7);
        float x = clouds[1].myTrans.position.x;
        Engine.Step();
        // Cloud 1 moves left by moveSpeed times the 0.02 s step.
        Assert.Equal(x - clouds[1].moveSpeed * 0.02f, clouds[1].myTrans.position.x, 4);
        Assert.Equal(-7.995f - 0.01f + 16f, clouds[0].myTrans.position.x, 4);
    }

    /// <summary>
    /// Records every AfterHit with the floor count at that moment, and records BeforeDestroy.
    /// </summary>
    private class CountingBuilding : Building
    {
        public List<string> calls = new List<string>();
        public override void AfterHit() => calls.Add("AfterHit " + floorList.Count);
        protected override void BeforeDestroy() => calls.Add("BeforeDestroy");
    }

    [Fact]
    public void InvincibleFloorsTakeNoDamageAndTheLastFloorDestroysTheBuildingOnce()
    {
        var prefab = DemoScene.BuildingPrefab("Counting", typeof(CountingBuilding), typeof(WoodEffect), 2, 1f);
        var building = (CountingBuilding)Object.Instantiate(prefab, new Vector3(0, 8), Quaternion.identity).GetComponent<Building>();
        building.AllSetHp(2);
        building.floorList[0].isInvincible = true;
        Printed();
        // A hit on an invincible floor leaves nowHp at 2 and plays no sound, but AfterHit still
        // runs and gives the first "AfterHit 2".
        building.Hit(5);
        Assert.Equal(2, (int)building.floorList[0].nowHp);
        Assert.DoesNotContain("plays", Printed());

        building.floorList[0].isInvincible = false;
        // Trace: 2 breaks floor 0, leaving 1 floor; 1 leaves the next floor at 1 health; the last
        // 1 breaks it, leaving 0, and BeforeDestroy then runs once.
        building.Hit(2);
        building.Hit(1);
        building.Hit(1);
        Assert.Equal(new[] { "AfterHit 2", "AfterHit 1", "AfterHit 1", "AfterHit 0", "BeforeDestroy" }, building.calls);
        // The building stops testing true only after one more step.
        Engine.Step();
        Assert.False(building);
    }
}
