/*
 * Follows one MainStage run from start to finish: the hover before the first tap, jumps, wall
 * points, items, the star, death, the game-over panel, retry, share, pause, and the rain and FPS
 * label. Most tests start through StartRun and move time forward with "wait", so several asserts
 * depend on the seconds that have passed. For example, death shows smoke at 1.1 s, the panel at
 * 3.1 s and the results by 6.1 s. Saved values are checked both in SaveManager statics and in the
 * prefs file through Saved.
 */
using System.Linq;
using SaveManagement;
using UnityEngine;
using Xunit;

public class MainStageTests : GameTest
{
    [Fact]
    public void FirstTapStartsTheRun()
    {
        // A play count of 4 reads 5 after the first tap, so each run adds one to it at its first
        // tap.
        Start("GamePlayCount=4");
        Play("scene MainStage", "wait 0.2");
        var hover = Find("Player").transform.position.y;
        // With no tap played the player's height still changes, which is the hover before the run.
        Play("wait 0.5");
        Assert.NotEqual(hover, Find("Player").transform.position.y);
        Assert.Contains("alpha 1.00", Show("TouchToStartPanel"));

        // The 1.1 s wait lets the panel fades finish, which is why the alphas read exactly 0.00
        // and 1.00.
        Play("tap InputPanel", "wait 1.1");

        Assert.Equal(5, SaveManager.gamePlayCount);
        Assert.Contains("alpha 0.00", Show("TouchToStartPanel"));
        Assert.Contains("alpha 1.00", Show("MainUIPanel"));
        Assert.Contains("alpha 0.00", Show("CharacterSelectButton"));
        Assert.Null(Find("FloatingLight1"));
        Play("tap RouletteButton");
        // Host writes this refusal to the console, and GameTest captures it in Output.
        Assert.Contains("RouletteButton takes no tap", Output);
        Assert.False(Get<Rigidbody2D>("Player").isKinematic);
    }

    [Fact]
    public void EachTapJumpsWithATrailAndTheCharacterMovesSideways()
    {
        StartRun();
        Play("wait 1");
        var before = Find("Player").transform.position;
        Play("tap InputPanel", "wait 0.3");
        var after = Find("Player").transform.position;

        Assert.True(Get<Rigidbody2D>("Player").velocity.y > 0);
        Assert.True(after.y > before.y && after.x > before.x);
        // One tap leaves three trail effects under JumpEffectParent; 1.5 s later all of them are
        // gone and the player is falling.
        Assert.Equal(3, Find("JumpEffectParent").transform.childCount);
        Play("wait 1.5");
        Assert.Equal(0, Find("JumpEffectParent").transform.childCount);
        Assert.True(Get<Rigidbody2D>("Player").velocity.y < 0);
    }

    [Fact]
    public void WallBounceScoresAndLaysOutHazardsAndAnItem()
    {
        // BestScore starts at 0, so the first point is a new best and is held in SaveManager
        // straight away.
        StartRun("BestScore=0");
        Play("hit RightWall", "wait 3");

        Assert.Contains("text \"1\"", Show("ScoreLabel"));
        Assert.Equal(1, SaveManager.bestScore);
        // After the right wall the x scale is -1, which mirrors the player toward the left.
        Assert.Equal(-1f, Find("Player").transform.localScale.x);
        Assert.Equal(5.025f, Get<HorizontalMove>("Player").horizontalMoveSpeed, 3);
        Assert.NotNull(Find("Item"));
        // Exactly one left spawn point is shown at full scale and every right one is at 0; after
        // the left wall this mirrors, with one right point at a negative scale.
        var left = Enumerable.Range(1, 5).Select(i => Find("LeftSpawnPoint" + i).transform.localScale.x).ToList();
        Assert.Equal(1, left.Count(x => x > 0.99f));
        Assert.All(Enumerable.Range(1, 5), i => Assert.Equal(0f, Find("RightSpawnPoint" + i).transform.localScale.x));

        Play("hit LeftWall", "wait 3");
        Assert.Contains("text \"2\"", Show("ScoreLabel"));
        Assert.Equal(1, Enumerable.Range(1, 5).Count(i => Find("RightSpawnPoint" + i).transform.localScale.x < -0.99f));
        Assert.All(Enumerable.Range(1, 5), i => Assert.Equal(0f, Find("LeftSpawnPoint" + i).transform.localScale.x));
    }

    [Fact]
    public void EatingAnItemCountsItAndFloatsTheText()
    {
        StartRun("GetItemCount=7");
        // Items can only be touched after a wall hit has laid one out; the count goes from 7 to 8.
        Play("hit RightWall", "touch Item");

        Assert.Equal(8, SaveManager.getItemCount);
        Assert.Null(Find("Item"));
        var text = Find("ItemGetText").transform.localPosition.y;
        Play("wait 0.5");
        Assert.True(Find("ItemGetText").transform.localPosition.y > text);
        Play("hit LeftWall");
        // The next wall hit lays out a new item.
        Assert.NotNull(Find("Item"));
    }

    [Fact]
    public void TheStarMakesTheCharacterInvincible()
    {
        StartRun();
        // Ten hits give ten points, the count that starts the star's fall.
        for (int i = 0; i < 10; i++) Play(i % 2 == 0 ? "hit RightWall" : "hit LeftWall");
        var top = Find("InvisibleStar").transform.position.y;
        Play("wait 0.5");
        Assert.True(Find("InvisibleStar").transform.position.y < top);

        Play("touch InvisibleStar");

        Assert.Matches(@"skin \S+_rainbow\b", Show("Player"));
        Assert.DoesNotContain("skin fire_0", Show("Player"));
        Assert.Contains("sprite face_rainbow_0", Show("Face"));
        Assert.Contains(" active", Show("Shine"));
        Assert.Equal(1f, Get<AudioSource>("InvincibleBGM").volume);
        Assert.Equal(0f, Get<AudioSource>("MainBGM").volume);
        // After the touch the star sits at a reset height and stays there while the player is
        // invincible.
        var reset = Find("InvisibleStar").transform.position.y;
        Play("wait 0.5");
        Assert.Equal(reset, Find("InvisibleStar").transform.position.y);
    }

