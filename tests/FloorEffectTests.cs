/*
 * Breaks one floor of each floor-effect type in its stage and checks the burst it emits and the
 * hit and break sounds it plays. AssertBreaks rebuilds the scene, drops a building carrying the
 * effect, clears the output and hits it once for 1. It then checks the burst name, the particle
 * count and position, both sounds and the floors that remain. Separate tests cover three more
 * cases: the devil floor, which spawns a DevilDestroyEffect and shakes the camera by position; the
 * Bomb step of that effect; and effects hit while their stage's Instance is null.
 */
using System;
using UnityEngine;
using Coffee.SlimeGameProject;
using Xunit;

/// <summary>Each stage's floors, broken in their stage: their own burst at the floor and their sounds.</summary>
public class FloorEffectTests : GameTest
{
    /// <summary>
    /// Each constant holds a hit sound and a break sound, split at the space. In WoodHits the hit
    /// sound is the pattern wood_hit[123], which accepts any of three hit sounds, because
    /// AssertBreaks matches the hit sound as a regular expression.
    /// </summary>
    private const string Wood = "wood_hit1 wood_break1", WoodHits = "wood_hit[123] wood_break1", Slime = "forest_mushroom_hit slime_break";

    /// <summary>
    /// The hit sound goes to Assert.Matches as a pattern and the break sound to Assert.Contains as
    /// plain text, so only the hit part may hold a pattern. The trailing newline ends each sound
    /// name, so a longer name that starts the same does not pass. The burst must be printed at x 0,
    /// y 14, and two floors must remain after the one breaks.
    /// </summary>
    private void AssertBreaks(Type effect, string burst, int count, string sounds)
    {
        // Rebuilding on each call lets one test check many effect types in turn.
        DemoScene.Build();
        var building = DemoScene.Drop(effect, 1);
        // Clears what the drop printed, so the checks below see only the hit.
        Printed();
        building.Hit(1);
        string printed = Printed();
        Assert.Contains($"[{burst}] emits {count} particles at (0.00, 14.00, 0.00)", printed);
        string[] hitAndBreak = sounds.Split(' ');
        Assert.Matches($"plays {hitAndBreak[0]}\n", printed);
        Assert.Contains($"plays {hitAndBreak[1]}\n", printed);
        Assert.Equal(2, building.floorList.Count);
    }

    [Fact]
    public void ForestFloors()
    {
        // Forest floors burst with 22 particles. The first and third may play any of the three
        // wood hit sounds; the second plays only wood_hit1.
        AssertBreaks(typeof(WoodEffect), "StageForestInfo.woodParticle", 22, WoodHits);
        AssertBreaks(typeof(WoodEffect2), "StageForestInfo.woodParticle2", 22, Wood);
        AssertBreaks(typeof(WoodEffect3), "StageForestInfo.woodParticle3", 22, WoodHits);
    }

    [Fact]
    public void DesertFloors()
    {
        AssertBreaks(typeof(AmmoniteEffect), "StageDesertInfo.ammo01Particle", 14, Slime);
        AssertBreaks(typeof(Ammonite2Effect), "StageDesertInfo.ammo02Particle", 14, Slime);
        AssertBreaks(typeof(CactusEffect), "StageDesertInfo.cactus01Particle", 14, Slime);
        AssertBreaks(typeof(Cactus2Effect), "StageDesertInfo.cactus02Particle", 14, Slime);
        AssertBreaks(typeof(Cactus3Effect), "StageDesertInfo.cactus03Particle", 14, Slime);
        AssertBreaks(typeof(CobraEffect), "StageDesertInfo.cobra01Particle", 14, Slime);
        AssertBreaks(typeof(Cobra2Effect), "StageDesertInfo.cobra02Particle", 14, Slime);
        AssertBreaks(typeof(ScorpionEffect), "StageDesertInfo.scorpion01Particle", 14, Slime);
        AssertBreaks(typeof(Scorpion2Effect), "StageDesertInfo.scorpion02Particle", 14, Slime);
        // The desert's two boss floors share bossParticle with 22 particles, but only the train's
        // plays the wood sounds.
        AssertBreaks(typeof(SphinxEffect), "StageDesertInfo.bossParticle", 22, Slime);
        AssertBreaks(typeof(TrainEffect), "StageDesertInfo.bossParticle", 22, Wood);
    }

