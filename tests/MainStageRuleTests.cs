/*
 * Checks MainStage rules at their edges: capped counters, when the falling star drops, what a
 * hazard does during and right after invincibility, and when pause is refused. Each test starts
 * through StartRun, so the prefs file is fresh, MainStage is loaded and the first tap has already
 * started the run. Wall hits, touches and waits are played as typed Host commands, and results are
 * read from SaveManager statics, Show strings or components.
 */
using SaveManagement;
using UnityEngine;
using Xunit;

public class MainStageRuleTests : GameTest
{
    /// <summary>
    /// Even steps hit the right wall and odd steps the left, so Bounce(9) makes five right and four
    /// left hits; the tests below count each hit as one point.
    /// </summary>
    void Bounce(int times)
    {
        for (int i = 0; i < times; i++) Play(i % 2 == 0 ? "hit RightWall" : "hit LeftWall");
    }

    [Fact]
    public void CountsAreHeldAtTheirCaps()
    {
        // Both counts start at 9999, and the first assert shows that the run's first tap left the
        // play count there.
        StartRun("GetItemCount=9999", "GamePlayCount=9999");
        Assert.Equal(9999, SaveManager.gamePlayCount);
        // A thousand points would give 1000, but the label and the best score both stop at 999.
        Bounce(1000);
        Play("touch Item");

        Assert.Equal(9999, SaveManager.getItemCount);
        Assert.Contains("text \"999\"", Show("ScoreLabel"));
        Assert.Equal(999, SaveManager.bestScore);
    }

    [Fact]
    public void TheStarFallsOnEveryTenthPointOnlyWhenNotInvincible()
    {
        StartRun();
        var top = Find("InvisibleStar").transform.position.y;
        // Nine points leave the star at its top height; the tenth point starts its fall.
        Bounce(9);
        Play("wait 0.2");
        Assert.Equal(top, Find("InvisibleStar").transform.position.y);

        Bounce(1);
        Play("wait 0.2");
        Assert.True(Find("InvisibleStar").transform.position.y < top);
        Play("touch InvisibleStar", "wait 0.2");
        // Touching the star puts it back at a reset height; ten more points while invincible must
        // not drop it again.
        var reset = Find("InvisibleStar").transform.position.y;
        Bounce(10);
        Play("wait 0.2");
        Assert.Equal(reset, Find("InvisibleStar").transform.position.y);

        Play("touch InvisibleStar Bottom", "wait 0.2");
        Assert.Matches(@"skin \S+_rainbow\b", Show("Player"));
        Assert.DoesNotContain("skin fire_0", Show("Player"));
    }

    [Fact]
    public void AHazardWhileInvincibleEndsInvincibilityInsteadOfTheRun()
    {
        StartRun();
        // The star makes the player invincible, so Leaves only takes that away: fire_0 skin,
        // hidden Shine and main music at full volume.
        Play("touch InvisibleStar", "touch Leaves");

        Assert.False(Get<PlayerController>("Player").isDead);
        Assert.Contains("skin fire_0", Show("Player"));
        Assert.Contains("inactive", Show("Shine"));
        Assert.Equal(1f, Get<AudioSource>("MainBGM").volume);

        // Water met while invincible bounces the player up with a vertical speed above 10 instead
        // of ending the run.
        Play("touch InvisibleStar", "wait 0.1", "touch BottomWater");
        Assert.False(Get<PlayerController>("Player").isDead);
        Assert.True(Get<Rigidbody2D>("Player").velocity.y > 10);
    }

    [Fact]
    public void AfterAHitOnlyTheBottomWaterEndsTheRun()
    {
        StartRun();
        // The first spawn point uses up the star's invincibility, and the later Leaves and spawn
        // point still leave the player alive.
        Play("touch InvisibleStar", "touch LeftSpawnPoint2", "wait 0.1", "touch Leaves", "touch RightSpawnPoint3");
        Assert.False(Get<PlayerController>("Player").isDead);

        Play("touch BottomWater");
        Assert.True(Get<PlayerController>("Player").isDead);
        Assert.Contains(" active", Show("BounceWater"));
    }

    [Fact]
    public void NoPauseBeforeTheRunStartsOrAfterDeath()
    {
        Start();
        Play("scene MainStage", "wait 0.1", "pause");
        Assert.Contains("inactive", Show("PauseText"));

        // With no star, Leaves ends the run, so the pause after it is refused just like the one
        // before the first tap.
        Play("tap InputPanel", "touch Leaves", "pause");
        Assert.Contains("inactive", Show("PauseText"));
        Assert.False(Get<PlayerController>("Player").isPause);
    }
}