    [Fact]
    public void AHazardEndsTheRunAndOpensTheGameOverPanel()
    {
        StartRun("BestScore=1", "GetItemCount=3");
        var gameOvers = SaveManager.gameOverCount;
        // Two hits score 2, which beats the saved best of 1, so NewRecordText shows and BestScore
        // is saved as 2. The item count stays 3 and the play count reads 1, since StartRun's tap
        // raised it from nothing.
        Play("hit RightWall", "hit LeftWall", "touch LeftSpawnPoint1");

        Assert.True(Get<PlayerController>("Player").isDead);
        Assert.Contains("inactive", Show("Face"));
        Assert.Contains("inactive", Show("InputPanel"));
        Assert.Contains(" active", Show("BurntWood"));
        Assert.NotNull(Find("SplashedDrop"));
        // The asserts follow the death timeline: smoke and stopped music at 1.1 s, the panel and
        // game-over count at 3.1 s, and the results at 6.1 s.
        Play("wait 1.1");
        Assert.Contains(" active", Show("Smoke"));
        Assert.False(Get<AudioSource>("MainBGM").isPlaying);
        Play("wait 2");
        Assert.Contains(" active", Show("GameOverPanel"));
        Assert.Equal(gameOvers + 1, SaveManager.gameOverCount);
        Play("wait 3");

        Assert.Contains("text \"2\"", Show("ScoreText"));
        Assert.Contains("text \"2\"", Show("BestScoreText"));
        Assert.Contains("text \"3\"", Show("ItemCountText"));
        Assert.Contains("text \"1\"", Show("PlayCountText"));
        Assert.Contains(" active", Show("NewRecordText"));
        Assert.True(Get<AudioSource>("NewRecordSE").isPlaying);
        Assert.True(Get<RetryButton>("RetryButton").isActive);
        Assert.Equal(2, Saved("BestScore"));
    }

    /// <summary>
    /// One point and then the water; the 6 s wait lets the game-over panel finish, as the timeline
    /// in the test above shows.
    /// </summary>
    void Die() => Play("hit RightWall", "touch BottomWater", "wait 6");

    [Fact]
    public void RetryLoadsTheTitleStateAndKeepsSavedValues()
    {
        StartRun();
        Die();
        // Retry brings back the pre-tap state with the score label at 0, while the best score and
        // play count from this run stay saved as 1.
        Play("tap RetryButton", "wait 0.3");

        Assert.Contains("alpha 1.00", Show("TouchToStartPanel"));
        Assert.Contains("text \"0\"", Show("ScoreLabel"));
        Assert.False(Get<PlayerController>("Player").isActive);
        Assert.Equal(1, Saved("BestScore"));
        Assert.Equal(1, Saved("GamePlayCount"));
    }

    [Fact]
    public void ShareSendsTheRunsScore()
    {
        StartRun();
        Die();
        Play("tap ShareButton");
        // While the share is running the retry button is off; 0.2 s later both buttons take taps
        // again.
        Assert.False(Get<RetryButton>("RetryButton").isActive);
        Play("wait 0.2");

        // The shared line is written to the console, and this pattern requires the run's score, 1,
        // to appear in it.
        Assert.Matches(@"(?m)^share: .+で 1 スコアを獲得！$", Output);
        Assert.True(Get<RetryButton>("RetryButton").isActive);
        Assert.True(Get<ShareButton>("ShareButton").isActive);
    }

    [Fact]
    public void GoingToTheBackgroundPausesTheRunAndThePauseButtonResumes()
    {
        StartRun();
        // The "pause" command sends the game to the background; the tap played during the next
        // second must not move the player.
        Play("wait 0.2", "pause");
        var held = Find("Player").transform.position;
        Play("wait 1", "tap InputPanel");

        Assert.Contains(" active", Show("PauseText"));
        Assert.Contains(" active", Show("BlackLayer"));
        // Positions are compared as formatted strings, so differences smaller than the printed
        // precision are ignored.
        Assert.Equal(held.ToString(), Find("Player").transform.position.ToString());

        // The pause button resumes the run and hides itself, and sideways motion starts again.
        Play("tap PauseButton", "wait 0.1");
        Assert.Contains("inactive", Show("PauseText"));
        Assert.Contains("inactive", Show("PauseButton"));
        Assert.True(Find("Player").transform.position.x > held.x);
    }

    [Fact]
    public void RainFallsAndTheFpsLabelCounts()
    {
        Start();
        // The 10.1 s wait is long enough for a RainDrop to exist; over 0.5 s it falls 1.5 units,
        // checked to one decimal place.
        Play("scene MainStage", "wait 10.1");
        var drop = Find("RainDrop");
        var y = drop.transform.position.y;
        Play("wait 0.5");
        Assert.Equal(y - 1.5f, drop.transform.position.y, 1);
        // The label text is "FPS : " followed by the rate, which must parse to 60 within three
        // decimal places.
        Assert.Equal(60, double.Parse(Get<UnityEngine.UI.Text>("DebugFPSLabel").text.Substring("FPS : ".Length)), 3);

        // A drop leaving the Leaves is destroyed.
        Play("leave RainDrop Leaves");
        Assert.Null(Find("RainDrop"));
    }
}