    [Fact]
    public void SkyFloors()
    {
        AssertBreaks(typeof(BirdEffect), "StageSkyInfo.bird01Particle", 14, Slime);
        AssertBreaks(typeof(Bird2Effect), "StageSkyInfo.bird02Particle", 14, Slime);
        AssertBreaks(typeof(CloudEffect), "StageSkyInfo.cloud01Particle", 14, Slime);
        AssertBreaks(typeof(Cloud2Effect), "StageSkyInfo.cloud02Particle", 14, Slime);
        AssertBreaks(typeof(Cloud3Effect), "StageSkyInfo.cloud03Particle", 14, Slime);
        AssertBreaks(typeof(RocketEffect), "StageSkyInfo.rocket01Particle", 14, Slime);
        AssertBreaks(typeof(Rocket2Effect), "StageSkyInfo.rocket02Particle", 14, Slime);
        AssertBreaks(typeof(WingSlimeEffect), "StageSkyInfo.wingSlime01Particle", 14, Slime);
        AssertBreaks(typeof(WingSlime2Effect), "StageSkyInfo.wingSlime02Particle", 14, Slime);
        // The eagle floor also uses bossParticle with 22 particles, against 14 for every other sky
        // floor.
        AssertBreaks(typeof(EagleEffect), "StageSkyInfo.bossParticle", 22, Slime);
    }

    [Fact]
    public void DeepSeaFloors()
    {
        // Fish floors use the wood hit and break sounds; the other deep-sea floors use the slime
        // ones. The submarine floor bursts with bossParticle at 22.
        AssertBreaks(typeof(FishEffect), "StageDeepSeatInfo.fish01Particle", 14, WoodHits);
        AssertBreaks(typeof(Fish2Effect), "StageDeepSeatInfo.fish02Particle", 14, WoodHits);
        AssertBreaks(typeof(Fish3Effect), "StageDeepSeatInfo.fish03Particle", 14, WoodHits);
        AssertBreaks(typeof(FuguEffect), "StageDeepSeatInfo.fugu01Particle", 14, Slime);
        AssertBreaks(typeof(Fugu2Effect), "StageDeepSeatInfo.fugu02Particle", 14, Slime);
        AssertBreaks(typeof(SquidEffect), "StageDeepSeatInfo.squid01Particle", 14, Slime);
        AssertBreaks(typeof(Squid2Effect), "StageDeepSeatInfo.squid02Particle", 14, Slime);
        AssertBreaks(typeof(WhaleEffect), "StageDeepSeatInfo.whale01Particle", 14, Slime);
        AssertBreaks(typeof(Whale2Effect), "StageDeepSeatInfo.whale02Particle", 14, Slime);
        AssertBreaks(typeof(SubmarineEffect), "StageDeepSeatInfo.bossParticle", 22, Slime);
    }

    [Fact]
    public void SteamPunkFloors()
    {
        // Like the hell floors below, every steam-punk floor bursts with 14 particles and plays
        // wood_hit1 and wood_break1.
        AssertBreaks(typeof(Clock1Effect), "StageSteamPunkInfo.type01Particle", 14, Wood);
        AssertBreaks(typeof(Clock2Effect), "StageSteamPunkInfo.type01Particle2", 14, Wood);
        AssertBreaks(typeof(Car1Effect), "StageSteamPunkInfo.type02Particle", 14, Wood);
        AssertBreaks(typeof(Car2Effect), "StageSteamPunkInfo.type02Particle2", 14, Wood);
        AssertBreaks(typeof(AirShip1Effect), "StageSteamPunkInfo.type03Particle", 14, Wood);
        AssertBreaks(typeof(AirShip2Effect), "StageSteamPunkInfo.type03Particle2", 14, Wood);
        AssertBreaks(typeof(Gear1Effect), "StageSteamPunkInfo.level01Particle", 14, Wood);
        AssertBreaks(typeof(Gear2Effect), "StageSteamPunkInfo.level02Particle", 14, Wood);
        AssertBreaks(typeof(Gear3Effect), "StageSteamPunkInfo.level03Particle", 14, Wood);
    }

