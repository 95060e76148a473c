/*
 * Drives each of the five bosses through the shared scene. Enter drops one and runs two seconds of
 * game time. Each test then hits it past a first threshold and checks what its pattern prints or
 * how it moves. AssertPaysOut then waits until the first floor in floorList can take damage,
 * breaks it and checks the diamond payout. The last test checks how targetRatio steps down after
 * hits that go past thresholds. Every check reads console output through Printed, which also
 * clears it, so each assertion sees only what was printed since the previous call.
 */
using System;
using Coffee.SlimeGameProject;
using UnityEngine;
using Xunit;

/// <summary>Each boss: its entry, its pattern at its first threshold, its payout when its last floor breaks.</summary>
public class BossTests : GameTest
{
    /// <summary>
    /// Two seconds of game time pass after the drop, so the tests see the boss where it rests and
    /// what its entry printed.
    /// </summary>
    private Building Enter(Type boss)
    {
        var building = DemoScene.Drop(boss, 100);
        Engine.Run(2f);
        return building;
    }

    /// <summary>
    /// Setting nowHp to 1 and hitting for 1 makes this the breaking hit whatever health was left.
    /// Any total from min to max passes, and the DiamondText line must print that same total. One
    /// more Engine.Step passes before the check that the building no longer tests true.
    /// </summary>
    private void AssertPaysOut(Building boss, int min, int max)
    {
        // A hit on an invincible floor does no damage (see SceneTests), so this waits until the
        // floor can be hurt.
        RunUntil(() => !boss.floorList[0].isInvincible);
        boss.floorList[0].nowHp = 1;
        boss.Hit(1);
        Assert.InRange(PlayerInfo.Instance.diamond, min, max);
        Assert.Contains($"[DiamondText] text +{PlayerInfo.Instance.diamond}", Printed());
        Engine.Step();
        Assert.False(boss);
    }

    [Fact]
    public void Devil()
    {
        var devil = Enter(typeof(BuildingBossDevil));
        Assert.Equal(2.6f, devil.transform.position.y, 2);
        Assert.Contains("plays devil_boss_spawn", Printed());

        // Nineteen damage leaves the floor open to hits; one more crosses the first threshold and
        // turns invincibility on.
        devil.Hit(19);
        Assert.False(devil.floorList[0].isInvincible);
        devil.Hit(1);
        Assert.True(devil.floorList[0].isInvincible);
        // Exactly at the threshold, the threshold still drops, so the next hit starts nothing.
        Assert.Equal(0.55f, Get<float>(devil, "targetRatio"), 3);
        Engine.Run(2.5f);
        string printed = Printed();
        // Either attack may come, so the test accepts the fireball or the white attack colour.
        Assert.True(printed.Contains("FireBall(Clone) appears") || printed.Contains("[Attack] color RGBA(1.0, 1.0, 1.0, 1.0)"));
        AssertPaysOut(devil, 75, 84);
    }

    [Fact]
    public void Eagle()
    {
        var eagle = Enter(typeof(BuildingBossEagle));
        Assert.Equal(4f, eagle.transform.position.y, 2);
        Assert.True(eagle.rigidbody2D.isKinematic);

        eagle.Hit(10);
        // The newline stops SkillOver, which is printed later, from satisfying this check.
        Assert.Contains("animation Skill\n", Printed());
        Engine.Run(1.3f);
        Assert.Contains("animation SkillOver", Printed());
        // This is an exact float comparison, so the eagle must land on precisely 4, the height it
        // held after entering.
        RunUntil(() => eagle.transform.position.y == 4f);
        AssertPaysOut(eagle, 45, 54);
    }

    [Fact]
    public void Sphinx()
    {
        var sphinx = Enter(typeof(BuildingBossSphinx));
        Assert.Contains("plays building_down", Printed());

        sphinx.Hit(10);
        Engine.Run(1.6f);
        Assert.Equal(0f, sphinx.floorList[0].spriteRenderer[0].color.a);
        Assert.Equal(0.5f, sphinx.floorList[0].spriteRenderer[1].color.a);
        Assert.Equal(7f, sphinx.transform.position.y, 2);
        AssertPaysOut(sphinx, 55, 64);
    }

    [Fact]
    public void Submarine()
    {
        var submarine = Enter(typeof(BuildingBossSubmarine));
        Assert.True(submarine.transform.position.y < 3f);

        float y = submarine.transform.position.y;
        // Within half a second of this hit the submarine rises more than one unit. Six seconds
        // later, three FloorPoison objects exist.
        submarine.Hit(15);
        Engine.Run(0.5f);
        Assert.True(submarine.transform.position.y > y + 1f);
        Engine.Run(6f);
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<FloorPoison>().Length);
        AssertPaysOut(submarine, 35, 44);
    }

    [Fact]
    public void Train()
    {
        var train = Enter(typeof(BuildingBossTrain));
        Assert.Contains("plays building_down", Printed());

        train.Hit(10);
        Engine.Run(1.45f);
        // 1.45 s after the hit the train falls faster than 40 units a second; 0.2 s later it has
        // faded back to Idle.
        Assert.True(train.rigidbody2D.velocity.y < -40f);
        Engine.Run(0.2f);
        Assert.Contains("fades into Idle", Printed());
        AssertPaysOut(train, 65, 74);
    }

    [Fact]
    public void ThresholdsStepDownPastSeveralAfterABigHit()
    {
        var devil = Enter(typeof(BuildingBossDevil));
        // One hit of 70 takes targetRatio straight to 0.05.
        devil.Hit(70);
        Assert.Equal(0.05f, Get<float>(devil, "targetRatio"), 3);
        // It drops past the threshold that health lands on, so a later hit at that health starts nothing.
        RunUntil(() => !devil.floorList[0].isInvincible && !Get<bool>(devil, "isSkilling"));
        // Forcing invincibility makes the next hit do no damage, so it lands at the very health
        // the big hit left.
        devil.floorList[0].isInvincible = true;
        // Clears the output so the check below sees only what follows this hit.
        Printed();
        devil.Hit(1);
        Assert.Equal(0.05f, Get<float>(devil, "targetRatio"), 3);
        Engine.Run(0.5f);
        Assert.DoesNotMatch("fades into Magic|animation Attack", Printed());

        // Builds a fresh scene before the train enters.
        DemoScene.Build();
        var train = Enter(typeof(BuildingBossTrain));
        train.Hit(50);
        Printed();
        // Printed clears on every check, so the condition looks only at what the latest step
        // printed.
        RunUntil(() => Printed().Contains("fades into Idle"));
        // Fifty damage still leaves targetRatio one step lower, at 0.45.
        Assert.Equal(0.45f, Get<float>(train, "targetRatio"), 3);
    }
}
