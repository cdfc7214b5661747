/*
 * Walks through the other scenes: the title menu, loading progress, character colours, the reel,
 * the wheel, the bar roulette, the game-state sequence and an ad callback. Each test starts the
 * host from the Title scene, or jumps with "scene", and follows timed animations through waits.
 * Results are read from the active scene name, Show strings, components and console lines captured
 * in Output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : GameTest
{
    static string ActiveScene => SceneManager.GetActiveScene().name;

    [Fact]
    public void TheTitleMenuOpensAndItsButtonsWork()
    {
        Start();
        Play("wait 0.5");
        // At 0.5 s the start button is still fading in.
        Assert.DoesNotContain("alpha 1.00", Show("StartButton"));
        Play("tap StartButton", "wait 0.3");
        Assert.Contains(" active", Show("TitleMainMenuPanel"));
        Play("wait 1");
        Assert.Contains("scale (1.00, 1.00", Show("QuitButton"));

        // ConfigButton and then QuitButton open only the confirmation panel and stay in Title;
        // PlayButton moves to Loading.
        Play("tap ConfigButton", "tap QuitButton");
        Assert.Contains(" active", Show("QuitConfirmationPanel"));
        Assert.Equal("Title", ActiveScene);
        Play("tap PlayButton");
        Assert.Equal("Loading", ActiveScene);

        // A second Start begins again from the Title scene, this time going to CharacterSelect.
        Start();
        Play("wait 0.1", "tap StartButton", "wait 1.5", "tap CharacterSelectButton");
        Assert.Equal("CharacterSelect", ActiveScene);
    }

    [Fact]
    public void LoadingShowsProgressThenOpensMainStage()
    {
        Start();
        Play("scene Loading", "wait 0.05");
        // The third comma-separated field of Show carries the text, which ends in a percent sign
        // and a quote.
        Assert.EndsWith("%\"", Show("ProgressText").Split(',')[2]);
        var shown = new List<string>();
        // Twenty steps of 0.01 s must catch 80% and never 100%, and end on the completion text
        // with a full bar.
        for (int i = 0; i < 20; i++)
        {
            Play("wait 0.01");
            shown.Add(Get<UnityEngine.UI.Text>("ProgressText").text);
        }
        Assert.Contains("80%", shown);
        Assert.DoesNotContain("100%", shown);
        Assert.Equal("ロード完了！", shown.Last());
        Assert.Equal(1f, Get<UnityEngine.UI.Image>("ProgressBar").fillAmount);

        // The move to MainStage comes between 0.6 s and 1.0 s after that.
        Play("wait 0.6");
        Assert.Equal("Loading", ActiveScene);
        Play("wait 0.4");
        Assert.Equal("MainStage", ActiveScene);
    }

    [Fact]
    public void CharacterSelectSceneColoursThePlayerAndGoesBack()
    {
        // Character types 1, 7 and 12 colour the player red, yellow and white; scene 3 is opened
        // by its index.
        foreach (var (type, colour) in new[] { (1, Color.red), (7, Color.yellow), (12, Color.white) })
        {
            Start("CharacterType=" + type);
            Play("scene 3", "wait 0.1");
            Assert.Equal(colour.ToString(), Get<SpriteRenderer>("Player").color.ToString());
            Assert.Equal(1, Saved("CharacterGetCount0"));
        }
        // The back button works on the last start of the loop, with type 12.
        Play("tap BackButton", "wait 0.3");
        Assert.Equal("Title", ActiveScene);
    }

    [Fact]
    public void TheReelSlowsStopsAndGivesTheLastColoursCharacter()
    {
        Start();
        Play("scene Roulette", "tap ReelStartButton", "wait 0.1");
        var colours = new HashSet<string>();
        // The reel's colour changes while it spins, and the start button stays hidden.
        for (int i = 0; i < 10; i++) { Play("wait 0.02"); colours.Add(Get<SpriteRenderer>("RouletteReel").color.ToString()); }
        Assert.True(colours.Count > 1);
        Assert.Contains("inactive", Show("ReelStartButton"));

        Play("tap RouletteReel");
        // The first tap on the reel turns off the close button; the second tap, 3 s later, ends in
        // a get.
        Assert.False(Get<RouletteCloseButton>("RouletteCloseButton").isActive);
        Play("wait 3", "tap RouletteReel", "wait 3.1");
        // The character index comes from the single console line with this prefix.
        var index = int.Parse(Output.Split('\n').Single(l => l.StartsWith("Getしたきゃら : ")).Substring("Getしたきゃら : ".Length));
        // Character 0 is owned once by default, so a get makes it 2; any other character goes from
        // 0 to 1.
        Assert.Equal(index == 0 ? 2 : 1, Saved("CharacterGetCount" + index));
        Play("wait 1.1");
        Assert.Contains(" active", Show("ReelStartButton"));
        Assert.Contains("text \"タップでキャラゲット！\"", Show("AttentionText"));
        Assert.True(Get<BackToMainButton>("RouletteBackButton").isActive);
    }

    [Fact]
    public void TheCloseButtonFadesTheRoulettePanelOut()
    {
        Start();
        Play("scene Roulette", "wait 0.1", "tap RouletteCloseButton", "wait 0.6");
        Assert.Contains("inactive", Show("RoulettePanel"));
    }

    [Fact]
    public void TheWheelSpinsAndStopsOnItsResultColour()
    {
        Start();
        Play("scene Roulette", "wait 1");
        var angle = Find("RouletteWheel").transform.localEulerAngles.z;
        Play("wait 0.1");
        Assert.NotEqual(angle, Find("RouletteWheel").transform.localEulerAngles.z);

        // The stop is a spin-down of several turns, not the shortest way to the stop angle.
        Play("tap WheelStopButton", "wait 0.02");
        angle = Find("RouletteWheel").transform.localEulerAngles.z;
        Play("wait 0.02");
        // Mathf.Repeat wraps the step into [0, 360), so a turn past 360 still counts: 355 to 10
        // gives Repeat(-345, 360) = 15.
        Assert.True(Mathf.Repeat(Find("RouletteWheel").transform.localEulerAngles.z - angle, 360) > 10);
        Play("wait 2.2");
        // The wheel comes to rest between 30 and 31 degrees, and the result's colour name is
        // printed.
        Assert.InRange(Find("RouletteWheel").transform.localEulerAngles.z, 30f, 31f);
        Assert.Contains("ピンク", Output);
    }

    [Fact]
    public void TheReelBarSlowsAndStops()
    {
        Start();
        Play("scene Roulette");
        var sprites = new HashSet<string>();
        // In 30 steps of 0.01 s the bar shows more than two sprites; 8.5 s later it holds one
        // sprite, and StageRoulette starts scaling.
        for (int i = 0; i < 30; i++) { Play("wait 0.01"); sprites.Add(Get<UnityEngine.UI.Image>("RouletteBar").sprite.name); }
        Assert.True(sprites.Count > 2);
        Play("wait 8.5");
        var stopped = Get<UnityEngine.UI.Image>("RouletteBar").sprite;
        Play("wait 2");
        Assert.Same(stopped, Get<UnityEngine.UI.Image>("RouletteBar").sprite);
        var scale = Find("StageRoulette").transform.localScale.x;
        Play("wait 0.3");
        Assert.NotEqual(scale, Find("StageRoulette").transform.localScale.x);
    }

    [Fact]
    public void GameStatesGoFromTitleToMain()
    {
        Start();
        Play("scene States", "wait 1");
        // At 1 s only the title state is updating; by 2.1 s the log shows title enter, title exit
        // and main enter in that order.
        Assert.Contains("タイトル更新！", Output);
        Assert.DoesNotContain("メイン", Output);
        Play("wait 1.1");

        var log = Output;
        Assert.True(log.IndexOf("タイトル入場！") < log.IndexOf("タイトル退場！"));
        Assert.True(log.IndexOf("タイトル退場！") < log.IndexOf("メイン入場！"));
        Assert.Contains("メイン更新！", log);
        Assert.IsType<GameState_Main>(Find("GameStateController").GetComponent<StateBase>());
    }

    [Fact]
    public void TheAdSdkGetsAnEmptyUserId()
    {
        Start();
        // GetFyberUserId returns an empty string.
        Assert.Equal("", new GameObject("Ads").AddComponent<TapjoyUnity.TapjoyCallbacksSample>().GetFyberUserId());
    }
}