    [Fact]
    public void HellFloors()
    {
        AssertBreaks(typeof(Stone1Effect), "StageHellInfo.type01Particle", 14, Wood);
        AssertBreaks(typeof(Stone2Effect), "StageHellInfo.type01Particle2", 14, Wood);
        AssertBreaks(typeof(Eye1Effect), "StageHellInfo.type02Particle", 14, Wood);
        AssertBreaks(typeof(Eye2Effect), "StageHellInfo.type02Particle2", 14, Wood);
        AssertBreaks(typeof(Spider1Effect), "StageHellInfo.type03Particle", 14, Wood);
        AssertBreaks(typeof(Spider2Effect), "StageHellInfo.type03Particle2", 14, Wood);
        AssertBreaks(typeof(Skull1Effect), "StageHellInfo.level01Particle", 14, Wood);
        AssertBreaks(typeof(Skull2Effect), "StageHellInfo.level02Particle", 14, Wood);
        AssertBreaks(typeof(Skull3Effect), "StageHellInfo.level03Particle", 14, Wood);
    }

    [Fact]
    public void DevilFloorSpawnsItsEffectAndShakesTheCameraByPosition()
    {
        // No rebuild is needed here, because the constructor has already built the scene.
        var building = DemoScene.Drop(typeof(DevilEffect), 1);
        building.Hit(1);
        // Breaking the devil floor spawns exactly one DevilDestroyEffect, at the same height of 14
        // the other bursts use, and plays wood_break1.
        var destroyEffect = Assert.Single(UnityEngine.Object.FindObjectsOfType<DevilDestroyEffect>());
        Assert.Equal(14f, destroyEffect.transform.position.y);
        Assert.Contains("plays wood_break1", Printed());

        // The shake is read from the transform of the Camera under CameraFollow, through its local
        // position and rotation.
        var view = CameraFollow.Instance.GetComponentInChildren<Camera>().transform;
        Engine.Step();
        // One step after the break the view is moved off to the side while its rotation stays at
        // identity. This floor shakes by position only, where the fireball in SceneTests turns the
        // view.
        Assert.NotEqual(0f, view.localPosition.x);
        Assert.Equal(Quaternion.identity, view.localRotation);
        // Within 1.9 s more, the view is back at the origin on both axes.
        Engine.Run(1.9f);
        Assert.Equal(0f, view.localPosition.x);
        Assert.Equal(0f, view.localPosition.y);
    }

    [Fact]
    public void DevilDestroyEffectBombHidesTheBossAndPlaysEveryBurst()
    {
        // The effect is made straight from its prefab with no floor broken, so the test calls Bomb
        // itself.
        var effect = UnityEngine.Object.Instantiate(DemoScene.DevilDestroy, Vector3.zero, Quaternion.identity).GetComponent<DevilDestroyEffect>();
        Printed();
        effect.Bomb();
        // Bomb turns off the child named Boss and plays each of the three bursts, Burst0 to
        // Burst2.
        Assert.False(effect.transform.Find("Boss").gameObject.activeSelf);
        string printed = Printed();
        for (int i = 0; i < 3; i++) Assert.Contains($"[Burst{i}] particles play", printed);
    }

    [Fact]
    public void UncheckedEffectThrowsWithoutItsStageInfoWhereACheckedOneSkips()
    {
        // With both stage infos cleared, a cobra floor still breaks and plays its sound, while
        // scorpion and cloud floors throw on the hit.
        StageDesertInfo.Instance = null;
        StageSkyInfo.Instance = null;
        var cobra = DemoScene.Drop(typeof(CobraEffect), 1);
        cobra.Hit(1);
        Assert.Contains("plays slime_break", Printed());
        Assert.Throws<NullReferenceException>(() => DemoScene.Drop(typeof(ScorpionEffect), 1).Hit(1));
        Assert.Throws<NullReferenceException>(() => DemoScene.Drop(typeof(CloudEffect), 1).Hit(1));
        // Neither throwing hit printed a burst before it failed.
        Assert.DoesNotContain("emits", Printed());
    }
}
